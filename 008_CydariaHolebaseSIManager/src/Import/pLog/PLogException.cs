using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System;

namespace Cydaria.HolebaseSI.Manager.Import.pLog
{
    /// <summary>
    /// An exception that occurs during pLog processing.
    /// </summary>
    public class PLogException : HBBaseException
    {
        /// <summary>
        /// Gets the type of error start the start of the error message.
        /// </summary>
        public ErrorType Error { get; set; }

        /// <summary>
        /// Initialises a new instance of the <see cref="PLogException"/> class.
        /// </summary>
        /// <param name="error">Error type</param>
        /// <param name="message">Message describing the reason for the exception.</param>
        public PLogException(ErrorType error, string message)
            : base(message)
        {
            // Each constructor logs when it runs, so every PLogException is logged once at
            // construction even if a caller catches it and never rethrows.
            this.Error = error;
            // The logged text is the error type name, a full stop, then the message, so log lines
            // can be filtered by type.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="PLogException"/> class.
        /// </summary>
        /// <param name="error">Error type</param>
        /// <param name="message">Message describing the reason for the exception.</param>
        /// <param name="innerException">The exception that triggered this one.</param>
        public PLogException(ErrorType error, string message, Exception innerException)
            : base(message, innerException)
        {
            this.Error = error;
            // Logged before the inner exception is handled anywhere, so the inner exception's own
            // logging, if any, comes first.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        /// <summary>
        /// Standard pLog error types
        /// </summary>
        public enum ErrorType
        {
            /// <summary>
            /// Other is the first member and so the value zero, which is what an unset ErrorType
            /// defaults to.
            /// </summary>
            Other,
            InvalidXML,
            BadResponse,
            Unauthorized,
            ServerError,
            TimedOut,
            BadRequest,
            FileNotFound
        }
    }
}
