using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Strata
{
    /// <summary>
    /// Interaction logic for LensesView.xaml
    /// </summary>
    public partial class LensesView : RadWindow
    {
        public LensesView()
        {
            InitializeComponent();
        }
    }
}
