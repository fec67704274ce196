/*
 * Manages the list of profile-strip template documents in a modal dialog: it loads them from the
 * document manager, imports more from an .hbc file after the user confirms, and deletes the
 * selected one. Every import or delete ends with Refresh, which rebuilds Templates from the
 * document manager. Import reads a summary of the file's documents and only calls Save after a Yes
 * answer. Save runs the import and reports success, validation errors or failure. CloseCommand
 * sets Finished to true, which raises a change notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles.Templates
{
	public class TemplateManagerViewModel : HBViewModel, IModalViewModel, INotifyPropertyChanged
	{

		#region Fields
		private bool _finished;
		private List<TemplateViewModel> _templates;
		private TemplateViewModel _selectedTemplate;

		private RelayCommand _importCommand;
		private RelayCommand _deleteCommand;
		private RelayCommand _closeCommand;
		#endregion

		#region Properties

		public bool Finished
		{
			get { return _finished; }
			set
			{
				if (value != _finished)
				{
					_finished = value;
					RaisePropertyChanged(() => Finished);
				}
			}
		}

		public List<TemplateViewModel> Templates
		{
			get { return _templates; }
			set
			{
				if (value != _templates)
				{
					_templates = value;
					RaisePropertyChanged(() => Templates);
				}
			}
		}

		public TemplateViewModel SelectedTemplate
		{
			get { return _selectedTemplate; }
			set
			{
				if (value != _selectedTemplate)
				{
					_selectedTemplate = value;
					RaisePropertyChanged(() => SelectedTemplate);
				}
			}
		}

		public RelayCommand ImportCommand
		{
			// Built on first access and cached, so every binding gets the same command instance.
			get { return _importCommand ?? (_importCommand = new RelayCommand(Import)); }
		}

		public RelayCommand DeleteCommand
		{
			get { return _deleteCommand ?? (_deleteCommand = new RelayCommand(Delete, CanDelete)); }
		}

		public RelayCommand CloseCommand
		{
			get { return _closeCommand ?? (_closeCommand = new RelayCommand(() => Finished = true)); }
		}

		#endregion

		#region Constructor

		public TemplateManagerViewModel()
		{
			Refresh();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// A fresh list is assigned instead of mutating the old one, so the reference check in the
		/// Templates setter passes and a change notification is raised.
		/// </summary>
		private void Refresh()
		{
			var templates = new List<TemplateViewModel>();
			var documents = ServiceLocator.Manager.Document.GetDocuments(DocumentType.civil_profile_strip_template, false, null);
			foreach (var document in documents)
			{
				var model = new TemplateViewModel(document);
				templates.Add(model);
			}
			Templates = templates;
		}


		private void Import()
		{
			var file = Interactions.GetExistingFile(
				TemplateManagerView.TemplatesImportTitle,
				allowedFilters: new IFileTypes[] { FileType.HBC_FILES });

			var proceed = false;
			// A null file means no file was chosen, so proceed stays false and only Refresh runs.
			if (file != null)
			{
				try
				{
					List<string> summary = ServiceLocator.CPM.ComponentImport.GetDocumentsSummary(file);
					// Builds the confirmation text as the intro message, a blank line, one summary
					// entry per line, a blank line, then the question. For example, summary ["A",
					// "B"] gives intro, blank, "A", "B", blank, question.
					string message = string.Format("{0}{1}{1}{2}{1}{1}{3}", 
							TemplateManagerView.TemplatesWillBeImportedMessage, 
							Environment.NewLine,
							string.Join(Environment.NewLine, summary),
							TemplateManagerView.WouldYouLikeToContinueMessage);

					if (Interactions.ShowMessage(TemplateManagerView.TemplatesImportTitle, message, MessageType.Question) == MessageResult.Yes)
					{
						proceed = true;
					}
				}
				catch (Exception ex)
				{
					Log.Error("Error selecting .hbc file to import", ex);
					Interactions.ShowMessage(TemplateManagerView.TemplatesImportTitle, TemplateManagerView.InvalidFileSelectedMessage, MessageType.Warning);
					file = null;
				}
			}

			if (proceed)
			{
				Save(file);
			}

			// Runs whether the import went ahead, was declined or failed.
			Refresh();
		}

		private void Delete()
		{
			// Reads the backing field directly, so this relies on CanDelete having confirmed that
			// a template is selected.
			ServiceLocator.Manager.Document.DeleteDocument(_selectedTemplate.Source);
			Refresh();
		}

		private bool CanDelete()
		{
			return _selectedTemplate != null;
		}

		#endregion

		#region Private Methods

		private void Save(FileInfo file)
		{
			try
			{
				var result = ServiceLocator.CPM.ComponentImport.Import(file);
				// An import with validation errors still completes; it is reported as a warning
				// instead of as information.
				if (result.HasValidationErrors)
				{
					Interactions.ShowMessage(
						TemplateManagerView.TemplatesImportTitle,
						TemplateManagerView.ImportCompletedWithErrorsMessage,
						MessageType.Warning);
				}
				else
				{
					Interactions.ShowMessage(
						TemplateManagerView.TemplatesImportTitle,
						TemplateManagerView.ImportCompletedMessage,
						MessageType.Information);
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and shown rather than rethrown, so Import still goes on
				// to Refresh.
				Log.Error("Error importing template", ex);

				Interactions.ShowMessage(
					TemplateManagerView.TemplatesImportTitle,
					TemplateManagerView.ErrorOnImportMessage,
					MessageType.Warning);
			}
		}

		#endregion
	}

	/// <summary>
	/// Name is copied from the document once at construction.
	/// </summary>
	public class TemplateViewModel
	{

		public String Name { get; set; }

		public Document Source { get; set; }

		public TemplateViewModel(Document document)
		{
			Source = document;
			Name = document.Name;
		}
	}
}
