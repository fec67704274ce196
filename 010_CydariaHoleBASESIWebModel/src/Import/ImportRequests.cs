namespace Cydaria.HoleBASESI.Web.Model.Import
{
    /// <summary>
    /// Starts an enqueued import.
    /// </summary>
    public class ImportStartOptions
    {
    }

    /// <summary>
    /// Returned when an import is enqueued, to be started later.
    /// </summary>
    public class QueuedImportResponse
    {
    }

    /// <summary>
    /// The report of an import task.
    /// </summary>
    public class ImportStatusResponse
    {
    }

    /// <summary>
    /// Imports a PLog file into a project.
    /// </summary>
    public class PLogImportOptions
    {
    }

    /// <summary>
    /// The report of a PLog import task.
    /// </summary>
    public class PLogImportStatusResponse
    {
    }
}
