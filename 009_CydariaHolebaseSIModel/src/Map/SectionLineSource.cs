namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// The type of the section line.
    /// </summary>
    public enum SectionLineSource
    {
        /// <summary>
        /// from booked
        /// </summary>
        HoleBASE,
        /// <summary>
        /// From Civil3D
        /// </summary>
        Civil,
    }
}
