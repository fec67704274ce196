/*
 * A stateless aggregate marker for the minimum case; Accept calls the visitor's Visit overload for
 * this exact type.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class MinimumMapLayerPropertyAggregate : IMapLayerPropertyAggregate
	{
		public MinimumMapLayerPropertyAggregate()
		{
		}

		public void Accept(IMapLayerPropertyAggregateVisitor iMapLayerPropertyAggregateVisitor)
		{
			iMapLayerPropertyAggregateVisitor.Visit(this);
		}
	}
}
