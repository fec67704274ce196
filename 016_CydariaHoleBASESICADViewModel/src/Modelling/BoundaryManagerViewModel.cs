/*
 * Backs a modal window that attaches a drawn or picked line, as a surface boundary, to every
 * existing surface of one geology stratum. On construction it reads the stratum surfaces already
 * in the drawing, keyed by pick-list id. It then chooses the band whose property name matches the
 * drawing's band-by setting and lists only the pick-list entries of that band that have a surface
 * there. Marking a stratum enables Draw and Select, and either of them stores a line id and at
 * once applies it to the marked stratum's surfaces with the selected boundary type. Create closes
 * the window, first applying the boundary again unless that same line, stratum and type were
 * already applied.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Media;
    using Autodesk.AutoCAD.ApplicationServices;
    using Cydaria.HoleBASESI_CAD.Manager.Document;
    using Autodesk.AutoCAD.DatabaseServices;
    using AcadCommon;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.Civil;
    using Common;
    using HolebaseSI.Manager.IOC;
    using HolebaseSI.Model;
    using HolebaseSI.Model.ConfigurationPack.Model;
    using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
    using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
    using Cydaria.HoleBASESI_CAD.Manager.Strata;
    using Cydaria.HoleBASESI_CAD.Resources.UI.Modelling;
    using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
    using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

    public class BoundaryManagerViewModel : HBViewModel, IModalViewModel
    {
        #region Fields

        private string _createToolTip = UI.Modelling.Boundaries.CreateDisabledButtonDescription;

        private string _drawToolTip = UI.Modelling.Boundaries.DrawSelectDisabledButtonDescription;

        private string _selectToolTip = UI.Modelling.Boundaries.DrawSelectDisabledButtonDescription;

        /// <summary>
        /// Strata is built only from keys present in this dictionary, so the indexer used by
        /// ApplyBoundaryToMarkedStratum and Create finds the marked stratum's pick-list id.
        /// </summary>
        private Dictionary<Guid, List<ExistingStratumSurface>> _existingStrata;

        /// <summary>
        /// Set to true by Create once the boundary is in place; nothing in this class sets it back
        /// to false.
        /// </summary>
        private bool _finished;

        private bool _isBusy;

        /// <summary>
        /// Line chosen by Draw or Select; default(ObjectId) means no line, which disables Create
        /// and does nothing when applied.
        /// </summary>
        private ObjectId _boundaryLineId;

        /// <summary>
        /// This field and the next two record the line, stratum and type last used by
        /// ApplyBoundaryToMarkedStratum, so Create can tell whether that work is already done.
        /// </summary>
        private ObjectId _appliedBoundaryLineId;

        private BoundaryViewModel _appliedStratum;

        private BoundaryTypeViewModel _appliedBoundaryType;

        private IEnumerable<PropertyDefinition> _bands;

        private PropertyDefinition _selectedBand;

        /// <summary>
        /// Stratum the boundary goes to; changed only through GetSelected, and it drives command
        /// availability and the tooltips.
        /// </summary>
        private BoundaryViewModel _markedStratum;

        /// <summary>
        /// Bound selection; setting it flags the item as Selected but does not change MarkedStratum
        /// directly.
        /// </summary>
        private BoundaryViewModel _selectedStratum;

        private IEnumerable<BoundaryViewModel> _strata;

        private RelayCommand _selectCommand;

        private RelayCommand _drawCommand;

        private RelayCommand _createCommand;

        #endregion

        public BoundaryManagerViewModel()
        {
            // Get all the existing strata surfaces in dictionary, keys are PickList guids (i.e. the ones we get below when creating the boundary list.
            _existingStrata = GetStrataSurfaces();

            // Get the available picklist bands - probably 'Group'.
            IEnumerable<PropertyDefinition> bands = StrataManager.GetGeologyPicklists();
            // Assigned to the field rather than Bands, so no change notification is raised during
            // construction.
            _bands = bands;
            using (DocumentManager.Document.LockDocument())
            {
                string bandBy = DocumentManager.GetBandByProperty();
                // Setting SelectedBand runs UpdateStrataList, so Strata exists before the window
                // shows; if no band matches, the field stays null and the getter retries the
                // lookup.
                SelectedBand = _bands.FirstOrDefault(x => x.PropertyName.Equals(bandBy));
            }

            // Now add the boundary type list.
            InitialiseBoundaryTypes();
        }

        #region BINDING PROPERTIES

        public bool Finished
        {
            get => _finished;
            set => SetProperty(ref _finished, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public ObjectId BoundaryLineId
        {
            get => _boundaryLineId;
            // Only a real change refreshes the Create tooltip; no change notification is raised
            // for the id itself.
            set
            {
                if (_boundaryLineId != value)
                {
                    _boundaryLineId = value;
                    SetCreateToolTip();
                }
            }
        }

        public IEnumerable<PropertyDefinition> Bands
        {
            get => _bands;
            set => SetProperty(ref _bands, value);
        }

        public PropertyDefinition SelectedBand
        {
            get
            {
                // We cannot set SelectedBand in the constructor, return back to get when the data is ready.
                if (_selectedBand == null)
                {
                    // InitialiseStrataList repeats the band-by lookup; if nothing matches, the
                    // field stays null and every later read repeats it under a document lock.
                    InitialiseStrataList();
                }

                return _selectedBand;
            }
            set
            {
                if (_selectedBand != value)
                {
                    _selectedBand = value;
                    // Strata is rebuilt before the change is raised, so bindings reacting to
                    // SelectedBand already see the new list.
                    UpdateStrataList(_selectedBand);
                    RaisePropertyChanged(nameof(SelectedBand));
                }
            }
        }

        public BoundaryViewModel MarkedStratum
        {
            get => _markedStratum;
            set
            {
                // No equality check and no notification: every assignment, even of the same
                // stratum, refreshes the Select, Draw and Create tooltips.
                _markedStratum = value;
                SetSelectAndDrawToolTips();
                SetCreateToolTip();
            }
        }

        public BoundaryViewModel SelectedStratum
        {
            get => _selectedStratum;
            set
            {
                if (_selectedStratum != value)
                {
                    _selectedStratum = value;
                    if (_selectedStratum != null)
                    {
                        // Only the new item is flagged; the previous stratum's Selected flag is
                        // left as it was.
                        _selectedStratum.Selected = true;
                    }

                    RaisePropertyChanged(nameof(SelectedStratum));
                }
            }
        }

        public IEnumerable<BoundaryViewModel> Strata
        {
            get => _strata;
            set => SetProperty(ref _strata, value);
        }

        /// <summary>
        /// Plain auto-properties without notification; InitialiseBoundaryTypes fills them once in
        /// the constructor.
        /// </summary>
        public IEnumerable<BoundaryTypeViewModel> BoundaryTypes { get; set; }

        public BoundaryTypeViewModel SelectedBoundaryType { get; set; }

        public string CreateToolTip
        {
            get => _createToolTip;
            set => SetProperty(ref _createToolTip, value);
        }

        public string DrawToolTip
        {
            get => _drawToolTip;
            set => SetProperty(ref _drawToolTip, value);
        }

        public string SelectToolTip
        {
            get => _selectToolTip;
            set => SetProperty(ref _selectToolTip, value);
        }

        #endregion

        #region COMMANDS

        /// <summary>
        /// Each command is created on first access and reused; its CanX method decides availability
        /// from the marked stratum and line id.
        /// </summary>
        public RelayCommand SelectCommand => _selectCommand ?? (_selectCommand = new RelayCommand(Select, CanSelect));

        public RelayCommand DrawCommand => _drawCommand ?? (_drawCommand = new RelayCommand(Draw, CanDraw));

        public RelayCommand CreateCommand => _createCommand ?? (_createCommand = new RelayCommand(Create, CanCreate));

        #endregion

        #region ASYNC LOAD

        /// <summary>
        /// Reloads surfaces and bands with the same steps as the constructor, fetching the bands
        /// asynchronously with IsBusy set only around that fetch.
        /// </summary>
        private async Task LoadData()
        {
            IsBusy = true;
            _existingStrata = GetStrataSurfaces();
            IEnumerable<PropertyDefinition> bands = await StrataManager.GetGeologyPicklistsAsync().ConfigureAwait(false);
            IsBusy = false;

            Bands = bands;

            using (DocumentManager.Document.LockDocument())
            {
                string bandBy = DocumentManager.GetBandByProperty();
                SelectedBand = _bands.FirstOrDefault(x => x.PropertyName.Equals(bandBy));
            }
        }

        #endregion

        #region SETUP

        private void InitialiseBoundaryTypes()
        {
            // Each entry pairs a display name with the Civil SurfaceBoundaryType passed to
            // StrataManager.AddBoundary.
            BoundaryTypes = new List<BoundaryTypeViewModel>
            {
                new BoundaryTypeViewModel { DisplayName = "Outer", SurfaceBoundaryType = SurfaceBoundaryType.Outer },
                new BoundaryTypeViewModel { DisplayName = "Show", SurfaceBoundaryType = SurfaceBoundaryType.Show },
                new BoundaryTypeViewModel { DisplayName = "Hide", SurfaceBoundaryType = SurfaceBoundaryType.Hide },
                new BoundaryTypeViewModel { DisplayName = "Data Clip", SurfaceBoundaryType = SurfaceBoundaryType.DataClip }
            };

            // Defaults to Outer, the first entry, so a boundary type is always selected before
            // ApplyBoundaryToMarkedStratum dereferences it.
            SelectedBoundaryType = BoundaryTypes.FirstOrDefault();
        }

        /// <summary>
        /// Called from the SelectedBand getter while no band is chosen; assigning through the
        /// property rebuilds the stratum list when a match is found.
        /// </summary>
        private void InitialiseStrataList()
        {
            using (DocumentManager.Document.LockDocument())
            {
                string bandBy = DocumentManager.GetBandByProperty();
                SelectedBand = _bands.FirstOrDefault(x => x.PropertyName.Equals(bandBy));
            }
        }

        private void UpdateStrataList(PropertyDefinition selectedBand)
        {
            IsBusy = true;

            // Every pick-list entry of the band is visited, but only those with surfaces in the
            // drawing are kept. Example: entries A, B and C with surfaces only for A and C give a
            // two-item list.
            PickList[] picklists = ServiceLocator.CPM.PickList.GetPickListsForProperty(selectedBand);
            List<BoundaryViewModel> strata = new List<BoundaryViewModel>();
            foreach (PickList pickList in picklists)
            {
                // Only update those that already exist in the drawing, we need to print their colours.
                // We need the 'Id' to know which pick list item it was each time.
                if (_existingStrata.ContainsKey(pickList.Id))
                {
                    ExistingStratumSurface firstSurface = _existingStrata[pickList.Id].FirstOrDefault();
                    if (firstSurface != null)
                    {
                        // Get the new AutoCAD colour for the surface and convert it to a display brush.
                        SolidColorBrush surfaceColourBrush = ColourUtilities.GetDisplayColour(firstSurface.ColourIndex);
                        strata.Add(
                            new BoundaryViewModel(GetSelected)
                            {
                                PicklistId = pickList.Id,
                                Name = pickList.Value,
                                SurfaceColour = surfaceColourBrush
                            });
                    }
                }
            }

            IsBusy = false;

            // The new list replaces the old one in a single assignment after IsBusy is cleared.
            Strata = strata;
        }

        private Dictionary<Guid, List<ExistingStratumSurface>> GetStrataSurfaces()
        {
            Dictionary<Guid, List<ExistingStratumSurface>> list = null;
            // The lookup runs under a document lock inside its own transaction, which is committed
            // before the dictionary is returned.
            using (DocumentManager.Document.LockDocument())
            using (Transaction acTrans = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                list = StrataManager.GetStrataSurfaces(acTrans);
                acTrans.Commit();
            }

            return list;
        }

        #endregion

        #region INTERACTIONS 

        private void Draw()
        {
            if (_markedStratum != null)
            {
                // Bit of a weird one as this is a line, but I need it to create a boundary based on.
                TransientPolyline polyline = new TransientPolyline();
                List<Point3d> points = polyline.GetPoints(true);
                // A single point (or a cancelled pick returning null) cannot make a line; the
                // boundary id is cleared instead so ApplyBoundaryToMarkedStratum and CanCreate treat it as nothing
                // drawn.
                if (points?.Count > 1)
                {
                    using (DocumentManager.Document.LockDocument())
                    using (AcadTransaction acTrans = new NestedAcadTransaction())
                    {
                        Polyline poly = new Polyline();
                        for (int i = 0; i < points.Count; i++)
                        {
                            // Only X and Y are kept, so the line lies in the XY plane whatever Z
                            // was picked; a bulge of 0 makes every segment straight.
                            poly.AddVertexAt(i, new Point2d(points[i].X, points[i].Y), 0, -1, -1);
                        }

                        // Close the boundary if it should be and add it to the drawing.
                        if (poly.StartPoint.Equals(poly.EndPoint))
                        {
                            // Example: picks P1, P2, P3, P1 give matching end vertices and a
                            // closed shape; picks P1, P2, P3 stay an open line.
                            poly.Closed = true;
                        }

                        // Save returns the new entity's id; assigning it through the property
                        // refreshes the Create tooltip.
                        BoundaryLineId = acTrans.Save(poly);
                    }
                }
                else
                {
                    BoundaryLineId = default(ObjectId);
                }

                // Runs whether or not a line was made; with a cleared id it does nothing.
                ApplyBoundaryToMarkedStratum();
            }
        }

        private void Select()
        {
            if (_markedStratum != null)
            {
                // Bit of a weird one as this is a line, but I need it to create a boundary based on.
                ObjectId bl = Selector.SelectCurve(UI.Modelling.Boundaries.CommandBarSelectBoundaryLine);
                // Whatever id SelectCurve returns is stored; a default id leaves nothing applied
                // and Create disabled.
                BoundaryLineId = bl;
                ApplyBoundaryToMarkedStratum();
            }
        }

        #endregion

        #region BUTTONS AND ACCELERATORS

        /// <summary>
        /// Adds the current line as a boundary of the selected type to each usable surface of the
        /// marked stratum, colours every successful one to match, and then redraws.
        /// </summary>
        private void ApplyBoundaryToMarkedStratum()
        {
            if (_markedStratum != null)
            {
                if (_boundaryLineId != default(ObjectId))
                {
                    // One entry per surface actually tried; if every id is default, invalid or
                    // erased, the list stays empty and no message appears.
                    List<bool> worked = new List<bool>();
                    foreach (ExistingStratumSurface existingStratumSurface in _existingStrata[_markedStratum.PicklistId])
                    {
                        // Default, invalid and erased surface ids are skipped one by one, without
                        // stopping the rest of the stratum.
                        if (existingStratumSurface.SurfaceId != default(ObjectId))
                        {
                            if (existingStratumSurface.SurfaceId.IsValid)
                            {
                                if (!existingStratumSurface.SurfaceId.IsErased)
                                {
                                    // Add the boundary and make a note of whether or not it worked - we can see this later.
                                    bool work = StrataManager.AddBoundary(existingStratumSurface.SurfaceId, _boundaryLineId, SelectedBoundaryType.SurfaceBoundaryType);
                                    worked.Add(work);
                                    if (work)
                                    {
                                        // Make sure the colour used on the profiles for this coint matches the new surface.
                                        StrataManager.AddColourToBoundary(_markedStratum.Name, existingStratumSurface.ColourIndex, _boundaryLineId);
                                    }
                                }
                            }
                        }
                    }

                    // Recorded even when some surfaces failed, so a later Create with the same
                    // line, stratum and type closes without retrying them.
                    _appliedBoundaryLineId = _boundaryLineId;
                    _appliedStratum = _markedStratum;
                    _appliedBoundaryType = SelectedBoundaryType;

                    if (worked.Any(x => !x))
                    {
                        Interactions.ShowMessage(null, UI.Modelling.Boundaries.UnableToCreateBoundary, MessageType.Information);
                    }

                    // Regen and UpdateScreen make the new boundaries visible while the window
                    // stays open.
                    DocumentManager.Editor.Regen();
                    DocumentManager.Editor.UpdateScreen();
                }
            }
        }

        private void Create()
        {
            if (_markedStratum != null)
            {
                if (_boundaryLineId != default(ObjectId))
                {
                    // Draw and Select already added this line to this stratum with this type.
                    if (_boundaryLineId == _appliedBoundaryLineId && _markedStratum == _appliedStratum && SelectedBoundaryType == _appliedBoundaryType)
                    {
                        // Close the window now.
                        Finished = true;
                        return;
                    }

                    // Reached when the stratum or type changed after the line was applied.
                    // Example: a line applied to stratum A as Outer, then Hide chosen, is added to
                    // A's surfaces again as a Hide boundary.
                    List<bool> worked = new List<bool>();
                    foreach (ExistingStratumSurface existingStratumSurface in _existingStrata[_markedStratum.PicklistId])
                    {
                        if (existingStratumSurface.SurfaceId != default(ObjectId))
                        {
                            if (existingStratumSurface.SurfaceId.IsValid)
                            {
                                if (!existingStratumSurface.SurfaceId.IsErased)
                                {
                                    // Add the boundary and make a note of whether or not it worked - we can see this later.
                                    bool work = StrataManager.AddBoundary(existingStratumSurface.SurfaceId, _boundaryLineId, SelectedBoundaryType.SurfaceBoundaryType);
                                    worked.Add(work);
                                }
                            }
                        }
                    }

                    // Unlike ApplyBoundaryToMarkedStratum, a failure here keeps the window open so the user can try
                    // again; the window only closes when every attempted surface took the
                    // boundary.
                    if (worked.Any(x => !x))
                    {
                        Interactions.ShowMessage(null, UI.Modelling.Boundaries.UnableToCreateBoundary, MessageType.Information);
                        return;
                    }

                    // Close the window now.
                    Finished = true;
                }
            }
        }

        /// <summary>
        /// Uses the same conditions as SetCreateToolTip, so the button's availability and its
        /// tooltip agree.
        /// </summary>
        private bool CanCreate()
        {
            if (_markedStratum != null)
            {
                return _boundaryLineId != default(ObjectId);
            }

            return false;
        }

        /// <summary>
        /// Draw and Select need only a marked stratum; a line id comes from running them.
        /// </summary>
        private bool CanDraw()
        {
            return _markedStratum != null;
        }

        private bool CanSelect()
        {
            return _markedStratum != null;
        }

        #endregion

        #region RADIO BUTTONS

        /// <summary>
        /// Marks the first item whose Selected flag is set; if none is set, MarkedStratum keeps its
        /// value. Expects Strata to have been built.
        /// </summary>
        private void GetSelected()
        {
            foreach (BoundaryViewModel item in _strata)
            {
                if (item.Selected)
                {
                    MarkedStratum = item;
                    return;
                }
            }
        }

        #endregion

        #region TOOLTIPS

        private void SetSelectAndDrawToolTips()
        {
            // The Select and Draw tooltips switch together because both commands share the
            // marked-stratum condition.
            if (_markedStratum != null)
            {
                SelectToolTip = UI.Modelling.Boundaries.SelectButtonDescription;
                DrawToolTip = UI.Modelling.Boundaries.DrawButtonDescription;
            }
            else
            {
                SelectToolTip = UI.Modelling.Boundaries.DrawSelectDisabledButtonDescription;
                DrawToolTip = UI.Modelling.Boundaries.DrawSelectDisabledButtonDescription;
            }
        }

        private void SetCreateToolTip()
        {
            // The same test as CanCreate, inverted: a missing line or stratum gives the disabled
            // description.
            if (_boundaryLineId == default(ObjectId) || _markedStratum == null)
            {
                CreateToolTip = UI.Modelling.Boundaries.CreateDisabledButtonDescription;
            }
            else
            {
                CreateToolTip = UI.Modelling.Boundaries.CreateButtonDescription;
            }
        }

        #endregion
    }
}
