/*
 * Result recorded for a backup history event: completed or failed.
 */
namespace Cydaria.HolebaseSI.Model.DatabaseBackup.History
{
    public enum BackupEventStatus
    {
        Completed,
        Failed
    }
}
