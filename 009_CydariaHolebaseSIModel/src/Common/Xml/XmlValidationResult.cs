/*
 * Holds the outcome of validating an XML document: the parsed XDocument, the schema set it was
 * checked against and the errors found.
 */
namespace Cydaria.HolebaseSI.Model.Common.Xml
{
    using System.Xml.Linq;
    using System.Xml.Schema;
    using Validation;

    public sealed class XmlValidationResult
    {
        private readonly ValidationErrors _validationErrors;

        private readonly XDocument _xDocument;

        private readonly XmlSchemaSet _xmlSchemaSet;

        /// <summary>
        /// The arguments are stored by reference with no null checks, so later changes to the
        /// document or schema set show through the getters.
        /// </summary>
        public XmlValidationResult(XDocument xDocument, XmlSchemaSet xmlSchemaSet, ValidationErrors validationErrors)
        {
            _validationErrors = validationErrors;
            _xDocument = xDocument;
            _xmlSchemaSet = xmlSchemaSet;
        }

        public ValidationErrors ValidationErrors
        {
            get { return _validationErrors; }
        }

        public XDocument XDocument
        {
            get { return _xDocument; }
        }

        public XmlSchemaSet XmlSchemaSet
        {
            get { return _xmlSchemaSet; }
        }
    }
}
