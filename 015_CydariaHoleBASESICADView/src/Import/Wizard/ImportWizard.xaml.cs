/*
 * Wizard window for one import, driven by its view model and kept on the shared window stack while
 * open. Cancelled and Finished record how it ended: the cancel button, a completed refer
 * submission and any allowed close not caused by Finish set Cancelled, and only the Finish button
 * sets Finished. A close is refused while the view model allows neither cancelling nor continuing.
 */
using System;
using Telerik.Windows.Controls;
using Cydaria.HoleBASESI_CAD.ViewModel.Import;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using System.Windows;
using ImportWizardResources = Cydaria.HoleBASESI_CAD.Resources.UI.Import.ImportWizard;
using Cydaria.HoleBASESI_CAD.View.Common;

namespace Cydaria.HoleBASESI_CAD.View.Import.Wizard
{
    /// <summary>
    /// Interaction logic for ImportWizard.xaml
    /// </summary>
    public partial class ImportWizard : RadWindow
    {
        public ImportWizard(ImportWizardViewModel vm)
        {
            this.InitializeComponent();
            DataContext = vm;
            Loaded += View_Loaded;
            Closed += View_Closed;
        }

        /// <summary>
        /// The caller reads this after the window closes; both flags start false.
        /// </summary>
        public Boolean Cancelled { get; private set; }
        public Boolean Finished { get; private set; }

        void View_Closed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            WPFInteractions.RemoveLastWindow();
        }

        void View_Loaded(object sender, RoutedEventArgs e)
        {
            WPFInteractions.AddTopWindowToTheStack(sender as RadWindow);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            ImportWizardViewModel vm = (ImportWizardViewModel)DataContext;

            // When cancelling is not allowed, the click is ignored and the window stays open.
            if (vm.CanCancel)
            {
                Cancelled = true;
                Close();
            }
        }

        private void RadWindow_PreviewClosed(object sender, WindowPreviewClosedEventArgs e)
        {
            ImportWizardViewModel vm = (ImportWizardViewModel)DataContext;

            // The close is blocked only when both flags are false; for example, CanCancel false
            // with CanContinue true still lets the window close.
            e.Cancel = !vm.CanCancel && !vm.CanContinue;

            if (e.Cancel == false && !Finished)
            {
                // Any close that is allowed, other than after Finish, counts as a cancel.
                Cancelled = true;
            }
        }

        private void ReferClick(object sender, RoutedEventArgs e)
        {
            ImportWizardViewModel vm = (ImportWizardViewModel)DataContext;

            ReferImport refer = new ReferImport();
            ((ReferImportViewModel)refer.DataContext).Files.AddAll(vm.Options.Files);
            refer.Owner = this;
            refer.ShowDialog();

            // A true result comes only from a completed submission in ReferImport, and the wizard
            // then closes as cancelled.
            if (refer.DialogResult.GetValueOrDefault(false))
            {
                Cancelled = true;
                this.Close();
            }
        }

        /// <summary>
        /// Shows a validated file's errors and warnings. Pick lists added there change the model,
        /// which the entry reports, and the validation step validates the files again.
        /// </summary>
        private void ErrorsClick(object sender, RoutedEventArgs e)
        {
            var entry = (FileValidationEntry)((FrameworkElement)sender).DataContext;
            var errors = new ImportErrorsView(new ImportErrorsViewModel(entry)) { Owner = this };
            errors.ShowDialog();
        }

        private void NextFinishClick(object sender, RoutedEventArgs e)
        {
            // Finished is set before Close so that PreviewClosed does not count this close as a
            // cancel; any button content other than the Finish text leaves this handler doing
            // nothing.
            if(_btnNextFinish.Content.Equals(ImportWizardResources.Finish))
            {
                Finished = true;
                this.Close();
            }
        }
    }
}
