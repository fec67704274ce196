/*
 * Answers for the user in tests once registered: question messages are recorded and answered Yes,
 * any other kind throws with its text, and every file or folder prompt returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tests
{
	/// <summary>
	/// Test helper: the user, who answers Yes to every question; any other message fails the test.
	/// </summary>
	internal sealed class Answers : Interactions
	{
		/// <summary>
		/// Kept in the order asked, so a test can count the confirmations a command raised.
		/// </summary>
		public List<string> Questions { get; } = new List<string>();

		protected override MessageResult ShowMessageImpl(string title, object message, MessageType messageType)
		{
			if (messageType == MessageType.Question)
			{
				// A message that is not a string is recorded as null.
				Questions.Add(message as string);
				return MessageResult.Yes;
			}
			// The message text becomes the exception text, so a warning or error shows up as the
			// test's failure reason.
			throw new InvalidOperationException(message as string);
		}

		/// <summary>
		/// None of the file or folder dialogs gets a real path.
		/// </summary>
		protected override FileInfo GetExistingFileImpl(string title, DirectoryInfo startDirectory, IFileTypes[] allowedFileTypes) => null;
		protected override FileInfo[] GetExistingFilesImpl(string title, DirectoryInfo startDirectory, IFileTypes[] allowedFileTypes) => null;
		protected override FileInfo GetSaveFileImpl(string title, DirectoryInfo startDirectory, string defaultFileName, IFileTypes[] allowedFileTypes) => null;
		protected override DirectoryInfo GetExistingDirectoryImpl(string title) => null;
	}
}
