/*
 * Exception for XML mapping failures that carries an ErrorType and logs "Error Type : <type>.
 * <message>" through the global logger as soon as it is constructed. Both constructors set Error
 * and log in the same way; the second also keeps an inner exception.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.XMLMapping
{
    public class XMLMappingCPMException : HBBaseException
    {
        
        #region CodeCleanup
        public enum ErrorType
        {           
            /// <summary>
            /// When the invalid type is passed
            /// </summary> 
            InvalidType,
            /// <summary>
            /// When the invalid owner
            /// </summary>
            InvalidOwner,
            /// <summary>
            /// The lower-case name stands as written, and ToString writes it as nullItem in the
            /// log.
            /// </summary>
            nullItem,
        }
        public ErrorType Error { get; set; }
        #endregion

        #region Constructor to handle Message and Error
        public XMLMappingCPMException(ErrorType error, string message)
          : base(message)
        {
            Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
        #endregion
        #region Constructor to handle Message, Error and InnerException
        public XMLMappingCPMException(ErrorType error, string message, Exception innerException)
          : base(message, innerException)
        {
            Error = error;
            // Logging runs after the base constructor has stored innerException, so the logged
            // exception already carries it.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
        #endregion
    }
}
