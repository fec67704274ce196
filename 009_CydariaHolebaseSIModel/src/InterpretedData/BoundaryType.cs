namespace Cydaria.HolebaseSI.Model.InterpretedData
{
    /// <summary>
    /// Type of boundary line
    /// </summary>
    public enum BoundaryType
    {
        /// <summary>
        /// Each value selects how a boundary line is treated; adding a member means handling it
        /// wherever the type is switched on.
        /// </summary>
        Show, Hide, Outer, DataClip
    }
}
