/*
 * Applies ThemeHack's theme first, then builds the profile control from its XAML markup, adding no
 * further behaviour.
 */
using System.Windows.Controls;
using Cydaria.HoleBASESI_CAD.View.UIUtilities;

namespace Cydaria.HoleBASESI_CAD.View.Profile
{
    /// <summary>
    /// Interaction logic for ProfileControl.xaml
    /// </summary>
    public partial class ProfileControl : UserControl
    {
        public ProfileControl()
        {
            ThemeHack.SetTheme();
            InitializeComponent();
        }
    }
}
