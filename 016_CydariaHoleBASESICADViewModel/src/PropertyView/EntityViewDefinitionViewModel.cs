/*
 * Holds what a row view model and its property view models share for one entity view definition.
 * At construction it asks the model manager for the identifier property definition and whether the
 * entity is location-aware and document-aware, and it caches the answers. Subclasses supply the
 * property view models, the row currently being edited and the search definition;
 * DynamicModelViewModel reads all three when loading and editing rows. Disposing switches
 * IsEditing off.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;

namespace Cydaria.HoleBASESI_CAD.ViewModel.PropertyView
{
    public abstract class EntityViewDefinitionViewModel<T> : HBViewModel, IDisposable where T : DynamicModelViewModel<T>
    {
        #region Private Fields

        private bool _hasDocuments;
        private readonly IEntityViewDefinition _iEntityViewDefinition;
        private readonly IPropertyDefinition _identifierPropertyDefinition;
        private bool _isEditing;
        private bool _isDocumentAware;
        private bool _isLocationAware;

        #endregion Private Fields

        #region Protected Constructors

        protected EntityViewDefinitionViewModel(IEntityViewDefinition iEntityViewDefinition)
        {
            // These lookups run once, so their results are fixed for the life of the instance.
            _identifierPropertyDefinition = ServiceLocator.Manager.Model.GetIdentifierPropertyDefinition(iEntityViewDefinition);
            _iEntityViewDefinition = iEntityViewDefinition;
            _isLocationAware = ServiceLocator.Manager.Model.IsLocationAware(iEntityViewDefinition);
            _isDocumentAware = ServiceLocator.Manager.Model.IsDocumentAware(iEntityViewDefinition);
        }

        #endregion Protected Constructors

        #region Public Properties

        public bool HasDocuments
        {
            get { return _hasDocuments; }
            protected set { OnPropertyChanged(() => HasDocuments, ref _hasDocuments, value); }
        }

        public IEntityViewDefinition IEntityViewDefinition => _iEntityViewDefinition;

        public IPropertyDefinition IdentifierPropertyDefinition => _identifierPropertyDefinition;

        public bool IsEditing
        {
            get { return _isEditing; }
            protected set
            {
                // The hook runs only when OnPropertyChanged reports that the value changed.
                if(OnPropertyChanged(() => IsEditing, ref _isEditing, value))
                    OnIsEditingChanged();
            }
        }

        public bool IsDocumentAware
        {
            get { return _isDocumentAware; }
            private set { OnPropertyChanged(() => IsDocumentAware, ref _isDocumentAware, value); }
        }

        public bool IsLocationAware
        {
            get { return _isLocationAware; }
            private set { OnPropertyChanged(() => IsLocationAware, ref _isLocationAware, value); }
        }

        /// <summary>
        /// DynamicModelViewModel enumerates this on every GetValue and SetValue, and in Copy, so it
        /// is walked repeatedly.
        /// </summary>
        public abstract IEnumerable<PropertyViewDefinitionViewModel<T>> IPropertyViewDefinitionViewModels { get; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// FilteredReferences treats a null result as no row being edited and then applies no
        /// filter.
        /// </summary>
        public abstract DynamicModelViewModel<T> GetCurrentEditItem();

        /// <summary>
        /// Gets the <see cref="SearchDefinition" /> for this entity view definition.
        /// </summary>
        /// <returns></returns>
        public abstract SearchDefinition GetSearchDefinition();

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Switching IsEditing off fires OnIsEditingChanged, so subclasses can undo edit state on
        /// dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            IsEditing = false;
        }

        /// <summary>
        /// Called only when IsEditing actually changes value.
        /// </summary>
        protected virtual void OnIsEditingChanged()
        {
            // Intentionally blank, intended for subclass overrides.
        }

        #endregion Protected Methods
    }
}
