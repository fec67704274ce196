/*
 * Pairs a namespace URI with the XSD text of a schema. The string constructor parses the namespace
 * with new Uri, which throws for null or relative text.
 */
namespace Cydaria.HolebaseSI.Model.Common.Xml
{
    using System;

    public sealed class PreloadedXmlSchema
    {
        private readonly Uri _namespaceAlias;
        private readonly string _xsd;

        public PreloadedXmlSchema(string namespaceAlias, string xsd) : 
            this(new Uri(namespaceAlias), xsd)
        {
        }

        public PreloadedXmlSchema(Uri namespaceAlias, string xsd)
        {
            _namespaceAlias = namespaceAlias;
            _xsd = xsd;
        }

        public Uri NamesapceAlias
        {
            get { return _namespaceAlias; }
        }

        public string Xsd
        {
            get { return _xsd; }
        }
    }
}
