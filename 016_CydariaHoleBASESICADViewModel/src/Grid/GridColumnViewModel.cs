/*
 * Wraps one grid column definition for the property view, so the user can toggle filtering,
 * grouping, sorting and visibility for that column while the definition stays in step. Setting
 * GridColumnMode recomputes IsAvailable and IsVisible through the grid manager, using the
 * definition's Availability and Visibility flags. A user change to IsVisible flows the other way
 * and writes the current mode's bits back into the definition's Visibility. A guard flag stops the
 * mode-driven recompute from triggering that write-back. Grouping is handed to the owning
 * GridViewModel through GroupByCommand.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.Grid
{
    using System;
    using System.Linq;
    using System.Windows.Input;

    using Cydaria.HolebaseSI.Manager.IOC;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
    using Cydaria.HoleBASESI_CAD.ViewModel.PropertyView;

    public sealed class GridColumnViewModel : PropertyViewDefinitionViewModel<GridRowViewModel>
    {
        #region Fields

        private readonly GridColumnDefinition _gridColumnDefinition;
        /// <summary>
        /// True only while OnGridColumnModeChanged is recomputing, so OnIsVisibleChanged can tell a
        /// mode-driven change from a user one.
        /// </summary>
        private bool _gridColumnModeUpdating;
        private readonly GridViewModel _gridViewModel;
        private readonly ICommand _groupByCommand;
        private int _index;
        private bool _isAvailable;
        private bool _isFilterable;
        private bool _isGroupable;
        private bool _isSortable;
        private bool _isVisible;
        private GridColumnMode _gridColumnMode;

        #endregion

        #region Constructor

        public GridColumnViewModel(GridViewModel gridViewModel, GridColumnDefinition gridColumnDefinition)
            : base(gridViewModel, gridColumnDefinition)
        {
            _gridColumnDefinition = gridColumnDefinition;
            // Starting at None leaves IsAvailable and IsVisible false until GridColumnMode is
            // first assigned a different mode, because the mode handler runs only when the setter
            // reports a change.
            _gridColumnMode = GridColumnMode.None;
            _gridViewModel = gridViewModel;

            _groupByCommand = new RelayCommand(ExecutedGroupBy, CanExecuteGroupBy);

            _isFilterable = gridColumnDefinition.IsFilterable;
            _isGroupable = gridColumnDefinition.IsGroupable;
            // Gives the 1-based position of this definition among all the grid's definitions
            // sorted by Index. For example, Index values 5, 2 and 9 sort to 2, 5, 9, so the
            // definition with 9 gets 3. A definition absent from the list makes IndexOf return -1,
            // which yields 0.
            _index = Array.IndexOf(gridViewModel.IGridDefinition.GridColumnDefinitions.OrderBy(x => x.Index).ToArray(), gridColumnDefinition) + 1;
            _isSortable = gridColumnDefinition.IsSortable;
        }

        #endregion

        #region Properties

        public GridColumnDefinition GridColumnDefinition
        {
            get { return _gridColumnDefinition; }
        }

        public GridColumnMode GridColumnMode
        {
            get
            {
                return _gridColumnMode;
            }
            
            set
            {
                // OnGridColumnModeChanged runs only when the base helper reports that the value
                // actually changed.
                if (OnPropertyChanged(() => GridColumnMode, ref _gridColumnMode, value))
                {
                    OnGridColumnModeChanged();
                }
            }
        }

        public GridViewModel GridViewModel
        {
            get { return _gridViewModel; }
        }

        public override string Group
        {
            get { return _gridColumnDefinition.EntityName; }
        }

        public ICommand GroupByCommand
        {
            get { return _groupByCommand; }
        }

        public int Index
        {
            get { return _index; }
            set { OnPropertyChanged(() => Index, ref _index, value); }
        }

        public bool IsAvailable
        {
            get { return _isAvailable; }
            // The private setter means availability is only ever derived from the mode inside this
            // class.
            private set { OnPropertyChanged(() => IsAvailable, ref _isAvailable, value); }
        }

        public bool IsFilterable
        {
            get { return _isFilterable; }
            set
            {
                // The flag can change only if the definition allows the capability; otherwise the
                // assignment is ignored and the value keeps the false it was copied from the
                // definition.
                if (_gridColumnDefinition.IsFilterable)
                {
                    OnPropertyChanged(() => IsFilterable, ref _isFilterable, value);
                }
            }
        }

        public bool IsGroupable
        {
            get { return _isGroupable; }
            set
            {
                // Same rule as IsFilterable, gated by the definition's IsGroupable.
                if (_gridColumnDefinition.IsGroupable)
                {
                    OnPropertyChanged(() => IsGroupable, ref _isGroupable, value);
                }
            }
        }

        public bool IsSortable
        {
            get { return _isSortable; }
            set
            {
                // Same rule again, gated by the definition's IsSortable.
                if (_gridColumnDefinition.IsSortable)
                {
                    OnPropertyChanged(() => IsSortable, ref _isSortable, value);
                }
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (OnPropertyChanged(() => IsVisible, ref _isVisible, value))
                {
                    OnIsVisibleChanged();
                }
            }
        }

        #endregion

        #region Private Methods

        private bool CanExecuteGroupBy()
        {
            // The owning grid decides whether this column can be grouped and receives the column
            // itself.
            return _gridViewModel.CanGroupBy(this);
        }

        private void ExecutedGroupBy()
        {
            _gridViewModel.GroupBy(this);
        }

        private void OnGridColumnModeChanged()
        {
            // The flag is set before IsVisible is assigned below, so the write-back in
            // OnIsVisibleChanged is skipped; otherwise, recomputing visibility from the definition
            // would modify that same definition.
            _gridColumnModeUpdating = true;

            IsAvailable = ServiceLocator.Manager.Grid.IsAvailable(_gridColumnDefinition.Availability, _gridColumnMode);
            IsVisible = ServiceLocator.Manager.Grid.IsVisible(_gridColumnDefinition.Visibility, _gridColumnMode);

            _gridColumnModeUpdating = false;
        }

        private void OnIsVisibleChanged()
        {
            if (_gridColumnModeUpdating)
            {
                return;
            }

            // When shown, the current mode's bits are OR-ed into the definition's Visibility; when
            // hidden, they are XOR-ed into it.
            if (_isVisible)
            {
                _gridColumnDefinition.Visibility |= _gridColumnMode;
            }
            else
            {
                _gridColumnDefinition.Visibility ^= _gridColumnMode;
            }
        }

        #endregion
    }
}
