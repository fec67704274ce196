using System.IO;
using Cydaria.HolebaseSI.Model.Common.IO;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction
{
	/// <summary>
	/// The user interactions the view models ask for (messages, dialogs, file and folder choices).
	/// The view layer registers the implementation that shows them.
	/// </summary>
	public abstract class Interactions
	{
		private static Interactions _current;

		/// <summary>
		/// Makes this implementation the one that every interaction goes to.
		/// </summary>
		public void Register()
		{
			_current = this;
		}

		/// <summary>
		/// Shows a message, or a view model as a dialog when the type is Custom, and returns the
		/// user's answer.
		/// </summary>
		public static MessageResult ShowMessage(string title, object message, MessageType messageType = MessageType.Information)
		{
			return _current.ShowMessageImpl(title, message, messageType);
		}

		/// <summary>
		/// Returns null when the user cancels.
		/// </summary>
		public static FileInfo GetExistingFile(string title, DirectoryInfo startDirectory = null, params IFileTypes[] allowedFilters)
		{
			return _current.GetExistingFileImpl(title, startDirectory, allowedFilters);
		}

		public static FileInfo[] GetExistingFiles(string title, DirectoryInfo startDirectory = null, params IFileTypes[] allowedFilters)
		{
			return _current.GetExistingFilesImpl(title, startDirectory, allowedFilters);
		}

		public static FileInfo GetSaveFile(string title, DirectoryInfo startDirectory = null, string defaultFileName = null, params IFileTypes[] allowedFilters)
		{
			return _current.GetSaveFileImpl(title, startDirectory, defaultFileName, allowedFilters);
		}

		public static DirectoryInfo GetExistingDirectory(string title)
		{
			return _current.GetExistingDirectoryImpl(title);
		}

		protected abstract MessageResult ShowMessageImpl(string title, object message, MessageType messageType);

		protected abstract FileInfo GetExistingFileImpl(string title, DirectoryInfo startDirectory, IFileTypes[] allowedFileTypes);

		protected abstract FileInfo[] GetExistingFilesImpl(string title, DirectoryInfo startDirectory, IFileTypes[] allowedFileTypes);

		protected abstract FileInfo GetSaveFileImpl(string title, DirectoryInfo startDirectory, string defaultFileName, IFileTypes[] allowedFileTypes);

		protected abstract DirectoryInfo GetExistingDirectoryImpl(string title);
	}
}
