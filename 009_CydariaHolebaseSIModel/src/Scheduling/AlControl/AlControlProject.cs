/*
 * Holds a project's external name alongside its name; the constructor sets both, and both stay
 * settable afterwards.
 */
namespace Cydaria.HolebaseSI.Model.Scheduling.AlControl
{
    public class AlControlProject
    {
        public AlControlProject(string externalName, string name)
        {
            ExternalName = externalName;
            Name = name;
        }

        public string ExternalName { get; set; }
        public string Name { get; set; }
    }
}
