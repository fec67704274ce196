using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import
{
    /// <summary>
    /// An exception that gets thrown by the <see cref="ConfigImportManager"/> class
    /// </summary>
    /// <seealso cref="Cydaria.HolebaseSI.Manager.Common.Exceptions.HBBaseException" />
    public class ConfigImportException : HBBaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigImportException"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="message">The message.</param>
        public ConfigImportException(ErrorType error, string message)
            : base(message)
        {
            this.Error = error;
            // Every construction writes to the global log, so creating this exception has a side
            // effect even if it is never thrown.
            ServiceLocator.GlobalLogger.LogError($"Error Type : {error}. {message}", this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigImportException"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ConfigImportException(ErrorType error, string message, Exception innerException)
            : base(message, innerException)
        {
            this.Error = error;
            // Logged from the constructor as well, so wrapping another exception still leaves one
            // log entry per construction.
            ServiceLocator.GlobalLogger.LogError($"Error Type : {error}. {message}", this);
        }

        /// <summary>
        /// Which type of error ocourred
        /// </summary>
        public ErrorType Error { get; set; }

        /// <summary>
        /// Categories of import failure; callers branch on Error rather than parsing the message
        /// text.
        /// </summary>
        public enum ErrorType
        {
            NullData,
            UnknownType,
            IndexXMLNotFound,
            FileNotFound,
            InvalidXML,
            InvalidTypeCode,
            InvalidFile
        }
    }
}
