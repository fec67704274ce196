/*
 * Exception carrying an ErrorType that says which site plan input was not set; it writes an error
 * log entry as soon as it is constructed.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.SitePlan
{
    public class SitePlanException : HBBaseException
    {
        #region Types

        public enum ErrorType
        {
            PageSetupNotSet,
            XmlDocumentNotSet,
            SitePlanMapSourceNotSet
        }

        #endregion

        #region Fields

        private ErrorType _error;

        #endregion

        #region Properties

        public ErrorType Error
        {
            get { return _error; }
        }

        #endregion

        public SitePlanException(ErrorType error, string message) : base(message)
        {
            _error = error;
            // Logging happens here, so an instance is logged even if it is never thrown.
            Log.Error(string.Format("Error: [Site Plan Preview] {0} - {1}", _error.ToString(), message));
        }
    }
}
