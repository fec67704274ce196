namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	using Cydaria.HolebaseSI.Model.Common.Concurrency;

	/// <summary>
	/// What a GetFeatureInfo request needs: the layer, the clicked point and map, and the CRS and
	/// format to ask for.
	/// </summary>
	public sealed class WmsFeatureInfoAsyncParameter : AsyncParameter
	{
		public WmsFeatureInfoAsyncParameter()
		{
		}

		public string Crs { get; set; }

		public MapToolTipQuery MapToolTipQuery { get; set; }

		public string OutputFormat { get; set; }

		public WmsMapLayerMetadatum WmsMapLayerMetadatum { get; set; }
	}
}
