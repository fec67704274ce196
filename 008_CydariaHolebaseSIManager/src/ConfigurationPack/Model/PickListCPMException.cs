using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    /// <summary> Specific HolebaseManager exception to the Model.
    /// </summary>
    public class PickListCPMException : HBBaseException
    {
        /// <summary> Keeps a reference to specified error type. For the Ui to use to present
        /// a meaningful error message to the user based on the type of error there has been. 
        /// </summary>
        public ErrorType Error { get; set; }

        /// <summary> Specifies the type of erro there has been to the client.
        /// </summary>
        public enum ErrorType
        {
            /// <summary>
            /// Values are logged by name through ToString, so renaming a member changes the logged
            /// text.
            /// </summary>
            DuplicateGroupName,
            DuplicatePickListDefinition,
            GroupNotFound,
            ProjectNotDefined,
            InvalidId,
            NullItem,
            Other
        }

        /// <summary> Error constructor for the model exception.
        /// </summary>
        public PickListCPMException(ErrorType error, string message, System.Exception innerException = null)
            : base(message, innerException)
        {
            // Error must be set before logging, or the log would show the default
            // DuplicateGroupName.
            this.Error = error;
            // Logs at construction, even when the exception is never thrown; one optional inner
            // exception covers both call forms.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + this.Error.ToString() + ". " + message, this);
        }
    }
}
