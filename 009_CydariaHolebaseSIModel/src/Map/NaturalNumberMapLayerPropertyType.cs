/*
 * A stateless type marker for natural-number properties; Accept dispatches to the visitor's Visit
 * overload for this class.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class NaturalNumberMapLayerPropertyType : IMapLayerPropertyType
	{
		public NaturalNumberMapLayerPropertyType()
		{
		}

		public void Accept(IMapLayerPropertyTypeVisitor iMapLayerPropertyTypeVisitor)
		{
			iMapLayerPropertyTypeVisitor.Visit(this);
		}
	}
}
