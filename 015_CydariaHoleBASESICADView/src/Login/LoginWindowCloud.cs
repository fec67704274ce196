namespace Cydaria.HoleBASESI_CAD.View.Login
{
    /// <summary>
    /// The log-in of the cloud edition: the same log-in, on the default (web) connection.
    /// </summary>
    public class LoginWindowCloud : LoginWindow
    {
    }
}
