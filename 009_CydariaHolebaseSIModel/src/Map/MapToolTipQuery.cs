/*
 * An immutable tooltip request that pairs a ThinkGeo screen point with a map query.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using ThinkGeo.MapSuite.Core;

	public sealed class MapToolTipQuery
	{
		private readonly MapQuery _mapQuery;
		private readonly ScreenPointF _screenPoint;

		/// <summary>
		/// Both arguments are stored as given; the screen point is the first parameter.
		/// </summary>
		public MapToolTipQuery(ScreenPointF screenPoint, MapQuery mapQuery)
		{
			_mapQuery = mapQuery;
			_screenPoint = screenPoint;
		}

		public MapQuery MapQuery
		{
			get { return _mapQuery; }
		}

		public ScreenPointF ScreenPoint
		{
			get { return _screenPoint; }
		}
	}
}
