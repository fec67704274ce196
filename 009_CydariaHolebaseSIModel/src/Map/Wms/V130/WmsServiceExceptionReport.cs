namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	using System.Collections.Generic;
	using System.Xml.Linq;

	/// <summary>
	/// The errors of a WMS ServiceExceptionReport document.
	/// </summary>
	public sealed class WmsServiceExceptionReport
	{
		public static readonly XNamespace OGC = "http://www.opengis.net/ogc";

		public WmsServiceExceptionReport(IEnumerable<WmsServiceException> wmsServiceExceptions)
		{
		}
	}
}
