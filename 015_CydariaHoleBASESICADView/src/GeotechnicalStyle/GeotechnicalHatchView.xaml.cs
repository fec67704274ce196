/*
 * A Telerik dialog window with no logic of its own; its content comes wholly from its XAML.
 */
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.GeotechnicalStyle
{
    /// <summary>
    /// Interaction logic for GeotechnicalHatchView.xaml
    /// </summary>
    public partial class GeotechnicalHatchView : RadWindow
    {
        public GeotechnicalHatchView()
        {
            InitializeComponent();
        }
    }
}
