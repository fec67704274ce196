namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	using System.Collections.Generic;
	using System.Linq;
	using ThinkGeo.MapSuite.Core;

	/// <summary>
	/// One layer of a WMS service, with the values it declares or inherits from its ancestors.
	/// </summary>
	public sealed class WmsLayer
	{
		private readonly IDictionary<string, RectangleShape> _crsWithBoundingBoxs;
		private readonly IEnumerable<WmsLayer> _layers;
		private readonly double? _maxScaleDenominator;
		private readonly double? _minScaleDenominator;
		private readonly string _name;
		private readonly bool _queryable;
		private readonly string _title;
		private readonly WmsCapabilities _wmsCapabilities;

		/// <summary>
		/// The child layer collection is kept by reference: the reader fills it after this layer is
		/// built.
		/// </summary>
		public WmsLayer(string name, IDictionary<string, RectangleShape> crsWithBoundingBoxs,
			RectangleShape exGeographicBoundingBox, IEnumerable<WmsLayer> layers, double? maxScaleDenominator,
			int? maxRequestHeight, int? maxRequestWidth, double? minScaleDenominator, string @abstract, bool opaque,
			bool queryable, IEnumerable<WmsStyle> styles, string title, WmsCapabilities wmsCapabilities)
		{
			_name = name;
			_crsWithBoundingBoxs = crsWithBoundingBoxs;
			_layers = layers;
			_maxScaleDenominator = maxScaleDenominator;
			_minScaleDenominator = minScaleDenominator;
			_queryable = queryable;
			_title = title;
			_wmsCapabilities = wmsCapabilities;
		}

		/// <summary>
		/// Each CRS the layer supports, with its bounding box in that CRS or null when none is given.
		/// </summary>
		public IDictionary<string, RectangleShape> CrsWithBoundingBoxs
		{
			get { return _crsWithBoundingBoxs; }
		}

		public IEnumerable<WmsLayer> Layers
		{
			get { return _layers; }
		}

		/// <summary>
		/// This layer followed by all its descendants, depth first.
		/// </summary>
		public IEnumerable<WmsLayer> LayersFlat
		{
			get { return new[] { this }.Concat(_layers.SelectMany(wmsLayer => wmsLayer.LayersFlat)); }
		}

		public double? MaxScaleDenominator
		{
			get { return _maxScaleDenominator; }
		}

		public double? MinScaleDenominator
		{
			get { return _minScaleDenominator; }
		}

		public string Name
		{
			get { return _name; }
		}

		public bool Queryable
		{
			get { return _queryable; }
		}

		public string Title
		{
			get { return _title; }
		}

		public WmsCapabilities WmsCapabilities
		{
			get { return _wmsCapabilities; }
		}
	}
}
