/*
 * A Telerik dialog window whose content comes wholly from its XAML markup, loaded in the
 * constructor.
 */
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Locations
{
    /// <summary>
    /// Interaction logic for LocationGroupsView.xaml
    /// </summary>
    public partial class LocationGroupsView : RadWindow
    {
        public LocationGroupsView()
        {
            InitializeComponent();
        }
    }
}
