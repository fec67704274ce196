/*
 * Hosts the profile wizard in a Telerik window bound to its view model and records how the user
 * left it. The cancel and next/finish buttons close the window only when the view model allows it,
 * setting Cancelled or Finished first. The preview-closed handler can veto a close and marks any
 * allowed close that is not a finish as a cancel, so callers can read both flags afterwards.
 */
using System.Windows;using Telerik.Windows.Controls;
using Cydaria.HoleBASESI_CAD.Resources.UI.Wizard;
using Cydaria.HoleBASESI_CAD.ViewModel.Profile.Wizard;

namespace Cydaria.HoleBASESI_CAD.View.Profile.Wizard
{
    /// <summary>
    /// Interaction logic for ProfileViewWizard.xaml
    /// </summary>
    public partial class ProfileViewWizard : RadWindow
    {
        public ProfileViewWizard(ProfileViewWizardViewModel viewModel)
        {
            this.InitializeComponent();
            // The handlers cast DataContext back to ProfileViewWizardViewModel, so it must stay
            // that type.
            this.DataContext = viewModel;
        }

        public bool Cancelled { get; private set; }
        public bool Finished { get; private set; }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            if (((ProfileViewWizardViewModel)this.DataContext).CanCancel)
            {
                this.Cancelled = true;
                this.Close();
            }
        }
        private void RadWindow_PreviewClosed(object sender, WindowPreviewClosedEventArgs e)
        {
            var vm = (ProfileViewWizardViewModel)this.DataContext;
            // Closing is refused only when the step allows neither cancelling nor continuing; any
            // close let through, other than finishing, is recorded as a cancel.
            e.Cancel = !vm.CanCancel && !vm.CanContinue;
            if (e.Cancel == false && !this.Finished)
                this.Cancelled = true;
        }
        protected override void OnClosed()
        {
            base.OnClosed();
        }

        private void NextFinishClick(object sender, RoutedEventArgs e)
        {
            if (_btnNextFinish.Content.Equals(WizardView.FinishButton) && ((ProfileViewWizardViewModel)this.DataContext).CurrentStep.IsValid())
            {
                // Set before Close so the preview-closed handler sees Finished and does not also
                // mark the wizard cancelled.
                this.Finished = true;
                ((ProfileViewWizardViewModel)this.DataContext).IsFinished = true;
                this.Close();
            }
        }
    }
}
