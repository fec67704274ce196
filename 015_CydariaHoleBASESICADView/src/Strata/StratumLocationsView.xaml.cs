/*
 * A user control whose content comes wholly from its XAML markup, loaded in the constructor.
 */
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Strata
{
    /// <summary>
    /// Interaction logic for StratumLocationsView.xaml
    /// </summary>
    public partial class StratumLocationsView : UserControl
    {
        public StratumLocationsView()
        {
            InitializeComponent();
        }
    }
}
