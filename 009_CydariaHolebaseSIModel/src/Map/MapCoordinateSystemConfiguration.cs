/*
 * An immutable pairing of a map coordinate system with a geometry column suffix, both supplied at
 * construction and returned unchanged.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

	public sealed class MapCoordinateSystemConfiguration
	{
		private readonly GeometryColumnSuffix _geometryColumnSuffix;
		private readonly MapCoordinateSystem _mapCoordinateSystem;

		/// <summary>
		/// Neither argument is validated, so the instance holds exactly what the caller passed.
		/// </summary>
		public MapCoordinateSystemConfiguration(GeometryColumnSuffix geometryColumnSuffix,
			MapCoordinateSystem mapCoordinateSystem)
		{
			_geometryColumnSuffix = geometryColumnSuffix;
			_mapCoordinateSystem = mapCoordinateSystem;
		}

		public GeometryColumnSuffix GeometryColumnSuffix
		{
			get { return _geometryColumnSuffix; }
		}

		public MapCoordinateSystem MapCoordinateSystem
		{
			get { return _mapCoordinateSystem; }
		}
	}
}
