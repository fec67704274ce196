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
        Failed
    }
}
