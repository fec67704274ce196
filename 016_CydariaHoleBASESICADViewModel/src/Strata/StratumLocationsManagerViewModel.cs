using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Model.Strata;
using Cydaria.HoleBASESI_CAD.ViewModel.Palettes;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Strata
{
	/// <summary>
	/// The stratum locations palette: the locations where one stratum occurs, with its depths and
	/// levels there and whether each location takes part in the stratum's surfaces. A location can
	/// be taken out of the surfaces or put back.
	/// </summary>
	public class StratumLocationsManagerViewModel : PaletteViewModel, IDisposable
	{
		private INotifications _notifications;
		private readonly IStratumLocationsPaletteManager _manager;
		private StratumLocationsOptions _options;
		private string _geologyType;
		private bool _isBusy;
		private StratumLocationViewModel _selectedLocation;

		public StratumLocationsManagerViewModel(INotifications notifications, IStratumLocationsPaletteManager manager)
		{
			_notifications = notifications;
			_manager = manager;
			Locations = new ObservableCollection<StratumLocationViewModel>();
			_notifications.StratumLocationsLoad += StratumLocationsLoad;
			_notifications.StratumLocationsChanged += DrawingChanged;
		}

		public ObservableCollection<StratumLocationViewModel> Locations { get; private set; }

		public StratumLocationViewModel SelectedLocation
		{
			get { return _selectedLocation; }
			set { SetProperty(ref _selectedLocation, value); }
		}

		/// <summary>
		/// The geology type whose locations are listed.
		/// </summary>
		public string GeologyType
		{
			get { return _geologyType; }
			private set { SetProperty(ref _geologyType, value); }
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			private set { SetProperty(ref _isBusy, value); }
		}

		/// <summary>
		/// Reads the stratum's locations again, and from the drawing whether each is in its surfaces.
		/// </summary>
		public override async void Refresh()
		{
			RefreshRequired = false;
			if (_options == null)
			{
				return;
			}

			IsBusy = true;
			try
			{
				var options = _options;
				IList<GeologyLocation> geologyLocations = await _manager.GetLocations(options.Filters) ?? new List<GeologyLocation>();
				var rows = new Dictionary<Guid, StratumLocationViewModel>();
				foreach (var geologyLocation in geologyLocations)
				{
					rows[geologyLocation.Id] = new StratumLocationViewModel(geologyLocation, this);
				}
				foreach (var surface in options.Surfaces ?? new List<NameSurfaceGroup>())
				{
					foreach (var point in new StratumPointLocations(surface.GroupId).GetStratumPoints(geologyLocations))
					{
						rows[point.GeologyLocation.Id].AddPoint(surface, point);
					}
				}

				Locations.Clear();
				foreach (var row in rows.Values.OrderBy(x => x.LocationId))
				{
					Locations.Add(row);
				}
			}
			catch (Exception e)
			{
				Log.Error("Listing stratum locations failed", e);
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// Takes the location's points out of the stratum's surfaces, or puts them back, and
		/// rebuilds the surfaces.
		/// </summary>
		internal void Toggle(StratumLocationViewModel location, bool include)
		{
			using (DocumentManager.Document.LockDocument())
			{
				foreach (var point in location.Points.Where(x => !x.Value.IsNull))
				{
					StrataManager.ToggleStratumLocation(include, new List<ObjectId> { point.Value }, point.Key.GroupId, point.Key.SurfaceId, point.Key.Name);
				}
			}
			_notifications.NotifyStrataChanged();
		}

		public void Dispose()
		{
			if (_notifications != null)
			{
				_notifications.StratumLocationsLoad -= StratumLocationsLoad;
				_notifications.StratumLocationsChanged -= DrawingChanged;
				_notifications = null;
			}
		}

		private void StratumLocationsLoad(object sender, StratumLocationsEventArgs e)
		{
			_options = e.Options;
			GeologyType = e.Options.GeologyType;
			Refresh();
		}
	}

	/// <summary>
	/// One location of the listed stratum and its points in the stratum's surfaces.
	/// </summary>
	public class StratumLocationViewModel : HBViewModel
	{
		private readonly StratumLocationsManagerViewModel _manager;
		private bool _isIncluded;

		public StratumLocationViewModel(GeologyLocation geologyLocation, StratumLocationsManagerViewModel manager)
		{
			GeologyLocation = geologyLocation;
			_manager = manager;
			Points = new Dictionary<NameSurfaceGroup, ObjectId>();
		}

		public GeologyLocation GeologyLocation { get; }

		public string LocationId
		{
			get { return GeologyLocation.LocationId; }
		}

		public decimal DepthTop
		{
			get { return GeologyLocation.DepthTop; }
		}

		public decimal DepthBase
		{
			get { return GeologyLocation.DepthBase; }
		}

		public decimal LevelTop
		{
			get { return GeologyLocation.LevelTop; }
		}

		public decimal LevelBase
		{
			get { return GeologyLocation.LevelBase; }
		}

		public decimal Thickness
		{
			get { return GeologyLocation.Thickness; }
		}

		public StratumPointStatus Status { get; private set; }

		internal Dictionary<NameSurfaceGroup, ObjectId> Points { get; }

		/// <summary>
		/// Whether the location takes part in the stratum's surfaces.
		/// </summary>
		public bool IsIncluded
		{
			get { return _isIncluded; }
			set
			{
				if (SetProperty(ref _isIncluded, value))
				{
					_manager.Toggle(this, value);
				}
			}
		}

		internal void AddPoint(NameSurfaceGroup surface, StratumPoint point)
		{
			Points[surface] = point.CogoPointId;
			Status |= point.StratumPointStatus;
			_isIncluded = Status.HasFlag(StratumPointStatus.LocationIncludedInStatum);
		}
	}
}
