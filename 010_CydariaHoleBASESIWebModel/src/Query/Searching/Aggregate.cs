namespace Cydaria.HoleBASESI.Web.Model.Query.Searching
{
    /// <summary>
    /// Web API aggregate enumeration
    /// </summary>
    public enum Aggregate
    {
        /// <summary>
        /// None is 0 and is the default when no aggregate is given.
        /// </summary>
        None,
        Avg,
        Count,
        Max,
        Min,
        Sum,
        Rank
    }
}
