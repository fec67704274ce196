/*
 * Lists the drawing's locations for the palette, sorted by location id, and keeps the chosen
 * banding property in step with the document. The constructor subscribes to the locations-changed
 * notification, loads the band choices, reads the stored band-by property under a document lock,
 * and fills the list; Dispose removes the subscription. Refresh rebuilds every row and restores
 * the selection by id. Select matches picked points to rows, and Delete removes the selected
 * location's point in a transaction and then raises the locations-changed notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Resources.UI.Boreholes;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Cydaria.HoleBASESI_CAD.ViewModel.Palettes;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Locations
{
	/// <summary>
	/// The locations palette: the locations in the drawing, read again whenever the drawing's
	/// locations change, and the geology property that strips and sticks are banded by. A location
	/// can be picked in the drawing, and deleted from it.
	/// </summary>
	public class LocationsManagerViewModel : PaletteViewModel, IDisposable
	{
		private INotifications _notifications;
		private readonly ILocationsPaletteManager _manager;
		private LocationViewModel _selectedLocation;
		private PropertyDefinition _selectedBand;
		private RelayCommand _refreshCommand;
		private RelayCommand _selectCommand;
		private RelayCommand _deleteCommand;

		public LocationsManagerViewModel(INotifications notifications, ILocationsPaletteManager manager)
		{
			_notifications = notifications;
			_manager = manager;
			Locations = new ObservableCollection<LocationViewModel>();
			// Paired with the unsubscribe in Dispose; while subscribed, the notifications object
			// holds a reference to this view model.
			_notifications.LocationsChanged += DrawingChanged;

			// A null result from the manager gives an empty band list rather than a null one.
			Bands = (_manager.GetGeologyPickLists() ?? Enumerable.Empty<PropertyDefinition>()).ToList();
			string bandBy;
			using (DocumentManager.Document.LockDocument())
			{
				bandBy = DocumentManager.GetBandByProperty();
			}
			// If no band has the stored property name, the selected band starts as null.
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
				// Setting null is ignored, and the document is written only when SetProperty
				// reports a change, so choosing the same band again saves nothing.
				if (value != null && SetProperty(ref _selectedBand, value))
				{
					using (DocumentManager.Document.LockDocument())
					{
						DocumentManager.SaveBandByProperty(value.PropertyName);
					}
				}
			}
		}

		public RelayCommand RefreshCommand
		{
			get { return _refreshCommand ?? (_refreshCommand = new RelayCommand(Refresh)); }
		}

		/// <summary>
		/// Selects the location of a point picked in the drawing.
		/// </summary>
		public RelayCommand SelectCommand
		{
			get { return _selectCommand ?? (_selectCommand = new RelayCommand(Select)); }
		}

		/// <summary>
		/// Takes the selected location, with all it shows, out of the drawing.
		/// </summary>
		public RelayCommand DeleteCommand
		{
			get { return _deleteCommand ?? (_deleteCommand = new RelayCommand(Delete, () => _selectedLocation != null)); }
		}

		public override void Refresh()
		{
			RefreshRequired = false;
			// The id is taken before Clear because every row is replaced by a new object; with
			// "BH2" selected, the new "BH2" row is selected again, or nothing if it is gone.
			string selectedId = _selectedLocation?.LocationId;
			Locations.Clear();
			foreach (var location in _manager.GetACADLocationsFromTheDrawing().OrderBy(x => x.Location.LocationId))
			{
				Locations.Add(new LocationViewModel(location));
			}
			SelectedLocation = Locations.FirstOrDefault(x => x.LocationId == selectedId);
		}

		private void Select()
		{
			var selection = Selector.SelectCogoPoints();
			if (selection != null)
			{
				var pointIds = selection.GetObjectIds();
				// The first row in id order whose point is among those picked wins; if no picked
				// point belongs to a listed location, the current selection is kept.
				SelectedLocation = Locations.FirstOrDefault(x => pointIds.Contains(x.Location.CogoPointId)) ?? _selectedLocation;
			}
		}

		private void Delete()
		{
			// Any answer but Yes leaves the drawing untouched.
			if (Interactions.ShowMessage(BoreholesView.BoreholeManager, BoreholesView.DeleteMessage, MessageType.Question) != MessageResult.Yes)
			{
				return;
			}
			try
			{
				using (DocumentManager.Document.LockDocument())
				using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
				{
					var point = (CogoPoint)transaction.GetObject(_selectedLocation.Location.CogoPointId, OpenMode.ForRead);
					LocationManager.RemoveMasterLocationsFromTheDrawing(new List<CogoPoint> { point }, transaction);
					transaction.Commit();
				}
			}
			catch (Exception e)
			{
				Log.Error("Deleting a location from the drawing failed", e);
				Interactions.ShowMessage(BoreholesView.BoreholeManager, string.Format(BoreholesView.UnableToDeleteMessage, _selectedLocation.LocationId, BoreholesView.StripViewColumn), MessageType.Warning);
			}
			// Raised whether the removal succeeded or failed.
			_notifications.NotifyLocationsChanged();
		}

		public void Dispose()
		{
			if (_notifications != null)
			{
				// Clearing the field makes a second Dispose call do nothing.
				_notifications.LocationsChanged -= DrawingChanged;
				_notifications = null;
			}
		}
	}
}
