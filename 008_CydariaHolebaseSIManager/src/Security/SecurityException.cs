/*
 * Carries a security ErrorType, either a missing group or a project-specific mismatch, and logs
 * "Error Type : X. message" when constructed. Without an inner exception the log entry is tied to
 * this exception; with one it is tied to the inner exception instead.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System;

namespace Cydaria.HolebaseSI.Manager.Security
{

    public class SecurityException : HBBaseException
    {
        public enum ErrorType
        {
            GroupNotFound,
            ProjectSpecificMissmatch
        };

        public ErrorType Error { get; set; }

        public SecurityException(SecurityException.ErrorType error, string message)
            : base(message)
        {
            this.Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        public SecurityException(SecurityException.ErrorType error, string message, Exception innerException)
            : base(message, innerException)
        {
            this.Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, innerException);
        }


    }
}
