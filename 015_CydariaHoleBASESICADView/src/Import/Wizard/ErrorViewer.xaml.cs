/*
 * Shows a table of import entries in a read-only dialog, with the table itself as the data context
 * for its bindings.
 */
using System.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Cydaria.HoleBASESI_CAD.View.Import.Wizard
{
    /// <summary>
    /// Interaction logic for ErrorViewer.xaml
    /// </summary>
    public partial class ErrorViewer : RadWindow
    {
        public ErrorViewer(DataTable table)
        {
            InitializeComponent();
            DataContext = table;
        }

        private void _errorGrid_BeginningEdit(object sender, GridViewBeginningEditRoutedEventArgs e)
        {
            // Cancelling every edit as it starts keeps the grid read-only.
            e.Cancel = true;
        }
    }
}
