/*
 * Builds the strata palette's list of strata. Refresh reads every stratum's surfaces from the
 * drawing under a document lock. It pairs each strata group of the selected band property with its
 * surfaces, keyed by TypePickList, and the surfaces left unmatched become NotFound rows. Rows are
 * sorted by name and the earlier selection is found again by name. DrawingChanged, hooked to
 * StrataChanged until Dispose, rebuilds the list while visible or marks it for later. The show
 * command raises a load request; a row's change raises a reload request, both carrying options
 * from GetOptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Model.Strata;
using Cydaria.HoleBASESI_CAD.ViewModel.Palettes;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Strata
{
	/// <summary>
	/// The strata palette: the project's strata by the chosen geology property, each with its
	/// surfaces in the drawing, and the strata of the drawing that the project no longer has. It
	/// follows the drawing's changes while visible, and asks for a stratum's locations to be
	/// listed.
	/// </summary>
	public class StrataManagerViewModel : PaletteViewModel, IDisposable
	{
		private INotifications _notifications;
		private readonly IStrataPaletteManager _manager;
		private PropertyDefinition _selectedBand;
		private StratumViewModel _selectedStratum;
		private RelayCommand _refreshCommand;
		private RelayCommand _showStratumLocationsCommand;

		public StrataManagerViewModel(INotifications notifications, IStrataPaletteManager manager)
		{
			_notifications = notifications;
			_manager = manager;
			Strata = new ObservableCollection<StratumViewModel>();
			// The notifications object holds this handler until Dispose removes it.
			_notifications.StrataChanged += DrawingChanged;

			// A null list counts as empty; with no band selected, Refresh lists only the strata
			// found in the drawing.
			Bands = (_manager.GetGeologyPickLists() ?? Enumerable.Empty<PropertyDefinition>()).ToList();
			string bandBy;
			using (DocumentManager.Document.LockDocument())
			{
				bandBy = DocumentManager.GetBandByProperty();
			}
			// The drawing's stored band property is preferred, then the first band, then null when
			// there are none.
			_selectedBand = Bands.FirstOrDefault(x => x.PropertyName == bandBy) ?? Bands.FirstOrDefault();
			Refresh();
		}

		public event EventHandler<StratumLocationsEventArgs> StratumLocationsLoadRequested;

		public event EventHandler<StratumLocationsEventArgs> StratumLocationsReloadRequested;

		public ObservableCollection<StratumViewModel> Strata { get; private set; }

		public StratumViewModel SelectedStratum
		{
			get { return _selectedStratum; }
			set { SetProperty(ref _selectedStratum, value); }
		}

		public IList<PropertyDefinition> Bands { get; private set; }

		public PropertyDefinition SelectedBand
		{
			get { return _selectedBand; }
			set
			{
				if (SetProperty(ref _selectedBand, value))
				{
					// A new band rebuilds the list at once, whether or not the palette is visible.
					Refresh();
				}
			}
		}

		public RelayCommand RefreshCommand
		{
			get { return _refreshCommand ?? (_refreshCommand = new RelayCommand(Refresh)); }
		}

		/// <summary>
		/// Lists the locations of the selected stratum in the stratum locations palette.
		/// </summary>
		public RelayCommand ShowStratumLocationsCommand
		{
			get
			{
				return _showStratumLocationsCommand ?? (_showStratumLocationsCommand = new RelayCommand(
					() => StratumLocationsLoadRequested?.Invoke(this, new StratumLocationsEventArgs(GetOptions(_selectedStratum))),
					() => _selectedStratum != null && _selectedStratum.HasLocations));
			}
		}

		public override void Refresh()
		{
			// Cleared first, so a change noted while hidden does not bring a second refresh when
			// the palette is shown.
			RefreshRequired = false;
			Dictionary<Guid, List<ExistingStratumSurface>> surfaces;
			using (DocumentManager.Document.LockDocument())
			using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
			{
				surfaces = StrataManager.GetStrataSurfaces(transaction);
				transaction.Commit();
			}

			var strata = new List<StratumViewModel>();
			if (_selectedBand != null)
			{
				foreach (var group in StrataManager.GetStrataGroups(_selectedBand, null))
				{
					List<ExistingStratumSurface> stratumSurfaces;
					// With no surfaces for the group, stratumSurfaces stays null and the state is
					// None; one out-of-date surface marks the whole stratum OutOfDate, for example
					// an up-to-date top with an out-of-date base.
					surfaces.TryGetValue(group.TypePickList, out stratumSurfaces);
					strata.Add(new StratumViewModel(group, _selectedBand, stratumSurfaces,
						stratumSurfaces == null ? StratumState.None : stratumSurfaces.Any(x => x.OutOfDate) ? StratumState.OutOfDate : StratumState.UpToDate,
						OnStratumChanged));
					// Removing matched keys leaves only strata with no group in the project for
					// the loop below.
					surfaces.Remove(group.TypePickList);
				}
			}

			// Strata drawn earlier whose type the project no longer has are still listed, so they
			// can be hidden.
			foreach (var stratum in surfaces)
			{
				var geology = new GeologyLayer { Type = GetName(stratum.Value), TypePickList = stratum.Key };
				strata.Add(new StratumViewModel(geology, null, stratum.Value, StratumState.NotFound, OnStratumChanged));
			}

			// The name is taken before the rows are replaced; if no new row has it, the selection
			// becomes null.
			string selectedName = _selectedStratum?.Name;
			Strata.Clear();
			foreach (var stratum in strata.OrderBy(x => x.Name))
			{
				Strata.Add(stratum);
			}
			SelectedStratum = Strata.FirstOrDefault(x => x.Name == selectedName);
		}

		public void Dispose()
		{
			if (_notifications != null)
			{
				_notifications.StrataChanged -= DrawingChanged;
				// Nulling the field makes a second Dispose do nothing.
				_notifications = null;
			}
		}

		private void OnStratumChanged(StratumViewModel stratum)
		{
			StratumLocationsReloadRequested?.Invoke(this, new StratumLocationsEventArgs(GetOptions(stratum)));
		}

		private static StratumLocationsOptions GetOptions(StratumViewModel stratum)
		{
			// The stratum's own filter is combined with the drawing's selected location groups,
			// given as the prefilter.
			return new StratumLocationsOptions
			{
				GeologyType = stratum.Name,
				Filters = new GeologyLocationFilters { Filter = stratum.GetFilter(), PreFilter = DocumentManager.SelectedLocationGroupsFilter },
				Surfaces = stratum.GetSurfaceGroups()
			};
		}

		/// <summary>
		/// A surface is named after its stratum and side, for example "Clay - Top".
		/// </summary>
		internal static string GetName(List<ExistingStratumSurface> surfaces)
		{
			// The list must hold at least one surface, since First throws on an empty list; a null
			// name counts as empty.
			string name = surfaces.First().SurfaceName ?? string.Empty;
			int separator = name.LastIndexOf(" - ", StringComparison.Ordinal);
			// "Clay - Top" gives 4 and "Clay"; only the last separator counts, so "Sand - Upper -
			// Base" gives "Sand - Upper"; a name without " - ", or starting with it, is returned
			// whole.
			return separator > 0 ? name.Substring(0, separator) : name;
		}
	}
}
