using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Profile.Wizard.Steps
{
    /// <summary>
    /// Interaction logic for LocationsStep.xaml
    /// </summary>
    public partial class LocationsStep : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML markup; without it the control stays empty.
        /// </summary>
        public LocationsStep()
        {
            InitializeComponent();
        }
    }
}
