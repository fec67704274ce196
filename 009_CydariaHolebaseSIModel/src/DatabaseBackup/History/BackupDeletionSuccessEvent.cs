/*
 * History record for a completed scheduled deletion of backup files. It keeps the deleted file
 * names as one string and, unlike the failure record, has no error details.
 */
using System;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.DatabaseBackup.History
{
    [DataContract]
    public class BackupDeletionSuccessEvent : BackupHistoryEventBase
    {
        public override string Description { get; protected set;  }
        public override BackupEventStatus Status { get; protected set;  }

        [DataMember]
        public string FileNamesString { get; private set; }

        public BackupDeletionSuccessEvent(DateTime date, string directory, string fileNamesString) 
            : base(date, directory)
        {
            Description = "Backup File Scheduled Deletion";
            Status = BackupEventStatus.Completed;
            FileNamesString = fileNamesString;
        }
    }
}
