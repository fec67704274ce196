/*
 * Collects backup history events in four typed lists: creation successes and failures, and
 * deletion successes and failures.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Cydaria.HolebaseSI.Model.DatabaseBackup.History
{
    [DataContract]
    public class BackupHistoryFileDetails
    {
        /// <summary>
        /// The private setter means callers add to and remove from the list but cannot replace it.
        /// </summary>
        [DataMember]
        public List<BackupCreationSuccessEvent> CreationSuccessEvents { get; private set; }

        [DataMember]
        public List<BackupCreationFailureEvent> CreationFailureEvents { get; private set; }

        [DataMember]
        public List<BackupDeletionSuccessEvent> DeletionSuccessEvents { get; private set; }

        [DataMember]
        public List<BackupDeletionFailureEvent> DeletionFailureEvents { get; private set; }

        /// <summary>
        /// Every list starts empty here; data-contract deserialization does not run constructors,
        /// so after deserializing, the lists hold only what the serialized data supplied.
        /// </summary>
        public BackupHistoryFileDetails()
        {
            CreationSuccessEvents = new List<BackupCreationSuccessEvent>();
            CreationFailureEvents = new List<BackupCreationFailureEvent>();
            DeletionSuccessEvents = new List<BackupDeletionSuccessEvent>();
            DeletionFailureEvents = new List<BackupDeletionFailureEvent>();
        }
    }
}
