/*
 * Exception raised by the expression function processors; it carries a Type value that classifies
 * the failure and logs itself when constructed.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions
{
    public class FunctionProcessorException : HBBaseException
    {
        #region Public Properties
        public Type ExceptionType { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Logging happens inside the constructor, at error level by default or at debug level when
        /// logAsError is false, so creating the exception records it even if it is never thrown.
        /// </summary>
        public FunctionProcessorException(Type type, String message, Boolean logAsError = true)
            : base(message)
        {
            if (logAsError)
            {
                Log.Error("FunctionProcessorException {0} {1}", this, type, message);
            }
            else
            {
                Log.Debug("FunctionProcessorException {0} {1}", this, type, message);
            }

            ExceptionType = type;
        }
        #endregion

        /// <summary>
        /// Failure categories that callers can read back through ExceptionType.
        /// </summary>
        public enum Type
        {
            ArgumentNull,
            UnrecognisedFunction,
            FieldNotFound,
            ObjectIdMissing,
            TableNotFound,
            ParameterCount,
            ParameterNull,
            ParameterOutOfRange,
            ParameterTypeIncompatible,
            ExpectedColumnsMissing,
            UnexpectedQueryResult,
            SourceInputRowNull
        }
    }
}
