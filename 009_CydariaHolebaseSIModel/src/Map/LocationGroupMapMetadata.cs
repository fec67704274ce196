namespace Cydaria.HolebaseSI.Model.Map
{
	using System;
	using System.Collections.Generic;
	using Cydaria.HolebaseSI.Model.Dynamic;

	/// <summary>
	/// Whether a location group is shown on the map, in which order, and which locations it holds;
	/// the location group counterpart of SavedSearchMapMetadata.
	/// </summary>
	public sealed class LocationGroupMapMetadata
	{
		private readonly DynamicModel _locationGroup;
		private readonly bool _wasActive;

		public LocationGroupMapMetadata(bool isActive, bool wasActive, decimal? order, DynamicModel locationGroup, ICollection<Guid> locationIds)
		{
			IsActive = isActive;
			_wasActive = wasActive;
			Order = order;
			_locationGroup = locationGroup;
			LocationIds = locationIds;
			Name = locationGroup.Get<string>("Name");
		}

		public bool IsActive { get; set; }

		public DynamicModel LocationGroup
		{
			get { return _locationGroup; }
		}

		public ICollection<Guid> LocationIds { get; set; }

		public string Name { get; set; }

		public decimal? Order { get; set; }

		public bool WasActive
		{
			get { return _wasActive; }
		}
	}
}
