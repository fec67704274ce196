/*
 * Builds the list of site extent boundaries from the document and keeps the document's stored
 * extent list and current extent in step with edits to it. The constructor reads the non-erased
 * extent ids and the current extent under a lock. It lists the project boundary, then one row per
 * active location group, then every remaining drawing extent as a numbered boundary. Picking or
 * drawing a polyline adds a boundary, and deleting removes a drawn one or forgets a group's
 * extent; each of these ends in SaveExtents. Each ExtentBoundaryViewModel holds this manager so
 * that its Include toggle can save the list too.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
	/// <summary>
	/// The site extents manager: the boundaries of the project and of its location groups, shown in
	/// the drawing when included, and boundaries picked or drawn in the drawing. One of them is the
	/// current site extent that modelling works within.
	/// </summary>
	public class BoundaryManagerViewModelOld : HBViewModel
	{
		private ExtentBoundaryViewModel _selectedBoundary;
		/// <summary>
		/// The current extent as stored in the document; a null id means none is current.
		/// </summary>
		private ObjectId _currentExtentId;
		private RelayCommand _selectCommand;
		private RelayCommand _drawCommand;
		private RelayCommand _deleteCommand;
		private RelayCommand _setCurrentBoundaryCommand;

		public BoundaryManagerViewModelOld()
		{
			Boundaries = new ObservableCollection<ExtentBoundaryViewModel>();
			List<ObjectId> extentIds;
			using (DocumentManager.Document.LockDocument())
			{
				// Erased extents are dropped here, so they are neither listed nor written back by
				// the next save.
				extentIds = (DocumentManager.GetAllSiteExtents() ?? new List<ObjectId>()).Where(x => !x.IsErased).ToList();
				_currentExtentId = DocumentManager.GetCurrentSiteExtent();
			}
			// Keyed by project or group id, each entry gives that group's extent object id and its
			// include flag.
			var groupExtents = ExtentsManager.GetExtentGroupsFromExtentsionDictionary(extentIds);

			var projectId = ServiceLocator.Manager.Project.CurrentProjectID.Value;
			AddGroupBoundary(GeometryProperty.ProjectBounds, projectId, UI.Modelling.BoundariesViewOld.ProjectGroupName, UI.Modelling.BoundariesViewOld.ProjectGroupSource, groupExtents);
			foreach (var group in ServiceLocator.Manager.LocationGroup.GetLocationGroupSummaries().Where(x => x.IsActive))
			{
				AddGroupBoundary(GeometryProperty.LocationGroupBounds, group.Id, group.GroupName, UI.Modelling.BoundariesViewOld.LocationGroupSource, groupExtents);
			}

			// Extents claimed by the project or a group are left out of the numbered list; with
			// three extents of which one is a group's, the other two become boundaries 1 and 2.
			var groupExtentIds = new HashSet<ObjectId>(groupExtents.Values.Select(x => x.Item1));
			int number = 1;
			foreach (var extentId in extentIds.Where(x => !groupExtentIds.Contains(x)))
			{
				Boundaries.Add(new ExtentBoundaryViewModel(this, null, UI.Modelling.BoundariesViewOld.BoundariesTitle + " " + number++, UI.Modelling.BoundariesViewOld.DrawButton, extentId, true));
			}
		}

		public ObservableCollection<ExtentBoundaryViewModel> Boundaries { get; private set; }

		public ExtentBoundaryViewModel SelectedBoundary
		{
			get { return _selectedBoundary; }
			set { SetProperty(ref _selectedBoundary, value); }
		}

		public string CurrentBoundaryText
		{
			get
			{
				// The null check comes first so that rows with a null ExtentId never match when no
				// extent is current.
				var current = Boundaries.FirstOrDefault(x => !_currentExtentId.IsNull && x.ExtentId == _currentExtentId);
				return current == null ? UI.Modelling.BoundariesViewOld.CurrentBoundaryUnknownText : UI.Modelling.BoundariesViewOld.CurrentBoundaryText + ": " + current.Name;
			}
		}

		public RelayCommand SelectCommand
		{
			get { return _selectCommand ?? (_selectCommand = new RelayCommand(Select)); }
		}

		public RelayCommand DrawCommand
		{
			get { return _drawCommand ?? (_drawCommand = new RelayCommand(Draw)); }
		}

		public RelayCommand DeleteCommand
		{
			// Needs a selected row that exists in the drawing; a project or group row not yet
			// drawn has a null ExtentId.
			get { return _deleteCommand ?? (_deleteCommand = new RelayCommand(Delete, () => _selectedBoundary != null && !_selectedBoundary.ExtentId.IsNull)); }
		}

		public RelayCommand SetCurrentBoundaryCommand
		{
			get { return _setCurrentBoundaryCommand ?? (_setCurrentBoundaryCommand = new RelayCommand(SetCurrentBoundary, () => _selectedBoundary != null && !_selectedBoundary.ExtentId.IsNull)); }
		}

		/// <summary>
		/// Stores which boundaries the drawing has.
		/// </summary>
		internal void SaveExtents()
		{
			using (DocumentManager.Document.LockDocument())
			{
				// Rows without a drawing object, such as forgotten or undrawn group rows, are not
				// stored.
				DocumentManager.SaveAllSiteExtents(Boundaries.Where(x => !x.ExtentId.IsNull).Select(x => x.ExtentId).ToList());
			}
		}

		private void AddGroupBoundary(GeometryProperty geometry, Guid id, string name, string source, Dictionary<Guid, Tuple<ObjectId, bool>> groupExtents)
		{
			Tuple<ObjectId, bool> extent;
			// A group with an extent keeps that extent and its flag. One with only a boundary
			// available is listed with no extent and not included. One with neither is not listed.
			if (groupExtents.TryGetValue(id, out extent))
			{
				Boundaries.Add(new ExtentBoundaryViewModel(this, geometry, name, source, extent.Item1, extent.Item2) { GroupId = id });
			}
			else if (ExtentsManager.HasBoundary(geometry, id))
			{
				Boundaries.Add(new ExtentBoundaryViewModel(this, geometry, name, source, ObjectId.Null, false) { GroupId = id });
			}
		}

		private void Select()
		{
			ObjectId polylineId = Selector.SelectCurve(UI.Modelling.BoundariesViewOld.SelectNewBoundary);
			if (!polylineId.IsNull)
			{
				AddDrawingBoundary(polylineId);
			}
		}

		private void Draw()
		{
			List<Point3d> points = new TransientPolyline().GetPoints(true);
			// A null result or fewer than three points adds nothing, since a closed outline needs
			// at least three.
			if (points != null && points.Count > 2)
			{
				ObjectId polylineId;
				using (DocumentManager.Document.LockDocument())
				using (AcadTransaction transaction = new NestedAcadTransaction())
				{
					var polyline = new Polyline(points.Count);
					polyline.AddPoints(new Point3dCollection(points.ToArray()));
					polyline.Closed = true;
					polylineId = transaction.Save(polyline);
				}
				AddDrawingBoundary(polylineId);
			}
		}

		private void AddDrawingBoundary(ObjectId polylineId)
		{
			// A polyline already held by any row is not added again.
			if (Boundaries.Any(x => x.ExtentId == polylineId))
			{
				return;
			}
			// Numbered one past the count of rows with no geometry; with two drawn boundaries
			// listed, the new one is number 3.
			var boundary = new ExtentBoundaryViewModel(this, null, UI.Modelling.BoundariesViewOld.BoundariesTitle + " " + (Boundaries.Count(x => x.Geometry == null) + 1), UI.Modelling.BoundariesViewOld.DrawButton, polylineId, true);
			Boundaries.Add(boundary);
			SelectedBoundary = boundary;
			SaveExtents();
		}

		private void Delete()
		{
			using (DocumentManager.Document.LockDocument())
			{
				// The extent is deleted from the drawing while the row still holds its id.
				ExtentsManager.DeleteBoundary(_selectedBoundary.ExtentId);
			}
			// Drawn boundaries leave the list. Project and group rows stay listed but lose their
			// extent, so including them again creates a new one.
			if (_selectedBoundary.Geometry == null)
			{
				Boundaries.Remove(_selectedBoundary);
			}
			else
			{
				_selectedBoundary.Forget();
			}
			SaveExtents();
			RaisePropertyChanged(nameof(CurrentBoundaryText));
		}

		private void SetCurrentBoundary()
		{
			using (DocumentManager.Document.LockDocument())
			{
				DocumentManager.SaveCurrentSiteExtent(_selectedBoundary.ExtentId);
			}
			_currentExtentId = _selectedBoundary.ExtentId;
			RaisePropertyChanged(nameof(CurrentBoundaryText));
		}
	}

	/// <summary>
	/// A boundary that can be a site extent, and whether the drawing shows it.
	/// </summary>
	public class ExtentBoundaryViewModel : HBViewModel
	{
		private readonly BoundaryManagerViewModelOld _manager;
		private bool _include;

		public ExtentBoundaryViewModel(BoundaryManagerViewModelOld manager, GeometryProperty? geometry, string name, string source, ObjectId extentId, bool include)
		{
			_manager = manager;
			Geometry = geometry;
			Name = name;
			Source = source;
			ExtentId = extentId;
			_include = include;
		}

		public string Name { get; }

		public string Source { get; }

		/// <summary>
		/// Where a project or location group boundary comes from; null for one from the drawing.
		/// </summary>
		public GeometryProperty? Geometry { get; }

		public Guid GroupId { get; set; }

		public ObjectId ExtentId { get; private set; }

		/// <summary>
		/// Showing a project or group boundary not yet in the drawing draws it.
		/// </summary>
		public bool Include
		{
			get { return _include; }
			set
			{
				// SetProperty returns false for an unchanged value, so repeating the same value
				// does nothing in the drawing.
				if (!SetProperty(ref _include, value))
				{
					return;
				}
				using (DocumentManager.Document.LockDocument())
				{
					// With no live extent, only switching on a project or group row creates one;
					// switching off, or a drawn row whose polyline is erased, changes nothing in
					// the drawing.
					if (ExtentId.IsNull || ExtentId.IsErased)
					{
						if (value && Geometry.HasValue)
						{
							ExtentId = ExtentsManager.CreateExtents(Geometry.Value, GroupId);
						}
					}
					else
					{
						ExtentsManager.ToggleExtentsVisibility(ExtentId, value);
					}
				}
				// Saved in every changed case, so the stored list follows the rows' current ids.
				_manager.SaveExtents();
			}
		}

		internal void Forget()
		{
			// Sets the field directly so that the Include setter's drawing work is skipped, then
			// raises the change for the view.
			ExtentId = ObjectId.Null;
			_include = false;
			RaisePropertyChanged(nameof(Include));
		}
	}
}
