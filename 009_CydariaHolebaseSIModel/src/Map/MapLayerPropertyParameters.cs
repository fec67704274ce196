/*
 * An immutable description of an entity name and a property name, with an optional aggregate.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

	public sealed class MapLayerPropertyParameters
	{
		private readonly MapLayerPropertyAggregate? _aggregate;
		private readonly string _entity;
		private readonly string _property;

		/// <summary>
		/// The aggregate is a nullable value that defaults to null, so a call with two arguments
		/// builds parameters that have no aggregate.
		/// </summary>
		public MapLayerPropertyParameters(string entity, string property, MapLayerPropertyAggregate? aggregate = null)
		{
			_entity = entity;
			_property = property;
			_aggregate = aggregate;
		}

		public MapLayerPropertyAggregate? Aggregate
		{
			get { return _aggregate; }
		}

		public string Entity
		{
			get { return _entity; }
		}

		public string Property
		{
			get { return _property; }
		}
	}
}
