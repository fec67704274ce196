namespace Cydaria.HolebaseSI.Upgrade
{
    using System;

    using Cydaria.HolebaseSI.Manager.Common.Exceptions;
    using Cydaria.HolebaseSI.Manager.IOC;

    /// <summary>
    /// An exception from an Upgrade operation
    /// </summary>
    public class UpgradeException : HBBaseException
    {
        #region Properties

        /// <summary>
        /// The error code
        /// </summary>
        public ErrorType Error { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeException"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="message">The message.</param>
        public UpgradeException(ErrorType error, string message)
            : base(message)
        {
            // Every instance is logged as it is built, including ones that are later caught and
            // handled.
            this.Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeException"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public UpgradeException(ErrorType error, string message, Exception innerException)
            : base(message, innerException)
        {
            // The log line contains only the error type and message; the inner exception is
            // included only through the object passed as this.
            this.Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        #endregion

        /// <summary>
        /// The upgrade exception error type
        /// </summary>
        public enum ErrorType
        {
            /// <summary>
            /// The database version is missing
            /// </summary>
            DatabaseVersionMissing,

            /// <summary>
            /// A document is missing
            /// </summary>
            DocumentMissing,

            /// <summary>
            /// An error occurred executing a script
            /// </summary>
            ErrorExecutingScript,

            /// <summary>
            /// The configuration pack is incorrect
            /// </summary>
            IncorrectCPMConfig
        }
    }
}
