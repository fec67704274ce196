/*
 * Stores the chosen files and the comment as a referred import entry for the current user, then
 * reports the outcome through SubmissionCompleted.
 */
using System;
using System.Collections.ObjectModel;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Import;
using ImportWizardResources = Cydaria.HoleBASESI_CAD.Resources.UI.Import.ImportWizard;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import
{
	/// <summary>
	/// Refers the wizard's files for someone else to import: they are stored with a comment as a
	/// referred import entry of the current project.
	/// </summary>
	public class ReferImportViewModel : HBViewModel
	{
		private string _comment;
		private RelayCommand _submit;

		public ReferImportViewModel()
		{
			Files = new ObservableCollection<string>();
		}

		public ObservableCollection<string> Files { get; private set; }

		public string Comment
		{
			get { return _comment; }
			set { SetProperty(ref _comment, value); }
		}

		public RelayCommand Submit
		{
			// Submitting is possible only with at least one file in the list.
			get { return _submit ?? (_submit = new RelayCommand(SubmitEntry, () => Files.Count > 0)); }
		}

		/// <summary>
		/// Raised after each submission attempt, carrying whether it succeeded and the message to
		/// show.
		/// </summary>
		public event EventHandler<ImportEntrySubmissionEventArgs> SubmissionCompleted;

		private void SubmitEntry()
		{
			ImportEntrySubmissionEventArgs result;
			// Any failure in storing is logged and turned into an error result rather than thrown,
			// so SubmissionCompleted is raised once for either outcome, with the exception message
			// passed on for the user.
			try
			{
				var entry = ImportEntryUtilities.StoreEntry(ImportWizardResources.ProductName, _comment, Files,
					ServiceLocator.Manager.Auth.CurrentUserId, ImportStatus.Referred);
				result = new ImportEntrySubmissionEventArgs(true, string.Format(ImportWizardResources.ImportEntrySuccess, Files.Count, entry.Item1.FileCount, Files.Count));
			}
			catch (Exception e)
			{
				Log.Error("Refer import failed", e);
				result = new ImportEntrySubmissionEventArgs(false, string.Format(ImportWizardResources.ImportEntryError, e.Message));
			}
			SubmissionCompleted?.Invoke(this, result);
		}
	}
}
