/*
 * Drives the locations step of a profile-view wizard. It keeps a set of drawing COGO points, each
 * paired with its database location id, either computed from a buffer distance around the options'
 * alignment or picked in the drawing, and mirrors that set into a location grid through an id
 * prefilter. Setters cascade: setting Buffer recomputes SelectedLocations, and that setter
 * rebuilds the prefilter and refreshes Grid, so Grid must be assigned before either setter runs.
 * CreateProfileView writes the final choices back into the shared ProfileViewOptions, and Dispose
 * releases the grid.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.Profile.Wizard
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
    using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
    using Cydaria.HoleBASESI_CAD.Manager.Document;
    using Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions;
    using Cydaria.HoleBASESI_CAD.Manager.Profiles;
    using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
    using Cydaria.HoleBASESI_CAD.ViewModel.Grid;
    using Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles;
    using Cydaria.HoleBASESI_CAD.ViewModel.Profile.Update;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cydaria.HolebaseSI.Manager.IOC;
    using Cydaria.HolebaseSI.Manager.Persistance;
    using Cydaria.HolebaseSI.Model.Common.Searching;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
    using HolebaseSI.Model.ConfigurationPack.Model;

    /// <summary>
    /// View model for editing the locations/strips preview
    /// </summary>
    public class LocationsViewModel:HBViewModel, IDisposable
    {
        /// <summary>
        /// Profile view options
        /// </summary>
        ProfileViewOptions _options;
        /// <summary>
        /// The id prefilter currently held in Grid.PreFilters; it is removed by reference, so it
        /// must always be the same instance that was added.
        /// </summary>
        Filter _bufferFilter;
        /// <summary>
        /// Kept as one instance so it can be assigned to _bufferFilter and later removed from the
        /// prefilters by reference like any other id filter.
        /// </summary>
        Filter _nullFilter;    // never matches a location

        /// <summary>
        /// The Location entity's Id property, resolved in the constructor and used to build every
        /// id filter.
        /// </summary>
        PropertyDefinition _locationIdDefinition;

        /// <summary>
        /// Gets a value indicating whether this instance is modifying existing profile view options.
        /// </summary>
        /// <value>
        ///   <c>true</c> if modifying; otherwise, <c>false</c>.
        /// </value>
        public bool Modifying
        {
            // Read straight from the options with no change notification.
            get { return _options.Modifying; }
        }

        List<StyleComponentViewModel> _geotechnicalStyleGroups = new List<StyleComponentViewModel>();

        StyleComponentViewModel _selectedStyle;
        public StyleComponentViewModel SelectedStyle
        {
            get { return _selectedStyle; }
            set
            {
                if (_selectedStyle != value)
                {
                    _selectedStyle = value;
                    RaisePropertyChanged("SelectedStyle");
                }
            }
        }

        /// <summary>
        /// Gets or sets the geotechnical style groups.
        /// </summary>
        /// <value>
        /// The geotechnical style groups.
        /// </value>
        public List<StyleComponentViewModel> GeotechnicalStyleGroups
        {
            get { return _geotechnicalStyleGroups; }
            set { _geotechnicalStyleGroups = value; }
        }
       

        /// <summary>
        /// Gets or sets the grid.
        /// </summary>
        /// <value>
        /// The grid.
        /// </value>
        public GridViewModel Grid { get; set; }

        /// <summary>
        /// Written directly by SetExistingOptions, which bypasses the setter's side effects.
        /// </summary>
        SelectedOption _locationsSelected;

        /// <summary>
        /// Gets or sets how the locations are selected.
        /// </summary>
        /// <value>
        /// The location selection option.
        /// </value>
        public SelectedOption LocationsSelected
        {
            get { return _locationsSelected; }
            set
            {
                if (value != _locationsSelected)
                {
                    _locationsSelected = value;
                    RaisePropertyChanged("LocationsSelected");

                    // Switching to ByBuffer re-derives the selection from the current buffer;
                    // switching away keeps the current selection unchanged.
                    if (_locationsSelected == SelectedOption.ByBuffer)
                    {
                        SetEmptyGrid();
                    }
                }
            }
        }

        double? _buffer;
        /// <summary>
        /// Gets or sets the buffer.
        /// </summary>
        /// <value>
        /// The buffer.
        /// </value>
        public double? Buffer
        {
            get { return _buffer; }
            set
            {
                // Setting the same value does nothing, which is why SetEmptyGrid clears the field
                // before reassigning it.
                if (_buffer != value)
                {
                    _buffer = value;
                    RaisePropertyChanged("Buffer");
                    if (_buffer.HasValue)
                    {
                        // Any non-null value, including zero or negative, queries ProfileManager
                        // with the alignment id; the result replaces the selection and, through
                        // that setter, refreshes the grid.
                        SelectedLocations = ProfileManager.GetLocationIdsByBuffer(_options.Alignment.Id, _buffer.Value);
                    }
                    else
                    {
                        SelectedLocations = new List<ObjectIdToDbId>();
                    }
                }
            }
        }

        List<ObjectIdToDbId> _selectedLocations = new List<ObjectIdToDbId>();
        /// <summary>
        /// Gets or sets the selected locations.
        /// </summary>
        /// <value>
        /// The selected locations.
        /// </value>
        public List<ObjectIdToDbId> SelectedLocations
        {
            get { return _selectedLocations; }
            set
            {
                // The comparison is by reference, so callers must pass a new list; mutating the
                // current list in place would not rebuild the filter or refresh the grid.
                if (_selectedLocations != value)
                {
                    _selectedLocations = value;
                    RaisePropertyChanged("SelectedLocations");

                    // Dereferences Grid, so neither this setter nor Buffer may run before the
                    // constructor assigns Grid.
                    SetGridFromSelection();
                }
            }
        }

        /// <summary>
        /// Defaults to on; copied into StripsOptions.Dynamic by CreateProfileView in both selection
        /// modes.
        /// </summary>
        bool _dynamic = true;
        /// <summary>
        /// Gets or sets a value indicating whether [dynamic] is on.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [dynamic]; otherwise, <c>false</c>.
        /// </value>
        public bool Dynamic
        {
            get { return _dynamic; }
            set
            {
                if (value != _dynamic)
                {
                    _dynamic = value;
                    RaisePropertyChanged("Dynamic");
                }
            }
        }

        bool _showBuffer;
        /// <summary>
        /// Gets or sets a value indicating whether [show buffer] is on.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show buffer]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowBuffer
        {
            get { return _showBuffer; }
            set
            {
                if (value != _showBuffer)
                {
                    _showBuffer = value;
                    RaisePropertyChanged("ShowBuffer");
                }
            }
        }

        RelayCommand _selectLocationsCommand;
        /// <summary>
        /// Gets the select locations command.
        /// </summary>
        /// <value>
        /// The select locations command.
        /// </value>
        public RelayCommand SelectLocationsCommand
        {
            // Each command is built on first access and cached; selecting is always enabled.
            get { return _selectLocationsCommand ?? (_selectLocationsCommand = new RelayCommand(SelectLocations, CanSelectLocations)); }
        }

        RelayCommand _addLocationsCommand;
        /// <summary>
        /// Gets the add locations command.
        /// </summary>
        /// <value>
        /// The add locations command.
        /// </value>
        public RelayCommand AddLocationsCommand
        {
            get { return _addLocationsCommand ?? (_addLocationsCommand = new RelayCommand(AddLocations, CanAddLocations)); }
        }

        RelayCommand _removeLocationsCommand;
        /// <summary>
        /// Gets the remove locations command.
        /// </summary>
        /// <value>
        /// The remove locations command.
        /// </value>
        public RelayCommand RemoveLocationsCommand
        {
            get { return _removeLocationsCommand ?? (_removeLocationsCommand = new RelayCommand(RemoveLocations, CanRemoveLocations)); }
        }

        RelayCommand _removeLocationsFromGridCommand;
        /// <summary>
        /// Gets the remove locations from grid command.
        /// </summary>
        /// <value>
        /// The remove locations from grid command.
        /// </value>
        public RelayCommand RemoveLocationsFromGridCommand
        {
            get { return _removeLocationsFromGridCommand ?? (_removeLocationsFromGridCommand = new RelayCommand(RemoveLocationsFromGrid, CanRemoveLocationsFromGrid)); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationsViewModel"/> class.
        /// </summary>
        /// <param name="options">The options.</param>
        public LocationsViewModel(ProfileViewOptions options)
        {
            this._options = options;
            // Runs first so SetExistingOptions can look up the stored strips style in an
            // already-filled list.
            SetStyles();

            GridViewModel vm = null;
            // The grid's columns and layout are loaded by the Location entity's title.
            var definition = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);      //dimensions based on location
            _locationIdDefinition = ServiceLocator.CPM.Model.GetProperty(definition, "Id");
            IGridDefinition gridDef;

            ServiceLocator.CPM.Grid.Load(definition.Title, out gridDef);
            vm = new GridViewModel(gridDef);

            foreach (var gridColumn in vm.GridColumnViewModels)     //set columns not groupable
            {
                gridColumn.IsGroupable = false;
            }
            // Cleared so the only prefilter is the id filter managed by this class.
            vm.PreFilters.Clear();

            // Starting with the null filter keeps the grid empty until a selection exists.
            _nullFilter = StripsOptions.GetIdsFilter(_locationIdDefinition, null);
            _bufferFilter = _nullFilter;
            
            if(_options.Modifying)
            {
                //modifying profile view so prepopulate with existing options
                SetExistingOptions(vm);

                // Grid is assigned only after SetExistingOptions, which works on the passed grid
                // and fields only; the Buffer assignment below must come after this because its
                // setter refreshes Grid.
                Grid = vm;
                // Only a positive stored buffer is reapplied, and doing so re-queries points by
                // buffer instead of keeping the stored point list; otherwise the list restored by
                // SetExistingOptions stays in effect.
                if (_options.StripsOptions.Buffer != null && _options.StripsOptions.Buffer > 0)
                {
                    Buffer = _options.StripsOptions.Buffer;
                }
            }
            else
            {
                vm.PreFilters.Filters.Add(_bufferFilter);

                Grid = vm;
                // A new profile view starts from a buffer of 20, whose setter replaces the null
                // filter with the matching location ids.
                Buffer = 20.0;
            }
        }

        void SetStyles()
        {
            // One view model per geotechnical style group, in the order the service returns them.
            foreach (var item in ServiceLocator.CPM.CivilStyles.GetAllGeotechnicalStyleGroups())
            {
                _geotechnicalStyleGroups.Add(new StyleComponentViewModel(item.Name, item.Id));
            }

            //pick the default style group
            var defaultStyleGroup = DocumentManager.GetStyleGroupId();
            // With no document default, the style stays null and CreateProfileView then leaves
            // StripsStyle as it was.
            if (defaultStyleGroup.HasValue)
            {
                 _selectedStyle = _geotechnicalStyleGroups.FirstOrDefault(x => x.Id == defaultStyleGroup.Value);
            }
        }

        void SetExistingOptions(GridViewModel gridViewModel)
        {
            // A positive stored buffer restores buffer mode; only Dynamic and ShowBuffer are
            // copied here because the constructor sets the buffer itself once Grid exists.
            if (_options.StripsOptions.Buffer.HasValue 
                && _options.StripsOptions.Buffer.Value > 0)
                {
                Dynamic = _options.StripsOptions.Dynamic;
                ShowBuffer = _options.StripsOptions.ShowBuffer;
            }
            else
            {
                // Writing the field bypasses the setter, whose ByBuffer branch would call
                // SetEmptyGrid while Grid is still null.
                _locationsSelected = SelectedOption.FromDrawing;
                _bufferFilter = _nullFilter;

                // Stored object ids are mapped back to id pairs; erased or unresolvable points
                // drop out, so the filter only names locations still in the drawing.
                if (_options.StripsOptions.OriginalLocations != null && _options.StripsOptions.OriginalLocations.Count > 0)
                {
                    _selectedLocations = GetSelectedLocationsFromObjectIds(_options.StripsOptions.OriginalLocations);
                    Guid[] ids = new Guid[_selectedLocations.Count];
                    for (int i = 0; i < _selectedLocations.Count; i++)
                    {
                        ids[i] = _selectedLocations[i].DbId;
                    }
                    _bufferFilter = StripsOptions.GetIdsFilter(_locationIdDefinition, ids);
                }
            }

            // Whichever filter was chosen goes onto the passed grid, not Grid, which is still
            // unassigned.
            gridViewModel.PreFilters.Filters.Add(_bufferFilter);

            if (_options.StripsOptions.StripsStyle != null)
            {
                // Yields null if the stored style group no longer exists.
                SelectedStyle = _geotechnicalStyleGroups.FirstOrDefault(x => x.Id == _options.StripsOptions.StripsStyle.Value);
            }
        }

        /// <summary>
        /// Creates the profile view.
        /// </summary>
        internal void CreateProfileView()
        {
            if(_options.StripsOptions==null)
                _options.StripsOptions=new StripsOptions();

            // Built while _bufferFilter is still in the prefilters, so this search is restricted
            // to the selected locations.
            var searchDefinition = Grid.GetSearchDefinition();
            searchDefinition.FirstResult = 0;
            searchDefinition.MaxResults = 0;
            // Passes both the search and _selectedLocations to ProfileManager; an empty list
            // results when the selection is null.
            _options.StripsOptions.OriginalLocations = GetCogoLocationIds(searchDefinition);    //gets count of all original locations

            // The order matters: the stored SearchDefinition is taken after this removal, so it
            // keeps the grid's other filters without the id prefilter, and the grid is left
            // without that prefilter.
            Grid.PreFilters.Filters.Remove(_bufferFilter);          //remove buffer filter so get all locations get loaded
            searchDefinition = Grid.GetSearchDefinition();
            searchDefinition.FirstResult = 0;
            // int.MaxValue lets the stored search return every matching location.
            searchDefinition.MaxResults = int.MaxValue;
            _options.StripsOptions.SearchDefinition = searchDefinition;

            // The buffer is stored only in buffer mode with a positive value; otherwise it is
            // null, which on reopening sends SetExistingOptions down the FromDrawing path.
            if (LocationsSelected == SelectedOption.ByBuffer && _buffer.HasValue && _buffer.Value > 0)
            {
                _options.StripsOptions.Buffer = Buffer;
                _options.StripsOptions.Dynamic = _dynamic;
                _options.StripsOptions.ShowBuffer = _showBuffer;
            }
            else
            {
                _options.StripsOptions.Buffer = null;
                _options.StripsOptions.Dynamic = _dynamic;
                _options.StripsOptions.ShowBuffer = _showBuffer;
            }
            // A null style leaves any previously stored StripsStyle untouched.
            if (_selectedStyle != null)
            {
                _options.StripsOptions.StripsStyle = _selectedStyle.Id;
            }

        }

        /// <summary>
        /// Resolves object ids to id pairs in a read transaction, keeping input order; points with
        /// no location id are skipped.
        /// </summary>
        List<ObjectIdToDbId> GetSelectedLocationsFromObjectIds(List<ObjectId> drawingLocations)
        {
            var selectedLocations = new List<ObjectIdToDbId>();
            using (Transaction tr = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId tagId in drawingLocations)
                {
                    // Null and erased ids are skipped before GetObject is called on them.
                    if (tagId != null && tagId != ObjectId.Null && !tagId.IsErased && !tagId.IsEffectivelyErased)                    {
                        DBObject dataBaseObject = tr.GetObject(tagId, OpenMode.ForRead);
                      
                        if (dataBaseObject != null)
                        {
                            string error;
                            // The error text is discarded; only a returned id adds an entry.
                            Guid? dbId = COGOPointsManager.GetLocationsIds(dataBaseObject, tr, out error);
                            if (dbId.HasValue)
                                selectedLocations.Add(new ObjectIdToDbId(tagId, dbId.Value));
                        }
                    }
                }

                tr.Commit();
            }

            return selectedLocations;
        }
        
        #region Selections

        bool CanSelectLocations()
        {
            return true;
        }

        void SelectLocations()
        {
            // Replaces the whole selection with the picked points; a null result leaves the
            // current selection as is.
            SelectionSet results = Selector.SelectCogoPoints();

            if (results != null)
            {
                var selectedLocations = new List<ObjectIdToDbId>();
                using (Transaction tr = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    foreach (SelectedObject objectSelected in results)
                    {
                        string error;
                        // Picked points that yield no location id are dropped, so picking three
                        // points where one has no id gives two entries.
                        Guid? locationsId = COGOPointsManager.GetLocationsIds(tr.GetObject(objectSelected.ObjectId, OpenMode.ForRead), tr, out error);
                        if (locationsId.HasValue)
                            selectedLocations.Add(new ObjectIdToDbId(objectSelected.ObjectId, locationsId.Value));
                    }

                    tr.Commit();
                }

                SelectedLocations = selectedLocations;
            }
        }

        bool CanAddLocations()
        {
            return true;
        }

        void AddLocations()
        {
            SelectionSet results = Selector.SelectCogoPoints();

            if (results != null)
            {
                // A copy, so the setter sees a new reference and refreshes the grid.
                List<ObjectIdToDbId> selectedLocations = new List<ObjectIdToDbId>(_selectedLocations);
                using (Transaction tr = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    foreach (SelectedObject selected in results)
                    {
                        // Points already selected are matched by ObjectId and skipped, so
                        // re-picking them leaves the count unchanged.
                        if (!selectedLocations.Any(x => x.ObjectId == selected.ObjectId))
                        {
                            string error;
                            Guid? locationsId = COGOPointsManager.GetLocationsIds(tr.GetObject(selected.ObjectId, OpenMode.ForRead), tr, out error);
                            if (locationsId.HasValue)
                                selectedLocations.Add(new ObjectIdToDbId(selected.ObjectId, locationsId.Value));
                        }
                    }

                    tr.Commit();
                }

                SelectedLocations = selectedLocations;
            }
        }

        bool CanRemoveLocations()
        {
            // Removing by drawing pick is only offered while the grid shows at least one row.
            return Grid != null && Grid.Count > 0;
        }

        void RemoveLocations()
        {
            SelectionSet results = Selector.SelectCogoPoints();     //select cogo point so the id from the selected object is used

            if (results != null)
            {
                List<ObjectIdToDbId> selectedLocations = new List<ObjectIdToDbId>(_selectedLocations);
                using (Transaction tr = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    foreach (SelectedObject selected in results)
                    {
                        // Matched by ObjectId; picked points that are not in the selection are
                        // ignored.
                        ObjectIdToDbId remove = selectedLocations.FirstOrDefault(x => x.ObjectId == selected.ObjectId);
                        if (remove != null)
                        {
                            selectedLocations.Remove(remove);
                        }
                    }

                    tr.Commit();
                }

                SelectedLocations = selectedLocations;
            }
        }

        /// <summary>
        /// Determines whether the locations selected in the grid can be removed.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if any grid rows are selected; otherwise, <c>false</c>.
        /// </returns>
        bool CanRemoveLocationsFromGrid()
        {
            return Grid!=null && Grid.SelectedItems.Count > 0;
        }

        void RemoveLocationsFromGrid( )
        {
            // Switching to FromDrawing first means the reduced list stays a hand-picked set; the
            // setter only re-queries when switching to ByBuffer.
            LocationsSelected = SelectedOption.FromDrawing;
           
            var selectedLocations = new List<ObjectIdToDbId>(_selectedLocations);
            foreach(GridRowViewModel item in Grid.SelectedItems)
            {
                // Grid rows are matched to selection entries by database id, so a row with no
                // matching entry removes nothing.
                ObjectIdToDbId remove = selectedLocations.FirstOrDefault(x => x.DbId == item.Id);

                if (remove != null)
                {
                    selectedLocations.Remove(remove);
                }
            
            }
            SelectedLocations = selectedLocations;
        }

        /// <summary>
        /// Returns an empty list when the selection is null; otherwise ProfileManager filters by
        /// both the search and the selection.
        /// </summary>
        List<ObjectId> GetCogoLocationIds(SearchDefinition searchDefinitionWithBuffer)
        {
            List<ObjectId> objectIds = new List<ObjectId>();

            if (_selectedLocations != null)
            {
               objectIds =ProfileManager.GetFilteredLocationsIds(searchDefinitionWithBuffer, _selectedLocations);
            }

            return objectIds;
        }
        #endregion

        /// <summary>
        /// Sets the empty grid.
        /// </summary>
        void SetEmptyGrid()
        {
            // Refreshes triggered inside this block are deferred until it is disposed.
            using (Grid.DeferRefresh(true))
            {
                if (_buffer != null)
                {
                    // The field is cleared before the property is reassigned so the setter's
                    // equality check does not skip the query; for example a buffer of 20 goes to
                    // null and back to 20, re-querying the points within it.
                    double temp = _buffer.Value;
                    _buffer = null;
                    Buffer = temp;
                }
                else
                {
                    SelectedLocations = new List<ObjectIdToDbId>();
                }

                // Runs inside the deferral, so the grid refreshes once with the new selection and
                // cleared filters.
                Grid.ClearFilters();
            }
        }

        void SetGridFromSelection()
        {
            // The old instance is removed first; otherwise id filters would pile up and narrow the
            // grid further.
            Grid.PreFilters.Filters.Remove(_bufferFilter);

            if (_selectedLocations != null  && _selectedLocations.Count > 0)
            {
                Guid[] ids = new Guid[_selectedLocations.Count];
                for (int i = 0; i < _selectedLocations.Count; i++)
                {
                    ids[i] = _selectedLocations[i].DbId;
                }

                _bufferFilter = StripsOptions.GetIdsFilter(_locationIdDefinition, ids);
            }
            else
            {
                // An empty or null selection uses the shared null filter, so the grid shows no
                // rows.
                _bufferFilter = _nullFilter;        //never find anything
            }

            Grid.PreFilters.Filters.Add(_bufferFilter);

            // Refreshes so the grid reflects the new prefilter right away, unless called inside
            // SetEmptyGrid's deferral.
            Grid.Refresh();
        }

        ///<summary>
        ///When strip lock button is pressed, it shows a window with the strips with locked properties
        ///</summary>
        RelayCommand _stripLockCommand;
        public RelayCommand StripLockCommand
        {
            get { return _stripLockCommand ?? ( _stripLockCommand = new RelayCommand(ProfileStripLock) ); }
        }
        /// <summary>
        /// Shows the strip-lock dialog for the current profile view and disposes it afterwards.
        /// </summary>
        void ProfileStripLock()
        {
            using (var dialogViewModel = new StripLocksViewModel(_options.ProfileViewId))
            {
                Interactions.ShowMessage(null, dialogViewModel, MessageType.Custom);
                // The lock state is re-read only when the dialog reports Finished; otherwise the
                // stored value stays.
                if (dialogViewModel.Finished)
                    HasLockedStrips = StripLockManager.HasLockedStrips(_options.ProfileViewId);
            }
        }

        public bool HasLockedStrips
        {
            get { return _options.HasLockedStrips; }
            // Writes through to the shared options so the wizard and the profile view see the same
            // flag.
            private set { _options.HasLockedStrips = value; OnPropertyChanged("HasLockedStrips"); }
        }

        #region IDisposable

        /// <summary>
        /// Releases resources held by the object.
        /// </summary>
        public void Dispose()
        {
            // Grid is nulled after disposal, so a second call does nothing; any setter that
            // refreshes the grid would fail after this.
            if (Grid != null)
            {
                Grid.Dispose();
                Grid = null;
            }
        }

        #endregion
    }
}
