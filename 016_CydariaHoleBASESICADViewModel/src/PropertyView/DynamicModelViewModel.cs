/*
 * Wraps one entity row as a dynamic object whose members are read and written through a dictionary
 * keyed by property alias, with the identifier alias held apart as a nullable Guid. BeginEdit
 * fetches a DynamicModel from the model manager. While that model is held, each SetValue pushes
 * the change into it through UpdateModel, which then reads every entity property back so derived
 * values reach the dictionary. EndEdit starts an asynchronous Save when there are changes, and
 * otherwise closes the edit unless errors are showing. CancelEdit restores the snapshot taken by
 * BeginEdit, and validation results are exposed through INotifyDataErrorInfo either per property
 * or as one entity-level list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Model;

namespace Cydaria.HoleBASESI_CAD.ViewModel.PropertyView
{
    /// <summary>
    /// The self-referencing constraint types the entity and property definition view models to the
    /// concrete subclass, so a property descriptor can cast its component back to T.
    /// </summary>
    public abstract class DynamicModelViewModel<T> : DynamicObject, IEditableObject, INotifyDataErrorInfo, INotifyPropertyChanged where T : DynamicModelViewModel<T>
    {
        #region Private Fields

        /// <summary>
        /// Re-entrancy guard for UpdateModel: its read-back calls SetValue, which calls UpdateModel
        /// again, and the guard turns those inner calls into no-ops.
        /// </summary>
        private bool _allowValidate;
        /// <summary>
        /// Non-null only between BeginEdit and the end of the edit; while it is set, SetValue
        /// forwards changes to the model.
        /// </summary>
        private DynamicModel _dynamicModel;
        /// <summary>
        /// Alias of the identifier property; GetValue and SetValue route this alias to _id instead
        /// of _properties, so it never appears as a dictionary key.
        /// </summary>
        private readonly string _identifierProperty;
        private readonly EntityViewDefinitionViewModel<T> _entityViewDefinitionViewModel;
        /// <summary>
        /// Shallow copy of _properties taken by BeginEdit and restored by CancelEdit; null means
        /// there is nothing to restore.
        /// </summary>
        private Dictionary<string, object> _oldProperties;
        /// <summary>
        /// Filled lazily by the first UpdateModel that runs, then reused.
        /// </summary>
        private ICollection<string> _parentAliases;
        /// <summary>
        /// Values keyed by alias; a property typed as TimeSpan is stored as a long count of whole
        /// milliseconds.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Chooses between per-property and entity-level error reporting in GetErrors.
        /// </summary>
        private readonly bool _providePropertyLevelErrors;
        private bool _hasErrors;
        private Guid? _id;
        private ValidationErrors _validationErrors;

        #endregion Private Fields

        #region Protected Constructors

        protected DynamicModelViewModel(EntityViewDefinitionViewModel<T> entityViewDefinitionViewModel, AuditDescription auditDescription, bool providePropertyLevelErrors)
        {
            _entityViewDefinitionViewModel = entityViewDefinitionViewModel;
            // The identifier alias is resolved once here, so the identifier property is fixed for
            // the life of the instance.
            _identifierProperty = ServiceLocator.Manager.Model.GetAlias(entityViewDefinitionViewModel.IdentifierPropertyDefinition);
            // Starts true so that the first UpdateModel is allowed to run.
            _allowValidate = true;
            _properties = new Dictionary<string, object>();
            _providePropertyLevelErrors = providePropertyLevelErrors;
            AuditDescription = auditDescription;
        }

        #endregion Protected Constructors

        #region Public Properties

        public bool HasErrors
        {
            get { return _hasErrors; }
            private set
            {
                if(_hasErrors != value)
                {
                    _hasErrors = value;
                    OnPropertyChanged("HasErrors");
                }
            }
        }

        public Guid? Id
        {
            get { return _id; }
            private set
            {
                if(_id != value)
                {
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        public ValidationErrors ValidationErrors
        {
            get { return _validationErrors; }
            private set
            {
                if(_validationErrors != value)
                {
                    _validationErrors = value;
                    OnPropertyChanged("ValidationErrors");
                    // HasErrors is recomputed before ErrorsChanged is raised, so handlers see the
                    // new flag.
                    OnValidationErrorsChanged();
                }
            }
        }

        /// <summary>
        /// While true, neither EndEdit nor Save saves, even when there are changes.
        /// </summary>
        public bool IsCancelling { get; set; }

        /// <summary>
        /// Set by the first SetValue that changes a value; cleared by CancelEdit or by a save that
        /// returns no validation errors.
        /// </summary>
        public bool HasChanges { get; private set; }

        public AuditDescription AuditDescription { get; set; }

        /// <summary>
        /// When Secondary, UpdateModel converts values read back from the model through the
        /// matching converter in UnitValueConvertersByAlias; both values are also passed to
        /// Populate.
        /// </summary>
        public UnitsMode UnitsMode { get; set; }

        public Dictionary<string, UnitValueConverter> UnitValueConvertersByAlias { get; set; }

        #endregion Public Properties

        #region Public Events

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events

        #region Public Methods

        /// <summary>
        /// The snapshot copies the dictionary but not the values in it, so mutable values are
        /// shared with the snapshot.
        /// </summary>
        public void BeginEdit()
        {
            _oldProperties = new Dictionary<string, object>(_properties);

            // With no Id yet the model handed back is treated as new, and its values, such as
            // defaults, are copied in straight away by UpdateModel without a property name; for a
            // row that has an Id no read-back happens here.
            var updating = !_id.HasValue;
            _dynamicModel = ServiceLocator.Manager.Model.GetDynamicModel(_entityViewDefinitionViewModel.IEntityViewDefinition, _id,
                _entityViewDefinitionViewModel.GetSearchDefinition());
            // The model's Id replaces the view model's, so a new row gets its identifier at this
            // point.
            Id = _dynamicModel.Id;

            if(updating)
                UpdateModel();
        }

        /// <summary>
        /// Does nothing unless an edit is open, so calling it twice is harmless.
        /// </summary>
        public void CancelEdit()
        {
            if(_dynamicModel != null)
            {
                if(_oldProperties != null)
                {
                    // Restoring through SetValue raises PropertyChanged and, because _dynamicModel
                    // is still set, also pushes each old value into the model; HasChanges is reset
                    // below because these calls set it.
                    foreach(var oldProperty in _oldProperties)
                    {
                        SetValue(oldProperty.Key, oldProperty.Value);
                    }

                    // The keys are copied because entries are removed inside the loop; aliases
                    // that were added during the edit are removed and announced so bindings show
                    // no value for them.
                    foreach(var key in new List<string>(_properties.Keys))
                    {
                        if(_oldProperties.ContainsKey(key) == false)
                        {
                            _properties.Remove(key);
                            OnPropertyChanged(key);
                        }
                    }

                    _oldProperties = null;
                }

                ValidationErrors = null;
                // Clearing the model ends the edit, so later SetValue calls change only the
                // dictionary.
                _dynamicModel = null;
                HasChanges = false;
            }
        }

        /// <summary>
        /// Copies only properties without a default value, so defaulted properties keep their own
        /// value; each copy goes through SetValue and counts as a change.
        /// </summary>
        public void Copy(DynamicModelViewModel<T> dynamicModelViewModel)
        {
            foreach(var propertyViewDefinitionViewModel in _entityViewDefinitionViewModel.IPropertyViewDefinitionViewModels)
            {
                if(propertyViewDefinitionViewModel.IPropertyViewDefinition.DefaultValue == null)
                {
                    var value = dynamicModelViewModel.GetValue(propertyViewDefinitionViewModel);
                    SetValue(propertyViewDefinitionViewModel, value);
                }
            }
        }

        /// <summary>
        /// Save is async void and is not awaited. When a save is started, Save closes the edit once
        /// its validation result has come back without errors.
        /// </summary>
        public void EndEdit()
        {
            // A row with no changes is closed only when it has no errors, so a row whose errors
            // are being shown stays in edit.
            if(HasChanges && IsCancelling == false)
                Save();
            else if(_hasErrors == false)
            {
                // Dropping the snapshot first makes CancelEdit close the edit while keeping the
                // current values instead of restoring the old ones.
                _oldProperties = null;
                CancelEdit();
            }
        }

        public override bool Equals(object obj)
        {
            var dynamicModelViewModel = obj as DynamicModelViewModel<T>;
            // Identity is the Id alone, so two rows that both have no Id compare equal.
            return dynamicModelViewModel != null && _id.Equals(dynamicModelViewModel._id);
        }

        public IEnumerable<ValidationError> GetErrors(PropertyViewDefinitionViewModel<T> propertyViewDefinitionViewModel)
        {
            return GetErrors(propertyViewDefinitionViewModel.IPropertyViewDefinition.PropertyName);
        }

        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return GetErrors(propertyName);
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        public object GetValue(PropertyViewDefinitionViewModel<T> propertyViewDefinitionViewModel)
        {
            return GetValue(propertyViewDefinitionViewModel.Alias);
        }

        public object GetValue(IPropertyDefinition iPropertyDefinition)
        {
            return GetValue(ServiceLocator.Manager.Model.GetAlias(iPropertyDefinition));
        }

        /// <summary>
        /// A missing alias yields null; for a TimeSpan property the stored milliseconds are turned
        /// back into a TimeSpan, so 90000 becomes 90000 × 10000 ticks, which is 1 minute 30
        /// seconds.
        /// </summary>
        public object GetValue(string property)
        {
            object value = null;

            if(_identifierProperty.Equals(property))
                value = _id;
            else if(_properties.TryGetValue(property, out value) && IsTimeSpan(property) && value is long)
                value = new TimeSpan((long) value*TimeSpan.TicksPerMillisecond);

            return value;
        }

        public PropertyDefinitionDereference GetSelectedReference(PropertyViewDefinitionViewModel<T> propertyViewDefinitionViewModel)
        {
            return GetValue(propertyViewDefinitionViewModel) as PropertyDefinitionDereference;
        }

        public void SetValue(PropertyViewDefinitionViewModel<T> propertyViewDefinitionViewModel, object value)
        {
            SetValue(propertyViewDefinitionViewModel.Alias, value);
        }

        public void SetValue(IPropertyDefinition iPropertyDefinition, object value)
        {
            SetValue(ServiceLocator.Manager.Model.GetAlias(iPropertyDefinition), value);
        }

        public void SetValue(string property, object value)
        {
            // The comparison uses GetValue's output, so setting a TimeSpan equal to the stored
            // one, or a value equal to the current one, raises nothing and does not set
            // HasChanges.
            var oldValue = GetValue(property);

            if(Equals(oldValue, value) == false)
            {
                if(_identifierProperty.Equals(property))
                    Id = (Guid) value;
                else
                {
                    if(IsTimeSpan(property) && value is TimeSpan)
                        value = ((TimeSpan) value).Ticks/TimeSpan.TicksPerMillisecond;
                    _properties[property] = value;
                }

                // Listeners are told first; UpdateModel then pushes the change and may call
                // SetValue for other aliases whose model values changed as a result.
                OnPropertyChanged(property);
                UpdateModel(property);
                if(HasChanges == false)
                    HasChanges = true;
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Always reports success, so reading an unknown member yields null instead of a binder
        /// error; sealing keeps subclasses from bypassing the dictionary.
        /// </summary>
        public sealed override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = GetValue(binder.Name);
            return true;
        }

        /// <summary>
        /// Any member name is accepted and becomes a dictionary entry through SetValue.
        /// </summary>
        public sealed override bool TrySetMember(SetMemberBinder binder, object value)
        {
            SetValue(binder.Name, value);
            return true;
        }

        /// <summary>
        /// Perform a full validation to highlight and save can take place.
        /// </summary>
        public void ValidateModel()
        {
            // Validates whatever model the current edit holds; events are raised only when the
            // returned errors object differs from the current one.
            ValidationErrors = ServiceLocator.Manager.Model.Validate(_dynamicModel);
        }

        #endregion Public Methods

        #region Protected Methods

        protected virtual void OnErrorsChanged()
        {
            // An empty property name signals an entity-level change, matching the blank-name
            // branch of GetErrors.
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(string.Empty));
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Returns null when there are no errors. In entity-level mode a blank name gets the whole
        /// collection and a named property gets null; in per-property mode a blank name gets null
        /// and a named property gets its entries from the errors indexer.
        /// </summary>
        private IEnumerable<ValidationError> GetErrors(string propertyName)
        {
            IEnumerable<ValidationError> errors = null;

            if(_hasErrors)
            {
                if(string.IsNullOrWhiteSpace(propertyName))
                {
                    if(_providePropertyLevelErrors == false)
                        errors = _validationErrors;
                }
                else if(_providePropertyLevelErrors)
                    errors = _validationErrors[propertyName];
            }

            return errors;
        }

        /// <summary>
        /// Scans every property definition on each call, and it is called from every GetValue and
        /// SetValue.
        /// </summary>
        private bool IsTimeSpan(string property)
        {
            var isTimeSpan = false;

            foreach(var propertyViewDefinitionViewModel in _entityViewDefinitionViewModel.IPropertyViewDefinitionViewModels)
            {
                if(propertyViewDefinitionViewModel.Alias == property && propertyViewDefinitionViewModel.DataType == DataType.TimeSpan)
                {
                    isTimeSpan = true;
                    break;
                }
            }

            return isTimeSpan;
        }

        private void OnValidationErrorsChanged()
        {
            // A null errors object counts as no errors.
            HasErrors = _validationErrors != null && _validationErrors.HasValidationErrors;
            OnErrorsChanged();
        }

        private async void Save()
        {
            try
            {
                // Nothing to save when no edit is open.
                if(_dynamicModel == null)
                    return;
                // Repeats the EndEdit condition, so Save does nothing when there are no changes or
                // a cancel is under way.
                if(HasChanges && IsCancelling == false)
                {
                    _dynamicModel.sysActionDesc = AuditDescription.ToString();
                    // Kept so that after the await the edit is closed only if the same model is
                    // still being edited, and not one that was cancelled or replaced meanwhile.
                    var dynamicModel = _dynamicModel;
                    ValidationErrors = await ServiceLocator.Manager.Model.Save(_dynamicModel);

                    // When there are errors, the edit stays open with HasChanges still true, so
                    // the user can correct values and call EndEdit again.
                    if(ValidationErrors.HasValidationErrors == false)
                    {
                        HasChanges = false;
                        if(_dynamicModel == dynamicModel)
                        {
                            // Dropping the snapshot makes CancelEdit keep the saved values rather
                            // than restore the old ones.
                            _oldProperties = null;
                            CancelEdit();
                        }
                    }
                }
            }
            catch(HBBaseException exception)
            {
                Log.Error(nameof(DynamicModelViewModel<T>) + " Save", exception);
                Interactions.ShowMessage("Error", "Changes have not been saved, please contact support", MessageType.Warning);
            }
        }

        private void UpdateModel(string propertyName = null)
        {
            // Runs only during an edit and not when already inside UpdateModel, which stops the
            // read-back SetValue calls from recursing.
            if(_dynamicModel != null && _allowValidate)
            {
                _allowValidate = false;

                try
                {
                    if(_parentAliases == null)
                        _parentAliases = ServiceLocator.Manager.Model.GetParentEntityColumnAliases(_entityViewDefinitionViewModel.IEntityViewDefinition);

                    // Populate runs only for a named property that is held in the dictionary; a
                    // call without a name, as from BeginEdit, only reads values back.
                    if(propertyName != null && _properties.ContainsKey(propertyName))
                    {
                        var changedProperties = new Dictionary<string, object>();
                        changedProperties.Add(propertyName, _properties[propertyName]);

                        // Changing one parent column sends every parent column held, so the model
                        // gets the whole parent key: if A and B are parent aliases and A changes,
                        // B's value is sent too when present.
                        if(_parentAliases.Contains(propertyName))
                        {
                            foreach(var parentAlias in _parentAliases)
                            {
                                if(_properties.ContainsKey(parentAlias))
                                    changedProperties[parentAlias] = _properties[parentAlias];
                            }
                        }

                        ServiceLocator.Manager.Model.Populate(_entityViewDefinitionViewModel.IEntityViewDefinition, _dynamicModel, changedProperties, UnitsMode, UnitValueConvertersByAlias);
                    }

                    // Each model property is read back, converted to secondary units if needed,
                    // and written with SetValue, which raises PropertyChanged and sets HasChanges
                    // for any value that differs, even during BeginEdit.
                    foreach(var propertyDefinition in ServiceLocator.CPM.Model.GetPropertiesForEntity(_dynamicModel))
                    {
                        var value = ServiceLocator.Manager.Model.GetValue(propertyDefinition, _dynamicModel);
                        var alias = ServiceLocator.Manager.Model.GetAlias(propertyDefinition);
                        UnitValueConverter unitValueConverter;

                        if(UnitsMode == UnitsMode.Secondary && UnitValueConvertersByAlias != null && UnitValueConvertersByAlias.TryGetValue(alias, out unitValueConverter))
                            value = unitValueConverter.ConvertToSecondaryUnits(value);

                        var currentValue = GetValue(alias);

                        if(value != currentValue)
                            SetValue(alias, value);
                    }
                }
                catch(HBBaseException exception)
                {
                    Log.Error(nameof(DynamicModelViewModel<T>) + " Validate", exception);
                    Interactions.ShowMessage("Error", "Validation failed, please contact support", MessageType.Warning);
                }
                finally
                {
                    // Re-enables updates even after a failure, so later edits still reach the
                    // model.
                    _allowValidate = true;
                }
            }
        }

        #endregion Private Methods
    }
}
