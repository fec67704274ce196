/*
 * Shows the current user's projects in a grid and opens the chosen one. The constructor loads the
 * "Projects" grid definition and adds fixed orderings and filters. OpenProjectCommand sets IsBusy
 * and resets DocumentManager, then hands the selected row's Id to a BackgroundWorker. The worker's
 * DoWork opens the project and looks up the default style group off the UI thread.
 * RunWorkerCompleted clears IsBusy, writes the default document settings and sets Finished to
 * true, which disposes the grid. IsBusy is shared state: HasSelection, CanLogOut and CanCancel all
 * return false while it is set, so no command can start a second open.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.IO;
using Cydaria.HolebaseSI.Manager;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Project;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Model.Common.Searching;

using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.ViewModel.Grid;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Resources.UI.Project;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Project
{
	public class ProjectListViewModel : HBViewModel
	{
		/// <summary>
		/// Created once in the constructor and reused for every open; RunWorkerAsync must not be
		/// called while it is still busy, and the IsBusy check in HasSelection prevents that.
		/// </summary>
		BackgroundWorker _openProjectWorker;
		public ProjectListViewModel()
		{
			// The Finished setter reads Value, so only non-null values are assigned; false means
			// the list is still open.
			Finished = false;
			GridDefinition gridDefinition = null;
			// When no definition is returned, ProjectGrid stays null and HasSelection returns
			// false, so Open, Edit and Delete stay disabled.
			ServiceLocator.CPM.Grid.Load("Projects", out gridDefinition);
			if (gridDefinition != null)
			{
				// make all the columns not groupable
				foreach (var column in gridDefinition.GridColumnDefinitions)
				{
					column.IsGroupable = false;
				}
				//pass in the grid definition to create the ViewModel so it does not need to call load again
				ProjectGrid = new GridViewModel(gridDefinition);

				

				//Clear all existing sorts
				ProjectGrid.ClearSorts();
				//add descending order by Current
				var projectUserCurrentPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(
					typeof(ViewProjectUser).Name,
					ModelNames.GetPropertyName<ViewProjectUser>(x => x.Current));
				ProjectGrid.PreOrders.Add(new Ordering(projectUserCurrentPropertyDefinition, false));

				//Add Filter to show only projects for current user
				var propertyDefinitionUserId = ServiceLocator.CPM.Model.GetProperty(
					typeof(ViewProjectUser).Name,
					ModelNames.GetPropertyName<ViewProjectUser>(x => x.uui_User));
				ProjectGrid.PreFilters.Filters.Add(
					new Filter(propertyDefinitionUserId, Operator.Equals, ServiceLocator.Manager.Auth.CurrentUserId));

				//add ascending order by ProjectId
				var projectIdPropertyDefinition = ServiceLocator.CPM.Model.GetProperty("Project", "ProjectID");
				ProjectGrid.PreOrders.Add(new Ordering(projectIdPropertyDefinition, true));

				// Non-sysadmins also get a filter from Auth that limits rows to their project ids;
				// sysadmins keep only the per-user filter.
				if(!ServiceLocator.Manager.Auth.CurrentUserIsSysAdmin())
				{
					ProjectGrid.PreFilters.Filters.Add(ServiceLocator.Manager.Auth.GetCurrentUserProjectIDsFilter());
				}
			}

			_openProjectWorker = new BackgroundWorker();
			_openProjectWorker.DoWork += new DoWorkEventHandler(_openProjectWorker_DoWork);
			// DoWork runs on a worker thread; RunWorkerCompleted is raised back on the context
			// that called RunWorkerAsync.
			_openProjectWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_openProjectWorker_RunWorkerCompleted);
		}
        /// <summary>
        /// Runs on the UI thread after DoWork. When DoWork threw, it clears IsBusy, shows an error
        /// and returns, so the list stays open and its commands are enabled again.
        /// </summary>
        void _openProjectWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsBusy = false;
            if (e.Error != null)
            {
                Interactions.ShowMessage(null, Constants.GenericErrorMessage, MessageType.Information);
                return;
            }
            // Default master point styles are built from a Blocks folder next to this assembly.
            string binDirectory = Path.GetDirectoryName(GetType().Assembly.Location);
            string blocksDirectory = Path.Combine(binDirectory, "Blocks");

            PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty("StratumDetails", "uui_GeologyCode");

            // Result is set only when DoWork found the configured default style group; otherwise
            // no style metadata is saved.
            if (e.Result != null)
            {
                Tuple<Guid, string> value = e.Result as Tuple<Guid, string>;

                if (value != null)
                    DocumentManager.SaveStyleGroupMetadata(value.Item2, value.Item1);
            }
            // The assembly's file version is passed to DocumentManager.SetConnection below.
            string version = FileVersionInfo.GetVersionInfo(GetType().Assembly.Location).FileVersion;
            DocumentManager.SaveStrataBaseOption(false);
            DocumentManager.SaveBandByProperty(propertyDefinition.PropertyName);
            DocumentManager.SaveVerticalExaggeration(Settings.VerticalExaggeration, true);
            DocumentManager.SaveVerticalExaggeration(Settings.PlanStripsVerticalExaggeration, false);
            DocumentManager.CreateDefaultMasterPointStyles(blocksDirectory);
            LocationManager.GetBoreholes();
            DocumentManager.SetConnection(version);
            Manager.Common.Block.CreateDefaultStripSymbols();
            // Runs only after every setting above is written; the setter disposes and clears
            // ProjectGrid.
            Finished = true;
        }

        void _openProjectWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the selected row's Id from OpenProject. Any exception thrown here is
            // captured by BackgroundWorker and arrives as e.Error in RunWorkerCompleted.
            Guid? projectId = e.Argument as Guid?;
            if (ServiceLocator.Manager.Project.HasCurrentProject) {
				// A different open project is closed first; if the same id is already open, it is
				// not closed and OpenProject is called for it again.
				if (ServiceLocator.Manager.Project.CurrentProjectID.Value != projectId.Value)
					ServiceLocator.Manager.Project.CloseProject();
			}
            ServiceLocator.Manager.Project.OpenProject(projectId.Value);
            // Get the default styles
            GeotechnicalStyleGroup defaultStyles = ServiceLocator.CPM.CivilStyles.GetGeotechnicalStyleGroup(Settings.DefaultStyleGroup);
            if (defaultStyles != null)
                e.Result =new Tuple<Guid, string>(defaultStyles.Id, defaultStyles.Name);
        }


        public GridViewModel ProjectGrid {
			get { return _projectGrid; } 
			set {
				// Notifies only on a real change of instance.
				if (_projectGrid != value) {
					_projectGrid = value;
					RaisePropertyChanged(() => ProjectGrid);
				}
			}
		}

		private bool? _finished;
		public bool? Finished {
			get  
			{ 
				return _finished;
			} 
			set 
			{ 
				_finished = value; 
				RaisePropertyChanged(() => Finished); 
				// Once true, the grid is disposed and set to null, which raises ProjectGrid's
				// change; HasSelection then stays false.
				if ( _finished.Value  && _projectGrid != null) 
				{
					ProjectGrid.Dispose(); 
					ProjectGrid = null;
				}
			}
		}
		private bool _isBusy;
        public bool IsBusy {
			get { return _isBusy; }
			set
			{
				if (value != _isBusy)
				{
					_isBusy = value; RaisePropertyChanged(() => IsBusy);
				}
			}
		}

        public bool IsLocalDB
        {
            get
            {
                return Constants.IsLocalDB;
            }
        }

        private RelayCommand _openProjectCommand;
		public RelayCommand OpenProjectCommand
		{
			// Created lazily on first access; enabled only when HasSelection is true.
			get { return _openProjectCommand ?? (_openProjectCommand = new RelayCommand(OpenProject, HasSelection)); }
		}

		private RelayCommand _editCommand;

		public RelayCommand EditCommand
		{
			get { return _editCommand ?? (_editCommand = new RelayCommand(
					() =>
					{
                        return;
					},
					HasSelection)); }
		}

		private RelayCommand _deleteCommand;
		public RelayCommand DeleteCommand
		{
			// Shares HasSelection with Open, so it is disabled while a project is opening.
			get { return _deleteCommand ?? (_deleteCommand = new RelayCommand(Delete, HasSelection)); }
		}

		RelayCommand _logOutCommand;
		public RelayCommand LogOutCommand {
			get {
				return _logOutCommand ?? (_logOutCommand = new RelayCommand(LogOut, CanLogOut));
			}
		}

		private RelayCommand _cancelCommand;
		public RelayCommand CancelCommand {
			get {
				return _cancelCommand ?? (_cancelCommand = new RelayCommand(Cancel, CanCancel));
			}
		}

		private void Delete()
		{
			// Only the first selected row is used. The confirmation shows its ProjectID and
			// ProjectTitle, and the grid is refreshed only after a Yes and the delete.
			GridRowViewModel selectedRow = ProjectGrid.SelectedItems.FirstOrDefault() as GridRowViewModel;
			if (selectedRow != null)
			{
				if (selectedRow.Id != null)
				{
                    DynamicModel project = ServiceLocator.Manager.Project.GetProject(selectedRow.Id.Value);
					if (project != null)
					{
						string message = string.Format(
							ProjectView.DeleteConfirmationMessage,
							project["ProjectID"] as string,
							project["ProjectTitle"] as string);

                        if (Interactions.ShowMessage(null, message, MessageType.Question) == MessageResult.Yes)
						{
							ServiceLocator.Manager.Project.DeleteProject(selectedRow.Id.Value);
							ProjectGrid.Refresh();
						}
					}
				}
			}
		}



		private bool HasSelection()
		{
            // The null check comes before ProjectGrid.HasSelection so a missing or disposed grid
            // yields false instead of a call on null.
            return !IsBusy && ProjectGrid != null && ProjectGrid.HasSelection<Guid>(null);
		}

		private void OpenProject()
		{
			// The command's can-execute check guarantees a selection and a non-null grid here.
			GridRowViewModel selectedRow = ProjectGrid.SelectedItems.FirstOrDefault() as GridRowViewModel;
            IsBusy = true;
            // Reset runs on the UI thread before the worker starts.
            DocumentManager.Reset();

            // The Id becomes e.Argument in DoWork.
            _openProjectWorker.RunWorkerAsync(selectedRow.Id);
		}

		private bool CanLogOut()
		{
			return !IsBusy;
		}

		private void LogOut()
		{
			if (ServiceLocator.Manager.Project.HasCurrentProject)
			{
				ServiceLocator.Manager.Project.CloseProject();
			}
			// The initialisation flag is cleared, and Finished then closes the list as Cancel
			// does.
			ServiceLocator.IsInitalised = false;
			Finished = true;
		}

		private bool CanCancel()
		{
			return !IsBusy;
		}

		private void Cancel()
		{
			// Closes the list without opening a project; the setter disposes the grid.
			Finished = true;
		}



		private GridViewModel _projectGrid;
	}
}
