/*
 * Carries a reason code alongside the message. Constructing one writes an error log entry at once,
 * even if it is never thrown, formatted like "Error: SurfaceDoesNotExist - message".
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    public class StratumException : HBBaseException
    {
        public enum ErrorType
        {
            SurfaceDoesNotExist
        }
        private ErrorType _error;
        public ErrorType Error
        {
            get { return _error; }
        }

        public StratumException(ErrorType error, string message)
            : base(message)
        {
            _error = error;
            Log.Error(string.Format("Error: {0} - {1}", _error.ToString(), message));
        }
    }
}
