using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import
{
	/// <summary>
	/// Tells how the submission of an import entry ended, as a message for the user.
	/// </summary>
	public class ImportEntrySubmissionEventArgs : EventArgs
	{
		public ImportEntrySubmissionEventArgs(bool succeeded, string message)
		{
			Succeeded = succeeded;
			Message = message;
		}

		public bool Succeeded { get; }

		public string Message { get; }
	}
}
