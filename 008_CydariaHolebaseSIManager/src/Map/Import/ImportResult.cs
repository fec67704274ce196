/*
 * Outcome of one import run: success, cancellation or failure, the failed step type (set only on
 * failure), and whether any step finished with warnings.
 */
namespace Cydaria.HolebaseSI.Manager.Map.Import
{
    public class ImportResult
    {
        public ImportResult(ImportResultType importResultType, ImportStepType? importStepType = null, bool warning = false)
        {
            ImportResultType = importResultType;
            ImportStepType = importStepType;
            Warning = warning;
        }

        public ImportResultType ImportResultType { get; private set; }

        public ImportStepType? ImportStepType { get; private set; }

        public bool Warning { get; private set; }
    }
}
