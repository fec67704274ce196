/*
 * Drives a palette for editing strata modelling lines on a Civil 3D profile view. It reads the
 * current SectionProfileModel2 from the palette manager, builds one stratum view model per
 * stratum, and exposes relay commands that draw, add, remove, trim, follow, reset and reorder the
 * top and base lines of the selected strata. Entering edit mode swaps the profile view's hatch
 * areas and profile styles for edit versions and can project crossing-alignment markers.
 * ExitEditMode reverses those changes and deletes the marker and boundary lines; it runs on
 * Dispose and whenever the ModellingChanged notification fires. Each drawing edit is wrapped in an
 * UndoManager keyed by a per-session id, after which CanUndoCheck decides whether Undo is enabled.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using EditCrossSection = Cydaria.HoleBASESI_CAD.Manager.Modelling.EditCrossSection;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Resources;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;
using Cydaria.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
    /// <summary>
    /// Holds the edit-mode state for one palette. The constructor subscribes to
    /// INotifications.ModellingChanged, so Dispose must run to detach that handler and to put the
    /// drawing back.
    /// </summary>
    public class ProfileViewModelling2ViewModel : HBViewModel, IDisposable
    {
        #region Fields

        /// <summary>
        /// Incremented on each EnterEditMode and passed to every UndoManager and undo query, so
        /// undo steps from one edit session are looked up apart from those of earlier sessions.
        /// </summary>
        private int _sessionId;
        /// <summary>
        /// Backs CanUndo. CanUndoCheck sets it after each edit, Undo lowers it when one step or
        /// fewer remains, and entering or leaving edit mode resets it to false.
        /// </summary>
        private bool _canUndo;

        private INotifications _iNotifications;
        private IProfileViewModellingPaletteManager _iProfileViewModellingPaletteManager;

        /// <summary>
        /// Edit-mode cross-section settings, loaded in SetEditModeHatching. SetProfileStyle and
        /// SetTransparency read its profile style and transparency values, so they depend on that
        /// method having run first.
        /// </summary>
        private EditCrossSection.EditCrossSectionSettings _settings;
        /// <summary>
        /// Maps each visible profile id to the style it had before edit mode. Null means no edit
        /// styles are recorded. SetProfileStyle only acts while it is null, and RestoreProfileStyle
        /// sets it back to null after restoring.
        /// </summary>
        private Dictionary<ObjectId, ObjectId> _profileToOriginalProfileStyle;
        /// <summary>
        /// User toggle flipped by ToggleCrossingAlignments. Leaving edit mode does not reset it, so
        /// EnterEditMode draws markers again for the next profile view while it is on.
        /// </summary>
        private bool _showCrossingAlignments;
        /// <summary>
        /// Ids of the marker lines projected for crossing alignments, or null when none are drawn.
        /// The code that deletes them sets the field to null, so a second removal finds nothing.
        /// </summary>
        private List<ObjectId> _crossingAlignmentMarkers;
        /// <summary>
        /// Whether the current profile view is crossed by other alignments. EnterEditMode works it
        /// out, and it is passed into every ReplaceModellingLine call on the section model.
        /// </summary>
        private bool _hasCrossingAlignments;
        /// <summary>
        /// Set when a Refresh is requested while the palette is hidden. The IsVisible setter runs
        /// the deferred Refresh once the visibility changes.
        /// </summary>
        private bool _refreshRequired;

        /// <summary>
        /// Edit-mode hatch areas built by SetEditModeHatching, one per swapped profile view hatch
        /// area. RestoreModeHatching uses them to put the originals back and then empties the list.
        /// </summary>
        private List<ModelledHatchAreaOptions> _hatchAreas;

        private ObservableCollection<ProfileViewModellingStratum2ViewModel> _strata;
        private ProfileViewModellingStratum2ViewModel _selectedStratum;

        private SectionProfileModel2 _sectionProfileModel;

        private RelayCommand _refreshCommand;
        private RelayCommand _enterEditModeCommand;
        private RelayCommand _leaveEditModeCommand;
        private RelayCommand _copyProfileCommand;
        private RelayCommand _followCommand;
        private RelayCommand _drawCommand;
        private RelayCommand _addCommand;
        private RelayCommand _removeCommand;
        private RelayCommand _trimCommand;
        private RelayCommand _clearAllCommand;
        private RelayCommand _orderByCommand;
        private RelayCommand _resetCommand;
        private RelayCommand _crossingAlignmentsCommand;
        private RelayCommand _undoCommand;

        /// <summary>
        /// Starts true so Refresh works before any visibility change is reported.
        /// </summary>
        private Boolean _isVisible = true;

        #endregion

        #region Properties

        public List<ModelledHatchAreaOptions> HatchAreas
        {
            get { return _hatchAreas; }
        }

        public ObservableCollection<ProfileViewModellingStratum2ViewModel> Strata
        {
            get { return _strata; }
            set
            {
                _strata = value;
                RaisePropertyChanged("Strata");
            }
        }

        /// <summary>
        /// Changing the selection re-applies layer transparency so the newly selected stratum's
        /// hatch layers stand out. Setting null leaves the current transparencies as they are.
        /// </summary>
        public ProfileViewModellingStratum2ViewModel SelectedStratum
        {
            get { return _selectedStratum; }
            set
            {
                if (_selectedStratum != value)
                {
                    _selectedStratum = value;

                    if (_selectedStratum != null)
                    {
                        SetTransparency(_selectedStratum.HatchAreas);
                    }

                    RaisePropertyChanged("SelectedStratum");
                }
            }
        }

        private Boolean _profileViewSelected;

        public Boolean ProfileViewSelected
        {
            get { return _profileViewSelected; }
            set { this.SetProperty(ref _profileViewSelected, value); }
        }

        private Boolean _connected;

        public Boolean Connected
        {
            get { return _connected; }
            set { this.SetProperty(ref _connected, value); }
        }

        private Boolean _isBusy;

        public Boolean IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (value != _isBusy)
                {
                    _isBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// Reading the model while it is null triggers Refresh, which fetches it from the palette
        /// manager. It can still return null when no profile view is selected or the palette is
        /// hidden.
        /// </summary>
        public SectionProfileModel2 SectionProfileModel
        {
            get
            {
                if (_sectionProfileModel == null)
                {
                    Refresh();
                }

                return _sectionProfileModel;
            }
            set
            {
                if (_sectionProfileModel != value)
                {
                    _sectionProfileModel = value;
                    RaisePropertyChanged("SectionProfileModel");
                }
            }
        }

        /// <summary>
        /// When the value changes and a Refresh was skipped while hidden, Refresh runs with the new
        /// value already stored. The pending flag is cleared before listeners are notified.
        /// </summary>
        public Boolean IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;

                    if (_refreshRequired)
                    {
                        Refresh();

                        _refreshRequired = false;
                    }

                    RaisePropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Each command is created on first access and then reused. Its second delegate decides
        /// whether it can run, and most of these require a loaded section profile model.
        /// </summary>
        public RelayCommand RefreshCommand
        {
            get { return _refreshCommand ?? (_refreshCommand = new RelayCommand(Refresh, CanRefresh)); }
        }

        public RelayCommand EnterEditModeCommand
        {
            get { return _enterEditModeCommand ?? (_enterEditModeCommand = new RelayCommand(EnterEditMode, CanEnterEditMode)); }
        }

        public RelayCommand LeaveEditModeCommand
        {
            get { return _leaveEditModeCommand ?? (_leaveEditModeCommand = new RelayCommand(LeaveEditMode, CanLeaveEditMode)); }
        }

        public RelayCommand CopyProfileCommand
        {
            get { return _copyProfileCommand ?? (_copyProfileCommand = new RelayCommand(CopyModellingLine, CanCopyModellingLine)); }
        }

        public RelayCommand FollowCommand
        {
            get { return _followCommand ?? (_followCommand = new RelayCommand(Follow, CanFollow)); }
        }

        public RelayCommand DrawCommand
        {
            get { return _drawCommand ?? (_drawCommand = new RelayCommand(DrawModellingLines, CanDrawModellingLines)); }
        }

        public RelayCommand AddCommand
        {
            get { return _addCommand ?? (_addCommand = new RelayCommand(AddModellingPoint, CanAddModellingPoint)); }
        }

        public RelayCommand RemoveCommand
        {
            get { return _removeCommand ?? (_removeCommand = new RelayCommand(RemoveModellingPoint, CanRemoveModellingPoint)); }
        }



        public RelayCommand TrimCommand
        {
            get { return _trimCommand ?? (_trimCommand = new RelayCommand(Trim, CanTrim)); }
        }

        public RelayCommand ClearAllCommand
        {
            get { return _clearAllCommand ?? (_clearAllCommand = new RelayCommand(ClearAll, CanClearAll)); }
        }

        public RelayCommand OrderByCommand
        {
            get { return _orderByCommand ?? (_orderByCommand = new RelayCommand(OrderBy, CanOrderBy)); }
        }

        public RelayCommand ResetCommand
        {
            get { return _resetCommand ?? (_resetCommand = new RelayCommand(Reset, CanReset)); }
        }

        public RelayCommand CrossingAlignmentsCommand
        {
            get { return _crossingAlignmentsCommand ?? (_crossingAlignmentsCommand = new RelayCommand(ToggleCrossingAlignments, CanToggleCrossingAlignments)); }
        }

        /// <summary>
        /// Unlike the other commands, Undo's availability comes only from _canUndo, which
        /// CanUndoCheck and Undo maintain.
        /// </summary>
        public RelayCommand UndoCommand
        {
            get { return _undoCommand ?? (_undoCommand = new RelayCommand(Undo, CanUndo)); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Sets the backing field rather than Connected, so no change notification fires during
        /// construction. Dispose removes the ModellingChanged subscription made here.
        /// </summary>
        public ProfileViewModelling2ViewModel(INotifications iNotifications, IProfileViewModellingPaletteManager iProfileViewModellingPaletteManager)
        {
            _connected = true;

            _iNotifications = iNotifications;
            _iNotifications.ModellingChanged += ModellingChanged;


            _iProfileViewModellingPaletteManager = iProfileViewModellingPaletteManager;

            Strata = new ObservableCollection<ProfileViewModellingStratum2ViewModel>();
        }

        #endregion

        #region Methods

        #region Exit Edit Mode

        /// <summary>
        /// Undoes what edit mode changed in the drawing, then re-reads the model. The drawing steps
        /// run only when a model exists and its profile view id still belongs to a database. All
        /// four steps come before Refresh, because Refresh may clear Strata and replace the model
        /// those steps read.
        /// </summary>
        public void ExitEditMode()
        {
            if (_sectionProfileModel != null
                && _sectionProfileModel.ProfileViewId.Database != null)
            {
                RestoreProfileStyle();
                RestoreModeHatching();
                RemoveBoundaryLines();
                RemoveIntersectingAlignmentLines();
            }

            Refresh();
        }

        /// <summary>
        /// Exits edit mode first, while _iNotifications is still set, then detaches the handler so
        /// no further ModellingChanged events reach this instance.
        /// </summary>
        public void Dispose()
        {
            ExitEditMode();

            _iNotifications.ModellingChanged -= ModellingChanged;
            _iNotifications = null;
        }

        #endregion

        #region Extra Lines

        /// <summary>
        /// Gathers the boundary lines of every stratum whose boundary is shown and deletes them in
        /// one DeleteMarkerLines call. Strata with hidden boundaries or no lines add nothing, and
        /// no call is made when the list ends up empty.
        /// </summary>
        private void RemoveBoundaryLines()
        {
            List<ObjectId> boundaryLines = new List<ObjectId>();

            foreach (ProfileViewModellingStratum2ViewModel stratum in Strata)
            {
                if (stratum.ShowBoundary)
                {
                    if (stratum.BoundaryLines?.Count > 0)
                    {
                        boundaryLines.AddRange(stratum.BoundaryLines);
                    }
                }
            }

            if (boundaryLines.Count > 0)
            {
                ProfileManager.DeleteMarkerLines(boundaryLines);
            }
        }

        /// <summary>
        /// Clears the field after deleting, so a later ExitEditMode finds nothing left to delete.
        /// </summary>
        private void RemoveIntersectingAlignmentLines()
        {
            if (_crossingAlignmentMarkers?.Count > 0)
            {
                ProfileManager.DeleteMarkerLines(_crossingAlignmentMarkers);

                _crossingAlignmentMarkers = null;
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// Restricts the lookup to the given surface ids and groups the result by stratum Guid.
        /// Both overloads lock the document and run the query in a transaction that is committed
        /// before the result is returned.
        /// </summary>
        private Dictionary<Guid, List<ExistingStratumSurface>> GetStrataSurfaces(List<ObjectId> surfaceIds)
        {
            Dictionary<Guid, List<ExistingStratumSurface>> result = null;

            using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
            {
                using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    result = StrataManager.GetStrataSurfaces(surfaceIds, transaction);

                    transaction.Commit();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns every strata surface in the drawing, grouped the same way. SetStrata uses it as
        /// the full list against which the profile view's own surfaces are merged.
        /// </summary>
        private Dictionary<Guid, List<ExistingStratumSurface>> GetStrataSurfaces()
        {
            Dictionary<Guid, List<ExistingStratumSurface>> result = null;

            using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
            {
                using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    result = StrataManager.GetStrataSurfaces(transaction);

                    transaction.Commit();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the profile view's geometric extents, or null when the id does not open as a
        /// ProfileView. Follow and Trim pass these extents to the transient selectors that draw
        /// vertical guide lines.
        /// </summary>
        private Extents3d? GetExtents(ObjectId profileViewId)
        {
            Extents3d? result = null;

            using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
            {
                using (NestedAcadTransaction transaction = new NestedAcadTransaction())
                {
                    ProfileView pvr = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                    if (pvr != null)
                    {
                        result = pvr.GeometricExtents;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Projects a picked point onto the curve vertically. A ray starts at the point and points
        /// along +Y, IntersectWith is asked to extend the ray argument, and the first intersection
        /// is returned, or null when there is none. Follow uses it to snap the picked X positions
        /// onto the source curve.
        /// </summary>
        private static Point3d? PointAndLineIntersection(Point3d? startPoint, Curve curve)
        {
            Point3dCollection intersectionPoints = new Point3dCollection();
            Ray ray = new Ray();
            ray.BasePoint = startPoint.Value;
            ray.UnitDir = Vector3d.YAxis;
            curve.IntersectWith(ray, Intersect.ExtendArgument, intersectionPoints, IntPtr.Zero, IntPtr.Zero);

            if (intersectionPoints?.Count > 0)
            { return intersectionPoints[0]; }

            return null;
        }

        #endregion

        #region Implementation

        #region Refresh

        private Boolean CanRefresh()
        {
            return true;
        }

        /// <summary>
        /// Re-reads the current model from the palette manager; while the palette is hidden it only
        /// records that a refresh is pending. A model change is detected by reference, so the
        /// strata list is rebuilt only when a different model object arrives. The same model
        /// returned again keeps the existing strata.
        /// </summary>
        private void Refresh()
        {
            if (_isVisible)
            {
                SectionProfileModel2 currentModel = _iProfileViewModellingPaletteManager.GetSectionProfileModel() as SectionProfileModel2;

                ProfileViewSelected = currentModel != null;

                if (_profileViewSelected)
                {
                    if (_sectionProfileModel != currentModel)
                    {
                        // Clearing before assigning the model keeps bound views from showing
                        // strata of the previous profile view next to the new one. SetStrata then
                        // fills the list for the new model.
                        Strata.Clear();
                        SectionProfileModel = currentModel;
                        SetStrata();
                    }
                }
                else
                {
                    Strata.Clear();
                    SectionProfileModel = null;
                }
            }
            else
            {
                _refreshRequired = true;
            }
        }

        #endregion


        #region EnterEditMode

        private Boolean CanEnterEditMode()
        {
            return true;
        }

        /// <summary>
        /// Starts a new session id so undo history from earlier sessions is not offered. It then
        /// asks the palette manager to leave any current section edit mode and start a new one with
        /// a fresh SectionProfileModel2. Refresh picks up the resulting model and builds strata,
        /// hatching and styles through SetStrata.
        /// </summary>
        private void EnterEditMode()
        {
            _sessionId++;
            _canUndo = false;

            _iProfileViewModellingPaletteManager.ExitSectionEditMode();
            _iProfileViewModellingPaletteManager.SectionEditMode(new SectionProfileModel2());

            Refresh();

            // With markers shown, their count decides whether crossings exist; otherwise the
            // crossing points are only counted. Either result is stored in _hasCrossingAlignments
            // for later ReplaceModellingLine calls.
            if (_sectionProfileModel != null)
            {
                if (_showCrossingAlignments)
                {
                    ShowCrossingAlignments();

                    _hasCrossingAlignments = _crossingAlignmentMarkers?.Count > 0;
                }
                else
                {
                    _hasCrossingAlignments = HasCrossingAlignments();
                }
            }
        }

        #endregion

        #region Leave Edit Mode

        private Boolean CanLeaveEditMode()
        {
            return _sectionProfileModel != null;
        }

        /// <summary>
        /// Only tells the palette manager to exit and disables undo. ExitEditMode is what restores
        /// hatching, styles and marker lines.
        /// </summary>
        private void LeaveEditMode()
        {
            _canUndo = false;
            _iProfileViewModellingPaletteManager.ExitSectionEditMode();
        }

        #endregion

        #region Copy Profile Line

        /// <summary>
        /// Opens the copy-profile-line dialog for the current model and regenerates afterwards so
        /// any lines it created appear. Without a model, an information message is shown instead.
        /// </summary>
        private void CopyModellingLine()
        {
            if (_sectionProfileModel != null)
            {
                CopyProfileLineViewModel copyProfileLineViewModel = new CopyProfileLineViewModel(_sectionProfileModel);

                Interactions.ShowMessage(null, copyProfileLineViewModel, MessageType.Custom);

                Utilities.RegenBySendStringToExecute();
            }
            else
            {
                Interactions.ShowMessage(null, UI.Modelling.CopyProfileLineView.ProfileViewNotSelected, MessageType.Information);
            }
        }

        private Boolean CanCopyModellingLine()
        {
            return _sectionProfileModel != null;
        }

        #endregion

        #region Follow

        /// <summary>
        /// Replaces the selected strata lines with a section of another curve. The user picks a
        /// curve, and GetPointsFromCurve reads its points in profile view coordinates. A transient
        /// selector then lets the user pick two X positions between vertical guide lines spanning
        /// the view extents.
        /// </summary>
        private void Follow()
        {
            if (_sectionProfileModel != null)
            {
                ObjectId selectedCurveId = Selector.SelectCurve(UI.Modelling.CopyProfileLineView.CommandBarSelectSourceModellingLine);

                if (selectedCurveId != default(ObjectId))
                {
                    Extents3d? extents = GetExtents(_sectionProfileModel.ProfileViewId);

                    if (extents != null)
                    {
                        Point3d? start = null;
                        Point3d? end = null;

                        Curve curve = null;
                        List<Point3d> fullSegment = null;

                        using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                        {
                            using (NestedAcadTransaction transaction = new NestedAcadTransaction())
                            {
                                curve = transaction.GetObject(selectedCurveId, OpenMode.ForRead) as Curve;
                                fullSegment = ProfileManager.GetPointsFromCurve(curve, _sectionProfileModel.ProfileViewId, transaction);
                            }
                        }

                        if (fullSegment?.Count > 0)
                        {
                            List<Point3d> selected = null;

                            using (TransientSegmentSelector oTSS = new TransientSegmentSelector())
                            {
                                selected = oTSS.GetTwoPointsWithVerticalLines((Extents3d)extents, fullSegment);
                            }

                            // A null result from the segment selector replaces the lines with the
                            // whole, unclipped curve and ends the command.
                            if (selected == null)
                            {
                                fullSegment = ReplaceSegment(fullSegment);
                                Utilities.RegenBySendStringToExecute();
                                return;
                            }

                            if (selected?.Count > 1)
                            {

                                // The first and last picked points are snapped onto the curve
                                // vertically. If either projection misses, that end falls back to
                                // the first or last sorted curve point below.
                                start = selected.FirstOrDefault();
                                end = selected.LastOrDefault();

                                if (start != null)
                                { start = PointAndLineIntersection(start, curve); }

                                if (end != null)
                                { end = PointAndLineIntersection(end, curve); }

                                // Rejects a zero-width range: when both ends were found and share
                                // the same X, nothing is replaced. For example, ends at X = 40 and
                                // X = 40 give false, while X = 40 and X = 75 give true.
                                Boolean validPoint = start == null || end == null || start.Value.X != end.Value.X;

                                if (fullSegment?.Count > 1 && validPoint)
                                {
                                    // Points are sorted by X before clipping, so GetSegment
                                    // receives them left to right. The limits are the snapped ends
                                    // or, when those are missing, the first and last sorted
                                    // points.
                                    List<Point3d> clippedPoints = fullSegment.OrderBy(x => x.X).ToList();

                                    clippedPoints = ProfileManager.GetSegment(clippedPoints, start != null ? start.Value : clippedPoints.First(), end != null ? end.Value : clippedPoints.Last());

                                    fullSegment = ReplaceSegment(clippedPoints);

                                    Utilities.RegenBySendStringToExecute();
                                }
                            }
                        }
                    }
                }
            }
        }

        private Boolean CanFollow()
        {
            return _sectionProfileModel != null;
        }

        #endregion


        #region Draw Modelling Line

        /// <summary>
        /// Lets the user draw a temporary polyline and sorts its points by X. They replace the top
        /// and/or base line of every selected stratum, all under one "Draw" undo step. The feature
        /// line vertices are built once and shared by every target, and a regen follows even when
        /// nothing was drawn.
        /// </summary>
        private void DrawModellingLines()
        {
            if (_sectionProfileModel != null)
            {
                List<Point3d> points = new TransientPolyline().GetPoints(false);

                if (points?.Count > 0)
                {
                    points = points.OrderBy(x => x.X).ToList();

                    using (new UndoManager("Draw", _sessionId))
                    {
                        using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                        {
                            using (AcadTransaction transaction = new NestedAcadTransaction())
                            {
                                // Only strata with the top or base flag set are edited. With none
                                // selected, the points are dropped without building vertices.
                                var strata = Strata.Where(x => x.TopSelected || x.BaseSelected);

                                if (strata != null && strata.Count() > 0)
                                {
                                    List<FeatureLineVertex> newFeatureLinePoints = _sectionProfileModel.BuildFeatureLinePoints(points, transaction);

                                    if (newFeatureLinePoints?.Count > 0)
                                    {
                                        foreach (ProfileViewModellingStratum2ViewModel targetStrata in strata)
                                        {
                                            ReplaceModellingLine(newFeatureLinePoints, targetStrata);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    CanUndoCheck();
                }

                Utilities.RegenBySendStringToExecute();
            }
            else
            {
                Interactions.ShowMessage(null, UI.Modelling.CopyProfileLineView.ProfileViewNotSelected, MessageType.Information);
            }
        }

        /// <summary>
        /// Used by Follow. It sorts the points by X, builds feature line vertices once and replaces
        /// the lines of every selected stratum inside a "Replace" undo step. The sorted list is
        /// returned so the caller holds the order that was applied.
        /// </summary>
        private List<Point3d> ReplaceSegment(List<Point3d> newPoints)
        {
            using (new UndoManager("Replace", _sessionId))
            {
                using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                {
                    using (AcadTransaction transaction = new NestedAcadTransaction())
                    {
                        newPoints = newPoints.OrderBy(x => x.X).ToList();

                        var strata = Strata.Where(x => x.TopSelected || x.BaseSelected);

                        if (strata != null && strata.Count() > 0)
                        {
                            List<FeatureLineVertex> newFeatureLinePoints = _sectionProfileModel.BuildFeatureLinePoints(newPoints, transaction);

                            if (newFeatureLinePoints?.Count > 0)
                            {
                                foreach (ProfileViewModellingStratum2ViewModel targetStrata in strata)
                                {
                                    ReplaceModellingLine(newFeatureLinePoints, targetStrata);
                                }
                            }

                        }
                    }
                }

                CanUndoCheck();
            }

            return newPoints;
        }

        /// <summary>
        /// Applies the vertices to the top line and/or the base line of one stratum. Each call gets
        /// its own copy of the list, so a change one ReplaceModellingLine call makes to its list
        /// cannot reach the next. A null result keeps the stratum's existing line; otherwise the
        /// returned line replaces it.
        /// </summary>
        private void ReplaceModellingLine(List<FeatureLineVertex> newFeatureLinePoints, ProfileViewModellingStratum2ViewModel targetStrata)
        {
            if (targetStrata.TopSelected)
            {
                List<FeatureLineVertex> orderedLinePoints = new List<FeatureLineVertex>(newFeatureLinePoints);

                ModellingLine updated = _sectionProfileModel.ReplaceModellingLine(orderedLinePoints, targetStrata.ModellingLineTop, targetStrata.SurfaceTop.SurfaceId, _hasCrossingAlignments);

                if (updated != null)
                {
                    targetStrata.ModellingLineTop = updated;
                }
            }

            if (targetStrata.BaseSelected)
            {
                List<FeatureLineVertex> orderedLinePoints = new List<FeatureLineVertex>(newFeatureLinePoints);

                ModellingLine updated = _sectionProfileModel.ReplaceModellingLine(orderedLinePoints, targetStrata.ModellingLineBase, targetStrata.SurfaceBase.SurfaceId, _hasCrossingAlignments);

                if (updated != null)
                {
                    targetStrata.ModellingLineBase = updated;
                }
            }
        }

        private Boolean CanDrawModellingLines()
        {
            return _sectionProfileModel != null;
        }

        #endregion

        #region Add

        /// <summary>
        /// Adds one picked point to the selected strata lines within an "Add" undo step. The point
        /// is turned into feature line vertices and goes through the same replacement path as
        /// drawing.
        /// </summary>
        private void AddModellingPoint()
        {
            if (_sectionProfileModel != null)
            {
                Point3d? selectedPoint = Selector.SelectPoint(UI.Selector.SelectorManager.CommandMessageSelectPoint);

                if (selectedPoint != null)
                {
                    // A pick at exactly the origin is treated like a cancelled pick, so nothing is
                    // added, though the regen below still runs.
                    if (selectedPoint != default(Point3d))
                    {
                        using (new UndoManager("Add", _sessionId))
                        {

                            using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                            {
                                using (AcadTransaction transaction = new NestedAcadTransaction())
                                {
                                    List<Point3d> points = new List<Point3d>() { selectedPoint.Value };

                                    var strata = Strata.Where(x => x.TopSelected || x.BaseSelected);

                                    if (strata != null && strata.Count() > 0)
                                    {
                                        List<FeatureLineVertex> newFeatureLinePoints = _sectionProfileModel.BuildFeatureLinePoints(points, transaction);

                                        if (newFeatureLinePoints?.Count > 0)
                                        {


                                            foreach (ProfileViewModellingStratum2ViewModel targetStrata in strata)
                                            {
                                                ReplaceModellingLine(newFeatureLinePoints, targetStrata);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        CanUndoCheck();
                    }
                }

                Utilities.RegenBySendStringToExecute();
            }
            else
            {
                Interactions.ShowMessage(null, UI.Modelling.CopyProfileLineView.ProfileViewNotSelected, MessageType.Information);
            }
        }

        private Boolean CanAddModellingPoint()
        {
            return _sectionProfileModel != null;
        }

        #endregion

        #region Remove

        /// <summary>
        /// Removes at the picked point from the top and/or base line of each selected stratum under
        /// a "Remove" undo step. Unlike Add, the raw point goes to RemovePoints without being
        /// turned into vertices, and with no strata selected the loop simply does nothing.
        /// </summary>
        private void RemoveModellingPoint()
        {
            if (_sectionProfileModel != null)
            {
                Point3d? selectedPoint = Selector.SelectPoint(UI.Selector.SelectorManager.CommandMessageSelectPoint);

                if (selectedPoint != null)
                {
                    if (selectedPoint != default(Point3d))
                    {
                        using (new UndoManager("Remove", _sessionId))
                        {
                            using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                            {
                                using (AcadTransaction transaction = new NestedAcadTransaction())
                                {
                                    List<Point3d> points = new List<Point3d>() { selectedPoint.Value };

                                    var strata = Strata.Where(x => x.TopSelected || x.BaseSelected);

                                    foreach (ProfileViewModellingStratum2ViewModel targetStrata in strata)
                                    {
                                        if (targetStrata.TopSelected)
                                        {
                                            _sectionProfileModel.RemovePoints(points, targetStrata.ModellingLineTop);
                                        }

                                        if (targetStrata.BaseSelected)
                                        {
                                            _sectionProfileModel.RemovePoints(points, targetStrata.ModellingLineBase);
                                        }
                                    }
                                }
                            }
                        }

                        CanUndoCheck();
                    }
                }

                Utilities.RegenBySendStringToExecute();
            }
            else
            {
                Interactions.ShowMessage(null, UI.Modelling.CopyProfileLineView.ProfileViewNotSelected, MessageType.Information);
            }
        }

        private Boolean CanRemoveModellingPoint()
        {
            return _sectionProfileModel != null;
        }

        #endregion



        #region Trim

        /// <summary>
        /// Trims the selected strata lines at a picked point in a picked direction. It first
        /// collects the points of every selected top and base line whose profile still exists, so
        /// the trim selector can show them. The picked direction is then turned into a station
        /// comparison before anything is edited.
        /// </summary>
        private void Trim()
        {
            if (_sectionProfileModel != null)
            {
                Extents3d? extents = GetExtents(_sectionProfileModel.ProfileViewId);

                if (extents != null)
                {
                    List<List<Point3d>> selectedProfiles = new List<List<Point3d>>();

                    using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                    {
                        using (NestedAcadTransaction transaction = new NestedAcadTransaction())
                        {
                            // Top lines are gathered before base lines, so a stratum with both
                            // flags set contributes two point lists.
                            foreach (ProfileViewModellingStratum2ViewModel targetStrata in Strata.Where(x => x.TopSelected))
                            {
                                if (targetStrata.ModellingLineTop != null && targetStrata.ModellingLineTop.ProfileId.Exist())
                                {
                                    List<Point3d> points = GetPointsFromProfile(selectedProfiles, transaction, targetStrata.ModellingLineTop.ProfileId);

                                    if (points != null)
                                    {
                                        selectedProfiles.Add(points);
                                    }
                                }
                            }

                            foreach (ProfileViewModellingStratum2ViewModel targetStrata in Strata.Where(x => x.BaseSelected))
                            {
                                if (targetStrata.ModellingLineBase != null && targetStrata.ModellingLineBase.ProfileId.Exist())
                                {
                                    List<Point3d> points = GetPointsFromProfile(selectedProfiles, transaction, targetStrata.ModellingLineBase.ProfileId);

                                    if (points != null)
                                    {
                                        selectedProfiles.Add(points);
                                    }
                                }
                            }
                        }
                    }

                    if (selectedProfiles != null)
                    {
                        if (selectedProfiles.Count() > 0)
                        {
                            List<Point3d> points = null;

                            using (TransientTrimSelector oTTS = new TransientTrimSelector())
                            {
                                points = oTTS.GetPointAndTrimDirectionWithVerticalLines((Extents3d)extents, selectedProfiles);
                            }

                            // The selector must return at least two points: the first is the trim
                            // position and the last gives the direction. When both share the same
                            // X there is no direction, and nothing is trimmed.
                            if (points?.Count > 1)
                            {
                                Boolean? isNext = null;

                                Point3d start = points.FirstOrDefault();
                                Point3d end = points.LastOrDefault();

                                if (start.X != end.X)
                                {
                                    using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                                    {
                                        using (NestedAcadTransaction transaction = new NestedAcadTransaction())
                                        {
                                            try
                                            {
                                                ProfileView pv = transaction.GetObject(_sectionProfileModel.ProfileViewId, OpenMode.ForRead) as ProfileView;

                                                Double startStation = 0;
                                                Double startElevation = 0;

                                                // Both points are converted to stations along the
                                                // profile view, and isNext is true when the start
                                                // lies at the higher station. For example, start 150
                                                // and end 120 give 150 - 120 = 30 > 0, so true;
                                                // start 120 and end 150 give false.
                                                pv.FindStationAndElevationAtXY(start.X, start.Y, ref startStation, ref startElevation);

                                                Double endStation = 0;
                                                Double endElevation = 0;

                                                pv.FindStationAndElevationAtXY(end.X, end.Y, ref endStation, ref endElevation);

                                                isNext = (startStation - endStation) > 0;

                                            }
                                            catch (Exception exp)
                                            {
                                                // A failure while working out the direction is
                                                // logged and leaves isNext null, which skips the
                                                // trim and its undo step entirely.
                                                HolebaseSI.Manager.Common.Logging.Log.Error("[Modelling - Trim Command] Failed to work out direction", exp);
                                            }
                                        }
                                    }

                                    if (isNext != null)
                                    {
                                        using (new UndoManager("Trim", _sessionId))
                                        {
                                            using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                                            {
                                                using (AcadTransaction transaction = new NestedAcadTransaction())
                                                {
                                                    ProfileView pv = transaction.GetObject(_sectionProfileModel.ProfileViewId, OpenMode.ForRead) as ProfileView;

                                                    // One vertex, built from the trim point, is shared
                                                    // by every trimmed line.
                                                    FeatureLineVertex vertex = _sectionProfileModel.GetNewPoint(pv, start);

                                                    foreach (ProfileViewModellingStratum2ViewModel targetStrata in Strata.Where(x => x.TopSelected || x.BaseSelected))
                                                    {
                                                        // When trimming leaves a line's feature line erased,
                                                        // its TIN surface is rebuilt without it. If the
                                                        // profile is then no longer valid for its alignment,
                                                        // the stratum drops that modelling line; the base
                                                        // line below follows the same rule.
                                                        if (targetStrata.TopSelected && _sectionProfileModel.TrimFeatureLine(targetStrata.ModellingLineTop, vertex, isNext.Value))
                                                        {
                                                            if (targetStrata.ModellingLineTop.FeatureLineId1.IsErased)
                                                            {
                                                                (transaction.GetObject(targetStrata.ModellingLineTop.SurfaceId1, OpenMode.ForWrite) as TinSurface).Rebuild();

                                                                if (!SectionModellingTools.IsProfileValid(targetStrata.ModellingLineTop.ProfileId, targetStrata.ModellingLineTop.AlignmentId, transaction))
                                                                {
                                                                    targetStrata.ModellingLineTop = null;
                                                                }
                                                            }
                                                        }

                                                        if (targetStrata.BaseSelected && _sectionProfileModel.TrimFeatureLine(targetStrata.ModellingLineBase, vertex, isNext.Value))
                                                        {
                                                            if (targetStrata.ModellingLineBase.FeatureLineId1.IsErased)
                                                            {
                                                                (transaction.GetObject(targetStrata.ModellingLineBase.SurfaceId1, OpenMode.ForWrite) as TinSurface).Rebuild();

                                                                if (!SectionModellingTools.IsProfileValid(targetStrata.ModellingLineBase.ProfileId, targetStrata.ModellingLineBase.AlignmentId, transaction))
                                                                {
                                                                    targetStrata.ModellingLineBase = null;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        CanUndoCheck();
                                    }
                                }
                            }
                        }


                    }
                }

                Utilities.RegenBySendStringToExecute();
            }
            else
            {
                Interactions.ShowMessage(null, UI.Modelling.CopyProfileLineView.ProfileViewNotSelected, MessageType.Information);
            }
        }

        /// <summary>
        /// Reads a profile's points in profile view coordinates. It returns null when the id does
        /// not open as a Curve, and the callers skip that result.
        /// </summary>
        private List<Point3d> GetPointsFromProfile(List<List<Point3d>> selectedProfiles, NestedAcadTransaction transaction, ObjectId profileId)
        {
            List<Point3d> result = null;

            Curve curve = transaction.GetObject(profileId, OpenMode.ForRead) as Curve;
            if (curve != null)
            {
                result = ProfileManager.GetPointsFromCurve(curve, _sectionProfileModel.ProfileViewId, transaction);
            }

            return result;
        }

        private Boolean CanTrim()
        {
            return _sectionProfileModel != null;
        }

        #endregion

        #region Clear All

        private Boolean CanClearAll()
        {
            return _sectionProfileModel != null;
        }

        private void ClearAll()
        {
            // SuppressRegen is set before each flag is cleared, so clearing many flags does not
            // regenerate once per stratum. One FlushGraphics call follows at the end.
            foreach (ProfileViewModellingStratum2ViewModel selected in Strata.Where(x => x.TopSelected))
            {
                selected.SuppressRegen = true;
                selected.TopSelected = false;
            }

            // A second pass clears the base flags. A stratum with both flags set is visited in
            // each pass and ends with both cleared.
            foreach (ProfileViewModellingStratum2ViewModel selected in Strata.Where(x => x.BaseSelected))
            {
                selected.SuppressRegen = true;
                selected.BaseSelected = false;
            }

            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
        }

        #endregion

        #region OrderBy

        /// <summary>
        /// Reordering needs a model and at least two strata.
        /// </summary>
        private Boolean CanOrderBy()
        {
            return _sectionProfileModel != null && _strata?.Count > 1;
        }

        /// <summary>
        /// The user picks a COGO point. The first selected object goes to GetOrderedStrata, and
        /// only the first ordering it returns is applied. An empty or cancelled selection, or an
        /// invalid id, changes nothing.
        /// </summary>
        private void OrderBy()
        {
            SelectionSet selSet = Selector.SelectCogoPoint(UI.Selector.SelectorManager.CommandMessageSelectStrata);

            if (selSet != null)
            {
                if (selSet.Count > 0)
                {
                    ObjectId objectId = selSet[0].ObjectId;

                    List<OrderedStrata> orderedStrata = null;

                    if(objectId.IsValid)
                    {
                        orderedStrata = ProfileManager.GetOrderedStrata(objectId);
                    }

                    if (orderedStrata?.Count > 0)
                    {
                        OrderBy(orderedStrata.FirstOrDefault());
                    }
                }
            }
        }

        /// <summary>
        /// Walks the ordering from last to first and moves each matching stratum to the top, so the
        /// listed strata end up first in list order. Example: order [A, B, C] with Strata [C, X, B,
        /// A]: C is already at 0, B moves to give [B, C, X, A], then A moves to give [A, B, C, X].
        /// Names with no match give index -1 and are skipped, and unlisted strata end up below.
        /// </summary>
        private void OrderBy(OrderedStrata orderedStrata)
        {
            for (Int32 i = orderedStrata.Strata.Count - 1; i >= 0; i--)
            {
                Int32 index = Strata.IndexOf(Strata.FirstOrDefault(x => x.Name == orderedStrata.Strata[i]));

                if (index > 0)
                {
                    Strata.Move(index, 0);
                }
            }
        }

        #endregion

        #region Reset

        private Boolean CanReset()
        {
            return _sectionProfileModel != null;
        }

        /// <summary>
        /// Discards the manual edits of the selected lines after confirmation. First every selected
        /// top and base line is refreshed through RefreshModellingLineBeforeEdit under a document
        /// lock, outside any undo step; Union drops a line that appears in both sequences. Only
        /// lines whose feature line then exists are offered for reset.
        /// </summary>
        private void Reset()
        {
            IEnumerable<ModellingLine> topPoints = Strata.Where(targetStrata => targetStrata.TopSelected && targetStrata.ModellingLineTop != null).Select(x => x.ModellingLineTop);
            IEnumerable<ModellingLine> basePoints = Strata.Where(targetStrata => targetStrata.BaseSelected && targetStrata.ModellingLineBase != null).Select(x => x.ModellingLineBase);

            IEnumerable<ModellingLine> allPoints = topPoints.Union(basePoints);

            if (allPoints != null && allPoints.Count() > 0)
            {
                using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                {
                    _sectionProfileModel.RefreshModellingLineBeforeEdit(allPoints);
                }
            }

            var top = Strata.Where(targetStrata => targetStrata.TopSelected && targetStrata.ModellingLineTop != null && targetStrata.ModellingLineTop.FeatureLineId1.Exist()).ToList();
            var bottom = Strata.Where(targetStrata => targetStrata.BaseSelected && targetStrata.ModellingLineBase != null && targetStrata.ModellingLineBase.FeatureLineId1.Exist()).ToList();

            if (top.Count() > 0 || bottom.Count() > 0)
            {
                IEnumerable<String> strataNames = GetStrataNamesFromSelection(top, bottom);
                String names = GetFormattedAndLimitedStrataNames(strataNames);

                String message = null;

                // The single-stratum message takes only the names, while the multiple one also
                // takes the distinct count. Top and base of the same stratum still count as one
                // and use the single message.
                if (strataNames.Count() == 1)
                {
                    message = String.Format(UI.Modelling.ProfileModellingView.ResetEditsMessage, names);
                }
                else
                {
                    message = String.Format(UI.Modelling.ProfileModellingView.ResetEditsMultipleStrataMessage, names, strataNames.Count());
                }

                if (Interactions.ShowMessage(null, message, MessageType.Question) == MessageResult.Yes)
                {
                    using (new UndoManager("Reset", _sessionId))
                    {
                        using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                        {
                            using (AcadTransaction transaction = new NestedAcadTransaction())
                            {
                                // The reset runs in three transactions in a fixed order. First it
                                // erases the feature lines, then rebuilds the TIN surface of each
                                // line whose feature line is now erased, then drops modelling
                                // lines whose profile is no longer valid for its alignment. A line
                                // whose id did not open as a FeatureLine stays unerased and is
                                // skipped by the later phases.
                                foreach (ProfileViewModellingStratum2ViewModel targetStrata in top)
                                {
                                    FeatureLine featureLine = transaction.GetObject(targetStrata.ModellingLineTop.FeatureLineId1, OpenMode.ForWrite) as FeatureLine;
                                    if (featureLine != null)
                                    {
                                        featureLine.Erase();
                                    }
                                }

                                foreach (ProfileViewModellingStratum2ViewModel targetStrata in bottom)
                                {
                                    FeatureLine featureLine = transaction.GetObject(targetStrata.ModellingLineBase.FeatureLineId1, OpenMode.ForWrite) as FeatureLine;
                                    if (featureLine != null)
                                    {
                                        featureLine.Erase();
                                    }
                                }
                            }

                            using (AcadTransaction transaction = new NestedAcadTransaction())
                            {
                                foreach (ProfileViewModellingStratum2ViewModel targetStrata in top)
                                {
                                    if (targetStrata.ModellingLineTop.FeatureLineId1.IsErased)
                                    {
                                        (transaction.GetObject(targetStrata.ModellingLineTop.SurfaceId1, OpenMode.ForWrite) as TinSurface).Rebuild();
                                    }
                                }

                                foreach (ProfileViewModellingStratum2ViewModel targetStrata in bottom)
                                {
                                    if (targetStrata.ModellingLineBase.FeatureLineId1.IsErased)
                                    {
                                        (transaction.GetObject(targetStrata.ModellingLineBase.SurfaceId1, OpenMode.ForWrite) as TinSurface).Rebuild();
                                    }
                                }
                            }

                            using (AcadTransaction transaction = new NestedAcadTransaction())
                            {
                                foreach (ProfileViewModellingStratum2ViewModel targetStrata in top)
                                {
                                    if (targetStrata.ModellingLineTop.FeatureLineId1.IsErased
                                        && !SectionModellingTools.IsProfileValid(targetStrata.ModellingLineTop.ProfileId, targetStrata.ModellingLineTop.AlignmentId, transaction))
                                    {
                                        targetStrata.ModellingLineTop = null;
                                    }
                                }

                                foreach (ProfileViewModellingStratum2ViewModel targetStrata in bottom)
                                {
                                    if (targetStrata.ModellingLineBase.FeatureLineId1.IsErased
                                        && !SectionModellingTools.IsProfileValid(targetStrata.ModellingLineBase.ProfileId, targetStrata.ModellingLineBase.AlignmentId, transaction))
                                    {
                                        targetStrata.ModellingLineBase = null;
                                    }
                                }
                            }
                        }
                    }

                    CanUndoCheck();
                }
            }
        }

        #endregion

        #region Crossing Alignments

        /// <summary>
        /// Flips the user's choice. Turning it on draws markers where other alignments cross this
        /// profile view; turning it off deletes any existing markers under a document lock and
        /// forgets their ids. FlushGraphics then redraws in either case.
        /// </summary>
        private void ToggleCrossingAlignments()
        {
            _showCrossingAlignments = !_showCrossingAlignments;

            if (_showCrossingAlignments)
            {
                ShowCrossingAlignments();
            }
            else if (_crossingAlignmentMarkers?.Count > 0)
            {
                using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                {
                    ProfileManager.DeleteMarkerLines(_crossingAlignmentMarkers);
                }

                _crossingAlignmentMarkers = null;
            }

            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
        }

        /// <summary>
        /// Ensures the marker layer, finds the crossing points for the profile view and projects
        /// marker lines onto that layer. With no crossing points, _crossingAlignmentMarkers keeps
        /// its previous value.
        /// </summary>
        private void ShowCrossingAlignments()
        {
            using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
            {
                String crossAlignmentLayerName = GetCrossingAlignmentsLayerName();

                IEnumerable<Point3d> crossingPoints = ProfileManager.GetAlignmentCrossingPoints(_sectionProfileModel.ProfileViewId);

                if (crossingPoints != null && crossingPoints.Count() > 0)
                {
                    _crossingAlignmentMarkers = ProfileManager.ProjectMarkerLines(_sectionProfileModel.ProfileViewId, crossingPoints, crossAlignmentLayerName);
                }
            }
        }

        /// <summary>
        /// Counts the crossing points without drawing anything. GetCrossingAlignmentsLayerName is
        /// still called, so the marker layer is ensured as well.
        /// </summary>
        private Boolean HasCrossingAlignments()
        {
            Boolean result = false;

            using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
            {
                String crossAlignmentLayerName = GetCrossingAlignmentsLayerName();

                IEnumerable<Point3d> crossingPoints = ProfileManager.GetAlignmentCrossingPoints(_sectionProfileModel.ProfileViewId);

                result = crossingPoints != null && crossingPoints.Count() > 0;
            }

            return result;
        }

        private Boolean CanToggleCrossingAlignments()
        {
            return _sectionProfileModel != null;
        }

        #endregion

        #region Undo

        private Boolean CanUndo()
        {
            return _canUndo;
        }

        /// <summary>
        /// Undo is enabled when UndoManager reports an index above -1 for the current session, so
        /// an index of -1 disables it.
        /// </summary>
        private void CanUndoCheck()
        {
            _canUndo = UndoManager.GetUndoIndex(_sessionId) > -1;
        }

        /// <summary>
        /// The flag is computed from the count before undoing. With 1 step, 1 &gt; 1 is false, so
        /// Undo becomes disabled after this call; with 3 steps it stays enabled.
        /// </summary>
        private void Undo()
        {
            _canUndo = UndoManager.GetUndoCount(_sessionId) > 1;

            UndoManager.Undo(_sessionId);
        }

        #endregion

        #region Utility

        /// <summary>
        /// Names come from the top selection, then the base selection. Distinct removes repeats, so
        /// a stratum selected at both top and base is listed once.
        /// </summary>
        private IEnumerable<String> GetStrataNamesFromSelection(IEnumerable<ProfileViewModellingStratum2ViewModel> topSelection, IEnumerable<ProfileViewModellingStratum2ViewModel> baseSelection)
        {
            List<String> messageNames = new List<String>();

            foreach (var stratum in topSelection)
            {
                messageNames.Add(stratum.Name);
            }

            foreach (var stratum in baseSelection)
            {
                messageNames.Add(stratum.Name);
            }

            return messageNames.Distinct();
        }

        /// <summary>
        /// More than ten names are cut to the first nine plus an ellipsis line, keeping the message
        /// at ten lines. For example, 12 names give 9 names and "...", while exactly 10 are all
        /// shown. Lines are joined with the platform newline.
        /// </summary>
        private String GetFormattedAndLimitedStrataNames(IEnumerable<String> names)
        {
            List<String> limitedList = null;

            if (names.Count() > 10)
            {
                limitedList = names.Take(9).ToList();
                limitedList.Add("...");
            }
            else
            {
                limitedList = names.ToList();
            }

            return String.Join(Environment.NewLine, limitedList);
        }

        #endregion

        #region Set

        /// <summary>
        /// Builds the strata list for the current model. Section lines are keyed by their
        /// SurfaceId1; lines without one are ignored, and a later line with the same surface
        /// replaces an earlier one. Strata with surfaces in this profile view are added first, then
        /// every other stratum in the drawing, then hatching, hatch information and profile styles
        /// are applied in that order.
        /// </summary>
        private void SetStrata()
        {
            if (_sectionProfileModel != null)
            {
                Dictionary<ObjectId, ModellingLine> allPoints = new Dictionary<ObjectId, ModellingLine>();

                if (_sectionProfileModel.SectionLines?.Count > 0)
                {
                    foreach (ModellingLine modellingLine in _sectionProfileModel.SectionLines)
                    {
                        if (modellingLine.SurfaceId1 != default(ObjectId))
                        {
                            allPoints[modellingLine.SurfaceId1] = modellingLine;
                        }
                    }
                }

                // All strata surfaces in the drawing, grouped by stratum Guid. They fill gaps in
                // the profile view's lists and supply the strata that have no lines yet.
                Dictionary<Guid, List<ExistingStratumSurface>> surfacesForStrata = GetStrataSurfaces();
                Dictionary<Guid, List<ExistingStratumSurface>> existingSurfacesForProfileView = null;

                if (allPoints.Keys.Count > 0)
                {
                    existingSurfacesForProfileView = GetStrataSurfaces(allPoints.Keys.ToList());

                    // For each stratum found in this profile view, any surface of that stratum
                    // that is in the drawing but not in the view's list is appended by SurfaceId.
                    // For example, a view list {S1} against a drawing list {S1, S2} becomes {S1,
                    // S2}. When the counts already match, nothing is merged. A Guid missing from
                    // the full list yields the default pair and is skipped.
                    foreach (KeyValuePair<Guid, List<ExistingStratumSurface>> surface in existingSurfacesForProfileView)
                    {
                        var item = surfacesForStrata.FirstOrDefault(x => x.Key == surface.Key);
                        if (!item.Equals(default(KeyValuePair<Guid, List<ExistingStratumSurface>>)))
                        {
                            if (item.Value.Count != surface.Value.Count)
                            {
                                List<ObjectId> existing = new List<ObjectId>(surface.Value.Count);

                                foreach (ExistingStratumSurface existingSurface in surface.Value)
                                {
                                    existing.Add(existingSurface.SurfaceId);
                                }

                                foreach (ExistingStratumSurface existingSurface in item.Value)
                                {
                                    if (!existing.Contains(existingSurface.SurfaceId))
                                    {
                                        surface.Value.Add(existingSurface);
                                    }
                                }
                            }
                        }
                    }

                    if (existingSurfacesForProfileView?.Count > 0)
                    {
                        foreach (KeyValuePair<Guid, List<ExistingStratumSurface>> existingSurface in existingSurfacesForProfileView)
                        {
                            // Each stratum view model gets the shared surface-to-line map so it
                            // can find its own top and base lines.
                            Strata.Add(new ProfileViewModellingStratum2ViewModel(existingSurface.Value, allPoints, _sectionProfileModel.ProfileViewId));
                        }
                    }
                }

                if (surfacesForStrata?.Count > 0)
                {
                    // Strata already added from the profile view are excluded by Guid, so none
                    // appears twice.
                    var remainingSurfaces = existingSurfacesForProfileView?.Count > 0 ? surfacesForStrata.Where(x => !existingSurfacesForProfileView.ContainsKey(x.Key)) : surfacesForStrata;

                    foreach (KeyValuePair<Guid, List<ExistingStratumSurface>> surface in remainingSurfaces)
                    {
                        Strata.Add(new ProfileViewModellingStratum2ViewModel(surface.Value, allPoints, _sectionProfileModel.ProfileViewId));
                    }
                }

                // SetEditModeHatching must run first: it loads _settings and _hatchAreas, which
                // the next two calls read. It also returns the edit layers that are switched off.
                List<String> layersOff = SetEditModeHatching();

                UpdateStrataViewModelsWithHatchAreaInformation(layersOff);

                SetProfileStyle();
            }
        }

        /// <summary>
        /// Applies the edit-mode profile style to every visible profile in the view and remembers
        /// each profile's previous style for RestoreProfileStyle. It acts only while the map is
        /// null, and only when the configured style id is valid and not erased. With no visible
        /// profiles the map stays null.
        /// </summary>
        private void SetProfileStyle()
        {
            if (_profileToOriginalProfileStyle == null)
            {
                if (_settings.ProfileStyle.IsValid)
                {
                    if (!_settings.ProfileStyle.IsErased)
                    {
                        using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                        {
                            using (AcadTransaction transaction = new NestedAcadTransaction())
                            {
                                List<ObjectId> allProfiles = ProfileManager.GetAllVisibleProfiles(transaction.GetObject(_sectionProfileModel.ProfileViewId, OpenMode.ForRead) as ProfileView);

                                if (allProfiles?.Count > 0)
                                {
                                    _profileToOriginalProfileStyle = new Dictionary<ObjectId, ObjectId>();

                                    foreach (ObjectId profileId in allProfiles)
                                    {
                                        ObjectId oldStyle = default(ObjectId);

                                        ProfileManager.SetProfileStyle(profileId, _settings.ProfileStyle, transaction, out oldStyle);

                                        _profileToOriginalProfileStyle.Add(profileId, oldStyle);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Transparency

        /// <summary>
        /// Gives the edit layers of unselected hatch areas their own stored transparency and those
        /// of the selected stratum the selected-strata transparency. Example: with areas A, B and C
        /// and B selected, A and C get their own values and B gets TransparencySelectedStrata. An
        /// empty selection changes no layers, but the layers are regenerated in every case.
        /// </summary>
        private void SetTransparency(List<ModelledHatchAreaOptions> selectedStrata)
        {
            using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
            {
                using (AcadTransaction transaction = new NestedAcadTransaction())
                {
                    foreach (ModelledHatchAreaOptions targetModelledHatchArea in _hatchAreas)
                    {
                        if (targetModelledHatchArea != null
                            && selectedStrata.Count > 0 && !selectedStrata.Contains(targetModelledHatchArea) && targetModelledHatchArea.IsEditLayer)
                        {
                            Layer.SetTransparency(targetModelledHatchArea.EditLayer, targetModelledHatchArea.Transparency, transaction);
                        }
                    }

                    if (selectedStrata.Count > 0)
                    {
                        foreach (ModelledHatchAreaOptions targetModelledHatchArea in selectedStrata)
                        {
                            if (targetModelledHatchArea.IsEditLayer)
                            {
                                Layer.SetTransparency(targetModelledHatchArea.EditLayer, _settings.TransparencySelectedStrata, transaction);
                            }
                        }
                    }
                }
            }

            DocumentManager.RegenLayers();
        }

        /// <summary>
        /// Attaches hatch areas to strata by name. The " - Top" and " - Base" suffixes are stripped
        /// from the stratum name before comparing with StratumName, so "Clay - Top" matches an area
        /// for "Clay". A stratum with any matched area on a switched-off edit layer has its hatch
        /// hidden, once per stratum.
        /// </summary>
        private void UpdateStrataViewModelsWithHatchAreaInformation(List<String> layersOff)
        {
            List<ProfileViewModellingStratum2ViewModel> toHide = new List<ProfileViewModellingStratum2ViewModel>();

            foreach (ModelledHatchAreaOptions modelledHatchArea in _hatchAreas)
            {
                foreach (ProfileViewModellingStratum2ViewModel viewModelStratum in _strata)
                {
                    if (viewModelStratum.Name.Replace(" - Top", String.Empty).Replace(" - Base", String.Empty) == modelledHatchArea.StratumName)
                    {
                        viewModelStratum.HatchAreas.Add(modelledHatchArea);

                        if (layersOff.Contains(modelledHatchArea.EditLayer))
                        {
                            toHide.Add(viewModelStratum);
                        }
                    }
                }
            }

            if (toHide.Count > 0)
            {
                foreach (ProfileViewModellingStratum2ViewModel targetStrata in toHide.Distinct())
                {
                    targetStrata.HatchVisible = false;
                }
            }
        }

        /// <summary>
        /// Swaps the profile view's hatch areas for edit versions. Each area with at least two
        /// criteria and a shape style gets an edit shape style with the strata transparency, and
        /// that style's layer name is added to the result if the layer is off. The area is recorded
        /// under its name plus "_Edit" only when a cross section with a shape style is found.
        /// Returns the names of the switched-off layers.
        /// </summary>
        private List<String> SetEditModeHatching()
        {
            List<String> result = new List<String>();

            _hatchAreas = new List<ModelledHatchAreaOptions>();

            using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
            {
                using (AcadTransaction transaction = new NestedAcadTransaction())
                {
                    // _settings is loaded here, so anything that reads it must run after this
                    // method.
                    _settings = DocumentManager.CrosSectionSettingsInEditMode;
                    _ = DocumentManager.GetLayerNamingSettings();

                    ProfileView pv = transaction.GetObject(_sectionProfileModel.ProfileViewId, OpenMode.ForWrite) as ProfileView;

                    foreach (ProfileHatchArea pha in pv.HatchAreas)
                    {
                        if (pha.Criteria.Count > 1)
                        {
                            if (pha.ShapeStyleId != default(ObjectId))
                            {
                                ShapeStyle shapeStyle = transaction.GetObject(pha.ShapeStyleId, OpenMode.ForRead) as ShapeStyle;

                                ObjectId newShapeStyleId = Manager.Style.ShapeStyleManager.GetShapeStyleFromSource(shapeStyle, _settings.TransparencyStrata, transaction);

                                String newLayerName = Manager.Style.ShapeStyleManager.GetLayerNameFromShapeStyle(newShapeStyleId, transaction);

                                if (!Layer.IsLayerOn(Layer.GetLayerId(newLayerName, transaction), transaction))
                                {
                                    result.Add(newLayerName);
                                }

                                String name = pha.Name + "_Edit";

                                // The cross section is looked up from the profile of the second
                                // criterion together with that of the first.
                                CrossSection crossSection = ProfileManager.GetCrossSectionFromMetadata(new ObjectIdCollection(new ObjectId[] { pha.Criteria[1].ProfileId }), pha.Criteria[0].ProfileId, transaction);

                                if (crossSection != null)
                                {
                                    if (crossSection.ShapeStyle != null)
                                    {
                                        _hatchAreas.Add(new ModelledHatchAreaOptions(crossSection.ShapeStyle, name, newLayerName, pha, shapeStyle.Id, newShapeStyleId, _settings.TransparencyStrata));
                                    }
                                }
                            }
                        }
                    }

                    // Only the hatch areas rebuilt above are removed, because RestoreModeHatching
                    // only restores what is in _hatchAreas. Areas with fewer than two criteria, no
                    // shape style or no cross section stay as they are. The loop runs backwards so
                    // each removal leaves the indices still to be visited unchanged.
                    for (Int32 i = pv.HatchAreas.Count - 1; i >= 0; i--)
                    {
                        if (_hatchAreas.Exists(x => x.OrigialName == pv.HatchAreas[i].Name))
                        {
                            pv.HatchAreas.Remove(pv.HatchAreas[i].Name);
                        }
                    }

                    // The edit areas are added after all originals are removed, using the same top
                    // and base profiles with the edit shape style.
                    foreach (ModelledHatchAreaOptions hatchArea in _hatchAreas)
                    {
                        pv.HatchAreas.Add(hatchArea.EditName, hatchArea.TopProfileId, hatchArea.BaseProfileId, hatchArea.EditShapeStyleId);
                    }
                }
            }

            return result;
        }

        #endregion

        #region Restore

        /// <summary>
        /// Reverses SetEditModeHatching through a transaction on the profile view's own database.
        /// Each edit area is removed by its edit name, and the original is re-added with its
        /// original name and shape style. The list is then emptied, so a second call restores
        /// nothing twice.
        /// </summary>
        private void RestoreModeHatching()
        {
            using (IndependedAcadTransaction transaction = new IndependedAcadTransaction(_sectionProfileModel.ProfileViewId.Database))
            {
                ProfileView pv = transaction.GetObject(_sectionProfileModel.ProfileViewId, OpenMode.ForWrite) as ProfileView;

                foreach (ModelledHatchAreaOptions hatchArea in _hatchAreas)
                {
                    pv.HatchAreas.Remove(hatchArea.EditName);

                    pv.HatchAreas.Add(hatchArea.OrigialName, hatchArea.TopProfileId, hatchArea.BaseProfileId, hatchArea.OriginalShapeStyleId);
                }

                _hatchAreas.Clear();
            }
        }

        /// <summary>
        /// First lets every stratum restore its own profile styles, then puts back the styles
        /// recorded by SetProfileStyle. A pair is restored only when both the profile and its old
        /// style are valid, not erased and not effectively erased. The map is then set to null so
        /// SetProfileStyle can record styles again in the next session.
        /// </summary>
        private void RestoreProfileStyle()
        {
            using (IndependedAcadTransaction transaction = new IndependedAcadTransaction(_sectionProfileModel.ProfileViewId.Database))
            {
                foreach (ProfileViewModellingStratum2ViewModel modelledStratum in Strata)
                {
                    modelledStratum.RestoreProfileStyle(transaction);
                }

                if (_profileToOriginalProfileStyle?.Count > 0)
                {
                    foreach (KeyValuePair<ObjectId, ObjectId> keyPair in _profileToOriginalProfileStyle)
                    {
                        if (keyPair.Key.IsValid && !keyPair.Key.IsErased && !keyPair.Key.IsEffectivelyErased)
                        {
                            if (keyPair.Value.IsValid && (!keyPair.Value.IsErased) && (!keyPair.Value.IsEffectivelyErased))
                            {
                                ProfileManager.SetProfileStyle(keyPair.Key, keyPair.Value, transaction);
                            }
                        }
                    }

                    _profileToOriginalProfileStyle = null;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// With a document open, edit mode is exited under a document lock and Connected is re-read
        /// from DocumentManager. Without a document there is nothing to restore, so only the
        /// palette state is cleared and Connected goes false.
        /// </summary>
        private void ModellingChanged(object sender, EventArgs e)
        {
            if (DocumentManager.Document != null)
            {
                using (DocumentLock l = DocumentManager.Document.LockDocument(DocumentLockMode.ForReadAndWriteGlobal, null, null, true))
                {
                    ExitEditMode();

                    Connected = DocumentManager.HasConnection();
                }
            }
            else
            {
                Strata.Clear();
                SectionProfileModel = null;
                Connected = false;
            }
        }

        #endregion

        #region Settings



        /// <summary>
        /// Returns the crossing-alignment layer name from the layer naming settings. When
        /// Layer.Ensure reports true, the layer's line type is set to DASHED; otherwise the line
        /// type is left unchanged.
        /// </summary>
        private String GetCrossingAlignmentsLayerName()
        {
            String layerName = DocumentManager.GetLayerNamingSettings().GetValidCrossingAlignmentsLayerName();

            if (Layer.Ensure(layerName, 7, 0))
            {
                using (AcadTransaction transaction = new NestedAcadTransaction())
                {
                    Layer.SetLineType(layerName, "DASHED", transaction);
                }
            }

            return layerName;
        }

        #endregion

        #endregion

        #endregion
    }
}
