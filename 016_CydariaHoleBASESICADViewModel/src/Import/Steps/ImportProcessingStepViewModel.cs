using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Common;
using IOC = Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HoleBASESI_CAD.Resources.UI.Import;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import.Steps
{
    /// <summary>
    /// View Model for the Import Processing Step of the Import Wizard.
    /// </summary>
    public class ImportProcessingStepViewModel : AbstractImportStep
    {
        #region Private Fields
        /// <summary>
        /// Reference to the options of the caller Import Wizard.
        /// </summary>
        private ImportOptions _options;

        /// <summary>
        /// Reference to messages to use within the ViewModel, matching the different displayed paths ImportWizard processing of the import.
        /// </summary>
        private string[] _messages;

        /// <summary>
        /// 0-100% progress of ImportWizard import processing.
        /// </summary>
        private int _progress;

        /// <summary>
        /// 0-100% progress of sub-task of ImportWizard import processing.
        /// </summary>
        private int _minorProgress;

        /// <summary>
        /// Constant to help in calculating progress percentages.
        /// Equals 100 percentage (%).
        /// </summary>
        private const short MAXIMUM_PROGRESS = 100;

        /// <summary>
        /// True if progress is indeterminant.
        /// </summary>
        private bool _isIndeterminate;

        /// <summary>
        /// True if there was an exception thrown durin the associated Import operation.
        /// </summary>
        private bool _errorCondition;

        /// <summary>
        /// Informational text describing the current state of the ImportPreparation.
        /// </summary>
        private string _message;

        /// <summary>
        /// Title of the window.
        /// </summary>
        private string _title;
        #endregion

        #region Public Properties
        /// <summary>
        /// Int property related to the int _progress.
        /// </summary>
        public int Progress
        {
            get { return _progress; }
            set
            {
                if (!value.Equals(_progress))
                {
                    _progress = value;
                    OnPropertyChanged(nameof(Progress));
                }
            }
        }

        /// <summary>
        /// Int property related to the int _minorProgress.
        /// </summary>
        public int MinorProgress
        {
            get { return _minorProgress; }
            set
            {
                if (!value.Equals(_minorProgress))
                {
                    _minorProgress = value;
                    OnPropertyChanged(nameof(MinorProgress));
                }
            }
        }

        /// <summary>
        /// Boolean property related to the bool _isIndeterminate.
        /// True if progress is indeterminant.
        /// </summary>
        public bool IsIndeterminate
        {
            get { return _isIndeterminate; }
            set
            {
                if (!value.Equals(_isIndeterminate))
                {
                    _isIndeterminate = value;
                    OnPropertyChanged(nameof(IsIndeterminate));
                }
            }
        }

        /// <summary>
        /// Boolean property related to the bool  _errorCondition.
        /// True if there was an exception thrown durin the associated Import operation.
        /// </summary>
        public bool ErrorCondition
        {
            get { return _errorCondition; }
            set
            {
                if (!value.Equals(_errorCondition))
                {
                    _errorCondition = value;
                    OnPropertyChanged(nameof(ErrorCondition));
                }
            }
        }

        /// <summary>
        /// String property related to the string _message.
        /// Informational text describing the current state of the ImportPreparation.
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                if (value != null && !value.Equals(_message))
                {
                    _message = value;
                    OnPropertyChanged(nameof(Message));
                }
            }
        }

        /// <summary>
        /// String property related to the string _title.
        /// Title of the window.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                if (value != null && !value.Equals(_title))
                {
                    _title = value;
                    OnPropertyChanged(nameof(Title));
                }
            }
        }

        /// <summary>
        /// Property for the static subtitle of the Import Processing window. 
        /// </summary>
        public string Subtitle
        {
            get { return ImportWizard.PreparingSubtitle; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the the Import Processing Step's ViewModel.
        /// </summary>
        /// <param name="options">Reference to all of the options needed by the Import Wizard.</param>
        public ImportProcessingStepViewModel(ImportOptions options)
        {
            _options = options;
            // The array is indexed directly by the worker's CurrentStep. Indices are assigned out
            // of order, with 4 last, and index 8 has no message, so step 8 shows an empty message;
            // a step above 8 would throw.
            _messages = new string[9];

            PropertyChanged += ImportProcessingStep_PropertyChanged;

            _messages[0] = ImportWizard.StepCombining;
            _messages[1] = ImportWizard.StepStarting;
            _messages[2] = ImportWizard.StepMapping;
            _messages[3] = ImportWizard.StepChangeDetection;
            _messages[5] = ImportWizard.StepSynchronisation;
            _messages[6] = ImportWizard.StepValidation;
            _messages[7] = ImportWizard.StepPreparingFileLinks;
            _messages[4] = ImportWizard.StepCreatingRelationships;            

            StepName = ImportWizard.ImportStepPreparation;
            Title = ImportWizard.ImportStepPreparationMessage;
        }

        /// <summary>
        /// Callback for when the PropertyChange event handler detects a change in a propery of ImportProcessingStepViewModel object.
        /// </summary>
        /// <param name="sender">The object that triggered the PropertyChange event.</param>
        /// <param name="e">str of the name of the changed property.</param>
        private void ImportProcessingStep_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(IsDisplayed)) && IsDisplayed)
            {
                // The true values are overwritten at once by the false values below; while
                // preparation runs the user can neither cancel, continue nor navigate.
                CanCancel = true;

                CanContinue = true;

                CanNavigate = true;

                CanCancel = false;
                CanContinue = false;
                CanNavigate = false;

                var Sources = new Dictionary<string, DataSet>();
                // All source data is passed as one data set under a single key.
                Sources["Combined"] = _options.Combined;

                // The delimiter and quote are set on the shared import manager, not on the
                // per-call options, so they stay in effect for later imports through the same
                // manager.
                IOC.ServiceLocator.Manager.Import.FileFormatOptions.CsvDelimiter = _options.FormatOptions.CsvDelimiter;
                IOC.ServiceLocator.Manager.Import.FileFormatOptions.CsvQuote = _options.FormatOptions.CsvQuote;
                // SkipValidation and ConfigureMap are always set, and project IDs are never
                // overwritten; all other settings come from the wizard's choices.
                var Options = new HolebaseSI.Model.Import.ImportOptions()
                {
                    SkipValidation = true,
                    ProcessProject = _options.ProcessProject,
                    AllowProjectIdOverwrite = false,
                    OverwriteWithBlanks = _options.OverwriteWithBlanks,
                    LocationsToKeep = _options.Locations,
                    ImportMode = _options.Mode,
                    ExternalProjectId = _options.ExternalProjectId,
                    ConfigureMap = true
                };
                // CurrentProjectID is read with .Value, so this requires an open project; with
                // none it throws before the import starts.
                IOC.ServiceLocator.Manager.Import.ImportAsync(IOC.ServiceLocator.Manager.Project.CurrentProjectID.Value,
                    _options.Format,
                    _options.XMLMapping,
                    Sources,
                    worker_ProgressChanged,
                    worker_RunWorkerCompleted,
                    Options);
            }
        }

        /// <summary>
        /// Callback for when the BackgroundWorker object has finished it's job to process import options and preparation.
        /// </summary>
        /// <param name="sender">The background worker object.</param>
        /// <param name="e">Arguments from the event, with information about the Exception or the result.</param>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CanCancel = true;

            // On failure the wizard stays on this step with only Cancel enabled; the minor bar is
            // filled so the view does not show an unfinished sub-task.
            if (e.Error != null)
            {
                Log.Error("Could not import data.", e.Error);
                Message = string.Format(ImportWizard.ImportErrorEncountered, e.Error.Message);
                ErrorCondition = true;
                IsIndeterminate = false;
                MinorProgress = MAXIMUM_PROGRESS;
                CanContinue = false;
                CanNavigate = false;
                CanCancel = true;
                return;
            }

            // A result of any other type, or null, leaves Continue and navigation disabled and
            // does not advance, so the user can only cancel.
            if (e.Result != null
                && e.Result is HolebaseSI.Model.Import.ImportPreparationResult)
            {
                HolebaseSI.Model.Import.ImportPreparationResult Result = (HolebaseSI.Model.Import.ImportPreparationResult)e.Result;

                CanCancel = true;
                CanContinue = true;
                CanNavigate = true;

                // Stored before Advance so the plan step, which reads it when it becomes
                // displayed, sees this result.
                _options.ImportPreparationResult = Result;

                Advance();
            }
        }

        /// <summary>
        /// Callback for when the BackgroundWorker object has updated progress from preparing the import operation.
        /// </summary>
        /// <param name="sender">The background worker object.</param>
        /// <param name="e">Arguments from the event, with information about the progres.</param>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is ImportProgressChangeEventArgs)
            {
                ImportProgressChangeEventArgs ProgressEvent = (ImportProgressChangeEventArgs)e.UserState;

                // Only step 2's message takes a format argument; the other messages are used as
                // they are.
                if (ProgressEvent.CurrentStep == 2)
                {
                    Message = string.Format(_messages[ProgressEvent.CurrentStep], ProgressEvent.ProgressParameter);
                }
                else
                {
                    Message = _messages[ProgressEvent.CurrentStep];
                }                

                // Major progress is the step index over the step count, for example step 3 of 8
                // gives 37 after truncation.
                Progress = (int)((double)ProgressEvent.CurrentStep / ProgressEvent.StepCount * MAXIMUM_PROGRESS);
                MinorProgress = 0;
                // Step 8 is treated as the last step: its sub-task bar is shown full and not
                // indeterminate.
                if (ProgressEvent.CurrentStep == 8)
                {
                    IsIndeterminate = false;
                    MinorProgress = MAXIMUM_PROGRESS;
                }
                else
                {
                    // A zero maximum means the worker gives no sub-progress for this step; the bar
                    // switches to indeterminate, and this also avoids dividing by zero below. For
                    // example, 30 of 120 gives 25.
                    IsIndeterminate = ProgressEvent.CurrentStepMaximumProgress == 0;
                    if (!IsIndeterminate)
                    {
                        MinorProgress = (int)((double)ProgressEvent.CurrentStepProgress / ProgressEvent.CurrentStepMaximumProgress * MAXIMUM_PROGRESS);
                    }
                }
            }
        }
        #endregion
    }
}
