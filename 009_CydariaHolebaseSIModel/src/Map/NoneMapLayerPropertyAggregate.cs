/*
 * A stateless aggregate marker for the no-aggregate case; Accept calls the visitor's Visit
 * overload for this exact type.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class NoneMapLayerPropertyAggregate : IMapLayerPropertyAggregate
	{
		public NoneMapLayerPropertyAggregate()
		{
		}

		public void Accept(IMapLayerPropertyAggregateVisitor iMapLayerPropertyAggregateVisitor)
		{
			iMapLayerPropertyAggregateVisitor.Visit(this);
		}
	}
}
