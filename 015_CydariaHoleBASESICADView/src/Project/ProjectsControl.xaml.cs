/*
 * User control code-behind that runs ThemeHack.SetTheme before InitializeComponent and otherwise
 * leaves everything to its XAML and bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Cydaria.HoleBASESI_CAD.View.UIUtilities;

namespace Cydaria.HoleBASESI_CAD.View.Project
{
    /// <summary>
    /// Interaction logic for ProjectsControl.xaml
    /// </summary>
    public partial class ProjectsControl : UserControl
    {
        public ProjectsControl()
        {
            ThemeHack.SetTheme();
            InitializeComponent();
        }
    }
}
