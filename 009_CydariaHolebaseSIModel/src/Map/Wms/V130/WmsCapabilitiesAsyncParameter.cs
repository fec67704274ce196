namespace Cydaria.HolebaseSI.Model.Map.Wms.V130
{
	using Cydaria.HolebaseSI.Model.Common.Concurrency;

	/// <summary>
	/// What a GetCapabilities request needs: the service's address and credentials.
	/// </summary>
	public sealed class WmsCapabilitiesAsyncParameter : AsyncParameter
	{
		private readonly WmsMapLayerEntity _wmsMapLayerEntity;

		public WmsCapabilitiesAsyncParameter(WmsMapLayerEntity wmsMapLayerEntity)
		{
			_wmsMapLayerEntity = wmsMapLayerEntity;
		}

		public WmsMapLayerEntity WmsMapLayerEntity
		{
			get { return _wmsMapLayerEntity; }
		}
	}
}
