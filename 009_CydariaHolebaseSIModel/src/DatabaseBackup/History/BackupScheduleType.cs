/*
 * Whether a recorded backup was started manually or by its schedule.
 */
namespace Cydaria.HolebaseSI.Model.DatabaseBackup.History
{
    public enum BackupScheduleType
    {
        Manual,
        Scheduled
    }
}
