/*
 * Exception for vector point symbol operations that records which ErrorType caused it and writes a
 * log entry as soon as it is constructed, whether or not it is ever thrown.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.VectorSymbols
{
    public class PointSymbolsException : HBBaseException
    {
          public enum ErrorType
        {
            SymbolCannotBeEdited,
            NewNameExists,
            /// <summary>
            /// When failsto rename
            /// </summary>
            FailedToRename,
            /// <summary>
            /// When failed to delete
            /// </summary>
            FailedToDelete,
            /// <summary>
            /// Invalid File 
            /// </summary>
            InvalidFile
        }
          /// <summary>
          /// Set only by the constructor, so callers can switch on it instead of parsing the
          /// message text.
          /// </summary>
          public ErrorType Error { get; set; }
        #region Constructor to handle Message and Error
          public PointSymbolsException(ErrorType error, string message)
          : base(message)
        {
            Error = error;
            // For example, NewNameExists with message "x" logs "Error Type : NewNameExists. x",
            // passing this exception to the logger.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
        #endregion
    }
}
