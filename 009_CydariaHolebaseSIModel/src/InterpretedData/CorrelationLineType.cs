namespace Cydaria.HolebaseSI.Model.InterpretedData
{
    /// <summary>
    /// Direction of correlation line
    /// </summary>
    public enum CorrelationLineType
    {
        /// <summary>
        /// Each value selects a kind of correlation line; members are listed without explicit
        /// numbers.
        /// </summary>
        Standard, Wall, NonDestructive, Destructive
    }
}
