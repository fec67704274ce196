using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.LayerManagement
{
    /// <summary>
    /// Wraps one term for editing and tracks whether its value differs from the value it had when
    /// loaded.
    /// </summary>
    public class TermViewModel : HBViewModel
    {
        private Action _reEvaluateParentForChanges;
        private string _originalTerm;
        private CivilTerm _source;
        private TermType _type;
        private string _name;

        #region Properties

        public CivilTerm Source { get { return _source; } }

        /// <summary>
        /// The type of term, i.e. whether it is an object or element term.
        /// </summary>
        public TermType Type { get { return _type; } }

        /// <summary>
        /// The name of the term, e.g. FOUNDATION, EARTHWORKS.
        /// </summary>
        public string Name { get { return _name; } }
        
        /// <summary>
        /// Value of the term.
        /// </summary>
        public string Term
        {
            get { return _source.Term; }
            set
            {
                if(this._source.Term != value)
                {
                    // Writes straight into the source term, so the edit is kept in that object
                    // even if it is never saved.
                    this._source.Term = value;
                    this.RaisePropertyChanged("Term");
                    // Compared against the value captured at construction, so typing the original
                    // value back clears the modified flag.
                    this.IsModified = HasBeenModified();
                    // Must run after IsModified is updated, since the parent reads every term's
                    // IsModified to decide whether Save is enabled.
                    this._reEvaluateParentForChanges.Invoke();
                }
            }
        }

        /// <summary>
        /// Indicates whether the term has been modified.
        /// </summary>
        public bool IsModified { get; set; }

        #endregion

        public TermViewModel(TermType type, CivilTerm civilTerm, string displayName, Action reEvaluateParentForChanges)
        {
            _type = type;
            _name = displayName;
            _source = civilTerm;
            // Captured once; a null term here would make HasBeenModified throw on the first edit.
            _originalTerm = _source.Term;
            _reEvaluateParentForChanges = reEvaluateParentForChanges;
        }

        private bool HasBeenModified()
        {
            return !_originalTerm.Equals(_source.Term);
        }
    }
}
