/*
 * Edits a single project record held in a DynamicModel, with each bindable string property reading
 * and writing one key of that model. The parameterless constructor builds a blank record with
 * preset flags and the default configuration pack. The Guid constructor loads an existing record
 * instead. LoadPicklists fills the status and category lists and makes sure the record has a
 * coordinate system. Save copies the two list selections into the record, validates it, then adds
 * or updates it and sets Finished. The manage commands open a picklist editor and reload the
 * matching list when it reports changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Dynamic;

using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Cydaria.HoleBASESI_CAD.ViewModel.Picklist;
using Cydaria.HoleBASESI_CAD.Resources.UI.Project;
using Cydaria.HoleBASESI_CAD.Manager.Common;


namespace Cydaria.HoleBASESI_CAD.ViewModel.Project
{
    public class ProjectViewModel : HBViewModel
    {
        #region Fields

        /// <summary>
        /// Holds an unsaved blank record when the Guid constructor finds no project.
        /// </summary>
        private DynamicModel _project;

        
        /// <summary>
        /// Set to true only by Save, after the add or update call returns without an exception.
        /// </summary>
        private bool? _finished = false;

        /// <summary>
        /// Refilled in place by LoadPicklist, so bindings keep the same instance. Current is the
        /// selection that CanSave checks and Save writes to the record.
        /// </summary>
        private CurrentObservableCollection<PickList> _categoryPickList = new CurrentObservableCollection<PickList>();
        private CurrentObservableCollection<PickList> _statusPickList = new CurrentObservableCollection<PickList>();

        #endregion

        #region Properties

        public bool? Finished
        {
            get { return _finished; }
            set { _finished = value; RaisePropertyChanged(() => Finished); }
        }


        public string ProjectId
        {
            get
            {
                return _project["ProjectID"] as string;
            }
            set
            {
                // The comparison is between object and string, so it uses reference equality; an
                // equal string held in a different instance still counts as a change and raises
                // the notification. The other properties follow the same pattern.
                if (_project["ProjectID"] != value)
                {
                    _project["ProjectID"] = value;
                    RaisePropertyChanged(() => ProjectId);
                }
            }
        }

        /// <summary>
        /// Backed by the ProjectTitle key, which CanSave requires to be non-blank.
        /// </summary>
        public string ProjectName
        {
            get
            {
                return _project["ProjectTitle"] as string;
            }
            set
            {
                if (_project["ProjectTitle"] != value)
                {
                    _project["ProjectTitle"] = value;
                    RaisePropertyChanged(() => ProjectName);
                }
            }
        }

        public CurrentObservableCollection<PickList> CategoryPickList
        {
            get { return _categoryPickList; }
        }

        public CurrentObservableCollection<PickList> StatusPickList
        {
            get { return _statusPickList; }
        }
       

        public string SiteLocation
        {
            get
            {
                return _project["SiteLocation"] as string;
            }
            set
            {
                if (_project["SiteLocation"] != value)
                {
                    _project["SiteLocation"] = value;
                    RaisePropertyChanged(() => SiteLocation);
                }
            }
        }

        public string ClientName
        {
            get
            {
                return _project["ClientName"] as string;
            }
            set
            {
                if (_project["ClientName"] != value)
                {
                    _project["ClientName"] = value;
                    RaisePropertyChanged(() => ClientName);
                }
            }
        }

        /// <summary>
        /// Backed by the ContractorsName key.
        /// </summary>
        public string Contractor
        {
            get
            {
                return _project["ContractorsName"] as string;
            }
            set
            {
                if (_project["ContractorsName"] != value)
                {
                    _project["ContractorsName"] = value;
                    RaisePropertyChanged(() => Contractor);
                }
            }
        }
        private RelayCommand _saveCommand;
        public RelayCommand SaveCommand
        {
            // Enabled only while CanSave holds.
            get { return _saveCommand ?? (_saveCommand = new RelayCommand(Save, CanSave)); }
        }

        
        public string ProjectEngineer
        {
            get
            {
                return _project["ProjectEngineer"] as string;
            }
            set
            {
                if (_project["ProjectEngineer"] != value)
                {
                    _project["ProjectEngineer"] = value;
                    RaisePropertyChanged(() => ProjectEngineer);
                }
            }
        }

        /// <summary>
        /// Backed by the uui_Office key.
        /// </summary>
        public string Office
        {
            get
            {
                return _project["uui_Office"] as string;
            }
            set
            {
                if (_project["uui_Office"] != value)
                {
                    _project["uui_Office"] = value;
                    RaisePropertyChanged(() => Office);
                }
            }
        }
        
        /// <summary>
        /// Backed by the Remarks key.
        /// </summary>
        public string Comments
        {
            get
            {
                return _project["Remarks"] as string;
            }
            set
            {
                if (_project["Remarks"] != value)
                {
                    _project["Remarks"] = value;
                    RaisePropertyChanged(() => Comments);
                }
            }
        }

        private RelayCommand _manageStatusesCommand;
        public RelayCommand ManageStatusesCommand
        {
            // No can-execute predicate, so it is always enabled.
            get { return _manageStatusesCommand ?? (_manageStatusesCommand = new RelayCommand(ManageStatuses)); }
        }

        private RelayCommand _manageCategoriesCommand;
        public RelayCommand ManageCategoriesCommand
        {
            get { return _manageCategoriesCommand ?? (_manageCategoriesCommand = new RelayCommand(ManageCategories)); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// A new record still goes through LoadPicklists, so it gets picklist contents and a
        /// coordinate system id before any save.
        /// </summary>
        public ProjectViewModel()
        {
            _project = CreateNewProject();
            
            LoadPicklists();
        }

        /// <summary>
        /// Loads an existing project by id; if none is found, the picklists stay empty and _project
        /// holds a blank record that cannot be saved.
        /// </summary>
        public ProjectViewModel(Guid projectId)
        {
            DynamicModel project = ServiceLocator.Manager.Project.GetProject(projectId);
            if (project != null)
            {
                _project = project;
                
                LoadPicklists();
            }
            else
            {
                _project = CreateNewProject();
            }
        }

        #endregion

        #region Private methods

        private DynamicModel CreateNewProject()
        {
            // Uses index initializers to preset three flags to true and set uui_ConfigPack to the
            // default configuration pack id.
            return new DynamicModel("Project")
                          {
                              ["AutomaticallyImportAbbreviations"] = true,
                              ["AutomaticallyCreateUndefinedPicklistEntries"] = true,
                              ["HasData"] = true,
                              ["uui_ConfigPack"] = ServiceLocator.CPM.Manager.DefaultConfigPackId
                          };
        }

      


        private void LoadPicklists()
        {
            // Status is loaded first, then category, then the coordinate system.
            LoadPicklist("uui_Status", ref _statusPickList);
            LoadPicklist("uui_Category", ref _categoryPickList);
            LoadCoordinateSystem();
        }
        private void LoadPicklist(string pickListType, ref CurrentObservableCollection<PickList> collection)
        {
            // The stored id is read before the list is cleared. Example: if the record's
            // uui_Status matches the second loaded item, that item becomes Current; if nothing
            // matches, FirstOrDefault sets Current to null.
            Guid? picklistId = _project.Get<Guid?>(pickListType);

            collection.Clear();

            PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty("Project", pickListType);
            var items = ServiceLocator.CPM.PickList.GetPickListsForProperty(propertyDefinition);
            collection.AddAll(items);

            if (picklistId.HasValue)
            {
                collection.Current = collection.Where<PickList>(picklist => picklist.Id.Equals(picklistId)).FirstOrDefault();
            }

        }

        private void LoadCoordinateSystem()
        {
            // Runs only when the record has no coordinate system, so an existing value is never
            // replaced.
            if (_project.Get<Guid?>("uui_MapCoordinateSystem") == null)
            {
                IEnumerable<MapCoordinateSystem> items;
                ServiceLocator.CPM.Map.LoadMapCoordinateSystem(out items);
                // Looks up an existing system by an exact match on its Proj string.
                MapCoordinateSystem current = items.FirstOrDefault(x => x.Proj.Equals("+proj=vandg +lon_0=0 +x_0=0 +y_0=0 +R_A +a=6371000 +b=6371000 +units=m +no_defs"));
                //Add new Van der Grinten I Coordinate system if it does not exist
                if (current == null)
                {
                    MapCoordinateSystem vdgi = new MapCoordinateSystem();
                    vdgi.Name = "Van der Grinten I";
                    vdgi.Crs = "ESRI:53029";
                    vdgi.Proj = "+proj=vandg +lon_0=0 +x_0=0 +y_0=0 +R_A +a=6371000 +b=6371000 +units=m +no_defs";
                    vdgi.IsActive = true;
                    // If the save throws, the error is swallowed and the record keeps no
                    // coordinate system id; loading and saving continue.
                    try
                    {
                        ServiceLocator.CPM.Map.SaveMapCoordinateSystem(vdgi);
                        // The Id is read after SaveMapCoordinateSystem returns.
                        _project["uui_MapCoordinateSystem"] = vdgi.Id;
                    }
                    catch
                    {
                        //ignore any database errors
                    }
                }
                else
                {
                    _project["uui_MapCoordinateSystem"] = current.Id;
                }
            }
        }
        /// <summary>
        /// All four checks must pass. Example: a ProjectID of "   " fails IsNullOrWhiteSpace, so
        /// the command stays disabled even when both lists have a selection.
        /// </summary>
        private bool CanSave()
        {
            return 
            !string.IsNullOrWhiteSpace(_project["ProjectID"] as string)
            && !string.IsNullOrWhiteSpace(_project["ProjectTitle"] as string)
            && _statusPickList.HasCurrent
            && _categoryPickList.HasCurrent;
        }

        private void Save()
        {
            // CanSave has already confirmed that both lists have a Current item.
            _project["uui_Status"] = _statusPickList.Current.Id;
            _project["uui_Category"] = _categoryPickList.Current.Id;

            // An empty result means the record passed validation; any errors skip the store call
            // and are shown as a message.
            var validationResults = ServiceLocator.Manager.Model.Validate(_project);
            if (validationResults.Count == 0)
            {
                try
                {
                    //If created date exists then use the update project function
                    if (_project.sysDate != null)
                    {
                        ServiceLocator.Manager.Project.UpdateProject(_project);
                    }
                    else
                    {
                        ServiceLocator.Manager.Project.AddProject(_project);
                    }
                    // Reached only when the add or update did not throw.
                    Finished = true;
                }             
                catch (HBValidationFailedException ex)
                {
                    // The validation messages are joined one per line into the save-error
                    // template.
                    string message = string.Format(
                        ProjectView.ErrorProjectSaveMessage,
                        string.Join(Environment.NewLine, ex.ValidationErrors.GetErrorMessagesAsList(10)));

                    Interactions.ShowMessage(ProjectView.ProjectDetailsHeader, message, MessageType.Information);
                }
                catch
                {
                    Interactions.ShowMessage(ProjectView.ProjectDetailsHeader, Constants.GenericErrorMessage, MessageType.Information);
                }
            }
            else
            {
                string message = string.Format(
                    ProjectView.ErrorProjectSaveMessage,
                    string.Join(Environment.NewLine, validationResults.GetErrorMessagesAsList(10)));

                Interactions.ShowMessage(ProjectView.ProjectDetailsHeader, message, MessageType.Information);
            }

        }

        private void ManageStatuses()
        {
            PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty("Project", "uui_Status");
            var viewModel = new ManagePicklistViewModel(ServiceLocator.CPM.PickList.GetGroupDefinition(propertyDefinition));

            Interactions.ShowMessage(null, viewModel, MessageType.Custom);
            // The reload reads the selection id stored in the record, so an unsaved choice in the
            // list is replaced by the stored one or by null.
            if (viewModel.Updated)
            {
                LoadPicklist("uui_Status", ref _statusPickList);
            }
        }

        private void ManageCategories()
        {
            PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty("Project", "uui_Category");
            var viewModel = new ManagePicklistViewModel(ServiceLocator.CPM.PickList.GetGroupDefinition(propertyDefinition));

            Interactions.ShowMessage(null, viewModel, MessageType.Custom);
            // Same reload rule as ManageStatuses, applied to the category list.
            if (viewModel.Updated)
            {
                LoadPicklist("uui_Category", ref _categoryPickList);
            }
        }

        #endregion
    }
}
