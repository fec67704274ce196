/*
 * Wizard window backed by a ProjectWizardViewModel that records how it ended in two public flags,
 * Cancelled and Finished. Finished is set only on the finish step with a valid current step. Any
 * other close that PreviewClosed lets through sets Cancelled.
 */
using System.Windows;
using Cydaria.HoleBASESI_CAD.ViewModel.Project.Wizard;
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Project.Wizard
{
    /// <summary>
    /// Interaction logic for ProjectWizard.xaml
    /// </summary>
    public partial class ProjectWizard
    {
        public bool Cancelled
        {
            get;
            private set;
        }

        public bool Finished
        {
            get;
            private set;
        }

        public ProjectWizard()
        {
            InitializeComponent();
            DataContext = new ProjectWizardViewModel();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            ProjectWizardViewModel viewModel = (ProjectWizardViewModel)DataContext;

            // When CanCancel is false the click is ignored and the window stays open.
            if (viewModel.CanCancel)
            {
                this.Cancelled = true;
                Close();
            }
        }

        private void RadWindow_PreviewClosed(object sender, WindowPreviewClosedEventArgs e)
        {
            ProjectWizardViewModel viewModel = (ProjectWizardViewModel)DataContext;
            // Closing is blocked only when the view model allows neither cancelling nor
            // continuing; any close that goes ahead, other than finishing, counts as cancelled.
            e.Cancel = !viewModel.CanCancel && !viewModel.CanContinue;

            if (e.Cancel == false && !this.Finished)
            {
                this.Cancelled = true;
            }
        }

        private void NextFinishClick(object sender, RoutedEventArgs e)
        {
            // Acts only when the button shows the finish text and the current step passes IsValid;
            // on any other step this handler does nothing.
            if (_btnNextFinish.Content.Equals(global::Cydaria.HoleBASESI_CAD.Resources.UI.XYZ.XYZView.FinishButton)
                 && ((ProjectWizardViewModel)this.DataContext).CurrentStep.IsValid())
            {
                // Set before Close so the PreviewClosed handler sees Finished and does not mark
                // the wizard cancelled.
                this.Finished = true;
                this.Close();
            }
        }
    }
}
