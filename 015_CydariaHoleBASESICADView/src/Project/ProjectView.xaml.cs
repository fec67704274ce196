/*
 * Window code-behind that loads its XAML and, through WPFInteractions, adds itself to the window
 * stack on Loaded and calls RemoveLastWindow on Closed.
 */
using System.Windows;
using Cydaria.HoleBASESI_CAD.View.Common;
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Project
{
    /// <summary>
    /// Interaction logic for ProjectView.xaml
    /// </summary>
    public partial class ProjectView
    {
        public ProjectView()
        {
            InitializeComponent();

            // Subscribed together so each Loaded registration is matched by a RemoveLastWindow
            // call when this window closes.
            Loaded += View_Loaded;
            Closed += View_Closed;
        }

        private void View_Closed(object sender, WindowClosedEventArgs e)
        {
            WPFInteractions.RemoveLastWindow();
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            WPFInteractions.AddTopWindowToTheStack(sender as RadWindow);
        }
    }
}
