/*
 * Plain data holder for one application's details: its name, executable, colour, availability, a
 * required program, and its latest and last critical version strings.
 */
namespace Cydaria.HoleBASESI.Web.Model.App
{
    public class AppVersionDetails
    {
        public string AppName { get; set; }

        public string AppExe { get; set; }

        public string AppColour { get; set; }

        public bool AppAvailable { get; set; }

        public string RequiredProgram { get; set; }

        public string VersionLatest { get; set; }

        public string VersionLastCritical { get; set; }
    }
}
