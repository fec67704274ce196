/*
 * Defines five shared grid commands (clear filters, clear groups, clear sorts, manage columns and
 * refresh), built once in the static constructor. Each pairs a resource label and description, a
 * ribbon icon path and a RelayCommand typed on GridViewModel. The commands hold no grid; it
 * arrives as the command parameter on every CanExecute and Execute call, so one static instance
 * serves any grid. Each CanExecute returns false for a null parameter, and the matching Execute
 * uses the parameter without checking it again.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.Grid
{
    using System;
    using System.Windows.Input;

    using Cydaria.HoleBASESI_CAD.Resources.UI.ViewModel.Grid;
    using Cydaria.HoleBASESI_CAD.ViewModel.Common.Commands;

    public static class GridViewModelCommands
    {
        static GridViewModelCommands()
        {
            // The three clear commands share the table_delete icon and differ only in their
            // resource texts and in which grid method they call.
            ClearFilters = new CommandViewModel(
                GridCommands.ClearFilters,
                GridCommands.ClearFiltersFromTheGrid,
                @"\Images\Ribbon\table_delete.png",
                new RelayCommand<GridViewModel>(ExecuteClearFilters, CanExecuteClearFilters));

            ClearGroups = new CommandViewModel(
                GridCommands.ClearGroups,
                GridCommands.ClearGroupingsFromTheGrid,
                @"\Images\Ribbon\table_delete.png",
                new RelayCommand<GridViewModel>(ExecuteClearGroups, CanExecuteClearGroups));

            ClearSorts = new CommandViewModel(
                GridCommands.ClearSorts,
                GridCommands.ClearSortsFromTheGrid,
                @"\Images\Ribbon\table_delete.png",
                new RelayCommand<GridViewModel>(ExecuteClearSorts, CanExecuteClearSorts));

            ManageColumns = new CommandViewModel(
                GridCommands.ManageColumns,
                GridCommands.ManageGridColumnVisibility,
                @"\Images\Ribbon\table_select_column.png",
                new RelayCommand<GridViewModel>(ExecuteManageColumns, CanExecuteManageColumns));

            // Of the five commands, only Refresh is given a Key, F5.
            Refresh = new CommandViewModel(
                GridCommands.ReloadData,
                GridCommands.ReloadGridData,
                @"\Images\Ribbon\table_refresh.png",
                new RelayCommand<GridViewModel>(ExecuteRefresh, CanExecuteRefresh)) { Key = Key.F5 };
        }

        #region ClearFilter

        public static CommandViewModel ClearFilters { get; private set; }

        private static bool CanExecuteClearFilters(GridViewModel gridViewModel)
        {
            // The grid itself makes the real decision; a null parameter, for instance when no grid
            // is bound, disables the command.
            return gridViewModel != null && gridViewModel.CanClearFilters();
        }

        private static void ExecuteClearFilters(GridViewModel gridViewModel)
        {
            gridViewModel.ClearFilters();
        }

        #endregion

        #region ClearGroup

        public static CommandViewModel ClearGroups { get; private set; }

        private static bool CanExecuteClearGroups(GridViewModel gridViewModel)
        {
            // Same pattern as ClearFilters, asking the grid's CanClearGroups.
            return gridViewModel != null && gridViewModel.CanClearGroups();
        }

        private static void ExecuteClearGroups(GridViewModel gridViewModel)
        {
            gridViewModel.ClearGroups();
        }

        #endregion

        #region ClearSort

        public static CommandViewModel ClearSorts { get; private set; }

        private static bool CanExecuteClearSorts(GridViewModel gridViewModel)
        {
            // Same pattern again, asking the grid's CanClearSorts.
            return gridViewModel != null && gridViewModel.CanClearSorts();
        }

        private static void ExecuteClearSorts(GridViewModel gridViewModel)
        {
            gridViewModel.ClearSorts();
        }

        #endregion

        #region ManageColumns

        /// <summary>
        /// This hook is assigned from outside and receives the grid to manage. It must be set
        /// before ManageColumns executes, because Invoke on a null delegate throws
        /// NullReferenceException.
        /// </summary>
        public static Action<GridViewModel> ManageColumnsAction { get; set; }

        public static CommandViewModel ManageColumns { get; private set; }

        private static bool CanExecuteManageColumns(GridViewModel gridViewModel)
        {
            // Both ManageColumns and Refresh are blocked while the grid's Progress reports busy or
            // while the grid is editing, and they share this exact rule.
            return gridViewModel != null && !gridViewModel.Progress.IsBusy && !gridViewModel.IsEditing;
        }

        private static void ExecuteManageColumns(GridViewModel gridViewModel)
        {
            ManageColumnsAction.Invoke(gridViewModel);
        }

        #endregion

        #region Refresh 

        public static CommandViewModel Refresh { get; private set; }

        private static bool CanExecuteRefresh(GridViewModel gridViewModel)
        {
            return gridViewModel != null && !gridViewModel.Progress.IsBusy && !gridViewModel.IsEditing;
        }

        private static void ExecuteRefresh(GridViewModel gridViewModel)
        {
            gridViewModel.Refresh();
        }

        #endregion
    }
}
