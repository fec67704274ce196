/*
 * Holds the record of one backup run: when it ran, where its output went, and a free-text status.
 * CommandStatus names outcomes, but Status stays a plain string.
 */
using System;

namespace Cydaria.HolebaseSI.Model.TaskScheduler
{
    public class TaskHistory
    {
        /// <summary>
        /// Backup Date Time
        /// </summary>
        public DateTime BackUpDateTime { get; set; }

        /// <summary>
        /// File Output direcotry
        /// </summary>
        public string OutputDirectory { get; set; }

        public string Status { get; set; }

        public enum CommandStatus
        {
            Completed,
            Failed,
            NotStarted
        }

        public TaskHistory() {}
    }
}
