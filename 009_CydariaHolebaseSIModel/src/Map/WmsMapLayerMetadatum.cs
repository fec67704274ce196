namespace Cydaria.HolebaseSI.Model.Map
{
	using ThinkGeo.MapSuite.Core;
	using Wms.V130;

	/// <summary>
	/// Immutable description of one layer of a WMS connection, as the map shows it.
	/// </summary>
	public sealed class WmsMapLayerMetadatum : IMapLayerMetadata
	{
		private readonly IWmsMapLayerDefinition _iWmsMapLayerDefinition;
		private readonly string _mapFormat;
		private readonly WmsLayer _wmsLayer;
		private readonly WmsMapLayerMetadata _wmsMapLayerMetadata;

		public WmsMapLayerMetadatum(WmsMapLayerMetadata wmsMapLayerMetadata, IWmsMapLayerDefinition iWmsMapLayerDefinition,
			string mapFormat, WmsLayer wmsLayer, bool canDisplay, Projection projection, bool isQueryable,
			IMapLayerCache iMapLayerCache)
		{
			_wmsMapLayerMetadata = wmsMapLayerMetadata;
			_iWmsMapLayerDefinition = iWmsMapLayerDefinition;
			_mapFormat = mapFormat;
			_wmsLayer = wmsLayer;
		}

		public IWmsMapLayerDefinition IWmsMapLayerDefinition
		{
			get { return _iWmsMapLayerDefinition; }
		}

		/// <summary>
		/// The image format the layer is requested in.
		/// </summary>
		public string MapFormat
		{
			get { return _mapFormat; }
		}

		public WmsLayer WmsLayer
		{
			get { return _wmsLayer; }
		}

		/// <summary>
		/// The connection this layer belongs to.
		/// </summary>
		public WmsMapLayerMetadata WmsMapLayerMetadata
		{
			get { return _wmsMapLayerMetadata; }
		}

		void IMapLayerMetadata.Accept(IMapLayerMetadataVisitor iMapLayerMetadataVisitor)
		{
			iMapLayerMetadataVisitor.Visit(this);
		}
	}
}
