/*
 * A map layer property addressed by an XPath string, with its type and names held by the
 * MapLayerProperty base.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class XmlMapLayerProperty : MapLayerProperty
	{
		private readonly string _xPath;

		public XmlMapLayerProperty(string xPath, IMapLayerPropertyType iMapLayerPropertyType, string longName,
			string shortName)
			: base(iMapLayerPropertyType, longName, shortName)
		{
			_xPath = xPath;
		}

		public string XPath
		{
			get { return _xPath; }
		}

		/// <summary>
		/// As with the other property kinds, both Accept overloads pass this exact type, so
		/// visitors select their XPath overload.
		/// </summary>
		public override void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor)
		{
			iMapLayerPropertyReferenceVisitor.Visit(this);
		}

		public override void Accept(IMapLayerPropertyVisitor iMapLayerPropertyVisitor)
		{
			iMapLayerPropertyVisitor.Visit(this);
		}
	}
}
