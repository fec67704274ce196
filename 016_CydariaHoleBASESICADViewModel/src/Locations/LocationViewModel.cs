/*
 * Wraps one drawing location for display, passing its identity and survey values straight through
 * and turning each visibility toggle into a drawing change. Every visibility setter does nothing
 * when the value is unchanged. Otherwise it updates the flag on the location, runs the matching
 * show or hide call inside its own specialised transaction, and then raises the change. The zoom
 * command is created on first use and always acts on the same location.
 */
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Locations;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Locations
{
	/// <summary>
	/// One location of the drawing in the locations palette. The location, its plan block, its
	/// 3D stick and its plan strip can each be shown or hidden.
	/// </summary>
	public class LocationViewModel : HBViewModel
	{
		/// <summary>
		/// Visibility flags are read from and written to this object, so each getter reports its
		/// current state.
		/// </summary>
		private readonly ACADLocation _location;
		private RelayCommand _zoomCommand;

		public LocationViewModel(ACADLocation location)
		{
			_location = location;
		}

		public ACADLocation Location
		{
			get { return _location; }
		}

		public string LocationId
		{
			get { return _location.Location.LocationId; }
		}

		public string LocationType
		{
			get { return _location.Location.LocationType; }
		}

		public decimal Easting
		{
			get { return _location.Location.Easting; }
		}

		public decimal Northing
		{
			get { return _location.Location.Northing; }
		}

		public decimal GroundLevel
		{
			get { return _location.Location.GroundLevel; }
		}

		public decimal FinalDepth
		{
			get { return _location.Location.FinalDepth; }
		}

		public bool IsLocationVisible
		{
			get { return _location.IsLocationVisible; }
			set
			{
				if (value == _location.IsLocationVisible)
				{
					return;
				}
				// Showing sets the flag before ShowLocation runs, while hiding clears it only
				// after HideLocation returns, so the location is marked visible throughout either
				// call.
				if (value)
				{
					_location.IsLocationVisible = true;
					using (var transaction = new SpecialisedTransaction<ShowLocationOptions>())
					{
						LocationManager.ShowLocation(transaction, _location);
					}
				}
				else
				{
					using (var transaction = new SpecialisedTransaction<HideLocationOptions>())
					{
						LocationManager.HideLocation(transaction, _location);
					}
					_location.IsLocationVisible = false;
				}
				RaisePropertyChanged(nameof(IsLocationVisible));
			}
		}

		public bool IsBlockVisible
		{
			get { return _location.IsBlockVisible; }
			set
			{
				if (value == _location.IsBlockVisible)
				{
					return;
				}
				// Unlike the location toggle, this flag is updated before either the show or the
				// hide call runs.
				_location.IsBlockVisible = value;
				if (value)
				{
					using (var transaction = new SpecialisedTransaction<ShowStickOptions>())
					{
						LocationManager.ShowBlock(transaction, _location);
					}
				}
				else
				{
					using (var transaction = new SpecialisedTransaction<HideViewDirectionOptions>())
					{
						// Hiding needs only the point's object id, while showing takes the whole
						// location.
						LocationManager.HideBlock(transaction, _location.CogoPointId);
					}
				}
				RaisePropertyChanged(nameof(IsBlockVisible));
			}
		}

		public bool IsStickVisible
		{
			get { return _location.IsStickVisible; }
			set
			{
				if (value == _location.IsStickVisible)
				{
					return;
				}
				_location.IsStickVisible = value;
				if (value)
				{
					using (var transaction = new SpecialisedTransaction<ShowStickOptions>())
					{
						LocationManager.ShowStick(transaction, _location);
					}
				}
				else
				{
					using (var transaction = new SpecialisedTransaction<HideViewDirectionOptions>())
					{
						LocationManager.HideStick(transaction, _location.CogoPointId);
					}
				}
				RaisePropertyChanged(nameof(IsStickVisible));
			}
		}

		public bool IsStripVisible
		{
			get { return _location.IsStripVisible; }
			set
			{
				if (value == _location.IsStripVisible)
				{
					return;
				}
				_location.IsStripVisible = value;
				if (value)
				{
					using (var transaction = new SpecialisedTransaction<ShowStripOptions>())
					{
						// A strip is shown through the transaction's context rather than through
						// LocationManager.
						transaction.Context.AddStrip(_location);
					}
				}
				else
				{
					using (var transaction = new SpecialisedTransaction<HideViewDirectionOptions>())
					{
						LocationManager.RemoveStrip(transaction, _location.CogoPointId);
					}
				}
				RaisePropertyChanged(nameof(IsStripVisible));
			}
		}

		public RelayCommand ZoomCommand
		{
			// Built lazily and cached, so repeated bindings get the same command object.
			get { return _zoomCommand ?? (_zoomCommand = new RelayCommand(() => LocationManager.ZoomToLocation(_location))); }
		}
	}
}
