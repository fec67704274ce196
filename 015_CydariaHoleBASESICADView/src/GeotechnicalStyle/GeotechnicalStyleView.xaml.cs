/*
 * A Telerik dialog window with no code of its own; its XAML builds everything it shows.
 */
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.GeotechnicalStyle
{
    /// <summary>
    /// Interaction logic for GeotechnicalStyleView.xaml
    /// </summary>
    public partial class GeotechnicalStyleView : RadWindow
    {
        public GeotechnicalStyleView()
        {
            InitializeComponent();
        }
    }
}
