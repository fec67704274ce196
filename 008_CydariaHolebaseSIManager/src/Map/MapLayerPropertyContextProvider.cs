using System.Xml;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// The feature whose property values a tool tip shows: its id (a row id or a sample point's
    /// Guid) and, for WMS layers, the feature-info XML document it came with.
    /// </summary>
    public sealed class MapLayerPropertyContextProvider
    {
        public MapLayerPropertyContextProvider(string id, XmlDocument xmlDocument)
        {
            Id = id;
            XmlDocument = xmlDocument;
        }

        public string Id { get; }

        public XmlDocument XmlDocument { get; }
    }
}
