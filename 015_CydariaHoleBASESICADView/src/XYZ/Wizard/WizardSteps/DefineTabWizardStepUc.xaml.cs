/*
 * A WPF user control whose code-behind only builds the content declared in its markup.
 */
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.XYZ.Wizard.WizardSteps
{
    /// <summary>
    /// Interaction logic for DefineTabWizardStepUc.xaml
    /// </summary>
    public partial class DefineTabWizardStepUc : UserControl
    {
        public DefineTabWizardStepUc()
        {
            InitializeComponent();
        }
    }
}
