using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Locations
{
	/// <summary>
	/// The locations palette: the locations in the drawing, read again whenever the drawing's
	/// locations change, and the geology property that strips and sticks are banded by.
	/// </summary>
	public class LocationsManagerViewModel : HBViewModel, IDisposable
	{
		private INotifications _notifications;
		private readonly ILocationsPaletteManager _manager;
		private LocationViewModel _selectedLocation;
		private PropertyDefinition _selectedBand;
		private bool _isVisible = true;
		private bool _refreshRequired;
		private RelayCommand _refreshCommand;

		public LocationsManagerViewModel(INotifications notifications, ILocationsPaletteManager manager)
		{
			_notifications = notifications;
			_manager = manager;
			Locations = new ObservableCollection<LocationViewModel>();
			_notifications.LocationsChanged += LocationsChanged;

			Bands = (_manager.GetGeologyPickLists() ?? Enumerable.Empty<PropertyDefinition>()).ToList();
			string bandBy;
			using (DocumentManager.Document.LockDocument())
			{
				bandBy = DocumentManager.GetBandByProperty();
			}
			_selectedBand = Bands.FirstOrDefault(x => x.PropertyName == bandBy);
			Refresh();
		}

		public ObservableCollection<LocationViewModel> Locations { get; private set; }

		public LocationViewModel SelectedLocation
		{
			get { return _selectedLocation; }
			set { SetProperty(ref _selectedLocation, value); }
		}

		/// <summary>
		/// The geology pick list properties strips and sticks can be banded by.
		/// </summary>
		public IList<PropertyDefinition> Bands { get; private set; }

		public PropertyDefinition SelectedBand
		{
			get { return _selectedBand; }
			set
			{
				if (value != null && SetProperty(ref _selectedBand, value))
				{
					using (DocumentManager.Document.LockDocument())
					{
						DocumentManager.SaveBandByProperty(value.PropertyName);
					}
				}
			}
		}

		/// <summary>
		/// While hidden, changes of the drawing are only noted; the list is read again once shown.
		/// </summary>
		public bool IsVisible
		{
			get { return _isVisible; }
			set
			{
				if (SetProperty(ref _isVisible, value) && value && _refreshRequired)
				{
					Refresh();
				}
			}
		}

		public RelayCommand RefreshCommand
		{
			get { return _refreshCommand ?? (_refreshCommand = new RelayCommand(Refresh)); }
		}

		public void Refresh()
		{
			_refreshRequired = false;
			string selectedId = _selectedLocation?.LocationId;
			Locations.Clear();
			foreach (var location in _manager.GetACADLocationsFromTheDrawing().OrderBy(x => x.Location.LocationId))
			{
				Locations.Add(new LocationViewModel(location));
			}
			SelectedLocation = Locations.FirstOrDefault(x => x.LocationId == selectedId);
		}

		public void Dispose()
		{
			if (_notifications != null)
			{
				_notifications.LocationsChanged -= LocationsChanged;
				_notifications = null;
			}
		}

		private void LocationsChanged(object sender, EventArgs e)
		{
			if (_isVisible)
			{
				Refresh();
			}
			else
			{
				_refreshRequired = true;
			}
		}
	}
}
