/*
 * Wraps failures in the order web-service workflow as an exception that carries an ErrorType. Both
 * constructors log "Error Type : X. message" through the global logger as soon as the exception is
 * created, so each one is recorded even if a caller later catches it quietly.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System;

namespace Cydaria.HolebaseSI.Manager.Scheduling
{
    public class AlControlException : HBBaseException
    {
        public enum ErrorType
        {
            Error,
        }

        public ErrorType Error { get; set; }

        public AlControlException(AlControlException.ErrorType error, string message)
            : base(message)
        {
            this.Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        public AlControlException(AlControlException.ErrorType error, string message, Exception innerException)
            : base(message, innerException)
        {
            this.Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
    }
}
