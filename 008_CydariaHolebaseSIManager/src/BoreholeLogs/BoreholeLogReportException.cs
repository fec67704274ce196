/*
 * Exception for borehole log reporting that carries an ErrorType code, exposed read-only through
 * Error; its constructor writes the code and message to the error log, so an instance is logged
 * when created.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    public class BoreholeLogReportException : HBBaseException
    {
        private ErrorType _error;

        public enum ErrorType
        {
            SettingsNotSet
        }

        public ErrorType Error
        {
            get { return _error; }
        }

        public BoreholeLogReportException(ErrorType error, string message) : base(message)
        {
            _error = error;
            Log.Error(string.Format("Error: {0} - {1}", _error.ToString(), message));
        }
    }
}
