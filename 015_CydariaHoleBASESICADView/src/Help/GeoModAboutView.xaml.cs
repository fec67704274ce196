using System.Diagnostics;
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Help
{
    /// <summary>
    /// Interaction logic for GeoModAboutView.xaml: the product's title and this plug-in's version.
    /// </summary>
    public partial class GeoModAboutView : RadWindow
    {
        public GeoModAboutView(bool isGeotechnicalModule)
        {
            InitializeComponent();
            _version.Text = FileVersionInfo.GetVersionInfo(GetType().Assembly.Location).FileVersion;
        }
    }
}
