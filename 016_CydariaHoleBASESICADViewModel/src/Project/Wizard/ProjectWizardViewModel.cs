using System.ComponentModel;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Locations;
using UI = Cydaria.HoleBASESI_CAD.Resources.UI;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Project.Wizard
{
	/// <summary>
	/// Connects the drawing to a project: the project is opened from the list, then the location
	/// groups whose locations the drawing shows are chosen.
	/// </summary>
	public class ProjectWizardViewModel : WizardViewModel
	{
		private readonly ProjectsStepViewModel _projects;
		private readonly LocationGroupsStepViewModel _locationGroups;

		public ProjectWizardViewModel()
			: base(UI.Import.ImportWizard.Next, UI.XYZ.XYZView.FinishButton)
		{
			_projects = new ProjectsStepViewModel();
			_locationGroups = new LocationGroupsStepViewModel();
			Steps.Add(_projects);
			Steps.Add(_locationGroups);
			_projects.PropertyChanged += (sender, e) => RaisePropertyChanged(nameof(CanContinue));
		}

		/// <summary>
		/// A project being opened cannot be left.
		/// </summary>
		public override bool CanCancel
		{
			get { return !_projects.Projects.IsBusy; }
		}

		/// <summary>
		/// Saves the chosen groups; a different choice brings the drawing's locations into line.
		/// </summary>
		protected override void Finish()
		{
			var locationGroups = _locationGroups.LocationGroups;
			locationGroups.SaveCommand.Execute(null);
			if (locationGroups.Updated)
			{
				using (DocumentManager.Document.LockDocument())
				{
					COGOPointsManager.UpdateSearchDefinitionWithLocationGroups();
					LocationManager.RefreshAllMasterLocationsInTheDrawing();
				}
			}
		}
	}

	/// <summary>
	/// Opens a project of the list; the wizard goes on once it is open.
	/// </summary>
	public class ProjectsStepViewModel : WizardStepViewModel
	{
		public ProjectsStepViewModel()
		{
			Projects = new ProjectListViewModel();
			Projects.PropertyChanged += Projects_PropertyChanged;
		}

		public ProjectListViewModel Projects { get; }

		public override bool IsValid()
		{
			return Projects.Finished == true && ServiceLocator.Manager.Project.HasCurrentProject;
		}

		private void Projects_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ProjectListViewModel.Finished) || e.PropertyName == nameof(ProjectListViewModel.IsBusy))
			{
				Validated();
			}
		}
	}

	/// <summary>
	/// Chooses the location groups of the opened project that the drawing shows.
	/// </summary>
	public class LocationGroupsStepViewModel : WizardStepViewModel
	{
		private LocationGroupManagerViewModel _locationGroups;

		/// <summary>
		/// Read once the project is open.
		/// </summary>
		public LocationGroupManagerViewModel LocationGroups
		{
			get { return _locationGroups ?? (_locationGroups = new LocationGroupManagerViewModel()); }
		}

		public override bool IsValid()
		{
			return ServiceLocator.Manager.Project.HasCurrentProject;
		}
	}
}
