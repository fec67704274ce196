using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    /// <summary>
    /// Generic exception class to handle errors for the picklist configuration pack manager classes.
    /// </summary>
    public class QuickListCPMException : HBBaseException
    {
        /// <summary>
        /// Type of error generated
        /// </summary>
        public ErrorType Error { get; set; }

        /// <summary>
        /// Type of exception thrown to notify user of error in picklist configuration pack
        /// </summary>
        public enum ErrorType
        {
            /// <summary>
            /// Duplicate definitions have been found for a specific quick list group
            /// </summary>
            DuplicateGroupName,

            /// <summary>
            /// Duplicate item has been found in picklist definition
            /// </summary>
            DuplicatePickListDefinition,

            /// <summary>
            /// A part quick list id has been defined that does not exist in HoleBASE SI
            /// </summary>
            GroupNotFound,

            /// <summary>
            /// Cannot get picklist data when project has not yet been defined.
            /// </summary>
            ProjectNotDefined,

            /// <summary>
            /// Invalid DTA ID or Logging ID
            /// </summary>
            InvalidId,

            /// <summary>
            /// A NULL parameter passed that cannot be processed
            /// </summary>
            NullItem
        }

        /// <summary>
        /// Create a new QuickListCPMException
        /// </summary>
        /// <param name="error">type of error</param>
        /// <param name="message">additional information about the error</param>
        public QuickListCPMException(ErrorType error, string message) : base(message)
        {
            // Set before logging so the exception passed to the logger already carries its error
            // type.
            Error = error;
            // Logging happens at construction, so every instance is written to the log even if it
            // is later caught and handled, and creating one without throwing still logs. The enum
            // is concatenated by name, e.g. "Error Type : GroupNotFound. " followed by the
            // message; a null message adds nothing to the text.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error + ". " + message, this);
        }
    }
}
