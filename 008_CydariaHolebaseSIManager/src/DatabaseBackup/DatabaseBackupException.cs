/*
 * Exception for database backup failures that carries an error category and writes itself to the
 * global logger as soon as it is constructed.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;

#pragma warning disable C1062 // Disable “validate arguments of public methods” for entire file

namespace Cydaria.HolebaseSI.Manager.DatabaseBackup
{
    public class DatabaseBackupException : HBBaseException
    {
        /// <summary>
        /// The values are set explicitly, so each category keeps its numeric code if the members
        /// are reordered.
        /// </summary>
        public enum ErrorType
        {
            HistoryError = 0,
            ConfigError = 1,
            Other = 2
        };

        public ErrorType Error { get; set; }

        public DatabaseBackupException(ErrorType error, string message) : base(message)
        {
            Error = error;
            // Logging happens in the constructor, so every instance is logged even if it is never
            // thrown.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        public DatabaseBackupException(ErrorType error, string message, Exception innerException) : base(message, innerException)
        {
            Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
    }
};
