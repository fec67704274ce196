using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Locations
{
    /// <summary>
    /// Interaction logic for LocationsView.xaml
    /// </summary>
    public partial class LocationsView : UserControl
    {
        public LocationsView()
        {
            InitializeComponent();
        }
    }
}
