using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    /// <summary>
    /// Raised for data model problems in the configuration pack; every instance is written to the
    /// shared log as soon as it is constructed, so creating one without throwing still logs it.
    /// </summary>
    public class ModelCPMException : HBBaseException
    {

        /// <summary>
        /// Keeps a reference to specified error type. For the Ui to use to present a meaningful error message to the user based on 
        /// the type of error there has been.
        /// </summary>
        public ErrorType Error { get; set; }

        /// <summary>
        /// Specifies the type of erro there has been to the client.
        /// </summary>
        public enum ErrorType
        {
            /// <summary>
            /// Values are logged by name, so renaming a member changes the logged text.
            /// </summary>
            NullEntity,
            NullProperty,
            EntityNotFound,
            NullMethodParameter,
            DontRelate,
            PropertyNotFound,
            Other,
            DatabaseError
        }

        /// <summary>
        /// Error constructor for the model exception.
        /// </summary>
        public ModelCPMException(ErrorType error, string message)
            : base(message)
        {
            this.Error = error;
            // Logging runs in the constructor, after Error is set, so the logged type is the one
            // passed in.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + this.Error.ToString() + ". " + message, this);
        }

        /// <summary>
        /// Error constructor for the model exception.
        /// </summary>
        public ModelCPMException(ErrorType error, string message, System.Exception innerException)
            : base(message, innerException)
        {
            this.Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + this.Error.ToString() + ". " + message, this);
        }
    }
}
