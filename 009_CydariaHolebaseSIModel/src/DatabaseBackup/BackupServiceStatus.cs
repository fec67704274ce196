/*
 * State of the backup service: not installed, installed but not running, or running.
 */
namespace Cydaria.HolebaseSI.Model.DatabaseBackup
{
    public enum BackupServiceStatus
    {
        NotInstalled,
        InstalledNotRunning,
        InstalledRunning
    }
}
