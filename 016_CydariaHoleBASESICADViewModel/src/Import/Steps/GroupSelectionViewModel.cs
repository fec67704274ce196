/*
 * A group selection wizard step that keeps the import options, sets its step name, and lets the
 * user continue from the start.
 */
using Cydaria.HolebaseSI.Manager.Import;
using Cydaria.HoleBASESI_CAD.Resources.UI.Import;
using System.Windows;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import.Steps
{
    public class GroupSelectionViewModel : AbstractImportStep
    {
        private ImportOptions _options;

        public GroupSelectionViewModel(ImportOptions options)
        {
            _options = options;
            StepName = ImportWizard.StepGroupSelection;
            CanContinue = true;
        }
    }
}
