/*
 * Aggregate functions for search results, where None means no aggregation is applied.
 */
namespace Cydaria.HolebaseSI.Model.Common.Searching
{
    public enum Aggregate
    {
        None,
        Avg,
        Count,
        Max,
        Min,
        Sum,
        Rank,        
    }
}
