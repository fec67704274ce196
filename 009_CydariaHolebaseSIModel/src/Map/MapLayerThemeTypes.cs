/*
 * Immutable flags that select which theme kinds apply (area, label, line, point, tooltip), plus
 * one flag that limits themes to one per kind.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	public sealed class MapLayerThemeTypes
	{
		private readonly bool _area;
		private readonly bool _label;
		private readonly bool _limitToOneThemePerType;
		private readonly bool _line;
		private readonly bool _point;
		private readonly bool _tooltip;

		/// <summary>
		/// The five kind flags come first and limitToOneThemePerType comes last, unlike the field
		/// order; all six are plain bools, so a positional call can swap them without a compile
		/// error.
		/// </summary>
		public MapLayerThemeTypes(bool area, bool label, bool line, bool point, bool tooltip,
			bool limitToOneThemePerType)
		{
			_area = area;
			_label = label;
			_limitToOneThemePerType = limitToOneThemePerType;
			_line = line;
			_point = point;
			_tooltip = tooltip;
		}

		public bool Area
		{
			get { return _area; }
		}

		public bool Label
		{
			get { return _label; }
		}

		public bool LimitToOneThemePerType
		{
			get { return _limitToOneThemePerType; }
		}

		public bool Line
		{
			get { return _line; }
		}

		public bool Point
		{
			get { return _point; }
		}

		public bool Tooltip
		{
			get { return _tooltip; }
		}
	}
}
