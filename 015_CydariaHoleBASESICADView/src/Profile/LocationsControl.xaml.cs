/*
 * Sets the theme through ThemeHack and then loads the control's XAML; the control has no logic of
 * its own.
 */
using System.Windows.Controls;
using Cydaria.HoleBASESI_CAD.View.UIUtilities;

namespace Cydaria.HoleBASESI_CAD.View.Profile
{
    /// <summary>
    /// Interaction logic for LocationsControl.xaml
    /// </summary>
    public partial class LocationsControl : UserControl
    {
        public LocationsControl()
        {
            ThemeHack.SetTheme();
            InitializeComponent();
        }
    }
}
