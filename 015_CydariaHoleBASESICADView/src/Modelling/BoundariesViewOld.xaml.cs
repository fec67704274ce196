using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Modelling
{
    /// <summary>
    /// Interaction logic for BoundariesViewOld.xaml
    /// </summary>
    public partial class BoundariesViewOld : RadWindow
    {
        public BoundariesViewOld()
        {
            InitializeComponent();
        }
    }
}
