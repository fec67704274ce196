namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	/// <summary>
	/// A WMS 1.3.0 service as its GetCapabilities document describes it.
	/// </summary>
	public sealed class WmsCapabilities
	{
		public static readonly XNamespace WMS_NAMESPACE = "http://www.opengis.net/wms";
		public static readonly XNamespace XLINK_NAMESPACE = "http://www.w3.org/1999/xlink";

		private readonly IEnumerable<string> _featureInfoFormats;
		private readonly IEnumerable<WmsLayer> _layers;
		private readonly IEnumerable<string> _mapFormats;
		private readonly string _title;
		private readonly Uri _uri;

		/// <summary>
		/// The layer collection is kept by reference: the reader fills it after the layers have been
		/// given this object.
		/// </summary>
		public WmsCapabilities(string @abstract, IEnumerable<WmsLayer> layers, IEnumerable<string> mapFormats,
			IEnumerable<string> featureInfoFormats, string name, string title, Uri uri)
		{
			_layers = layers;
			_mapFormats = mapFormats;
			_featureInfoFormats = featureInfoFormats;
			_title = title;
			_uri = uri;
		}

		public IEnumerable<string> FeatureInfoFormats
		{
			get { return _featureInfoFormats; }
		}

		/// <summary>
		/// Every layer of the service, each before its children.
		/// </summary>
		public IEnumerable<WmsLayer> LayersFlat
		{
			get { return _layers.SelectMany(wmsLayer => wmsLayer.LayersFlat); }
		}

		public IEnumerable<string> MapFormats
		{
			get { return _mapFormats; }
		}

		public string Title
		{
			get { return _title; }
		}

		public Uri Uri
		{
			get { return _uri; }
		}
	}
}
