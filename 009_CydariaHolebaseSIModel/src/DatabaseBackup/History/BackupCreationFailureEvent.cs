/*
 * History record for a failed backup run. The constructor passes date and directory to the base
 * event, fixes the description and the Failed status, and stores the connection, the databases
 * left unprocessed, the schedule type and the error details. Description and Status carry no
 * DataMember here and are set only in the constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.DatabaseBackup.History
{
    [DataContract]
    public class BackupCreationFailureEvent : BackupHistoryEventBase
    {
        public override string Description { get; protected set;  }
        public override BackupEventStatus Status { get; protected set; }

        [DataMember]
        public string ConnectionName { get; private set; }

        [DataMember]
        public string UnprocessedDatabasesText { get; private set; }

        [DataMember]
        public BackupScheduleType ScheduleType { get; private set; }

        [DataMember]
        public string ErrorMessage { get; private set; }

        [DataMember]
        public string StackTrace { get; private set; }

        public BackupCreationFailureEvent(DateTime date, string directory, string connectionName, string unprocessedDatabasesText, BackupScheduleType scheduleType, string errorMessage, string stackTrace) 
            : base(date, directory)
        {
            Description = "Database Backup Creation";
            Status = BackupEventStatus.Failed;
            ConnectionName = connectionName;
            // The databases left unprocessed are kept as one text value, not as a list of names.
            UnprocessedDatabasesText = unprocessedDatabasesText;
            ScheduleType = scheduleType;
            ErrorMessage = errorMessage;
            StackTrace = stackTrace;
        }
    }
}
