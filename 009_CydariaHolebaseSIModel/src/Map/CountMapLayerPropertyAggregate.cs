/*
 * A stateless aggregate marker whose Accept calls the visitor's Visit overload for this exact
 * type, so callers can branch on the aggregate kind through double dispatch.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class CountMapLayerPropertyAggregate : IMapLayerPropertyAggregate
	{
		public CountMapLayerPropertyAggregate()
		{
		}

		public void Accept(IMapLayerPropertyAggregateVisitor iMapLayerPropertyAggregateVisitor)
		{
			iMapLayerPropertyAggregateVisitor.Visit(this);
		}
	}
}
