/*
 * Defines the exception the task manager throws for invalid arguments, tagged with a kind that
 * ToString prints before the base text.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;

namespace Cydaria.HolebaseSI.Manager.TaskService
{
    public class TaskException : HBBaseException
    {
        public TaskException.ExceptionType Type
        {
            get;
            set;
        }

        public enum ExceptionType
        {
            ArgumentNull,
            ArgumentOutOfRange
        }



        public TaskException(ExceptionType exceptionType, string message)
            : base(message)
        {
            Type = exceptionType;
        }


        public TaskException(ExceptionType exceptionType, string message, System.Exception innerException)
            : base(message, innerException)
        {
            Type = exceptionType;
        }

        /// <summary>
        /// The output starts with a line such as "Type: ArgumentNull", followed by the base
        /// exception text.
        /// </summary>
        public override string ToString()
        {
            return "Type: " + Type.ToString() + System.Environment.NewLine + base.ToString();
        }
    }
}
