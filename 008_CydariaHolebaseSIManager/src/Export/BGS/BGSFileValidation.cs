/*
 * Defines the exception raised when BGS ingestion fails. Each instance carries a category from
 * ErrorType, and can also carry a list of per-input errors, each pairing an input name with a
 * summary. Every constructor writes the category and message to the global logger while the object
 * is being built, so the error is logged even if the exception is never thrown.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;

using Newtonsoft.Json.Linq;

namespace Cydaria.HolebaseSI.Manager.Export.BGS
{
    public class BGSIngestionError
    {
        public string InputName { get; set; }
        public string ErrorSummary { get; set; }
    }

    public class BGSIngestionException : Common.Exceptions.HBBaseException
    {
        public enum ErrorType
        {
            UnsuccessfulStatusCode, JsonParsingError, UnexpectedJson, FileNotFound, UnauthorisedAccess, HttpRequestFailure, FieldSetType, UnknownError
        };

        public ErrorType Error { get; set; }
        /// <summary>
        /// Only the third constructor sets this; it stays null when either of the other two
        /// constructors is used.
        /// </summary>
        public List<BGSIngestionError> Errors { get; set; }

        public BGSIngestionException(ErrorType error, string message) : base(message)
        {
            Error = error;
            IOC.ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        public BGSIngestionException(ErrorType error, string message, Exception innerException) : base(message, innerException)
        {
            Error = error;
            IOC.ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        public BGSIngestionException(ErrorType error, string message, List<BGSIngestionError> errors) : base(message)
        {
            Errors = errors;
            Error = error;
            IOC.ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
    }
}
