using System;

namespace Cydaria.HolebaseSI.Manager.Common.Exceptions
{
    /// <summary>
    /// Carries an ExceptionType category alongside the message so callers can tell kinds of task
    /// failure apart.
    /// </summary>
    public class TaskException : HBBaseException
    {
        
        public TaskException(ExceptionType exceptionType, string message)
            : base(message)
        {
            Type = exceptionType;
        }

        public TaskException(ExceptionType exceptionType, string message, Exception innerException)
            : base(message, innerException)
        {
            Type = exceptionType;
        }

        /// <summary>
        /// This has a public setter, so the category can be changed after construction.
        /// </summary>
        public ExceptionType Type { get; set; }

        public override string ToString()
        {
            // The type is placed first, on its own line, ahead of the standard exception text.
            return "Type: " + Type + Environment.NewLine + base.ToString();
        }

        #region ExceptionType enum

        /// <summary>
        /// The numeric values are explicit, so existing members must keep their numbers if new ones
        /// are added.
        /// </summary>
        public enum ExceptionType
        {
            /// <summary>
            /// Specified argument is null
            /// </summary>
            ArgumentNull = 0,
            /// <summary>
            /// Expecting a positive integer
            /// </summary>
            ArgumentOutOfRange = 1,
            /// <summary>
            /// Data was not found in the dataset
            /// </summary>
            MissingSourceData = 2,
            /// <summary>
            /// Data was not found in the preparation dataset (e.g. user defined fields)
            /// </summary>
            MissingPreparationData = 3,
            /// <summary>
            /// The data is found in the dataset but in an unexpected or invalid format (e.g. field defined as integer given a string)
            /// </summary>
            CorruptPreparationData = 4,
            /// <summary>
            /// The number of rows differs from what was expected
            /// </summary>
            PreparationDataCountMismatch = 5,
            /// <summary>
            /// An unexpected branch is locations
            /// </summary>
            UnexpectedCondition = 6
        }

        #endregion
    }
}
