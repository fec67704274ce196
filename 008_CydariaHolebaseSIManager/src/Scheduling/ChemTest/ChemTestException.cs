/*
 * Defines the error type for Chemtest requests, tagged with an ErrorType category; each
 * constructor stores the category and logs it with the message, so the error is logged as soon as
 * it is created, before it is thrown.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System;

namespace Cydaria.HolebaseSI.Manager.Scheduling.ChemTest
{
    public class ChemTestException : HBBaseException
    {
        public enum ErrorType
        {
            BadResponse,
            InvalidCocReference,
            NoCredentials,
            ResultNotReady,
            /// <summary>
            /// The manager uses this when a request fails with an exception that is not a
            /// ChemTestException, and keeps that exception as the inner exception.
            /// </summary>
            Unknown
        }
        public ErrorType Error { get; set; }

        public ChemTestException(ErrorType error, string message) : base(message)
        {
            Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        public ChemTestException(ErrorType error, string message, Exception innerException) : base(message, innerException)
        {
            Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
    }
}
