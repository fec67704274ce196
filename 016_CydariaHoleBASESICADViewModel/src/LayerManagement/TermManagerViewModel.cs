/*
 * Loads the object and element layer-naming terms into a list of TermViewModel for a modal editing
 * dialog, saves the edited ones and then closes. The first read of Terms starts the async Refresh,
 * which fetches both term groups and the layer naming settings, names each term from the Terms
 * resource set, sorts each group by display name and passes the settings to DocumentManager. Each
 * TermViewModel calls back into HasChanges when its value changes, and that flag gates
 * SaveCommand. Save sends only the modified terms, reloads the settings and sets Finished on
 * success, while CancelCommand sets Finished directly.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HoleBASESI_CAD.Resources.UI.Layers;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Cydaria.HoleBASESI_CAD.ViewModel.LayerManagement
{
    public class TermManagerViewModel : HBViewModel, Common.IModalViewModel
    {
        private ResourceManager _resourceManager;
        private bool _hasChanges;
        private bool _isBusy;
        private bool _finished;
        private bool _saved;
        private IEnumerable<TermViewModel> _terms;

        #region Properties

        public bool IsBusy
        {
            get { return this._isBusy; }
            set { this._isBusy = value; this.RaisePropertyChanged("IsBusy"); }
        }

        public bool Finished
        {
            get { return _finished; }
            set
            {
                if (_finished != value)
                {
                    _finished = value;
                    RaisePropertyChanged("Finished");
                }
            }
        }

        public bool Saved
        {
            get { return _saved; }
        }

        public IEnumerable<TermViewModel> Terms
        {
            // The empty sequence is stored before Refresh runs, so later reads do not start a
            // second refresh while loading is pending. The loaded list arrives later through the
            // setter, which raises the change notification.
            get { if (_terms == null) { _terms = Enumerable.Empty<TermViewModel>(); Refresh(); } return _terms; }
            set { _terms = value; RaisePropertyChanged("Terms"); }
        }

        #endregion

        #region Commands

        private RelayCommand _saveCommand;
        public RelayCommand SaveCommand { get { return _saveCommand ?? (_saveCommand = new RelayCommand(Save, CanSave)); } }

        private RelayCommand _cancelCommand;
        public RelayCommand CancelCommand { get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(() => Finished = true)); } }

        #endregion

        private bool _setSynchronisationContext = true;
        /// <summary>
        /// When the flag is true, Refresh installs a DispatcherSynchronizationContext on the
        /// calling thread. When it is false, whatever context is current stays in place.
        /// </summary>
        public TermManagerViewModel(bool setSynchronizationContext = true)
        {
            _setSynchronisationContext = setSynchronizationContext;
        }

        #region Handlers

        private async void Refresh()
        {
            _resourceManager = new ResourceManager(typeof(Terms));

            if (_setSynchronisationContext)
            {
                // With a dispatcher context in place, code after each await resumes on the
                // dispatcher thread, where the property notifications and the message box are
                // raised.
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
            }

            IsBusy = true;

            List<TermViewModel> termVMs = new List<TermViewModel>();

            // All three tasks start before the first await, so they run concurrently. Each one is
            // then awaited in its own try block, so one failure does not stop the others.
            Task<IEnumerable<CivilObjectTerm>> civilObjectTermsTask = LayerNamingManager.GetTermsAsync<CivilObjectTerm>();
            Task<IEnumerable<CivilElementTerm>> elementTermTask = LayerNamingManager.GetTermsAsync<CivilElementTerm>();
            Task<LayerNamingSettings> layerNamingSettingsTask = LayerNamingManager.GetGeotechnicalLayerSettingsAsync();

            bool retrievingError = false;

            IEnumerable<CivilObjectTerm> objectTerms = null;
            try
            {
                objectTerms = await civilObjectTermsTask;
            }
            catch (Exception e)
            {
                retrievingError = true;
                Log.Error("Error retrieving object terms asynchronously: ", e);
            }

            // If retrieval failed, objectTerms stays null and the object group is left out of the
            // list.
            if (objectTerms != null)
            {
                foreach (var objectTerm in objectTerms)
                {
                    // HasChanges is passed as the callback, so every edit recomputes the dialog's
                    // change flag.
                    termVMs.Add(new TermViewModel(TermType.Object, objectTerm, GetDisplayName(objectTerm.ObjectName.ToString()), HasChanges));
                }
                // At this point the list holds only object terms, so sorting the whole list sorts
                // that group.
                termVMs.Sort(new TermsViewModelComparer());
            }

            IEnumerable<CivilElementTerm> elementTerms = null;
            try
            {
                elementTerms = await elementTermTask;
            }
            catch (Exception e)
            {
                retrievingError = true;
                Log.Error("Error retrieving element terms asynchronously: ", e);
            }

            if (elementTerms != null)
            {
                int currentCount = termVMs.Count;
                foreach (var elementTerm in elementTerms)
                {
                    termVMs.Add(new TermViewModel(TermType.Element, elementTerm, GetDisplayName(elementTerm.ElementName.ToString()), HasChanges));
                }
                // Only the element range is sorted, so object terms stay first and each group is
                // alphabetical. For example, with 3 object terms and 4 element terms, the sort
                // covers indices 3 to 6.
                termVMs.Sort(currentCount, elementTerms.Count(), new TermsViewModelComparer());
            }

            try
            {
                var layerNamingSettings = await layerNamingSettingsTask;
                DocumentManager.SetLayerNamingSettings(layerNamingSettings);
            }
            catch (Exception e)
            {
                // A settings failure is only logged; it does not set retrievingError, so no
                // message is shown for it.
                Log.Error("Failed to retrieve layer naming settings async", e);
            }

            IsBusy = false;
            Terms = termVMs;
            if (retrievingError)
            {
                Interactions.ShowMessage(null, Cydaria.HoleBASESI_CAD.Resources.UI.Layers.Terms.UnableToRetrieveMessage, MessageType.Information);
            }
        }

        private async void Save()
        {
            IsBusy = true;

            // Only modified terms are sent, taking their Source objects, which already hold the
            // edited values.
            List<CivilTerm> updatedTerms = new List<CivilTerm>();
            foreach (var term in Terms)
            {
                if(term.IsModified)
                {
                    updatedTerms.Add(term.Source);
                }
            }

            // If SaveTermsAsync throws or returns false, _saved stays false, the message is shown
            // and the dialog stays open. If only the later settings reload throws, _saved is
            // already true and the dialog still closes.
            _saved = false;
            try
            {
                _saved = await LayerNamingManager.SaveTermsAsync(updatedTerms);
                var layerNamingSettings = await LayerNamingManager.GetGeotechnicalLayerSettingsAsync();
                DocumentManager.SetLayerNamingSettings(layerNamingSettings);
            }
            catch (Exception e)
            {
                Log.Error("Error updating geotechnical civil terms asynchronously: ", e);
            }

            IsBusy = false;

            if (!_saved)
            {
                Interactions.ShowMessage(null, Cydaria.HoleBASESI_CAD.Resources.UI.Layers.Terms.UnableToSaveMessage, MessageType.Information);
            }

            Finished = _saved;
        }

        private bool CanSave()
        {
            return _hasChanges;
        }

        private void HasChanges()
        {
            // The flag is recomputed over every term, so reverting an edit back to its original
            // value clears it again.
            _hasChanges = Terms.Any(x => x.IsModified);
        }

        #endregion

        #region NotMVVM

        /// <summary>
        /// The term name is used as the resource key. The raw name is returned when there is no
        /// resource manager or when the resource value is missing or blank.
        /// </summary>
        private string GetDisplayName(string term)
        {
            string displayValue = null;
            if (_resourceManager != null)
            {
                displayValue = _resourceManager.GetString(term);
            }

            if (!string.IsNullOrWhiteSpace(displayValue))
            {
                return displayValue;
            }
            return term;
        }

        #endregion
    }

    public class TermsViewModelComparer : IComparer<TermViewModel>
    {
        public int Compare(TermViewModel x, TermViewModel y)
        {
            // This uses the culture-sensitive string CompareTo on the display names, not on the
            // term values.
            return x.Name.CompareTo(y.Name);
        }
    }
}
