/*
 * Holds the map-related state of a saved search: a fixed flag and search definition, a mutable
 * active flag and order, and the starting active value kept separately.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using Cydaria.HolebaseSI.Model.Common.Searching;

	public sealed class SavedSearchMapMetadata
	{
		private readonly bool _hasMapLayerDefinition;
		private readonly SearchDefinition _searchDefinition;
		private readonly bool _wasActive;

		public SavedSearchMapMetadata(bool hasMapLayerDefinition, bool isActive, decimal? order,
			SearchDefinition searchDefinition)
		{
			_hasMapLayerDefinition = hasMapLayerDefinition;
			// WasActive captures the constructor value and never changes, while IsActive can be
			// set later; comparing the two shows whether the active state was changed after
			// loading.
			IsActive = _wasActive = isActive;
			Order = order;
			_searchDefinition = searchDefinition;
		}

		public bool HasMapLayerDefinition
		{
			get { return _hasMapLayerDefinition; }
		}

		public bool IsActive { get; set; }

		/// <summary>
		/// Order is nullable and can be reassigned freely.
		/// </summary>
		public decimal? Order { get; set; }

		public SearchDefinition SearchDefinition
		{
			get { return _searchDefinition; }
		}

		public bool WasActive
		{
			get { return _wasActive; }
		}
	}
}
