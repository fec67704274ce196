/*
 * Carries loaded XML template documents: one master document and a named set of strip documents,
 * each with its id, name, document type and an optional width override.
 */
using System.Collections.Generic;
using System.Xml;
using Cydaria.HolebaseSI.Model.Documents;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
	public class XmlTemplateDocument
	{
		public System.Guid DocumentId { get; set; }

        public string DocumentName { get; set; }

        public XmlDocument Document { get; set; }

		public DocumentType Type { get; set; }
        
		/// <summary>
		/// Only documents of type MasterTemplate count as master templates.
		/// </summary>
		public bool IsMasterTemplate {
			get
			{
				return Type == DocumentType.MasterTemplate;
			}
		}
		public double? OverrideWidth { get; set; }
    }

	public class XmlTemplateDocuments
	{
		public XmlTemplateDocument MasterDocument { get; set; }

		public string StripSetName { get; set; }

		public IEnumerable<XmlTemplateDocument> StripDocuments { get; set; }
	}
}
