/*
 * Offers the drawing's strata, banded by the document's band-by property, for modelling a
 * breakline inside a picked or drawn outline. The constructor reads the strata surfaces and the
 * band-by property in one transaction. It then keeps each pick list of that band that has
 * surfaces, both as a row and in a map keyed by pick list value. Select and Draw both end in
 * AddLens, which passes the chosen stratum, the whole map, the outline, the elevation choice and
 * the lens flag to LensManager, and then regenerates the view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
	/// <summary>
	/// The lens manager: models a lens (or a line) of a stratum of the drawing inside an outline
	/// that is picked or drawn, between the strata found above and below it there.
	/// </summary>
	public class LensesViewModel : HBViewModel, IDisposable
	{
		/// <summary>
		/// Keyed by pick list value, so a later pick list with the same value replaces the earlier
		/// entry, while both stay listed.
		/// </summary>
		private readonly Dictionary<string, List<ExistingStratumSurface>> _strataMap = new Dictionary<string, List<ExistingStratumSurface>>();
		private LensStratumViewModel _selectedStratum;
		private ElevationAt _elevation = ElevationAt.Top;
		private bool _isLens = true;
		private RelayCommand _selectCommand;
		private RelayCommand _drawCommand;

		public LensesViewModel()
		{
			Strata = new ObservableCollection<LensStratumViewModel>();
			Dictionary<Guid, List<ExistingStratumSurface>> surfaces;
			string bandBy;
			using (DocumentManager.Document.LockDocument())
			using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
			{
				surfaces = StrataManager.GetStrataSurfaces(transaction);
				bandBy = DocumentManager.GetBandByProperty();
				transaction.Commit();
			}

			// When no geology pick list matches the stored property, no strata are listed and both
			// commands stay disabled.
			var band = StrataManager.GetGeologyPicklists().FirstOrDefault(x => x.PropertyName == bandBy);
			if (band != null)
			{
				// Only pick lists with surfaces in the drawing are kept; the surfaces dictionary
				// is keyed by pick list id.
				foreach (PickList pickList in ServiceLocator.CPM.PickList.GetPickListsForProperty(band).Where(x => surfaces.ContainsKey(x.Id)))
				{
					_strataMap[pickList.Value] = surfaces[pickList.Id];
					Strata.Add(new LensStratumViewModel(pickList, surfaces[pickList.Id]));
				}
			}
		}

		public ObservableCollection<LensStratumViewModel> Strata { get; private set; }

		public LensStratumViewModel SelectedStratum
		{
			get { return _selectedStratum; }
			set { SetProperty(ref _selectedStratum, value); }
		}

		/// <summary>
		/// Whether the lens takes its elevation from the top or the base of the stratum.
		/// </summary>
		public ElevationAt Elevation
		{
			get { return _elevation; }
			set { SetProperty(ref _elevation, value); }
		}

		/// <summary>
		/// A lens is closed; otherwise the outline is modelled as a line.
		/// </summary>
		public bool IsLens
		{
			get { return _isLens; }
			set { SetProperty(ref _isLens, value); }
		}

		public RelayCommand SelectCommand
		{
			get { return _selectCommand ?? (_selectCommand = new RelayCommand(Select, CanModel)); }
		}

		public RelayCommand DrawCommand
		{
			get { return _drawCommand ?? (_drawCommand = new RelayCommand(Draw, CanModel)); }
		}

		private bool CanModel()
		{
			// Both commands need a selected stratum that has a top and a base surface.
			return _selectedStratum != null && _selectedStratum.HasTopAndBase;
		}

		private void Select()
		{
			ObjectId polylineId = Selector.SelectCurve(UI.Selector.SelectorManager.CommandMessageSelectPolyline);
			if (!polylineId.IsNull)
			{
				AddLens(polylineId);
			}
		}

		private void Draw()
		{
			// The lens flag decides whether the outline is collected closed; two points are
			// enough, since an open line is allowed.
			List<Point3d> points = new TransientPolyline().GetPoints(_isLens);
			if (points != null && points.Count > 1)
			{
				ObjectId polylineId;
				using (DocumentManager.Document.LockDocument())
				using (AcadTransaction transaction = new NestedAcadTransaction())
				{
					var polyline = new Polyline(points.Count);
					polyline.AddPoints(new Point3dCollection(points.ToArray()));
					// Matches the flag used when collecting the points.
					polyline.Closed = _isLens;
					polylineId = transaction.Save(polyline);
				}
				AddLens(polylineId);
			}
		}

		private void AddLens(ObjectId polylineId)
		{
			using (DocumentManager.Document.LockDocument())
			{
				new LensManager().AddBreakline(_selectedStratum.Geology, _selectedStratum.Surfaces, _strataMap, polylineId, _elevation, _isLens);
			}
			// Regen runs after the document lock has been released.
			DocumentManager.Editor.Regen();
		}

		public void Dispose()
		{
			Strata.Clear();
			_strataMap.Clear();
		}
	}

	/// <summary>
	/// A stratum of the drawing that a lens can be modelled in.
	/// </summary>
	public class LensStratumViewModel
	{
		public LensStratumViewModel(PickList geology, List<ExistingStratumSurface> surfaces)
		{
			Geology = geology;
			Surfaces = surfaces;
		}

		public PickList Geology { get; }

		public List<ExistingStratumSurface> Surfaces { get; }

		public string Name
		{
			get { return Geology.Value; }
		}

		public bool HasTopAndBase
		{
			// True only when at least one surface is a top and at least one is not; two top
			// surfaces alone give false.
			get { return Surfaces.Any(x => x.StratumId.IsTop) && Surfaces.Any(x => !x.StratumId.IsTop); }
		}
	}
}
