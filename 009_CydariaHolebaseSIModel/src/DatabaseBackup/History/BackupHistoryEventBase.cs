/*
 * Serves as the base for backup history events: each event gets a new Guid, a date and a directory
 * at construction. Subclasses supply Description and Status.
 */
using System;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.DatabaseBackup.History
{
    [DataContract]
    public abstract class BackupHistoryEventBase
    {
        /// <summary>
        /// Each construction creates a new Guid; the private setter lets the data contract restore
        /// the stored value when the event is deserialized.
        /// </summary>
        [DataMember]
        public Guid Guid { get; private set; }

        [DataMember]
        public DateTime Date { get; private set; }

        [DataMember]
        public string Directory { get; private set; }

        /// <summary>
        /// Abstract with a protected setter, so each subclass decides how its text is stored and
        /// set.
        /// </summary>
        [DataMember]
        public abstract string Description { get; protected set; }

        [DataMember]
        public abstract BackupEventStatus Status { get; protected set; }

        public BackupHistoryEventBase(DateTime date, string directory)
        {
            Guid = Guid.NewGuid();
            Date = date;
            Directory = directory;
        }
    }
}
