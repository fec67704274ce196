/*
 * Exception that CivilLayersManager raises when saving or updating fails, and it carries an
 * ErrorType code together with the message. Both constructors log at construction, prefixing the
 * message with the error type, so FailedToSave yields "Error Type : FailedToSave. " followed by
 * the message.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle
{
    public class CivilLayersManagementException : HBBaseException
    {
        public ErrorType Error { get; set; }

        public CivilLayersManagementException(ErrorType error, string message) : base(message)
        {
            Error = error;
            ServiceLocator.GlobalLogger.LogError($"Error Type : {error}. " + message, this);
        }

        public CivilLayersManagementException(ErrorType error, string message, System.Exception e) : base(message, e)
        {
            Error = error;
            ServiceLocator.GlobalLogger.LogError($"Error Type : {error}. " + message, this);
        }

        /// <summary>
        /// Errors codes that will be returned by the manager
        /// </summary>
        public enum ErrorType
        {
            FailedToSave,
            FailedToUpdate
        }
    }
}
