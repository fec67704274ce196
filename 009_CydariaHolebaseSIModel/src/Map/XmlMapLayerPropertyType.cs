namespace Cydaria.HolebaseSI.Model.Map
{
	/// <summary>
	/// Xml property type; stateless marker used only for visitor dispatch.
	/// </summary>
	public sealed class XmlMapLayerPropertyType : IMapLayerPropertyType
	{
		public XmlMapLayerPropertyType()
		{
		}

		public void Accept(IMapLayerPropertyTypeVisitor iMapLayerPropertyTypeVisitor)
		{
			iMapLayerPropertyTypeVisitor.Visit(this);
		}
	}
}
