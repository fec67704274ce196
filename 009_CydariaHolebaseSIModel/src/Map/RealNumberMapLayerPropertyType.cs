/*
 * A stateless type marker for real-number properties; Accept dispatches to the visitor's Visit
 * overload for this class.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class RealNumberMapLayerPropertyType : IMapLayerPropertyType
	{
		public RealNumberMapLayerPropertyType()
		{
		}

		public void Accept(IMapLayerPropertyTypeVisitor iMapLayerPropertyTypeVisitor)
		{
			iMapLayerPropertyTypeVisitor.Visit(this);
		}
	}
}
