namespace Cydaria.HoleBASESI.Web.Model.Import
{
    /// <summary>
    /// Success is 0, so default(ImportStatus) reads as Success rather than Unspecified.
    /// </summary>
    public enum ImportStatus
    {
        Success,
        Referred,
        Unspecified,
        Queued,
        Processed,
        Processing,
        Failed,

        // The statuses that the manager (part 008) sets on an import entry and converts to this
        // enum by name.
        Temporary,
        Uploaded,
        Imported,
        Completed,
        CompletedWithWarnings,
        CancelledWithWarnings
    }
}
