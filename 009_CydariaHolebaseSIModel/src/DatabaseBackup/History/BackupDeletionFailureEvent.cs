/*
 * History record for a failed scheduled deletion of backup files, with Failed status. It holds the
 * files left undeleted as one string, plus the error message and stack trace.
 */
using System;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.DatabaseBackup.History
{
    [DataContract]
    public class BackupDeletionFailureEvent : BackupHistoryEventBase
    {
        public override string Description { get; protected set;  }
        public override BackupEventStatus Status { get; protected set; }

        [DataMember]
        public string UnprocessedFilesString { get; private set; }

        [DataMember]
        public string ErrorMessage { get; private set; }

        [DataMember]
        public string StackTrace { get; private set; }

        public BackupDeletionFailureEvent(DateTime date, string directory, string unprocessedFilesString, string errorMessage, string stackTrace) 
            : base(date, directory)
        {
            // This description is the same as the deletion success record's, so only Status tells
            // the two apart in history.
            Description = "Backup File Scheduled Deletion";
            Status = BackupEventStatus.Failed;
            UnprocessedFilesString = unprocessedFilesString;
            ErrorMessage = errorMessage;
            StackTrace = stackTrace;
        }
    }
}
