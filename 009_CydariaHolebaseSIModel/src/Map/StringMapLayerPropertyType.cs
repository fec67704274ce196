/*
 * A stateless type marker for string properties; Accept dispatches to the visitor's Visit overload
 * for this class.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class StringMapLayerPropertyType : IMapLayerPropertyType
	{
		public StringMapLayerPropertyType()
		{
		}

		public void Accept(IMapLayerPropertyTypeVisitor iMapLayerPropertyTypeVisitor)
		{
			iMapLayerPropertyTypeVisitor.Visit(this);
		}
	}
}
