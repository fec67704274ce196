/*
 * Event data for one batch-import message, tagged with a severity that defaults to Information.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Import.Events
{
	public class BatchImportProcessMessageEventArgs : EventArgs
	{
		public string Message { get; private set; }

		public MessageType Type { get; private set; }

		public enum MessageType
		{
			Information,
			Success,
			Error,
			Warning

		}

		public BatchImportProcessMessageEventArgs(string message, MessageType type = MessageType.Information)
			: base()
		{
			// The local time as HH:mm:ss plus a space is prepended, so callers pass bare text.
			Message = DateTime.Now.ToString(TIME_FORMAT) + message;
			Type = type;
		}


        private const string TIME_FORMAT = "HH:mm:ss ";
	}
}
