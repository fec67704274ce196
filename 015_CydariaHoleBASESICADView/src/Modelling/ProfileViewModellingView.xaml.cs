/*
 * A WPF user control with no code of its own; everything it shows comes from its XAML.
 */
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Modelling
{
    /// <summary>
    /// Interaction logic for ProfileViewModellingView.xaml
    /// </summary>
    public partial class ProfileViewModellingView : UserControl
    {
        public ProfileViewModellingView()
        {
            InitializeComponent();
        }
    }
}
