/*
 * Another RadWindow whose code-behind just applies ThemeHack's theme and then loads its XAML; it
 * holds no logic.
 */
using Cydaria.HoleBASESI_CAD.View.UIUtilities;
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Profile.Update
{
    /// <summary>
    /// Interaction logic for StripLock.xaml
    /// </summary>
    public partial class StripLock : RadWindow
    {
        public StripLock()
        {
            ThemeHack.SetTheme();
            InitializeComponent();
        }
    }
}
