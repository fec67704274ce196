/*
 * Holds a database name and a backup file name as a plain pair.
 */
namespace Cydaria.HolebaseSI.Model.DatabaseBackup.History
{
    public class BackupDetails
    {
        public string DatabaseName { get; set; }

        public string FileName { get; set; }
    }
}
