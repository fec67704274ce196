using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Project.Wizard.Steps
{
    /// <summary>
    /// Interaction logic for ProjectsStep.xaml
    /// </summary>
    public partial class ProjectsStep : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML markup; without it the control stays empty.
        /// </summary>
        public ProjectsStep()
        {
            InitializeComponent();
        }
    }
}
