namespace Cydaria.HoleBASESI.Web.Model.Reporting
{
    /// <summary>
    /// A log scale offered by the server for reports.
    /// </summary>
    public class LogScale
    {
    }
}
