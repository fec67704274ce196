using System.Diagnostics;
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Help
{
    /// <summary>
    /// Interaction logic for AboutView.xaml: the product's title and this plug-in's version.
    /// </summary>
    public partial class AboutView : RadWindow
    {
        public AboutView(bool isGeotechnicalModule)
        {
            InitializeComponent();
            _version.Text = FileVersionInfo.GetVersionInfo(GetType().Assembly.Location).FileVersion;
        }
    }
}
