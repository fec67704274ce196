using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Profile.Wizard.Steps
{
    /// <summary>
    /// Interaction logic for ProfileStep.xaml
    /// </summary>
    public partial class ProfileStep : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML markup; without it the control stays empty.
        /// </summary>
        public ProfileStep()
        {
            InitializeComponent();
        }
    }
}
