namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	/// <summary>
	/// A legend image of a WMS style: its format and address, either of which may be null.
	/// </summary>
	public sealed class WmsLegend
	{
		private readonly string _href;

		public WmsLegend(string format, string href)
		{
			_href = href;
		}

		public string Href
		{
			get { return _href; }
		}
	}
}
