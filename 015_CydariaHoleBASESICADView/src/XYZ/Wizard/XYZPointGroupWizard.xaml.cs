/*
 * Window around an XYZWizardViewModel that records whether it closed by finishing or by
 * cancelling. The Cancel and Finish clicks set their flag and then call Close. PreviewClosed
 * blocks any close unless the view model allows cancelling or continuing, and marks every other
 * permitted close as cancelled.
 */
#region Using Directives
using System;
using Telerik.Windows.Controls;
using Cydaria.HoleBASESI_CAD.ViewModel.XYZ.Wizard;
using System.Windows;
#endregion



namespace Cydaria.HoleBASESI_CAD.View.XYZ.Wizard
{
	public partial class XYZPointGroupWizard : RadWindow
	{
		public XYZPointGroupWizard(bool isPointGroup)
		{
			InitializeComponent();

			DataContext = new XYZWizardViewModel(isPointGroup);
		}

		public bool Cancelled { get; private set; }
		public bool Finished { get; private set; }

		void RadButton_Click(object sender, RoutedEventArgs e)
		{
			if (((XYZWizardViewModel) DataContext).CanCancel)
			{
				Cancelled = true;
				Close();
			}
		}

		void RadWindow_PreviewClosed(object sender, WindowPreviewClosedEventArgs e)
		{
			var wizardViewModel = (XYZWizardViewModel)DataContext;

			// Prevent closing if NOT Cancel or Finish states.
			e.Cancel = !wizardViewModel.CanCancel && !wizardViewModel.CanContinue;

			if (e.Cancel == false && !Finished)
			{
				// Any permitted close, other than after Finish, sets Cancelled.
				Cancelled = true;
			}
		}

		private void NextFinishClick(object sender, RoutedEventArgs e)
		{
			// Acts only when the button shows the Finish label and the current step validates.
			// Finished is set before Close so that PreviewClosed does not also set Cancelled.
			if (_btnNextFinish.Content.Equals(Cydaria.HoleBASESI_CAD.Resources.UI.XYZ.XYZView.FinishButton))
			{
				if (((XYZWizardViewModel) DataContext).CurrentStep.IsValid())
				{
					Finished = true;
					Close();
				}
			}
		}
	}
}
