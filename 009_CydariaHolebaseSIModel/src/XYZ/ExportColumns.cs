namespace Cydaria.HolebaseSI.Model.XYZ
{
    /// <summary>
    /// The columns to export in an XYZ export of an intrplayer value.
    /// </summary>
    public enum ExportColumns
    {
        /// <summary>
        /// The Z column only
        /// </summary>
        ZColumn,
        /// <summary>
        /// the Value column only
        /// </summary>
        ValueColumn,
        /// <summary>
        /// both the Z and Value columns
        /// </summary>
        ZColumnAndValueColumn,
    }
}
