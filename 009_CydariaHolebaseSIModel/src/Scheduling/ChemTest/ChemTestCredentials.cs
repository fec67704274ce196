/*
 * Holds a username and password pair as plain settable strings.
 */
namespace Cydaria.HolebaseSI.Model.Scheduling.ChemTest
{
    public class ChemTestCredentials
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
