/*
 * Outcome of a GetCapabilities reply that was read. It pairs the service description with the
 * schema check of the document, and callers branch on it through Accept alongside the other
 * capabilities results.
 */
namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	using Cydaria.HolebaseSI.Model.Common.Xml;

	/// <summary>
	/// A capabilities document that was read, with any schema errors found while reading it.
	/// </summary>
	public sealed class SuccessWmsCapabilitiesResult : IWmsCapabilitiesResult
	{
		private readonly WmsCapabilities _wmsCapabilities;
		private readonly XmlValidationResult _xmlValidationResult;

		public SuccessWmsCapabilitiesResult(WmsCapabilities wmsCapabilities, XmlValidationResult xmlValidationResult)
		{
			_wmsCapabilities = wmsCapabilities;
			_xmlValidationResult = xmlValidationResult;
		}

		public WmsCapabilities WmsCapabilities
		{
			get { return _wmsCapabilities; }
		}

		/// <summary>
		/// A success can still hold schema errors here, so code using the capabilities may need to
		/// inspect this as well.
		/// </summary>
		public XmlValidationResult XmlValidationResult
		{
			get { return _xmlValidationResult; }
		}

		public void Accept(IWmsCapabilitiesResultVisitor iWmsCapabilitiesResultVisitor)
		{
			iWmsCapabilitiesResultVisitor.Visit(this);
		}
	}
}
