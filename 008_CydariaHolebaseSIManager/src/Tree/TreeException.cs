namespace Cydaria.HolebaseSI.Manager.Tree
{
    using System;

    using Cydaria.HolebaseSI.Manager.Common.Exceptions;
    using Cydaria.HolebaseSI.Manager.IOC;

    /// <summary>
    /// An exception from a Tree operation
    /// </summary>
    public class TreeException : HBBaseException
    {
        #region Properties

        /// <summary>
        /// The error code
        /// </summary>
        public ErrorType Error { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeException"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="message">The message.</param>
        public TreeException(ErrorType error, string message)
            : base(message)
        {
            // Building the exception also writes it to the global logger, so the logger must be
            // available before any TreeException is created.
            this.Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        #endregion

        /// <summary>
        /// The tree exception error type
        /// </summary>
        public enum ErrorType
        {
            /// <summary>
            /// The null node definition
            /// </summary>
            NullNodeDefinition,

            /// <summary>
            /// Null node i.e. tree node not found
            /// </summary>
            NullDatabaseResult,

            /// <summary>
            /// A method parameter is a null
            /// </summary>
            NullMethodParameter,

            /// <summary>
            /// Null node
            /// </summary>
            NullNode,

            /// <summary>
            /// Node definition not found
            /// </summary>
            NodeDefinitionNotFound,

            /// <summary>
            /// Unknown entity name used
            /// </summary>
            UnknownEntityName,

            /// <summary>
            /// Node type not valid
            /// </summary>
            InvalidNodeType
        }
    }
}
