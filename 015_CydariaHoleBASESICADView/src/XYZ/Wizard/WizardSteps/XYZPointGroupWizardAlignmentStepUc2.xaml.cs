/*
 * A WPF user control whose code-behind does nothing except build the content declared in its
 * markup.
 */
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.XYZ.Wizard.WizardSteps
{
    /// <summary>
    /// Interaction logic for XYZPointGroupWizardAlignmentStepUc2.xaml
    /// </summary>
    public partial class XYZPointGroupWizardAlignmentStepUc2 : UserControl
    {
        public XYZPointGroupWizardAlignmentStepUc2()
        {
            InitializeComponent();
        }
    }
}
