/*
 * Dialog whose DialogResult tells its opener whether a submission completed: the close button sets
 * it false, and the view model's completion event shows the returned message, sets it true and
 * closes the dialog.
 */
using Telerik.Windows.Controls;
using Cydaria.HoleBASESI_CAD.ViewModel.Import;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using ImportWizardResources = Cydaria.HoleBASESI_CAD.Resources.UI.Import.ImportWizard;
using System.Windows;
using System;

namespace Cydaria.HoleBASESI_CAD.View.Import.Wizard
{
    /// <summary>
    /// Interaction logic for ReferImport.xaml
    /// </summary>
    public partial class ReferImport : RadWindow
    {
        public ReferImport()
        {
            InitializeComponent();
        }

        private void CloseDialog_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            ReferImportViewModel vm = (ReferImportViewModel)DataContext;

            // The handler is attached only when the command can run, just before it executes, so
            // the dialog closes on the completion event rather than on the click.
            if (vm.Submit.CanExecute(null))
            {
                vm.SubmissionCompleted += new EventHandler<ImportEntrySubmissionEventArgs>(vm_SubmissionCompleted);
                vm.Submit.Execute(null);
            }
        }

        void vm_SubmissionCompleted(object sender, ImportEntrySubmissionEventArgs e)
        {
            Interactions.ShowMessage(ImportWizardResources.ProductName, e.Message, MessageType.Information);

            DialogResult = true;

            this.Close();
        }
    }
}
