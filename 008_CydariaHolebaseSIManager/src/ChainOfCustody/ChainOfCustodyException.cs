/*
 * Exception for chain-of-custody work that carries an ErrorType code, such as ExportMapping when
 * the AGS export mapping cannot be found. Both constructors log the code and message through the
 * global logger as soon as an instance is created, whether or not it is thrown.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ChainOfCustody;

namespace Cydaria.HolebaseSI.Manager.ChainOfCustody
{
    public class ChainOfCustodyException : HBBaseException
    {
        public enum ErrorType
        {
            ExportMapping
        }

        public ErrorType Error { get; set; }

        public ChainOfCustodyException(ErrorType error, string message) : base(message)
        {
            // Set the Error property
            Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        /// <summary>
        /// Same as above, but it also keeps the underlying exception as InnerException; the logged
        /// text holds only the code and message.
        /// </summary>
        public ChainOfCustodyException(ErrorType error, string message, Exception innerException) : base(message, innerException)
        {
            // Set the Error property
            Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

    }

}
