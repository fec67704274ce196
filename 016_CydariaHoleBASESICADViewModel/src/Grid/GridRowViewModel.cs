/*
 * Represents one grid row as a dynamic model tied to its GridViewModel. It adds a HasDocuments
 * flag and answers IGridRowViewModel.IsProjectCustomised from the grid.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.Grid
{
    using Cydaria.HoleBASESI_CAD.ViewModel.PropertyView;

    public sealed class GridRowViewModel : DynamicModelViewModel<GridRowViewModel>, IGridRowViewModel
    {
        #region Fields

        private readonly GridViewModel _gridViewModel;
        private bool _hasDocuments;

        #endregion

        #region Constructor

        public GridRowViewModel(GridViewModel gridViewModel)
            : base(gridViewModel, AuditDescription.Grid, false)
        {
            _gridViewModel = gridViewModel;
        }

        #endregion
        
        #region Properties

        /// <summary>
        ///     Gets or sets if this row has any associated documents.
        /// </summary>
        public bool HasDocuments
        {
            get
            {
                return _hasDocuments;
            }

            set
            {
                // A notification is raised only when the value really differs, so assigning the
                // same value twice notifies once.
                if (_hasDocuments != value)
                {
                    _hasDocuments = value;
                    OnPropertyChanged("HasDocuments");
                }
            }
        }

        #endregion

        #region IGridRowViewModel

        bool IGridRowViewModel.IsProjectCustomised
        {
            get
            {
                // Reads the grid's Highlighted flag, so every row of one grid returns the same
                // answer.
                return _gridViewModel.Highlighted;
            }
        }
        #endregion
    }
}
