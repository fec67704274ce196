using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;

namespace Cydaria.HolebaseSI.Manager.Import.Mapping
{
    /// <summary>
    /// An exception that occurs during mapping operations.
    /// </summary>
    public class MappingException : HBBaseException
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="MappingException"/> class.
        /// </summary>
        /// <param name="type">Type of exception</param>
        /// <param name="message">Message describing the reason for the exception.</param>
        public MappingException(Type type, string message)
            : this(type, message, null)
        {
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="MappingException"/> class.
        /// </summary>
        /// <param name="type">Type of exception</param>
        /// <param name="message">Message describing the reason for the exception.</param>
        /// <param name="innerException">The exception that triggered this one.</param>
        public MappingException(Type type, string message, Exception innerException)
            : base(message, innerException)
        {
            // Passes this as the first format argument, so the message text is not among the
            // logged arguments.
            Log.Error("MappingException {0} {1}",this, type, message);
            // Set after the base constructor and the log call, so ExceptionType is never read
            // while unset by code outside the constructor.
            this.ExceptionType = type;
        }

        /// <summary>
        /// Gets the exception type.
        /// </summary>
        public Type ExceptionType { get; private set; }

        /// <summary>
        /// Standard mapping exception types
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// A required field is missing
            /// </summary>
            ArgumentNull,
            
            /// <summary>
            /// A required file is missing
            /// </summary>
            MissingFile,
            
            /// <summary>
            /// An XML file does not meet the minimum schema validation 
            /// </summary>
            MalformedXml,

            /// <summary>
            /// The specified mapping mode is not recognised
            /// </summary>
            UnrecognisedMappingMode,
            
            /// <summary>
            /// The mapping mode is not compatible with the action being performed
            /// </summary>
            IncompatibleMappingMode,
            
            /// <summary>
            /// The source column is missing
            /// </summary>
            SourceColumnMissing,
            
            /// <summary>
            /// The destination column is missing
            /// </summary>
            DestinationColumnMissing,

            /// <summary>
            /// The index is not within the required bounds
            /// </summary>
            ArgumentOutOfRange,

            /// <summary>
            /// The specified row could not be located
            /// </summary>
            RowMissing
        }
    }
}
