/*
 * Hosts a ProjectListViewModel as its DataContext and opens a modal ProjectView to create or edit
 * a project. Like ProjectView, it adds itself to the WPFInteractions window stack on Loaded and
 * calls RemoveLastWindow on Closed. Each dialog gets a fresh ProjectViewModel. This window is
 * collapsed while the dialog is open. Afterwards the project grid is refreshed only if that view
 * model reports Finished.
 */
using System.Linq;
using System.Windows;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.View.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Grid;
using Cydaria.HoleBASESI_CAD.ViewModel.Project;
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Project
{
    /// <summary>
    /// Interaction logic for ProjectsView.xaml
    /// </summary>
    public partial class ProjectsView
    {
        public ProjectsView()
        {
            InitializeComponent();

            ProjectListViewModel viewModel = new ProjectListViewModel();
            DataContext = viewModel;

            Loaded += View_Loaded;
            Closed += View_Closed;
        }

        private void View_Closed(object sender, WindowClosedEventArgs e)
        {
            WPFInteractions.RemoveLastWindow();
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            WPFInteractions.AddTopWindowToTheStack(sender as RadWindow);
        }

        private void CreateProject_Click(object sender, RoutedEventArgs e)
        {
            // Collapsed rather than closed, so this window and its view model outlive the dialog;
            // ShowDialog blocks until the dialog closes, and then visibility is restored.
            this.Visibility = Visibility.Collapsed;

            ProjectViewModel viewModel = new ProjectViewModel();

            ProjectView view = new ProjectView { Owner = this, Header = Constants.Title, DataContext = viewModel };
            view.ShowDialog();

            this.Visibility = Visibility.Visible;

            ProjectListViewModel screenViewModel = DataContext as ProjectListViewModel;

            // Refresh only when the dialog finished, so a dialog closed any other way leaves the
            // grid as it was.
            if (viewModel.Finished.Value)
            {
                screenViewModel.ProjectGrid.Refresh();
            }
        }

        private void EditProject_Click(object sender, RoutedEventArgs e)
        {
            ProjectListViewModel screenViewModel = DataContext as ProjectListViewModel;

            // Editing needs exactly one selected row; with none or several selected, the click
            // does nothing.
            if (screenViewModel.ProjectGrid.SelectedItems.Count == 1)
            {
                GridRowViewModel selectedProject = screenViewModel.ProjectGrid.SelectedItems.FirstOrDefault() as GridRowViewModel;

                if (selectedProject != null)
                {
                    // Only a row that has an Id is opened, and that Id is handed to the
                    // ProjectViewModel constructor.
                    if (selectedProject.Id.HasValue)
                    {
                        this.Visibility = Visibility.Collapsed;

                        ProjectViewModel viewModel = new ProjectViewModel(selectedProject.Id.Value);

                        ProjectView view = new ProjectView { Owner = this, Header = Constants.Title, DataContext = viewModel };
                        view.ShowDialog();

                        this.Visibility = Visibility.Visible;

                        if (viewModel.Finished.Value)
                        {
                            screenViewModel.ProjectGrid.Refresh();
                        }
                    }
                }
            }
        }
    }
}
