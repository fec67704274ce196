/*
 * How a map layer combines property values. Average, Maximum and Minimum are aliases of Avg, Max
 * and Min.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    public enum MapLayerPropertyAggregate
    {
        Avg,
        Count,
        Max,
        Min,
        Sum,
        Average = Avg,
        Maximum = Max,
        Minimum = Min,
        Range,
        No,
        Latest,
        Difference
    }
}
