using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Model
{
    /// <summary>
    /// An exception thrown by the model manager, movivated by knowing the various error types it needs to show to the user 
    /// </summary>
    public class ModelManagerException : HBBaseException
    {
        /// <summary>
        /// The kind of error, so callers can choose what to show the user without parsing the
        /// message.
        /// </summary>
        public ModelManagerException.ErrorType Error {get; set;}
        

        /// <summary>
        /// Create a new exception
        /// </summary>
        /// <param name="error">Type Of Error</param>
        /// <param name="message">Error Message</param>
        public ModelManagerException(ModelManagerException.ErrorType error, string message) : base(message)
        {
            Error = error;
            // Every construction logs the error at once, even if the exception is later caught and
            // handled.
            ServiceLocator.GlobalLogger.LogError("Error Type : "+error.ToString() + ". " + message, this);
        }

        public ModelManagerException(ModelManagerException.ErrorType error, string message, Exception innerException) : base(message, innerException)
        {
            Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        /// <summary>
        /// The possible error types and there meaning
        /// </summary>
        public enum ErrorType
        {
            NullEntity,
            ProjectIncorrect,
            ConfigPackIncorrect,
            UnspecifiedSearchDefinition,
            CalculatedField
        }
    }
}
