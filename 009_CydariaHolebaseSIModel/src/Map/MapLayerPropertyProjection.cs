/*
 * An immutable pairing of a map layer property reference with its entity, property and aggregate
 * parameters, so that both travel together in one object.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class MapLayerPropertyProjection
	{
		private readonly IMapLayerPropertyReference _iMapLayerPropertyReference;
		private readonly MapLayerPropertyParameters _mapLayerPropertyParameters;

		/// <summary>
		/// Both references are stored as passed, with no null check.
		/// </summary>
		public MapLayerPropertyProjection(IMapLayerPropertyReference iMapLayerPropertyReference,
			MapLayerPropertyParameters mapLayerPropertyParameters)
		{
			_iMapLayerPropertyReference = iMapLayerPropertyReference;
			_mapLayerPropertyParameters = mapLayerPropertyParameters;
		}

		public IMapLayerPropertyReference IMapLayerPropertyReference
		{
			get { return _iMapLayerPropertyReference; }
		}

		public MapLayerPropertyParameters MapLayerPropertyParameters
		{
			get { return _mapLayerPropertyParameters; }
		}
	}
}
