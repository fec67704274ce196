namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle
{
    /// <summary>
    /// Wrapper class for a specific geology style symbols
    /// </summary>
    public class GeologyStyle
    {
        /// <summary>
        /// These members carry values only; this wrapper applies no checks to any of them.
        /// </summary>
        public string Geology { get; set; }
        public int Colour { get; set; }
        public string Material { get; set; }
    }
}
