/*
 * Exception that carries a geotechnical style error code, such as a missing style group, an
 * existing name, or a protected style group or hatch, along with a message and an optional inner
 * exception. Each constructor logs the error through the global logger as soon as the exception is
 * created, even if it is never thrown.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle
{
    public class GeotechnicalStyleException : HBBaseException
    {
        public ErrorType Error { get; set; }

        public GeotechnicalStyleException(ErrorType error, string message) : base(message)
        {
            Error = error;
            ServiceLocator.GlobalLogger.LogError($"Error Type : {error}. " + message, this);
        }

        public GeotechnicalStyleException(ErrorType error, string message, Exception e) : base(message, e)
        {
            Error = error;
            ServiceLocator.GlobalLogger.LogError($"Error Type : {error}. " + message, this);
        }

        /// <summary>
        /// Errors codes that will be returned by the manager
        /// </summary>
        public enum ErrorType
        {
            StyleGroupDoesNotExist,
            NameExists,
            FailedToDelete,
            FailedToInsert,
            StyleGroupProtected,
            HatchProtected
        }
    }
}
