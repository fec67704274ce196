/*
 * History record for a successful backup run. The constructor hands date and directory to the base
 * event, sets the same description as the failure record with Completed status, and keeps the
 * connection, the per-database details and the schedule type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.DatabaseBackup.History
{
    [DataContract]
    public class BackupCreationSuccessEvent : BackupHistoryEventBase
    {
        public override string Description { get; protected set;  }
        public override BackupEventStatus Status { get; protected set;  }

        [DataMember]
        public string ConnectionName { get; private set; }

        [DataMember]
        public List<BackupDetails> BackupDetails { get; private set; }

        [DataMember]
        public BackupScheduleType ScheduleType { get; private set; }

        public BackupCreationSuccessEvent(DateTime date, string directory, string connectionName, List<BackupDetails> backupDetails, BackupScheduleType scheduleType) 
            : base(date, directory)
        {
            Description = "Database Backup Creation";
            Status = BackupEventStatus.Completed;
            ConnectionName = connectionName;
            // The list is stored as passed, not copied, so later changes the caller makes to it
            // show up here.
            BackupDetails = backupDetails;
            ScheduleType = scheduleType;
        }
    }
}
