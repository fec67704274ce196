/*
 * Builds the read-only plan page of the import wizard: each time the step is shown, it rebuilds
 * ImportPlanTable from the preparation result stored in the shared ImportOptions. The table takes
 * one of three layouts. Missing pick-list entries are checked first, then validation errors, and
 * only if neither is present does it build per-entity counts of new, updated and unaffected
 * records. Each layout also sets the wizard navigation flags and the message text. ImportDocuments
 * reads and writes the shared options directly, so a change made here is seen by the other steps.
 */
using Cydaria.HolebaseSI.Manager.ConfigurationPack;
using Cydaria.HolebaseSI.Manager.Import;
using IOC = Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Project;
using Cydaria.HoleBASESI_CAD.Resources.UI.Import;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Import.Steps
{
    /// <summary>
    /// View Model for the Import Plan Step of the Import Wizard.
    /// </summary>
    public class ImportPlanStepViewModel : AbstractImportStep
    {
        #region Private Fields
        /// <summary>
        /// Reference to the options of the caller Import Wizard.
        /// </summary>
        private ImportOptions _options;

        /// <summary>
        /// True if the Associated Import Operation requires missing Pick Lists.
        /// </summary>
        private bool _missingPickLists;

        /// <summary>
        /// True if the plan was successfully generated.
        /// </summary>
        private bool _planGenerated;

        /// <summary>
        /// Text informational message shown, usually if information is missing or plan has been generated.
        /// </summary>
        private string _message;
        #endregion

        #region Public Properties
        /// <summary>
        /// DataTable containing the Import Plan.
        /// </summary>
        public DataTable ImportPlanTable { get; private set; }

        /// <summary>
        /// Boolean property related to the bool _missingPickLists.
        /// True if the Associated Import Operation requires missing Pick Lists.
        /// </summary>
        public bool MissingPickLists
        {
            get { return _missingPickLists; }
            set
            {
                // Notifies only on a real change, so re-applying the same flag does not raise
                // PropertyChanged again.
                if (!value.Equals(_missingPickLists))
                {
                    _missingPickLists = value;
                    OnPropertyChanged(nameof(MissingPickLists));
                }
            }
        }

        /// <summary>
        /// Boolean property related to the bool _planGenerated.
        /// True if the plan was successfully generated.
        /// </summary>
        public bool PlanGenerated
        {
            get { return _planGenerated; }
            set
            {
                if (!value.Equals(_planGenerated))
                {
                    _planGenerated = value;
                    OnPropertyChanged(nameof(PlanGenerated));
                }
            }
        }

        /// <summary>
        /// String property related to the string _message.
        /// Text informational message shown, usually if information is missing or plan has been generated.
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                // A null value is ignored, so Message keeps its previous text instead of being
                // cleared.
                if (value != null && !value.Equals(_message))
                {
                    _message = value;
                    OnPropertyChanged(nameof(Message));
                }
            }
        }

        /// <summary>
        /// Boolean property related to the _options.ImportDocuments. 
        /// Used to enable toggling document import within the plan step.
        /// </summary>
        public bool ImportDocuments
        {
            // There is no backing field; the value lives in the shared options. The setter
            // notifies on every assignment, even when the value is unchanged.
            get { return _options.ImportDocuments; }
            set
            {
                _options.ImportDocuments = value;
                OnPropertyChanged(nameof(ImportDocuments));
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the the Import Plan Step's ViewModel.
        /// </summary>
        /// <param name="options">Reference to all of the options needed by the Import Wizard.</param>
        public ImportPlanStepViewModel(ImportOptions options)
        {
            // Fails fast because every later step dereferences _options and its
            // ImportPreparationResult.
            if (options == null)
            {
                throw new HolebaseSI.Manager.Import.ImportException(HolebaseSI.Manager.Import.ImportException.Type.ArgumentNull, "importPreparationResult");
            }

            _options = options;

            ImportPlanTable = new DataTable();
            // The step listens to its own notifications, so the plan is built lazily when
            // IsDisplayed turns true rather than here.
            PropertyChanged += ImportPlanStepViewModel_PropertyChanged;
            StepName = ImportWizard.StepPlan;
        }

        /// <summary>
        /// Callback for when the PropertyChange event handler detects a change in a propery of ImportPlanStepViewModel object.
        /// </summary>
        /// <param name="sender">The object that triggered the PropertyChange event.</param>
        /// <param name="e">str of the name of the changed property.</param>
        private void ImportPlanStepViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs only when the step becomes visible, so returning to this step rebuilds the plan
            // from whatever preparation result is current at that moment.
            if (e.PropertyName.Equals(nameof(IsDisplayed)) && IsDisplayed)
            {
                // Rows are cleared before columns, and both must go because each branch below
                // defines a different column set.
                ImportPlanTable.Rows.Clear();
                ImportPlanTable.Columns.Clear();

                new Dictionary<string, int>();
                new Dictionary<string, int>();
                var NewItems = new Dictionary<string, List<int>>();

                // Missing pick lists take priority: validation errors are reported only when no
                // pick-list entries are missing.
                if (_options.ImportPreparationResult.MissingPicklists != null && _options.ImportPreparationResult.MissingPicklists.Keys.Count > 0)
                {
                    // Only cancelling is allowed, because the import cannot proceed until the
                    // missing entries exist.
                    CanCancel = true;
                    CanContinue = false;
                    CanNavigate = false;

                    MissingPickLists = true;
                    PlanGenerated = false;
                    Message = ImportWizard.ImportPlanMissingPickLists;

                    ImportPlanTable.Columns.Add(ImportWizard.ImportPlanColumnTable, typeof(string));
                    ImportPlanTable.Columns.Add(ImportWizard.ImportPlanColumnField, typeof(string));
                    ImportPlanTable.Columns.Add(ImportWizard.ImportPlanColumnEntry, typeof(string));

                    EntityDefinition Entity = null;
                    PropertyDefinition Property = null;
                    // MissingPicklists is nested as entity key, then property key, then the
                    // missing values. It yields one row per missing value, labelled with the
                    // entity and property descriptions from the configuration model.
                    foreach (var EntityKey in _options.ImportPreparationResult.MissingPicklists.Keys)
                    {
                        Entity = IOC.ServiceLocator.CPM.Model.GetEntity(EntityKey);

                        foreach (var PropertyKey in _options.ImportPreparationResult.MissingPicklists[EntityKey].Keys)
                        {
                            Property = IOC.ServiceLocator.CPM.Model.GetProperty(Entity, PropertyKey);

                            foreach (var Item in _options.ImportPreparationResult.MissingPicklists[EntityKey][PropertyKey])
                            {
                                ImportPlanTable.Rows.Add(new object[] { Entity.Description, Property.Description, Item });
                            }
                        }
                    }
                }
                else if (_options.ImportPreparationResult.ValidationErrors != null && _options.ImportPreparationResult.ValidationErrors.Keys.Count > 0)
                {
                    CanCancel = true;
                    CanContinue = false;
                    CanNavigate = false;

                    MissingPickLists = true;
                    PlanGenerated = false;
                    Message = ImportWizard.ImportValidationErrorsMessage;

                    ImportPlanTable.Columns.Add(ImportWizard.ImportPlanColumnTable, typeof(string));
                    ImportPlanTable.Columns.Add(ImportWizard.ImportPlanColumnEntry, typeof(string));
                    ImportPlanTable.Columns.Add("Value", typeof(string));
                    // Tuples compare by their three items, so the set removes identical entity,
                    // message and value rows that repeat under different value IDs.
                    var ErrorSummary = new HashSet<Tuple<string, string, string>>();
                    Tuple<string, string, string> Error = null;
                    foreach (var entityKey in _options.ImportPreparationResult.ValidationErrors.Keys)
                    {
                        foreach (var valueID in _options.ImportPreparationResult.ValidationErrors[entityKey].Keys)
                        {
                            foreach (var valueError in _options.ImportPreparationResult.ValidationErrors[entityKey][valueID])
                            {
                                // A null error value is shown as an empty string so that it still
                                // forms a comparable tuple.
                                Error = Tuple.Create<string, string, string>(
                                    IOC.ServiceLocator.CPM.Model.GetEntity(entityKey).Description,
                                    valueError.Message,
                                    valueError.Value != null ? valueError.Value.ToString() : string.Empty);

                                if (!ErrorSummary.Contains(Error))
                                {
                                    ErrorSummary.Add(Error);

                                    ImportPlanTable.Rows.Add(new object[]
                                    {
                                        Error.Item1,
                                        Error.Item2,
                                        Error.Item3
                                    });
                                }
                            }
                        }
                    }
                }
                else
                {
                    MissingPickLists = false;
                    PlanGenerated = true;
                    Message = ImportWizard.ImportPlanGeneratedPlan;
                    CanCancel = true;
                    CanContinue = true;
                    CanNavigate = true;
                    ImportPlanTable.Columns.Add(ImportWizard.ImportPlanColumnTable, typeof(string));
                    ImportPlanTable.Columns.Add(ImportWizard.ImportPlanColumnNew, typeof(int));
                    ImportPlanTable.Columns.Add(ImportWizard.ImportPlanColumnUpdates, typeof(int));
                    ImportPlanTable.Columns.Add(ImportWizard.ImportPlanColumnUnaffected, typeof(int));

                    // Each entity key maps to a list whose positions are [new, updates,
                    // unaffected]. The later loops must keep this order by filling any gap with a
                    // 0.
                    foreach (var NewItemKey in _options.ImportPreparationResult.NewItems.Keys)
                    {
                        NewItems.Add(NewItemKey, new List<int>());
                        NewItems[NewItemKey].Add(_options.ImportPreparationResult.NewItems[NewItemKey].Count);
                    }

                    foreach (var UpdateKey in _options.ImportPreparationResult.ToUpdateItems.Keys)
                    {
                        if (!NewItems.ContainsKey(UpdateKey))
                        {
                            NewItems[UpdateKey] = new List<int>();
                            NewItems[UpdateKey].Add(0);
                        }
                        // ToUpdateItems values are dictionaries, so the update count is their key
                        // count.
                        NewItems[UpdateKey].Add(_options.ImportPreparationResult.ToUpdateItems[UpdateKey].Keys.Count);
                    }

                    foreach (var UnaffectedKey in _options.ImportPreparationResult.UnaffectedCounts.Keys)
                    {
                        // An entity found only in unaffected counts gets zeros for both new and
                        // updates. For example, an entity with 5 unaffected records becomes [0, 0,
                        // 5].
                        if (!NewItems.ContainsKey(UnaffectedKey))
                        {
                            NewItems[UnaffectedKey] = new List<int>();
                            NewItems[UnaffectedKey].Add(0);
                            NewItems[UnaffectedKey].Add(0);
                        }
                        else if (NewItems[UnaffectedKey].Count == 1)
                        {
                            NewItems[UnaffectedKey].Add(0);
                        }
                        NewItems[UnaffectedKey].Add(_options.ImportPreparationResult.UnaffectedCounts[UnaffectedKey]);
                    }

                    // Padding guarantees that indices 0 to 2 exist for the row below. For example,
                    // 3 new and 2 updates with no unaffected count becomes [3, 2, 0, 0].
                    foreach (var Key in NewItems.Keys)
                    {
                        while (NewItems[Key].Count < 4)
                        {
                            NewItems[Key].Add(0);
                        }
                    }
                }

                // This loop is shared by all branches. In the two failure branches NewItems stays
                // empty, so it adds no rows there.
                foreach (var Key in NewItems.Keys)
                {
                    ImportPlanTable.Rows.Add(new object[] {
                        IOC.ServiceLocator.CPM.Model.GetEntity(Key).Description,
                        NewItems[Key][0],
                        NewItems[Key][1],
                        NewItems[Key][2]
                    });
                }

                // Continue stays enabled only if the plan has at least one row. A successful
                // preparation that touches no entities therefore still blocks continuing, while
                // the failure branches are already false.
                CanContinue = CanContinue && ImportPlanTable.Rows.Count > 0;
            }
        }
        #endregion
    }
}
