using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.LocationGroup;
using Cydaria.HoleBASESI_CAD.Manager.Document;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Locations
{
	/// <summary>
	/// The project's location groups, of which the drawing shows the locations of those chosen;
	/// with none chosen it shows all. Saving a different choice marks the drawing for updating.
	/// </summary>
	public class LocationGroupManagerViewModel : HBViewModel, IDisposable
	{
		private readonly List<Guid> _savedGroups;
		private LocationGroupViewModel _selectedLocationGroup;
		private RelayCommand _saveCommand;

		public LocationGroupManagerViewModel()
		{
			_savedGroups = DocumentManager.GetLocationGroups() ?? new List<Guid>();
			LocationGroups = new ObservableCollection<LocationGroupViewModel>(
				ServiceLocator.Manager.LocationGroup.GetLocationGroupSummaries().Where(x => x.IsActive).OrderBy(x => x.GroupName)
					.Select(x => new LocationGroupViewModel(x, _savedGroups.Contains(x.Id))));
		}

		public ObservableCollection<LocationGroupViewModel> LocationGroups { get; private set; }

		public LocationGroupViewModel SelectedLocationGroup
		{
			get { return _selectedLocationGroup; }
			set { SetProperty(ref _selectedLocationGroup, value); }
		}

		/// <summary>
		/// True once a different choice of groups was saved.
		/// </summary>
		public bool Updated { get; private set; }

		public RelayCommand SaveCommand
		{
			get { return _saveCommand ?? (_saveCommand = new RelayCommand(Save)); }
		}

		private void Save()
		{
			var selected = LocationGroups.Where(x => x.IsSelected).Select(x => x.Id).ToList();
			if (!selected.OrderBy(x => x).SequenceEqual(_savedGroups.OrderBy(x => x)))
			{
				using (DocumentManager.Document.LockDocument())
				{
					DocumentManager.SaveLocationGroups(selected);
				}
				_savedGroups.Clear();
				_savedGroups.AddRange(selected);
				Updated = true;
			}
		}

		public void Dispose()
		{
			LocationGroups.Clear();
		}
	}

	/// <summary>
	/// A location group of the project and whether the drawing shows its locations.
	/// </summary>
	public class LocationGroupViewModel : HBViewModel
	{
		private readonly LocationGroupSummary _summary;
		private bool _isSelected;

		public LocationGroupViewModel(LocationGroupSummary summary, bool isSelected)
		{
			_summary = summary;
			_isSelected = isSelected;
		}

		public Guid Id
		{
			get { return _summary.Id; }
		}

		public string Name
		{
			get { return _summary.GroupName; }
		}

		public int LocationsCount
		{
			get { return _summary.LocationsCount; }
		}

		public bool IsSelected
		{
			get { return _isSelected; }
			set { SetProperty(ref _isSelected, value); }
		}
	}
}
