namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	using System.Collections.Generic;

	/// <summary>
	/// A named style a WMS layer can be drawn in, with its legend images.
	/// </summary>
	public sealed class WmsStyle
	{
		private readonly IEnumerable<WmsLegend> _legends;
		private readonly string _name;

		public WmsStyle(string name, IEnumerable<WmsLegend> legends, string @abstract, string title)
		{
			_name = name;
			_legends = legends;
		}

		public IEnumerable<WmsLegend> Legends
		{
			get { return _legends; }
		}

		public string Name
		{
			get { return _name; }
		}
	}
}
