/*
 * Aggregate applied to a map layer property, dispatched by type through its visitor.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerPropertyAggregate
    {
        void Accept(IMapLayerPropertyAggregateVisitor iMapLayerPropertyAggregateVisitor);
    }
}
