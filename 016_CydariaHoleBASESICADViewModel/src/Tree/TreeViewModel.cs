using Cydaria.HoleBASESI_CAD.Resources.UI.Tree;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Cydaria.HoleBASESI_CAD.ViewModel.Grid;
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Tree;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Model.Tree;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tree
{
    /// <summary>
    /// Mage view model for all the treeViewModels items
    /// </summary>
    public class TreeViewModel : SuppressableObservableCollection<TreeItem>, IDisposable
    {
        /// <summary>
        /// The view model for the combo box
        /// </summary>
        private SuppressableObservableCollection<TreeComboBoxViewModel> _combos = new SuppressableObservableCollection<TreeComboBoxViewModel>();

        /// <summary>
        /// The number of opperations that are being carried out by the tree
        /// </summary>
        private int _isBusy = 0;

        /// <summary>
        /// Indicates of the tree is loading
        /// </summary>
        private bool _showLoading = false;

        /// <summary>
        /// The item that is currently selected in the tree
        /// </summary>
        private TreeItem _selectedItem;

        /// <summary>
        /// The search results
        /// </summary>
        private ObservableCollection<TreeItem> _searchResults = new ObservableCollection<TreeItem>();

        /// <summary>
        /// Single filter to apply across all tree nodes.
        /// </summary>
        private TreeComboBoxViewModel _selectedFilter;

        /// <summary>
        /// Tree Filters which are applied to all top level nodes - defined by selected combox but in visual terms may be cached. 
        /// </summary>
        private List<TreeNodeFilterItem> _mapSelection;
        private List<TreeNodeFilterItem> _allDataFilter = new List<TreeNodeFilterItem>();

        // _refreshCombos is to check to see if we need to refresh the tree filters - based on the fact that the 
        // data that we are seeing might have been changed.
        private bool _refreshCombos = false;

        /// <summary>
        /// Holds any search character to be performed on tree
        /// </summary>
        private string _searchQuery;

        private bool _displayTree;
        private bool _displaySearchResults;
        private bool _displayNoResultsMessage;

        /// <summary>
        /// Event raised when the current seleted Item in the Tree changes.
        /// </summary>
        public event EventHandler SelectedItemChanged;

        /// <summary>
        /// Raises the <see cref="SelectedItemChanged"/> event.
        /// </summary>
        protected virtual void OnSelectedItemChanged()
        {
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets whether the tree is busy with some background task. Can be set manaully but with unbalanced calls 
        /// results may be unexpected. 
        /// </summary>
        public bool IsBusy
        {
            // Busy is a nesting count, not a flag: each true adds one and each false takes one
            // away, so two overlapping loads keep the tree busy until both have finished.
            get { return _isBusy > 0; }
            set
            {
                // Calls must pair up. An extra false drives the count below zero, after which
                // IsBusy reads false even while work is running.
                if (value == true)
                {
                    _isBusy++;
                }
                else
                {
                    _isBusy--;
                }

                OnPropertyChanged(new PropertyChangedEventArgs("IsBusy"));

                // The spinner is hidden only once the last outstanding operation has ended. The
                // count reaching zero is the one place it is switched off automatically.
                if (_isBusy == 0)
                {
                    ShowLoading = false;
                }
            }
        }

        /// <summary>
        /// Show or hide the loading spinner
        /// </summary>
        public bool ShowLoading
        {
            get { return _showLoading; }
            set
            {
                _showLoading = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShowLoading"));
            }
        }

        /// <summary>
        /// Gets the currently selected tree item
        /// </summary>
        public TreeItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnSelectedItemChanged();
                }
            }
        }

        /// <summary>
        /// A list of ComboBoxViewModels used display data
        /// </summary>
        public SuppressableObservableCollection<TreeComboBoxViewModel> Combos
        {
            get { return _combos; }
        }

        /// <summary>
        /// The data used to filter the tree
        /// </summary>
        public TreeComboBoxViewModel SelectedFilter
        {
            get { return _selectedFilter; }
            set
            {
                // The filter is stored as a clone, so the instance kept here is never one of the
                // entries in Combos. Any later match against Combos must compare by Text or
                // Data.Id, not by reference.
                if (value == null)
                {
                    _selectedFilter = null;
                }
                else
                {
                    _selectedFilter = value.Clone();
                }
                OnPropertyChanged(new PropertyChangedEventArgs("SelectedFilter"));
            }
        }

        public ObservableCollection<TreeItem> SearchResults
        {
            get { return _searchResults; }
            private set
            {
                _searchResults = value;
                OnPropertyChanged(new PropertyChangedEventArgs("SearchResults"));
            }

        }

        /// <summary>
        /// Filter to apply to all the top level tree nodes. These are stored 
        /// in the cache so not applied to top level nodes which are expanded.
        /// </summary>
        public List<TreeNodeFilterItem> AllDataFilter
        {
            get
            {
                return _allDataFilter;
            }
        }

        /// <summary>
        /// Default Constructor. 
        /// </summary>
        public TreeViewModel()
        {
        }

        /// <summary>
        /// Initalise the tree with the root objects
        /// </summary>
        public void Init()
        {
            Log.Debug("Initalising Tree");
            Clear();

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += InitWorker;
            // This handler runs back on the thread that called RunWorkerAsync. AddRange and
            // DoFilterTree touch bound collections, so they stay here rather than in InitWorker.
            worker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs args) =>
            {
                IsBusy = false;
                // A load error only produces a message, and the tree is left empty because Clear
                // ran before the worker started.
                if (args.Error != null)
                {
                    Interactions.ShowMessage("Tree Error", "Error loading root tree items", MessageType.Warning);
                }
                else if (args.Result != null)
                {
                    List<TreeItem> items = (List<TreeItem>)args.Result;
                    AddRange(items);
                    DoFilterTree();
                }
            };

            // Busy and the filter reset are set before the worker starts, so the completed
            // handler's IsBusy = false always has a matching true.
            DisplayTree = true;
            DisplaySearchResults = false;
            DisplayNoResultsMessage = false;
            IsBusy = true;
            ShowLoading = true;
            SelectedFilter = null;

            // Combos are loaded first so that SelectedFilter is set back to the all-data entry
            // before the root items arrive. DoFilterTree does nothing while SelectedFilter is
            // null.
            LoadCombos();

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Dynamically loads the child tree nodes of a given parent node.
        /// </summary>
        public void PopulateChildrenNodes(TreeItem parentNode)
        {
            // parentNode is dereferenced here with no null check. The checks further down
            // therefore only guard the message, not the method as a whole.
            Log.Debug("Dynamically adding child tree nodes for parent Node definition id : " + parentNode.Node.NodeDefinition.Id);
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += AddToTreeDynamicWorker;
            worker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs args) =>
            {
                IsBusy = false;
                if (args.Error != null)
                {
                    if (parentNode != null && parentNode.Node != null && parentNode.Node.NodeDefinition != null)
                    {
                        Log.Error("Error loading tree children for Node definition " + parentNode.Node.NodeDefinition.Id, args.Error);
                    }
                    Interactions.ShowMessage("Tree Error", "Error loading tree children", MessageType.Warning);
                }
                else if (args.Result != null)
                {
                    TreeNode node = (TreeNode)args.Result;
                    // Existing children are replaced, not merged, so expanding the same node twice
                    // reloads it without duplicating entries.
                    parentNode.ChildNodes.Clear();
                    List<TreeItem> childNodes = new List<TreeItem>();
                    List<IEntityDefinition> refreshOnlyEntities = new List<IEntityDefinition>();

                    foreach (TreeNode childNode in node.TreeNodes)
                    {
                        TreeItem item = new TreeItem(childNode);

                        if(childNode.NodeDefinition != null)
                        {
                            refreshOnlyEntities.Add(childNode.NodeDefinition);
                        }

                        childNodes.Add(item);
                    }
                    parentNode.ChildNodes.AddRange(childNodes);
                    // Only the entities of the newly loaded children are refiltered, and the count
                    // cache is not reloaded. The rest of the tree keeps its current counts.
                    DoFilterTree(refreshOnlyEntities, false);
                }
            };

            IsBusy = true;

            worker.RunWorkerAsync(parentNode);
        }


        /// <summary>
        /// Takes of a Tree Context menu selection.
        /// </summary>
        /// <param name="tcmvm">the context menu view model</param>
        public void HandleContextClick(TreeContextMenuViewModel tcmvm)
        {
            switch (tcmvm.Action)
            {
                case TreeContextMenuViewModel.ClickAction.Grid:
                    ShowInGrid(tcmvm.ParentTreeItem);
                    break;
                case TreeContextMenuViewModel.ClickAction.Map:
                    ShowOnMap(tcmvm.ParentTreeItem);
                    break;
                default:
                    Log.Error("TreeContextMenuViewModel action : " + tcmvm.Action + " is not recognised");
                    // Any action other than Grid or Map throws. A new ClickAction value needs its
                    // own case here.
                    throw new NotImplementedException("TreeContextMenuViewModel action : " + tcmvm.Action + " is not recognised");
            }
        }

        /// <summary>
        /// Handles the double click event on the tree
        /// </summary>
        /// <param name="treeItem">The tree item that was double clicked on </param>
        public void HandleDoubleClick(TreeItem treeItem)
        {
            if (treeItem.CanDoubleClick)
            {
                ShowInGrid(treeItem);
            }
        }

        /// <summary>
        /// Re-Loads an entire section of the tree. This is a very inefficient way of refreshing the tree - should
        /// only use when needed when the special aggregate data is being changed.
        /// </summary>
        /// <param name="entity">the entity definition to refresh in the tree e.g. all the holes, location groups etc</param>
        public void RefreshNode(IEntityDefinition entity)
        {
            List<IEntityDefinition> refreshEntity = new List<IEntityDefinition>();
            refreshEntity.Add(entity);
            // The entity itself and every child entity below it in the tree are refreshed, with
            // the count cache reloaded, which is why this overload is the costly one.
            IEnumerable<EntityDefinition> childEntities= ServiceLocator.CPM.Model.GetAllChildEntitiesInTree(entity, false, true);
            refreshEntity.AddRange(childEntities);

            DoFilterTree(refreshEntity, true);
        }

        /// <summary>
        /// Refreshes a Node in the tree.
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="reLoadCache"></param>
        public void RefreshNode(List<IEntityDefinition> entities, bool reLoadCache)
        {
            DoFilterTree(entities, reLoadCache);
        }

        /// <summary>
        /// Refreshes all nodes which have Show as a View set to true in the entity definition. This is 
        /// required to any UDFs which appear on the Grid and Project Explorer are refeshed when something changes
        /// </summary>
        public void RefreshViewNodes()
        {
            List<EntityDefinition> viewEntities = ServiceLocator.CPM.Model.GetAllViewEntities();
            List<IEntityDefinition> refreshEntity = new List<IEntityDefinition>();

            foreach (EntityDefinition entityDef in viewEntities)
            {
                refreshEntity.Add(entityDef);
            }

            RefreshNode(refreshEntity, false);
        }

        /// <summary>
        /// Refreshes the Filters to apply to the tree based on the Filters that appear in CAD
        /// </summary>
        public void RefreshFilters()
        {
            LoadCombos();
        }

        /// <summary>
        /// Blocks a thread and waits until the tree has complete what it's doing
        /// </summary>
        public void WaitForTreeToComplete()
        {
            // This polls every 50 ms and blocks the calling thread. Worker completion is raised on
            // the thread that called RunWorkerAsync, so if this is called from that same thread,
            // IsBusy may never drop and the loop never ends.
            while (IsBusy)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Fetches Groups, Filters and Filter Header Data for Tree Nodes from the USERDEFINED table. 
        /// </summary>
        private void LoadCombos()
        {
            // The current selection is cloned before the list is rebuilt, so it can be matched
            // again once Combos has been refilled.
            TreeComboBoxViewModel currentFilter = null;

            if (SelectedFilter != null)
            {
                currentFilter = SelectedFilter.Clone();
            }

            // Notifications are suppressed while the list is cleared and refilled, so the bound
            // combo box is not updated once per added item.
            _combos.SuppressNotification = true;
            _combos.Clear();

            TreeComboBoxViewModel initialCombo = new TreeComboBoxViewModel(TreeComboType.Clear, TreeResources.AllDataNodeText);
            _combos.Add(initialCombo);

            // Get location groups
            _combos.Add(new TreeComboBoxViewModel(TreeComboType.Header, "Groups"));
            // Each section is only filled when the model defines that entity. The header is added
            // either way, so a header can appear with no entries under it.
            if (ServiceLocator.CPM.Model.GetEntity("LocationGroup") != null)
            {
                IEnumerable<DynamicModel> locationGroups = ServiceLocator.Manager.Tree.GetComboData("LocationGroup", "GroupName", AllDataFilter);
                foreach (DynamicModel locationGroup in locationGroups)
                {
                    TreeComboBoxViewModel tcbvm = new TreeComboBoxViewModel(locationGroup, "GroupName");
                    _combos.Add(tcbvm);
                }
            }

            // Get Location Filters
            _combos.Add(new TreeComboBoxViewModel(TreeComboType.Header, "Locations"));
            if (ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName) != null)
            {
                IEnumerable<DynamicModel> locations = ServiceLocator.Manager.Tree.GetComboData(ModelNames.Location.EntityName, ModelNames.Location.LOCATION_ID, AllDataFilter);

                foreach (DynamicModel location in locations)
                {
                    TreeComboBoxViewModel tcbvm = new TreeComboBoxViewModel(location, ModelNames.Location.LOCATION_ID);
                    _combos.Add(tcbvm);
                }
            }

            _combos.SuppressNotification = false;

            // Order of matching: with no previous filter, the all-data entry is chosen. A
            // data-less entry such as a header or the clear entry is matched by Text. A data entry
            // is matched by Data.Id, since the record objects are new after the reload.
            if (currentFilter == null)
            {
                SelectedFilter = initialCombo;
            }
            else if (currentFilter.Data == null)
            {
                SelectedFilter = _combos.FirstOrDefault(c => c.Text == currentFilter.Text);
            }
            else
            {
                SelectedFilter = _combos.FirstOrDefault(c => c.Data != null && c.Data.Id == currentFilter.Data.Id);
            }

            // If the previous selection is no longer in the list, for example a deleted group, the
            // selection falls back to all data.
            if (SelectedFilter == null)
            {
                SelectedFilter = initialCombo;
            }
        }

        /// <summary>
        /// Handler for the map selection combo box view model tree refresh event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void mapSelectionComboVM_TreeRefreshRequired(object sender, EventArgs e)
        {
            // This throws if SelectedFilter is null.
            if (SelectedFilter.Type == TreeComboType.MapSelection)
            {
                DoFilterTree();
            }
        }

        /// <summary>
        /// Clear the file counts in the tree
        /// </summary>
        private void ClearCounts()
        {
            foreach (var item in this)
            {
                ClearCounts(item);
            }
        }

        /// <summary>
        /// Clear the file counts of an item and, where applicable, of its children
        /// </summary>
        /// <param name="item">the tree item</param>
        private void ClearCounts(TreeItem item)
        {
            // Every item's count is refreshed, but children are only visited when the item has a
            // Node. Group items without one are not descended into.
            item.RefreshCount();

            // sometimes groups haven't got a file definition uui - in which case 
            // we never want to re-count children as there aren't any
            if (item.Node != null)
            {
                // An expanded folder's children are skipped here. Collapsed folders and
                // non-folders are recursed into.
                if (item.Node.NodeDefinition.NodeType != TreeNodeDefinition.NodeTypes.folder || !item.Expanded)
                {
                    for (int i = 0; i < item.ChildNodes.Count; i++)
                    {
                        ClearCounts(item.ChildNodes[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Worker for the initial load of the tree
        /// </summary>
        /// <param name="sender">object that fired the event</param>
        /// <param name="e">Event arguments</param>
        private void InitWorker(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The count cache is rebuilt before the tree is read, so the first filter pass
                // after the load sees current counts.
                ServiceLocator.Manager.DataCount.Refresh();

                List<TreeItem> treeItems = new List<TreeItem>();
                TreeNode rootTreeNode = ServiceLocator.Manager.Tree.GetTree();

                // A null root is turned into a TreeException so that it reaches the completed
                // handler as args.Error.
                if (rootTreeNode == null)
                {
                    throw new TreeException(TreeException.ErrorType.NullNode, "Root tree node is null");
                }

                foreach (TreeNode node in rootTreeNode.TreeNodes)
                {
                    TreeItem item = new TreeItem(node);
                    treeItems.Add(item);
                }

                e.Result = treeItems;
            }
            catch (HBBaseException ex)
            {
                Log.Error("Error loading root tree items", ex);
                // Only HBBaseException is logged here. Other exceptions still reach args.Error,
                // but without this log entry.
                throw ex;
            }
        }

        /// <summary>
        /// Gets a single level of the tree preforms filtering
        /// </summary>
        /// <param name="sender">the object that fired the event</param>
        /// <param name="e">do work arguments</param>
        private void AddToTreeDynamicWorker(object sender, DoWorkEventArgs e)
        {
            TreeItem item = (TreeItem)e.Argument;
            TreeNode newNode = null;
            // This runs on the worker thread. It must not touch bound collections; the result is
            // applied in the completed handler.
            newNode = ServiceLocator.Manager.Tree.LoadChildData(item.Node);
            e.Result = newNode;
        }

        /// <summary>
        /// Loads and displays the form with the grid for the given tree item
        /// </summary>
        /// <param name="tree">the tree</param>
        private void ShowInGrid(TreeItem treeItem)
        {

        }

        public string GetGrid(TreeItem treeItem, out GridViewModel gridVM)
        {
            string title = string.Empty;
            gridVM = null;

            // invalid node selected
            if (string.IsNullOrEmpty(treeItem.Node.NodeDefinition.EntityName))
            {
                return title;
            }

            IGridDefinition gridDefinition;
            // A missing grid definition leaves gridVM null, and the user is warned.
            ServiceLocator.CPM.Grid.Load(treeItem.Node.NodeDefinition.GridDefinitionName, out gridDefinition);

            if (gridDefinition == null)
            {
                Log.Error("Unable to find grid definition : " + treeItem.Node.NodeDefinition.GridDefinitionName +
                          " from treenode : " + treeItem.Node.NodeDefinition.Title);
                Interactions.ShowMessage("Error", "Unable to find grid associated with project explorer item", MessageType.Warning);

            }
            else
            {
                gridVM = new GridViewModel(gridDefinition);

                // Apply any saved searches from a saved search associated with a node definition
                if (treeItem.Node.NodeDefinition.uui_SearchDefinition != null)
                {
                    SearchDefinition savedSearch = ServiceLocator.Manager.SavedSearch.Load((Guid)treeItem.Node.NodeDefinition.uui_SearchDefinition);

                    if (savedSearch != null)
                    {
                        if (savedSearch.FilterGroup != null)
                        {
                            gridVM.PreFilters.FilterGroups.Add(savedSearch.FilterGroup);
                        }

                        if (savedSearch.PreFilterGroup != null)
                        {
                            gridVM.PreFilters.FilterGroups.Add(savedSearch.PreFilterGroup);
                        }

                        // title starts empty, so the result is " (SavedSearchName)".
                        title = title + " (" + savedSearch.Name + ")";
                    }
                }

                // Apply any additional filtering required - i.e. this row of noe clicked on was filtered on a subset
                // of groups / filters
                if (treeItem.FilterItems != null && treeItem.FilterItems.Count > 0)
                {
                    // The Id property is looked up from the first filter item's entity only, so
                    // all filter items are assumed to be of that entity.
                    PropertyDefinition pd = ServiceLocator.CPM.Model.GetProperty(treeItem.FilterItems[0].EntityName, "Id");

                    if (!string.IsNullOrEmpty(SelectedFilter.DisplayOverride))
                    {
                        // This assigns rather than appends, so it replaces any saved search suffix
                        // already added to the title.
                        title = " (" + SelectedFilter.DisplayOverride + ")";
                    }

                    if (pd != null)
                    {
                        // Filters for the saved search and the selection are ANDed together.
                        // Within fg, the selected ids are ORed, so a row matches if it has any one
                        // of them.
                        gridVM.PreFilters.Or = false;
                        FilterGroup fg = new FilterGroup();
                        fg.Or = true;

                        foreach (TreeNodeFilterItem filterItem in treeItem.FilterItems)
                        {
                            if (string.IsNullOrEmpty(SelectedFilter.DisplayOverride) && !string.IsNullOrEmpty(SelectedFilter.DisplayPropertyName))
                            {
                                if (filterItem.Data != null)
                                {
                                    // Each filter item's display value is appended, for example
                                    // two groups A and B give " (A) (B)".
                                    title = title + " (" + filterItem.Data[SelectedFilter.DisplayPropertyName] + ")";
                                }
                            }
                            fg.Filters.Add(new Filter(pd, Cydaria.HolebaseSI.Model.Common.Searching.Operator.Equals, filterItem.Id));
                        }
                        
                        gridVM.PreFilters.FilterGroups.Add(fg);
                    }
                }
            }
            return title;
        }

        /// <summary>
        /// Loads and displays the map for the given tree item
        /// </summary>
        /// <param name="tree">the tree</param>
        private void ShowOnMap(TreeItem treeItem)
        {
        }

        /// <summary>
        /// Refreshes the tree getting fresh data from the database
        /// </summary>
        public void Refresh()
        {
            DoFilterTree();
        }

        /// <summary>
        /// Fires the command for filtering the tree
        /// </summary>
        private void DoFilterTree()
        {
            ClearCounts();
            DoFilterTree(null, false);
        }

        /// <summary>
        /// Filters the tree based on the currently select filter optionally only refreshing a set of entities
        /// </summary>
        /// <param name="refreshOnlyEntity">null to refresh all, a list of entities to refresh</param>
        private void DoFilterTree(List<IEntityDefinition> refreshOnlyEntity, bool refreshCache)
        {
            // With no selected filter, the whole pass is skipped, including any cache reload that
            // was requested.
            if (SelectedFilter != null)
            {
                if (refreshOnlyEntity != null)
                {

                    // A change to Location data can alter the combo list, so the combos are
                    // reloaded before filters are reapplied.
                    if (refreshOnlyEntity.Find(ent => ent.EntityName == ModelNames.Location.EntityName) != null)
                    {
                        _refreshCombos = true;
                    }
                }

                if (SelectedFilter != null)
                {
                    if (SelectedFilter.Type == TreeComboType.MapSelection)
                    {
                        _mapSelection = GetMapSelection();
                    }
                }
                
                if(refreshCache)
                {
                    ServiceLocator.Manager.DataCount.Refresh();
                }

                if (_refreshCombos)
                {
                    LoadCombos();
                    // The flag is cleared only after the reload, so a refresh that is not for
                    // Location still picks up one that is pending.
                    _refreshCombos = false;
                }

                foreach (TreeItem item in this)
                {
                    SetFilter(item, SelectedFilter, true, refreshOnlyEntity);
                }
            }
        }

        private void SetFilter(TreeItem item, TreeComboBoxViewModel filter, bool refreshCount = true, List<IEntityDefinition> refreshOnlyEntity = null)
        {
            if (item.Node != null)
            {
                // With a restriction list, only items whose entity is in that list are refiltered.
                // Descendants are still visited below.
                if (refreshOnlyEntity == null || refreshOnlyEntity.Any(e => e.EntityName == item.Node.NodeDefinition.EntityName))
                {
                    bool refresh = false;
                    // If the map selection combo is selected then resulty data sets are an intersection (and)
                    // with the data displayed on the map.
                    if (SelectedFilter.Type == TreeComboType.MapSelection)
                    {
                        // In map selection mode every item shares the same list instance.
                        item.FilterItems = _mapSelection;
                        refresh = true;
                    }
                    // Otherwise data sets are defined by a user based selection e.g. a specific group
                    // and the top level node filters intersect this.
                    else if (filter.Data != null)
                    {
                        // just create the item to filter on based on the existing filter since it's basic entity data we're dealing with #
                        TreeNodeFilterItem filterItem = new TreeNodeFilterItem(filter.Data.Id, filter.Data.Type);
                        filterItem.Data = SelectedFilter.Data;
                        item.FilterItems = new List<TreeNodeFilterItem>();
                        item.FilterItems.Add(filterItem);
                        refresh = true;
                    }
                    // Otherwise there is no filter selected - we still need to do a filter with the cache of avalible 
                    // cydariaxActive data
                    else if (AllDataFilter.Count > 0)
                    {
                        item.FilterItems = new List<TreeNodeFilterItem>();
                        item.FilterItems.AddRange(AllDataFilter);
                        refresh = true;
                    }
                    // nothing had been selected at all, no filter is default.
                    else if (item.FilterItems != null)
                    {
                        item.FilterItems = null;
                        refresh = true;
                    }

                    if (refreshCount && refresh)
                    {
                        item.RefreshCount();
                    }
                }
            }

            // parent node isn't expanded - no data to filter.
            for (int i = 0; i < item.ChildNodes.Count; i++)
            {
                // Once a collapsed folder is reached, refreshCount stays false for the rest of its
                // children. Filters are still assigned, but no counts are refreshed.
                if (item.Node != null && item.Node.NodeDefinition.NodeType == TreeNodeDefinition.NodeTypes.folder && !item.Expanded)
                {
                    refreshCount = false;
                }

                SetFilter(item.ChildNodes[i], filter, refreshCount, refreshOnlyEntity);
            }
        }

        /// <summary>
        /// gets the current map selection
        /// </summary>
        /// <returns></returns>
        private List<TreeNodeFilterItem> GetMapSelection()
        {
            return null;
        }

        /// <summary>
        /// Command for the relaying command that fires a filter action on the tree
        /// </summary>
        public RelayCommand FilterTreeCommand
        {
            get
            {
                // A new command instance is returned on each read, bound to the full refilter.
                return new RelayCommand(DoFilterTree);
            }
        }

        /// <summary>
        /// Command for filtering the search
        /// </summary>
        public RelayCommand SearchCommand
        {
            get
            {
                return new RelayCommand(PerformSearch);
            }
        }

        /// <summary>
        /// Garauntees that all used data is cleaned up
        /// </summary>
        public void Dispose()
        {
            // _mapSelection can be null because it is only set in map selection mode.
            _combos.Clear();
            _mapSelection?.Clear();
            Clear();
        }

        #region Search

        /// <summary>
        /// A string to be searched on
        /// </summary>
        public string SearchQuery
        {
            get { return _searchQuery; }
            set
            {
                if (_searchQuery != value)
                {
                    _searchQuery = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SearchQuery"));
                }
            }
        }

        /// <summary>
        /// Determines whether to display the tree
        /// </summary>
        public bool DisplayTree
        {
            get { return _displayTree; }
            set
            {
                _displayTree = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DisplayTree"));
            }
        }

        /// <summary>
        /// Determines whether to display the search results
        /// </summary>
        public bool DisplaySearchResults
        {
            get { return _displaySearchResults; }
            set
            {
                _displaySearchResults = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DisplaySearchResults"));
            }
        }

        /// <summary>
        /// Determines whether to display the no results message
        /// </summary>
        public bool DisplayNoResultsMessage
        {
            get { return _displayNoResultsMessage; }
            set
            {
                _displayNoResultsMessage = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DisplayNoResultsMessage"));
            }
        }

        /// <summary>
        /// Performs a search depending on the search text
        /// </summary>
        private async void PerformSearch()
        {
            // Cache the showEmptyTreeNodes parameter
            bool showEmptyTreeNodes = ServiceLocator.Manager.Auth.CurrentUser.ShowEmptyTreeNodes;

            // Clear the search results
            SearchResults.Clear();

            // Cache the search results the tree items
            List<TreeNode> traversedTreeNodes = new List<TreeNode>();
            List<TreeNode> treeNodesResults = new List<TreeNode>();

            string searchTerm = SearchQuery;

            CompareInfo compareInfo = System.Globalization.CultureInfo.CurrentCulture.CompareInfo;

            // A null or whitespace query returns to the normal tree view instead of showing no
            // results.
            if (!string.IsNullOrWhiteSpace(SearchQuery) && SearchQuery.Length > 0)
            {
                // Find all tree nodes that have a title containing the search query
                treeNodesResults = ServiceLocator.Manager.Tree.Search(searchTerm.ToLower());

                if (treeNodesResults.Count > 0)
                {
                    foreach (TreeNode node in treeNodesResults)
                    {
                        TreeItem item = new TreeItem(node);
                        if (SelectedFilter != null)
                        {
                            if (SelectedFilter.Type == TreeComboType.MapSelection)
                            {
                                item.FilterItems = _mapSelection;
                            }
                            else
                            {
                                TreeNodeFilterItem filterItem = null;
                                // A filter without Data, such as All data, leaves the result
                                // unfiltered, unlike SetFilter, which falls back to AllDataFilter.
                                if (SelectedFilter.Data != null)
                                {
                                    // just create the item to filter on based on the existing filter since it's basic entity data we're dealing with
                                    filterItem = new TreeNodeFilterItem(SelectedFilter.Data.Id, SelectedFilter.Data.Type);
                                    filterItem.Data = SelectedFilter.Data;
                                    item.FilterItems = new List<TreeNodeFilterItem>();
                                    item.FilterItems.Add(filterItem);
                                }
                            }
                        }
                        // Otherwise there is no filter selected - we still need to do a filter with the cache of avalible 
                        // cydariaxActive data
                        else if (AllDataFilter.Count > 0)
                        {
                            // The shared AllDataFilter list itself is assigned here, not a copy.
                            item.FilterItems = AllDataFilter;
                        }
                        SearchResults.Add(item);
                    }
                }

                // Default Browse results
                if (SearchResults.Count > 0)
                {
                    DisplaySearchResults = true;
                    DisplayNoResultsMessage = false;
                    DisplayTree = false;
                }
                else // Display no results
                {
                    DisplaySearchResults = false;
                    DisplayNoResultsMessage = true;
                    DisplayTree = false;
                }
            }
            else
            {
                DisplaySearchResults = false;
                DisplayNoResultsMessage = false;
                DisplayTree = true;
            }

            // The main tree is refiltered after every search, including an empty one, so its
            // counts stay in step with the current filter.
            if (SelectedFilter != null)
            {
                DoFilterTree();
            }
        }

        #endregion Search

        #region WORKERS

        /// <summary>
        /// Worker parameters for passing around work.
        /// </summary>
        private class WorkerParameters
        {
            /// <summary>
            /// Refresh all / none
            /// </summary>
            public List<IEntityDefinition> refreshEntity;
            public bool reloadCache;
        }
        #endregion
    }
}
