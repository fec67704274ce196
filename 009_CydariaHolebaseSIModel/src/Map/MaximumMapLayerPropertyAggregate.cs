/*
 * A stateless aggregate marker for the maximum case; Accept calls the visitor's Visit overload for
 * this exact type.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class MaximumMapLayerPropertyAggregate : IMapLayerPropertyAggregate
	{
		public MaximumMapLayerPropertyAggregate()
		{
		}

		public void Accept(IMapLayerPropertyAggregateVisitor iMapLayerPropertyAggregateVisitor)
		{
			iMapLayerPropertyAggregateVisitor.Visit(this);
		}
	}
}
