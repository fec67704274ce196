/*
 * Describes one property of an entity view for the UI: metadata is read once from the model
 * manager and exposed through read-only properties, and the list of reference values the property
 * can take is loaded separately. Refresh loads that list on a thread-pool task and applies it on
 * the captured synchronization context; the token source marks a load in progress and is cancelled
 * on dispose. FilteredReferences narrows the list for the row being edited using the values of the
 * other key parent properties, so a choice in one column can restrict the choices in another.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Model;

namespace Cydaria.HoleBASESI_CAD.ViewModel.PropertyView
{
    public abstract class PropertyViewDefinitionViewModel<T> : HBViewModel where T : DynamicModelViewModel<T>
    {
        #region Private Fields

        private CancellationTokenSource _cancellationTokenSource;
        private readonly EntityViewDefinitionViewModel<T> _entityViewDefinitionViewModel;
        private readonly IPropertyViewDefinition _iPropertyViewDefinition;
        private readonly PropertyDefinitionMetadata _propertyDefinitionMetadata;
        private bool _isEnabled;
        private readonly bool _isParent;
        private bool _isReadOnly;
        private PropertyDefinitionDereferences _references;

        #endregion Private Fields

        #region Public Constructors

        public PropertyViewDefinitionViewModel(EntityViewDefinitionViewModel<T> entityViewDefinitionViewModel, IPropertyViewDefinition iPropertyViewDefinition)
        {
            _entityViewDefinitionViewModel = entityViewDefinitionViewModel;
            _iPropertyViewDefinition = iPropertyViewDefinition;
            _isEnabled = true;
            // Computed once from the configuration pack model and used by FilteredReferences to
            // pick the properties to filter on.
            _isParent = ServiceLocator.CPM.Model.IsAncestorOf(iPropertyViewDefinition, entityViewDefinitionViewModel.IEntityViewDefinition, false, true);
            _propertyDefinitionMetadata = ServiceLocator.Manager.Model.GetPropertyDefinitionMetadata(iPropertyViewDefinition);
            // Read-only when either the view definition or the metadata says so; the setter can
            // change this later.
            _isReadOnly = iPropertyViewDefinition.IsReadonly || _propertyDefinitionMetadata.IsReadOnly;
            // Starts loading the reference list as soon as the instance is built.
            Refresh();
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// This alias is the dictionary key used by DynamicModelViewModel.
        /// </summary>
        public string Alias => _propertyDefinitionMetadata.Alias;

        public abstract string Group { get; }

        public DataType DataType => _propertyDefinitionMetadata.DataType;

        public string Description => _propertyDefinitionMetadata.Description;

        public string DisplayFormat => _propertyDefinitionMetadata.DisplayFormat;

        public string DisplayFormatRaw => _propertyDefinitionMetadata.DisplayFormatRaw;

        /// <summary>
        /// Falls back to None when the metadata gives no display type.
        /// </summary>
        public DisplayType DisplayType => _propertyDefinitionMetadata.DisplayType ?? DisplayType.None;

        /// <summary>
        /// Computed on every read with a fresh call to the model manager. For the row being edited,
        /// each other key parent property with a non-null value adds an equality filter, and all
        /// filters are ANDed: if A = 5 and B is null, only A = 5 is applied. With no edit row the
        /// filter is null, and a null result falls back to the cached list.
        /// </summary>
        public PropertyDefinitionDereferences FilteredReferences
        {
            get
            {
                FilterGroup filterGroup = null;
                var dynamicModelViewModel = _entityViewDefinitionViewModel.GetCurrentEditItem();

                if(dynamicModelViewModel != null)
                {
                    // create FilterGroup so we return a subset of the filterd references (if any)
                    // this is related to cascading references
                    filterGroup = new FilterGroup { And = true };
                    foreach(var propertyViewDefinitionViewModel in _entityViewDefinitionViewModel.IPropertyViewDefinitionViewModels)
                    {
                        if(propertyViewDefinitionViewModel != this && propertyViewDefinitionViewModel.IsKey && propertyViewDefinitionViewModel.IsParent)
                        {
                            var value = dynamicModelViewModel.GetValue(propertyViewDefinitionViewModel);

                            if(value != null)
                            {
                                filterGroup.Filters.Add(new Filter(propertyViewDefinitionViewModel.IPropertyViewDefinition, Operator.Equals, value));
                            }
                        }
                    }
                }

                return ServiceLocator.Manager.Model.GetPropertyDefinitionDereferences(_iPropertyViewDefinition, filterGroup) ?? _references;
            }
        }

        public IPropertyViewDefinition IPropertyViewDefinition => _iPropertyViewDefinition;

        public string Header => _iPropertyViewDefinition.Header;

        public bool IsActive => _propertyDefinitionMetadata.IsActive;

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { OnPropertyChanged(() => IsEnabled, ref _isEnabled, value); }
        }

        public bool IsKey => _propertyDefinitionMetadata.IsKeyColumn;

        public bool IsNullable => _propertyDefinitionMetadata.IsNullable;

        public bool IsParent => _isParent;

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { OnPropertyChanged(() => IsReadOnly, ref _isReadOnly, value); }
        }

        public int? Length => _propertyDefinitionMetadata.Length;

        public object Maximum => _propertyDefinitionMetadata.Maximum;

        public object Minimum => _propertyDefinitionMetadata.Minimum;

        public int? Precision => _propertyDefinitionMetadata.Precision;

        public PropertyDefinitionDereferences References
        {
            get { return _references; }
            private set
            {
                // FilteredReferences falls back to this list, so its listeners are told as well.
                if(OnPropertyChanged(() => References, ref _references, value))
                    RaisePropertyChanged(() => FilteredReferences);
            }
        }

        /// <summary>
        /// Scale maps to the metadata's decimal places.
        /// </summary>
        public int? Scale => _propertyDefinitionMetadata.DecimalPlaces;

        public Type Type => _propertyDefinitionMetadata.Type;

        public string Unit => _propertyDefinitionMetadata.Unit;

        public string UnitDescription => _propertyDefinitionMetadata.UnitDescription;

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Used both by dispose and after a load ends; the null check makes a second call a no-op,
        /// and the null state lets Refresh start a new load.
        /// </summary>
        private void CancelRefresh()
        {
            if(_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            CancelRefresh();
        }

        /// <summary>
        /// Gets the display value from <paramref name="dynamicModelViewModel"/> using the <see cref="DisplayFormat"/>.
        /// </summary>
        /// <param name="dynamicModelViewModel"></param>
        /// <returns></returns>
        public string GetDisplayValue(DynamicModelViewModel<T> dynamicModelViewModel)
        {
            // A reference label is used only when the value is in the list and the list has more
            // than one entry; otherwise the raw value goes through DisplayFormat, so "{0:0.00}"
            // with 1.5 gives "1.50".
            string displayValue;

            var value = dynamicModelViewModel.GetValue(this);

            if(_references != null && _references.Contains(value) && _references.Count > 1)
                displayValue = _references[value].Value;
            else
                displayValue = string.Format(DisplayFormat, value);

            return displayValue;
        }

        public void Refresh()
        {
            // Ignored while a load is outstanding, because the token source stays set until
            // RefreshComplete or dispose clears it.
            if(_cancellationTokenSource == null)
            {
                _cancellationTokenSource = new CancellationTokenSource();

                var refreshParameter = new RefreshParameter
                {
                    CancellationToken = _cancellationTokenSource.Token,
                    IPropertyViewDefinition = _iPropertyViewDefinition
                };

                // The continuation runs on the caller's synchronization context when there is one,
                // otherwise on the current scheduler; because it takes the token, it may not run
                // at all once cancelled, and the cancelling CancelRefresh has already cleared the
                // source by then.
                Task.Factory
                    .StartNew(RefreshAsync, refreshParameter, refreshParameter.CancellationToken, TaskCreationOptions.None, TaskScheduler.Default)
                    .ContinueWith(RefreshComplete, refreshParameter.CancellationToken, TaskContinuationOptions.None, SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Current);
            }
        }

        /// <summary>
        /// Static, so the work on the thread pool touches only the parameter object; cancellation
        /// is checked before and after the manager call, but the call itself is not interrupted.
        /// </summary>
        private static RefreshParameter RefreshAsync(object state)
        {
            var refreshParameter = state as RefreshParameter;

            refreshParameter.CancellationToken.ThrowIfCancellationRequested();

            refreshParameter.References = ServiceLocator.Manager.Model.GetPropertyDefinitionDereferences(refreshParameter.IPropertyViewDefinition);

            refreshParameter.CancellationToken.ThrowIfCancellationRequested();

            return refreshParameter;
        }

        private void RefreshComplete(Task<RefreshParameter> task)
        {
            // A failed load is logged and the existing References are kept.
            if(task.IsFaulted)
                Log.Error("GridColumnViewModel RefreshComplete", task.Exception);
            else if(task.IsCanceled == false)
            {
                var refreshParameter = task.Result;

                References = refreshParameter.References;
            }

            // Releases the token source after any outcome, which allows the next Refresh.
            CancelRefresh();
        }

        #endregion Private Methods

        /// <summary>
        /// Carries the token and the definition into the background work and the loaded list back
        /// out.
        /// </summary>
        private sealed class RefreshParameter
        {
            #region Public Fields

            public CancellationToken CancellationToken;
            public IPropertyViewDefinition IPropertyViewDefinition;
            public PropertyDefinitionDereferences References;

            #endregion Public Fields
        }
    }
}
