/*
 * Exception whose ExceptionType, ArgumentNull or UnexpectedCondition, lets callers tell failure
 * kinds apart without parsing the message.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;

namespace Cydaria.HolebaseSI.Manager.Export
{
    public class ExportException : HBBaseException
    {
        public enum Type
        {
            ArgumentNull,
            UnexpectedCondition
        }

        public ExportException.Type ExceptionType { get; private set; }

        /// <summary>
        /// The message goes to HBBaseException unchanged.
        /// </summary>
        public ExportException(ExportException.Type type, string message) : base( message)
        {
            ExceptionType = type;
        }
    }
}
