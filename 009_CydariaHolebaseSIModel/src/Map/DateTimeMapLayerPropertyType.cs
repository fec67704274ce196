/*
 * A stateless type marker for date-time properties; Accept dispatches to the visitor's Visit
 * overload for this class.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class DateTimeMapLayerPropertyType : IMapLayerPropertyType
	{
		public DateTimeMapLayerPropertyType()
		{
		}

		public void Accept(IMapLayerPropertyTypeVisitor iMapLayerPropertyTypeVisitor)
		{
			iMapLayerPropertyTypeVisitor.Visit(this);
		}
	}
}
