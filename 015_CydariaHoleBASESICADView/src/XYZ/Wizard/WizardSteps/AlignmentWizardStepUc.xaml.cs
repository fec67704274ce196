/*
 * A user control for an XYZ wizard step, with no code behind; its content comes from XAML.
 */
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.XYZ.Wizard.WizardSteps
{
    /// <summary>
    /// Interaction logic for AlignmentWizardStepUc.xaml
    /// </summary>
    public partial class AlignmentWizardStepUc : UserControl
    {
        public AlignmentWizardStepUc()
        {
            InitializeComponent();
        }
    }
}
