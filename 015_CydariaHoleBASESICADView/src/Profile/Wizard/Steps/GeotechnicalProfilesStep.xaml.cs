/*
 * A wizard step user control with no logic of its own; its XAML supplies all of its content.
 */
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Profile.Wizard.Steps
{
    /// <summary>
    /// Interaction logic for GeotechnicalProfilesStep.xaml
    /// </summary>
    public partial class GeotechnicalProfilesStep : UserControl
    {
        public GeotechnicalProfilesStep()
        {
            InitializeComponent();
        }
    }
}
