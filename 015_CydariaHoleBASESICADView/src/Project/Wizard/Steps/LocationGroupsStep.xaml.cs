/*
 * Code-behind for the location groups wizard step; it only loads the XAML-defined content and adds
 * no behaviour.
 */
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Project.Wizard.Steps
{
    /// <summary>
    /// Interaction logic for LocationGroupsStep.xaml
    /// </summary>
    public partial class LocationGroupsStep : UserControl
    {
        public LocationGroupsStep()
        {
            InitializeComponent();
        }
    }
}
