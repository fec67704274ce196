/*
 * A Telerik dialog that shows the picklist view model it is given through XAML bindings.
 */
using Cydaria.HoleBASESI_CAD.ViewModel.Import.GeologyPicklists;
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Import.Wizard
{
    /// <summary>
    /// Interaction logic for ManageGeologyPicklists.xaml
    /// </summary>
    public partial class ManageGeologyPicklists : RadWindow
    {
        public ManageGeologyPicklists(ManageGeologyPicklistsViewModel viewModel)
        {
            InitializeComponent();
            // Every XAML binding without its own source reads from this view model.
            DataContext = viewModel;
        }
    }
}
