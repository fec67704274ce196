/*
 * Signals a parameter that a source cannot supply, and logs its message at error level whenever an
 * instance is built, even if it is later caught.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters
{
    public class UndefinedParameterException : HBBaseException
    {
        public UndefinedParameterException(string message) : base(message)
        {
            Log.Error("UndefinedParameterException: {0}", message);
        }
    }
}
