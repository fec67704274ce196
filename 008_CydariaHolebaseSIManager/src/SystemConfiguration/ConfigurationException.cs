using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System;
using System.Security.Permissions;

namespace Cydaria.HolebaseSI.Manager.SystemConfiguration
{
    /// <summary>
    /// An exception relating to configuaration
    /// </summary>
    public class ConfigurationException : HBBaseException 
    {
        /// <summary>
        /// The type of configuration related error which occured
        /// </summary>
        public enum ErrorType
        {
            ErrorReadingFile,
            NullKey,
            KeyNotFound,
            NullConnection,
            InvalidConfigPackProjectIdCombo,
            InvalidData
        }
        /// <summary>
        /// The error which occured
        /// </summary>
        public ErrorType Error { get; set; }

        /// <summary>
        /// Create a new ConfigurationException
        /// </summary>
        /// <param name="error"></param>
        /// <param name="message">error message</param>
        public ConfigurationException(ErrorType error, String message)
            :base(message)
        {
            this.Error = error;
            // Every construction logs the error type and message to the global logger, so an
            // instance is logged even when it is never thrown or is caught later.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
    }
}
