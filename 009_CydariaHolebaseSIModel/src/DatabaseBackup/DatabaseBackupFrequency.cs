/*
 * How often scheduled database backups run: daily or weekly.
 */
namespace Cydaria.HolebaseSI.Model.DatabaseBackup
{
    public enum DatabaseBackupFrequency
    {
        Daily,
        Weekly
    }
}
