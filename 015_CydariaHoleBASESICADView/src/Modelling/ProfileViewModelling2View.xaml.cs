/*
 * A WPF user control with no logic of its own; its XAML supplies all of its content.
 */
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Modelling
{
    /// <summary>
    /// Interaction logic for ProfileViewModelling2View.xaml
    /// </summary>
    public partial class ProfileViewModelling2View : UserControl
    {
        public ProfileViewModelling2View()
        {
            InitializeComponent();
        }
    }
}
