/*
 * Outcome of a request: Undefined at 0, several queued states for import, export, log reports,
 * configuration packs and bulk updates, or a failure state.
 */
namespace Cydaria.HoleBASESI.Web.Model
{
    public enum RequestAction
    {
        Undefined,
        AddedToImportQueue,
        QueuedForImmediateImport,
        QueuedForExport,
        ValidationErrorsEncountered,
        RequestAttemptFailed,
        QueuedForLogReportGeneration,
        QueuedForConfigurationPackCreate,
        QueuedForBulkUpdate
    }
}
