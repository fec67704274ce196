namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.DataEntry
{
    /// <summary>
    /// Holds the profile name and step name as a pair of strings.
    /// </summary>
    public class BasicProfileStep
    {
        /// <summary>
        /// Gets and sets the profile name.
        /// </summary>
        public string ProfileName { get; set; }
        /// <summary>
        /// Gets and sets the step name.
        /// </summary>
        public string StepName { get; set; }
    }
}
