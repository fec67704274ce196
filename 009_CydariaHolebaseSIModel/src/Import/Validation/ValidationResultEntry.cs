using System;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.Import.Validation
{
    /// <summary>
    /// Encapsulates a single entry in a <see cref="ValidationResult"/>
    /// object.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.Import.Validation")]
    public class ValidationResultEntry
    {
        /// <summary>
        /// Indicates the entry types for a validation result entry.
        /// </summary>
        [DataContract]
        public enum EntryType
        {
            /// <summary>
            /// Warning.
            /// </summary>
            [EnumMember]
            Warning = 0,
            /// <summary>
            /// Error.
            /// </summary>
            [EnumMember]
            Error = 1,
            /// <summary>
            /// Unknown.
            /// </summary>
            [EnumMember]
            Unknown = 2
        }
        
        /// <summary>
        /// Get the type of this validation result entry.
        /// </summary>
        [DataMember]
        public EntryType Type { get; private set; }

        /// <summary>
        /// Get the code associated with this validation result entry - use
        /// 0 if no code available.
        /// </summary>
        [DataMember]
        public int Code { get; private set; }

        /// <summary>
        /// Get the message for the validation result entry.
        /// </summary>
        [DataMember]
        public string Message { get; private set; }

        /// <summary>
        /// Get a textual indication of the position at which the validation
        /// result has been returned - this may contain line numbers etc. 
        /// </summary>
        [DataMember]
        public string Position { get; private set; }

        /// <summary>
        /// Get the line in which the validation result has occurred - 0
        /// if this cannot be determined.
        /// </summary>
        [DataMember]
        public int Line { get; private set; }

        /// <summary>
        /// Retrieve the hash source for the validation result entry.
        /// </summary>
        /// <remarks>
        /// This value is used in deserialization
        /// </remarks>
        [DataMember]
        private Tuple<ValidationResultEntry.EntryType, int, string, string, int> _hashSource;

        /// <summary>
        /// Retrieve the hash source for the validation result entry.
        /// </summary>
        protected Tuple<ValidationResultEntry.EntryType, int, string, string, int> HashSource
        {
            // Compared by Equals in subclasses and other instances. It must hold exactly the
            // fields that define identity.
            get
            {
                return _hashSource;
            }
        }

        /// <summary>
        /// Construct a new instance of ValidationResultEntry using the
        /// supplied values.
        /// </summary>
        /// <param name="entryType">The type of entry</param>
        /// <param name="code">The message code</param>
        /// <param name="message">The message</param>
        /// <param name="position">The position (or null if not available)</param>
        /// <param name="line">The line (set to 0 if not known)</param>
        public ValidationResultEntry(EntryType entryType, int code, string message, string position, int line)
        {
            // Null becomes empty, so a null message and an empty message give equal entries.
            // Position is not normalised, so a null position and an empty one stay unequal.
            if (message == null)
            {
                message = string.Empty;
            }

            this.Type = entryType;
            this.Code = code;
            this.Message = message;
            this.Position = position;
            this.Line = line;
            // Stored as a data member because DataContract deserialization does not run this
            // constructor. Without it, a deserialized entry would have a null hash source and
            // Equals and GetHashCode would fail.
            this._hashSource = Tuple.Create<ValidationResultEntry.EntryType, int, string, string, int>(this.Type, Code, Message, Position, Line);
        }

        /// <summary>
        /// Code defaults to 0, meaning no code.
        /// </summary>
        public ValidationResultEntry(EntryType entryType, string message, string position, int line) :
            this(entryType, 0, message, position, line)
        {            
        }

        /// <summary>
        /// Position becomes empty and line becomes 0. This entry does not equal one built with a
        /// null position.
        /// </summary>
        public ValidationResultEntry(EntryType entryType, string message) :
            this(entryType, message, string.Empty, 0)
        {            
        }
        
        /// <summary>
        /// Value equality over all five fields, so that duplicates collapse in the Entries set.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is ValidationResultEntry) && ((ValidationResultEntry)obj).HashSource.Equals(this.HashSource);
        }

        public override int GetHashCode()
        {
            return _hashSource.GetHashCode();
        }

        /// <summary>
        /// Example output: "Error 12 row 3 3 Bad value". Message comes last even though it is the
        /// second field.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3} {4}", this.Type, this.Code, this.Position, this.Line, this.Message);
        }
    }
}
