/*
 * Exception raised by the reporting manager that carries a category from its nested enum; ToString
 * prints that category on the line before the base exception's text.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using System;

namespace Cydaria.HolebaseSI.Manager.Reporting
{
    public class ReportingException : HBBaseException
    {
        public ExceptionType Type { get; private set; }

        public enum ExceptionType
        {
            ArgumentNull
        }

        public ReportingException(ExceptionType exceptionType, string message)
            : base(message)
        {
            this.Type = exceptionType;
        }

        public override string ToString()
        {
            return this.Type.ToString() + Environment.NewLine + base.ToString();
        }
    }
}
