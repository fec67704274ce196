using System;
using System.Collections.Generic;
using System.IO;
using Cydaria.HolebaseSI.Model.SystemConfiguration;

namespace Cydaria.HolebaseSI.Model.TaskScheduler
{
    /// <summary>
    /// The Task Scheduler Persistance Object
    /// </summary>
    public class TaskScheduler
    {
        /// <summary>
        /// Database Connections
        /// </summary>
        public List<DatabaseConnection> DatabaseConnections { get; set; }

        /// <summary>
        /// Output Directory
        /// </summary>
        public string OutputDir { get; set; }

        /// <summary>
        /// Time to post task command
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// Valid 0 or 1
        /// </summary>
        public int Valid { get; set; }

        /// <summary>
        /// Scheduler Hours
        /// </summary>
        public List<string> SchedulerHours { get; set; }

        /// <summary>
        /// Scheduler Mins
        /// </summary>
        public List<string> SchedulerMins { get; set; }

        /// <summary>
        /// Scheduler Recurrence
        /// </summary>
        public List<string> Recurrence { get; set; }

        /// <summary>
        /// Task Histories
        /// </summary>
        public List<string> TaskHistories { get; set; }

        /// <summary>
        /// Get Backup Database Connections 
        /// </summary>
        public List<DatabaseConnection> GetBackupDatabaseConnections { get; set; }

        /// <summary>
        /// Log Backups
        /// </summary>
        /// <param name="Date"></param>
        /// <param name="Output"></param>
        /// <param name="Status"></param>
        /// <param name="InnerException"></param>
        /// <param name="Connection"></param>
        public void Log(DateTime Date, string Output, string Status, string InnerException, DatabaseConnectionSQL Connection)
        {
            // The log goes into the process's current directory, not OutputDir, and the file is
            // opened for appending. If WriteLine throws, Close is never reached.
            StreamWriter sw = new StreamWriter(Directory.GetCurrentDirectory() + "\\Log.txt", true);
            string message = string.Empty;

            if (string.IsNullOrEmpty(InnerException))
            {
                // Connection must not be null. The date is written in short form with no time, for
                // example "Backup Completed for Db".
                message = string.Format("{0} Backup {1} for {2}", Date.ToShortDateString(), Status, Connection.Database);
            }
            else
            {
                message = string.Format("{0} Backup {1} for {2} with Error {3}", Date.ToShortDateString(), Status, Connection.Database, InnerException);
            }
            sw.WriteLine(message);
            sw.Close();
        }
    }
}
