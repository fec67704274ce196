/*
 * One overload per aggregate kind, six in all, including a None kind. Adding an aggregate class
 * requires a new overload here, and every implementer must then supply it.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerPropertyAggregateVisitor
    {
        void Visit(AverageMapLayerPropertyAggregate averageMapLayerPropertyAggregate);
        void Visit(CountMapLayerPropertyAggregate countMapLayerPropertyAggregate);
        void Visit(MaximumMapLayerPropertyAggregate maximumMapLayerPropertyAggregate);
        void Visit(MinimumMapLayerPropertyAggregate minimumMapLayerPropertyAggregate);
        void Visit(NoneMapLayerPropertyAggregate noneMapLayerPropertyAggregate);
        void Visit(SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate);
    }
}
