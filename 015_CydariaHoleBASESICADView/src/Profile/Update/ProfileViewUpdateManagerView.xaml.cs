/*
 * A Telerik RadWindow whose code-behind only calls ThemeHack.SetTheme before InitializeComponent,
 * so the theme is set when its XAML loads.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Cydaria.HoleBASESI_CAD.View.UIUtilities;

namespace Cydaria.HoleBASESI_CAD.View.Profile.Update
{
    /// <summary>
    /// Interaction logic for ProfileViewUpdateManagerView.xaml
    /// </summary>
    public partial class ProfileViewUpdateManagerView : RadWindow
    {
        public ProfileViewUpdateManagerView()
        {
            ThemeHack.SetTheme();
            InitializeComponent();
        }
    }
}
