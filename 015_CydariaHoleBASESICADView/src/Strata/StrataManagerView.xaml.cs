using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Strata
{
    /// <summary>
    /// Interaction logic for StrataManagerView.xaml
    /// </summary>
    public partial class StrataManagerView : UserControl
    {
        public StrataManagerView()
        {
            InitializeComponent();
        }
    }
}
