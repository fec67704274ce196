/*
 * States an import passes through or ends in, from queued and processing to completed, failed or
 * cancelled.
 */
namespace Cydaria.HolebaseSI.Model.Import
{
    public enum ImportStatus
    {
        Success,
        Referred,
        Unspecified,
        Queued,
        Processed,
        Processing,
        Failed,
        Temporary,
        Uploaded,
        Imported,
        Completed,
        CompletedWithWarnings,
        CancelledWithWarnings
    }
}
