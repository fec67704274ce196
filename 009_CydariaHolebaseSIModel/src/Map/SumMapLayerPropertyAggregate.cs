/*
 * A stateless aggregate marker for the sum case; Accept calls the visitor's Visit overload for
 * this exact type.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class SumMapLayerPropertyAggregate : IMapLayerPropertyAggregate
	{
		public SumMapLayerPropertyAggregate()
		{
		}

		public void Accept(IMapLayerPropertyAggregateVisitor iMapLayerPropertyAggregateVisitor)
		{
			iMapLayerPropertyAggregateVisitor.Visit(this);
		}
	}
}
