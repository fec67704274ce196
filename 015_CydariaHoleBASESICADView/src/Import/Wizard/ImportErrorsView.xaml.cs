/*
 * Dialog that lists the validation results of one import file, bound to the view model it is
 * given. Loading and closing push it onto and pop it off the shared window stack in
 * WPFInteractions. One button opens a result's entries in a read-only ErrorViewer. Another opens
 * geology pick list management for the missing headers, and if that changes the model this dialog
 * closes itself.
 */
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.View.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Import;
using Cydaria.HoleBASESI_CAD.ViewModel.Import.GeologyPicklists;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;
using System.Linq;
using System.Collections.Generic;
using Telerik.Windows.Controls;
using System.Windows;

namespace Cydaria.HoleBASESI_CAD.View.Import.Wizard
{
    /// <summary>
    /// Interaction logic for ImportErrorsView.xaml
    /// </summary>
    public partial class ImportErrorsView : RadWindow
    {
        public ImportErrorsView(ImportErrorsViewModel importErrors)
        {
            InitializeComponent();
            // The push happens on Loaded and the pop on Closed, and the pair stays balanced
            // because the wizard shows this dialog modally.
            Loaded += ImportErrorsView_Loaded;
            Closed += ImportErrorsView_Closed;

            DataContext = importErrors;
        }

        void ImportErrorsView_Closed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            WPFInteractions.RemoveLastWindow();
        }

        void ImportErrorsView_Loaded(object sender, RoutedEventArgs e)
        {
            WPFInteractions.AddTopWindowToTheStack(sender as RadWindow);
        }

        /// <summary>
        /// Opens one validation result's entries in a window of their own, titled by the result.
        /// </summary>
        private void ErrorViewer_Click(object sender, RoutedEventArgs e)
        {
            // The clicked element inherits its row's view model as data context; any other data
            // context makes this cast throw.
            var result = (ValidationResultViewModel)((FrameworkElement)sender).DataContext;
            var viewer = new ErrorViewer(result.Entries)
            {
                Header = string.Format(Cydaria.HoleBASESI_CAD.Resources.UI.Import.ImportWizard.ErrorViewerTitle, result.Name),
                Owner = this
            };
            viewer.ShowDialog();
        }

        private void ManagePickLists_Click(object sender, RoutedEventArgs e)
        {
            ImportErrorsViewModel vm = DataContext as ImportErrorsViewModel;
            IEnumerable<MissingColumn> geologyMissingHeaders = Enumerable.Empty<MissingColumn>();

            // LLv3 sources may name the geology group in several ways, so all four spellings are
            // searched; every other format is searched for GEOL alone.
            if (vm.ImportOptions.Format != SourceFormat.LLv3)
            {
                geologyMissingHeaders = vm.GetMissingHeadersForGroup("GEOL");
            }
            else
            {
                geologyMissingHeaders = vm.GetMissingHeadersForGroup(new List<string> { "Field Geological Descriptions", "GEOL", "Geol", "geol" });
            }

            ManageGeologyPicklistsViewModel picklistsVM =
                new ManageGeologyPicklistsViewModel(vm.ImportOptions, geologyMissingHeaders);

            vm.ImportOptions = picklistsVM.ImportOptions;

            ManageGeologyPicklists managePicklists = new ManageGeologyPicklists(picklistsVM)
                                                          {
                                                              Header = Constants.Title,
                                                              Owner = this
                                                          };

            managePicklists.ShowDialog();

            (DataContext as ImportErrorsViewModel).HasModelChanged = picklistsVM.ModelUpdated;

            if (picklistsVM.ModelUpdated)
            {
                this.Close();
            }

        }
    }
}
