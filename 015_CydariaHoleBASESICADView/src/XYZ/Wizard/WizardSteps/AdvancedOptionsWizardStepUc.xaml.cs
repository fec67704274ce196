/*
 * A user control for one XYZ wizard step; it has no code of its own, only its XAML.
 */
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.XYZ.Wizard.WizardSteps
{
    /// <summary>
    /// Interaction logic for AdvancedOptionsWizardStepUc.xaml
    /// </summary>
    public partial class AdvancedOptionsWizardStepUc : UserControl
    {
        public AdvancedOptionsWizardStepUc()
        {
            InitializeComponent();
        }
    }
}
