using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.LogReportProfiles
{
	/// <summary>
	/// Log Report Profile Exception
	/// </summary>
	public class LogReportProfileException : HBBaseException
	{
		/// <summary>
		/// Gets or sets the Error
		/// </summary>
		public ErrorType Error{ get; set; }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="error">Error</param>
		/// <param name="message">Message</param>
		public LogReportProfileException(ErrorType error, string message)
			: base(message)
		{
			// Constructing this exception always writes an error entry to the global logger, so
			// callers that also log the exception will record it twice.
			Error	= error;
			// The error type is written ahead of the message so the logged line can be matched to
			// its category.
			ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
		}

		/// <summary>
		/// ErrorType
		/// </summary>
		public enum ErrorType
		{
			/// <summary>
			/// Report Does Not Exist
			/// </summary>
			ReportDoesNotExist,

			/// <summary>
			/// New Name already in use
			/// </summary>
			NewNameExists,

			/// <summary>
			/// Unable to complete delete
			/// </summary>
			FailedToDelete,

			/// <summary>
			/// Unable to complete insert
			/// </summary>
			FailedToInsert,
		}
	}
}
