/*
 * Defines a tree view model exception that carries an error category and writes that category and
 * its message to the error log as soon as it is constructed.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tree
{
    public class TreeViewModelException : HBBaseException
    {
        /// <summary>
        /// The types of Tree View model exceptions
        /// </summary>
        public enum ErrorType
        {
            NullNodeDefinition
        };

        public ErrorType Error { get; set; }

        public TreeViewModelException(ErrorType error, string message)
            : base(message)
        {
            Error = error;

            // Logging runs in the constructor, so every instance is logged even if it is never
            // thrown.
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Error Type : " + error + ". " + message, this);
        }
        
    }
}
