/*
 * One text tooltip line for a themed layer: its label, the aggregate it was computed with, and the
 * text. A visitor reaches it through Accept without a type test.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

	/// <summary>
	/// Tooltip result whose value is plain text, with the aggregate it was computed with.
	/// </summary>
	public sealed class StringMapLayerThemeToolTipResult : IMapLayerThemeToolTipResult
	{
		/// <summary>
		/// Nullable, so a result may carry no aggregate at all.
		/// </summary>
		private readonly MapLayerPropertyAggregate? _mapLayerPropertyAggregate;
		private readonly string _name;
		private readonly string _value;

		/// <summary>
		/// The arguments run name, aggregate, value, unlike the field order, so callers must follow
		/// this signature.
		/// </summary>
		public StringMapLayerThemeToolTipResult(string name, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string value)
		{
			_name = name;
			_mapLayerPropertyAggregate = mapLayerPropertyAggregate;
			_value = value;
		}

		public MapLayerPropertyAggregate? MapLayerPropertyAggregate
		{
			get { return _mapLayerPropertyAggregate; }
		}

		public string Name
		{
			get { return _name; }
		}

		public string Value
		{
			get { return _value; }
		}

		/// <summary>
		/// Double dispatch: the visitor's Visit overload for this exact type runs.
		/// </summary>
		public void Accept(IMapLayerThemeToolTipResultVisitor iMapLayerThemeToolTipResultVisitor)
		{
			iMapLayerThemeToolTipResultVisitor.Visit(this);
		}
	}
}
