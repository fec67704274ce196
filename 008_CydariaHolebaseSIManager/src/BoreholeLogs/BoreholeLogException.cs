/*
 * An exception that names the failed borehole log step through an ErrorType and logs itself when
 * it is built.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    /// <summary>
    /// Raised when a borehole log cannot be read, laid out or paged.
    /// </summary>
    public class BoreholeLogException : HBBaseException
    {
        public enum ErrorType
        {
            InvalidXMLTemplate,
            TemplateNotFound,
            TemplateNotSet,
            SectionTypeIsNotSet,
            MissingSectionRecords,
            InvalidPageCount,
            ImageGrid,
            ImageGridImageNotSet,
            TaskStatusUnrecognised
        }

        public ErrorType Error { get; }

        public BoreholeLogException(ErrorType error, string message) : base(message)
        {
            Error = error;
            // The message is logged each time an instance is created, even when a caller later
            // catches it, for example "Error: TemplateNotFound - text".
            Log.Error(string.Format("Error: {0} - {1}", error, message));
        }
    }
}
