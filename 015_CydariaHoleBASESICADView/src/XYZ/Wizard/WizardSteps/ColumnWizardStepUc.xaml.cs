/*
 * A user control for an XYZ wizard step; its XAML alone defines what it shows.
 */
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.XYZ.Wizard.WizardSteps
{
    /// <summary>
    /// Interaction logic for ColumnWizardStepUc.xaml
    /// </summary>
    public partial class ColumnWizardStepUc : UserControl
    {
        public ColumnWizardStepUc()
        {
            InitializeComponent();
        }
    }
}
