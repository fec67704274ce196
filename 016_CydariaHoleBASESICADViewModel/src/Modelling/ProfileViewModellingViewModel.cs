/*
 * Drives the modelling palette for one section. It reads the section's model from the palette
 * manager, builds one stratum view model per stratum from the section's modelling lines, and turns
 * palette commands into edits of that model. Entering edit mode hands a new SectionProfileModel to
 * the palette manager, and Refresh reads it back. Leaving restores every stratum's profile styles
 * before refreshing again. The edit commands run only while a model is held, and the
 * ModellingChanged subscription made in the constructor lasts until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HoleBASESI_CAD.ViewModel.Palettes;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
	/// <summary>
	/// The first modelling palette: edits the strata lines of a profile view in section edit mode.
	/// A drawn line replaces the selected strata's tops or bases, and a modelled line can be copied
	/// onto others.
	/// </summary>
	public class ProfileViewModellingViewModel : PaletteViewModel, IDisposable
	{
		private INotifications _notifications;
		private readonly IProfileViewModellingPaletteManager _paletteManager;
		private SectionProfileModel _sectionProfileModel;
		private ProfileViewModellingStratum2ViewModel _selectedStratum;
		private RelayCommand _refreshCommand;
		private RelayCommand _enterEditModeCommand;
		private RelayCommand _leaveEditModeCommand;
		private RelayCommand _drawCommand;
		private RelayCommand _copyProfileCommand;
		private RelayCommand _clearAllCommand;
		private RelayCommand _orderByCommand;

		public ProfileViewModellingViewModel(INotifications notifications, IProfileViewModellingPaletteManager paletteManager)
		{
			_notifications = notifications;
			_paletteManager = paletteManager;
			Strata = new ObservableCollection<ProfileViewModellingStratum2ViewModel>();
			_notifications.ModellingChanged += DrawingChanged;
		}

		public ObservableCollection<ProfileViewModellingStratum2ViewModel> Strata { get; private set; }

		public ProfileViewModellingStratum2ViewModel SelectedStratum
		{
			get { return _selectedStratum; }
			set { SetProperty(ref _selectedStratum, value); }
		}

		/// <summary>
		/// The section being edited; null outside section edit mode.
		/// </summary>
		public SectionProfileModel SectionProfileModel
		{
			get { return _sectionProfileModel; }
			set
			{
				// Clearing the strata when the model becomes null stops the list from showing rows
				// for a section no longer being edited.
				if (SetProperty(ref _sectionProfileModel, value) && value == null)
				{
					Strata.Clear();
				}
			}
		}

		public RelayCommand RefreshCommand
		{
			// Commands are created on first read and reused, so bindings always get the same
			// instance and CanExecute test.
			get { return _refreshCommand ?? (_refreshCommand = new RelayCommand(Refresh)); }
		}

		public RelayCommand EnterEditModeCommand
		{
			get { return _enterEditModeCommand ?? (_enterEditModeCommand = new RelayCommand(EnterEditMode)); }
		}

		public RelayCommand LeaveEditModeCommand
		{
			// Leaving goes straight to the palette manager; this lambda does not itself restore
			// profile styles.
			get { return _leaveEditModeCommand ?? (_leaveEditModeCommand = new RelayCommand(() => _paletteManager.ExitSectionEditMode(), InEditMode)); }
		}

		public RelayCommand DrawCommand
		{
			// Draw is enabled only in edit mode with at least one top or base ticked.
			get { return _drawCommand ?? (_drawCommand = new RelayCommand(Draw, () => InEditMode() && Strata.Any(x => x.TopSelected || x.BaseSelected))); }
		}

		public RelayCommand CopyProfileCommand
		{
			get { return _copyProfileCommand ?? (_copyProfileCommand = new RelayCommand(CopyProfile, InEditMode)); }
		}

		public RelayCommand ClearAllCommand
		{
			get { return _clearAllCommand ?? (_clearAllCommand = new RelayCommand(ClearAll, InEditMode)); }
		}

		public RelayCommand OrderByCommand
		{
			// Ordering needs at least two strata.
			get { return _orderByCommand ?? (_orderByCommand = new RelayCommand(OrderBy, () => InEditMode() && Strata.Count > 1)); }
		}

		/// <summary>
		/// Puts the profiles' styles back and reads the palette again once the section is left.
		/// </summary>
		public void ExitEditMode()
		{
			// If the profile view id has no Database, styles are left as they are, but the palette
			// is still refreshed.
			if (_sectionProfileModel != null && _sectionProfileModel.ProfileViewId.Database != null)
			{
				using (var transaction = new Manager.ExtendedTransactions.IndependedAcadTransaction(_sectionProfileModel.ProfileViewId.Database))
				{
					foreach (var stratum in Strata)
					{
						stratum.RestoreProfileStyle(transaction);
					}
				}
			}
			Refresh();
		}

		public override void Refresh()
		{
			// A hidden palette only records that a refresh is owed and does no work.
			if (!IsVisible)
			{
				RefreshRequired = true;
				return;
			}
			RefreshRequired = false;

			var model = _paletteManager.GetSectionProfileModel() as SectionProfileModel;
			// Strata are rebuilt only when the manager returns a different model instance, or none
			// at all. The same instance keeps the current rows and their selections.
			if (model != _sectionProfileModel || model == null)
			{
				Strata.Clear();
				SectionProfileModel = model;
				if (model?.SectionLines?.Count > 0)
				{
					var lines = new Dictionary<ObjectId, ModellingLine>();
					// Lines without a first surface id are skipped. A later line with the same
					// SurfaceId1 overwrites an earlier one.
					foreach (var line in model.SectionLines.Where(x => x.SurfaceId1 != default(ObjectId)))
					{
						lines[line.SurfaceId1] = line;
					}
					Dictionary<Guid, List<ExistingStratumSurface>> surfaces;
					using (DocumentManager.Document.LockDocument())
					using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
					{
						// Surfaces come back grouped by stratum id, and each group becomes one
						// row, in the dictionary's enumeration order.
						surfaces = StrataManager.GetStrataSurfaces(lines.Keys.ToList(), transaction);
						transaction.Commit();
					}
					foreach (var stratum in surfaces.Values)
					{
						Strata.Add(new ProfileViewModellingStratum2ViewModel(stratum, lines, model.ProfileViewId));
					}
				}
			}
		}

		public void Dispose()
		{
			// ExitEditMode runs on every Dispose call, while the null check limits the
			// unsubscription to the first call.
			ExitEditMode();
			if (_notifications != null)
			{
				_notifications.ModellingChanged -= DrawingChanged;
				_notifications = null;
			}
		}

		private bool InEditMode()
		{
			return _sectionProfileModel != null;
		}

		private void EnterEditMode()
		{
			// Any section already being edited is left first, so that only the new model is
			// active.
			_paletteManager.ExitSectionEditMode();
			_paletteManager.SectionEditMode(new SectionProfileModel());
			Refresh();
		}

		private void Draw()
		{
			// A null result or fewer than two points ends the command without changing any line.
			List<Point3d> points = new TransientPolyline().GetPoints(false);
			if (points == null || points.Count < 2)
			{
				return;
			}
			// Points are sorted by X, so a line picked at X 30, 10, 20 is stored as 10, 20, 30.
			points = points.OrderBy(x => x.X).ToList();
			// When both sides of a stratum are ticked, both receive the same points.
			foreach (var stratum in Strata.Where(x => x.TopSelected || x.BaseSelected))
			{
				if (stratum.TopSelected)
				{
					_sectionProfileModel.ReplaceModellingLine(points, stratum.ModellingLineTop);
				}
				if (stratum.BaseSelected)
				{
					_sectionProfileModel.ReplaceModellingLine(points, stratum.ModellingLineBase);
				}
			}
			Utilities.RegenBySendStringToExecute();
		}

		private void CopyProfile()
		{
			ObjectId sourceLineId = Selector.SelectCurve(UI.Modelling.CopyProfileLineView.CommandBarSelectSourceModellingLine);
			if (sourceLineId.IsNull)
			{
				return;
			}
			SelectionSet targets = Selector.SelectPolylines();
			if (targets != null)
			{
				// The source is excluded, so a line is never copied onto itself.
				foreach (var targetLineId in targets.GetObjectIds().Where(x => x != sourceLineId))
				{
					_sectionProfileModel.CopyModellingLine(sourceLineId, targetLineId);
				}
			}
			// The regen runs even when no targets were picked.
			Utilities.RegenBySendStringToExecute();
		}

		private void ClearAll()
		{
			foreach (var stratum in Strata)
			{
				// The flag has to be set again before each side because ShowSelected resets it. If
				// a side is already clear, its setter does nothing and the flag stays set, so it
				// is cleared after the base side to keep it out of later changes.
				stratum.SuppressRegen = true;
				stratum.TopSelected = false;
				stratum.SuppressRegen = true;
				stratum.BaseSelected = false;
				stratum.SuppressRegen = false;
			}
			// One flush for all strata replaces the per-side flushes that were suppressed.
			Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
		}

		/// <summary>
		/// Orders the strata as at a location picked in the drawing.
		/// </summary>
		private void OrderBy()
		{
			SelectionSet selection = Selector.SelectCogoPoint(UI.Selector.SelectorManager.CommandMessageSelectStrata);
			if (selection == null || selection.Count == 0 || !selection[0].ObjectId.IsValid)
			{
				return;
			}
			List<OrderedStrata> orderedStrata = ProfileManager.GetOrderedStrata(selection[0].ObjectId);
			// Only the first ordering returned is used. A null list, an empty list or null strata
			// ends the command.
			var order = orderedStrata?.FirstOrDefault()?.Strata;
			if (order == null)
			{
				return;
			}
			// Walking the order backwards and moving each match to the front leaves them in the
			// given order. For A, B, C: C moves first, then B, then A, giving A, B, C ahead of any
			// strata not named.
			for (int i = order.Count - 1; i >= 0; i--)
			{
				int index = Strata.IndexOf(Strata.FirstOrDefault(x => x.Name == order[i]));
				// An index of 0 is already in place, and -1 means no row has that name, so both
				// are skipped.
				if (index > 0)
				{
					Strata.Move(index, 0);
				}
			}
		}
	}
}
