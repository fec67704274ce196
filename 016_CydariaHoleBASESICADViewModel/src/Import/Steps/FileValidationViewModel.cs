/*
 * Runs the file validation step of an import wizard and shows the progress of each file. When the
 * step becomes displayed, or when any entry raises ModelChanged, Refresh builds one entry for each
 * file in the import options, locks navigation and starts BatchValidator with two callbacks.
 * HandleStart marks an entry as processing. HandleValidationCompletion fills in the entry's status
 * text, copies the result into the options' ValidationResultTable, and recomputes progress and the
 * navigation flags. Dispose detaches the entries' ModelChanged handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using System.Windows.Data;
using Cydaria.HoleBASESI_CAD.Resources.UI.Import;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import.Steps
{
    public class FileValidationViewModel : AbstractImportStep, IDisposable
    {
        private ImportOptions _options;
        /// <summary>
        /// Maps each file path to its entry so the validator callbacks, which only receive a path,
        /// can find the entry to update; a path listed twice maps to its last entry.
        /// </summary>
        private Dictionary<string, FileValidationEntry> _validationEntriesTable;
        private int _progressValue;

        public ObservableCollection<FileValidationEntry> Entries { get; private set; }

        public CollectionViewSource EntriesView { get; private set; }

        public int ProgressValue
        {
            get { return _progressValue; }
            set
            {
                // The change notification is raised only when the value really changes, so
                // repeated progress updates with the same value don't refresh bindings.
                if (!value.Equals(_progressValue))
                {
                    _progressValue = value;
                    OnPropertyChanged("ProgressValue");
                }
            }
        }

        public FileValidationViewModel(ImportOptions options)
        {
            _options = options;
            StepName = ImportWizard.FileValidationStep;
            _validationEntriesTable = new Dictionary<string, FileValidationEntry>();
            Entries = new ObservableCollection<FileValidationEntry>();
            EntriesView = new CollectionViewSource {Source = Entries};
            // The view shows entries in ascending Order, independent of the order files are added.
            EntriesView.SortDescriptions.Add(new SortDescription("Order", ListSortDirection.Ascending));
            // Until the first validation run, the user may move between steps but cannot continue.
            CanNavigate = true;
            CanContinue = false;

            // Listening to its own notifications is what triggers validation whenever the step is
            // shown.
            PropertyChanged += FileValidationViewModel_PropertyChanged;
        }

        void FileValidationViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsDisplayed"))
            {
                Refresh();
            }
        }

        public void Refresh()
        {
            // When the step is hidden, Refresh does nothing, so an entry change made then starts
            // no validation.
            if (IsDisplayed)
            {
                _validationEntriesTable.Clear();

                // unsubscribe from events
                if (Entries != null && Entries.Count > 0)
                {
                    // Old entries are detached before being replaced, so a late change on one of
                    // them cannot start another Refresh.
                    foreach (FileValidationEntry entry in Entries)
                    {
                        entry.ModelChanged -= Entry_ModelChanged;
                    }
                }

                Entries = new ObservableCollection<FileValidationEntry>();
                // Entries is replaced rather than cleared, so the view must be pointed at the new
                // collection.
                EntriesView.Source = Entries;
                FileValidationEntry fileValidationEntry = null;
                foreach (string file in _options.Files)
                {
                    fileValidationEntry = new FileValidationEntry
                    {
                        Path = file,
                        IsValid = false,
                        IsValidating = false,
                        IsQueued = true,
                        IsFinished = false,
                        Status = ImportWizard.FileValidationPending
                    };
                    // Any model change on an entry reruns validation for every file.
                    fileValidationEntry.ModelChanged += Entry_ModelChanged;
                    _validationEntriesTable[file] = fileValidationEntry;
                    Entries.Add(fileValidationEntry);
                }

                // All navigation, including cancel, stays locked until HandleValidationCompletion
                // finds no entry still validating.
                CanContinue = false;
                CanNavigate = false;
                CanCancel = false;
                ProgressValue = 0;

                // The validator reports each path back through HandleStart and
                // HandleValidationCompletion.
                BatchValidator.Validate(_options.Format,
                    _options.Files,
                    _options.XMLMapping,
                    HandleStart,
                    HandleValidationCompletion, _options.FormatOptions, true);
            }
        }

        void Entry_ModelChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        private void HandleStart(string path)
        {
            // Callbacks for a path with no entry are ignored.
            if (_validationEntriesTable.ContainsKey(path))
            {
                var status = _validationEntriesTable[path];
                status.IsValidating = true;
                status.Status = ImportWizard.FileValidationProcessing;
            }
        }

        private void HandleValidationCompletion(string path, ValidationResult result)
        {
            if (_validationEntriesTable.ContainsKey(path))
            {
                var validationStatus = _validationEntriesTable[path];
                validationStatus.Results.Add(new ValidationResultViewModel(result));
                int errorCount = result.Entries.Where(resultEntry => resultEntry.Type == ValidationResultEntry.EntryType.Error).Count();
                validationStatus.IsValid = errorCount == 0;
                validationStatus.IsValidating = false;
                validationStatus.IsFinished = true;

                int warningCount = result.Entries.Where(resultEntry => resultEntry.Type == ValidationResultEntry.EntryType.Warning).Count();
                // HasWarnings is also true for an invalid file, so that failing files get a minor
                // status line too.
                validationStatus.HasWarnings = !validationStatus.IsValid || warningCount > 0;

                validationStatus.Status = validationStatus.IsValid ? ImportWizard.FileValidationValid : ImportWizard.FileValidationInvalid;

                // Example: 2 errors and 1 warning give "2 " plus the plural error text, followed
                // by ", 1 " plus the singular warning text.
                if (!validationStatus.IsValid && validationStatus.HasWarnings)
                {
                    validationStatus.MinorStatus = errorCount + " " + (errorCount == 1 ? ImportWizard.FileErrors : ImportWizard.FileErrorsPlural);
                    if (warningCount > 0)
                    {
                        validationStatus.MinorStatus += ", " + warningCount + " " + (warningCount == 1 ? ImportWizard.FileWarnings : ImportWizard.FileWarningsPlural);
                    }
                }
                else if (validationStatus.HasWarnings)
                {
                    validationStatus.MinorStatus = warningCount + " " + (warningCount == 1 ? ImportWizard.FileWarnings : ImportWizard.FileWarningsPlural);
                }

                validationStatus.ValidationResult = result;
                validationStatus.ImportOptions = _options;
                // The result is also stored in the shared options, keyed by the file path.
                _options.ValidationResultTable[validationStatus.Path] = result;

                // Navigation opens once no entry is flagged as validating.
                CanNavigate = _validationEntriesTable.Values.Where(resultEntry => resultEntry.IsValidating).Count() == 0;
                // Continuing additionally requires every entry to be valid.
                CanContinue = CanNavigate && _validationEntriesTable.Values.Where(resultEntry => !resultEntry.IsValid).Count() == 0;
                // The double cast avoids integer division. Example: 3 of 4 finished gives 3 / 4.0
                // = 0.75, and 0.75 × 100 = 75.
                ProgressValue = (int)((_validationEntriesTable.Values.Where(resultEntry => resultEntry.IsFinished).Count() / (double)_validationEntriesTable.Values.Count) * 100); ;

                // Cancel is re-enabled and the validator is told to finish only when navigation
                // has been reopened.
                if (CanNavigate)
                {
                    CanCancel = true;
                    BatchValidator.FinishValidation();
                }
            }
        }

        /// <summary>
        /// Returns true whatever the validation outcome; whether the wizard may move on is governed
        /// by CanContinue.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }

        #region IDisposable Members

        /// <summary>
        /// Only the entries' handlers are removed here.
        /// </summary>
        public void Dispose()
        {            
            // unsubscribe from events
            if (Entries != null && Entries.Count > 0)
            {
                foreach (FileValidationEntry entry in Entries)
                {
                    entry.ModelChanged -= Entry_ModelChanged;
                }
            }
        }

        #endregion
    } 
}
