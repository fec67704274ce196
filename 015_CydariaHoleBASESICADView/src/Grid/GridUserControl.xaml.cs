/*
 * Wraps a Telerik RadGridView so that a view model can drive it through bindings. The bound
 * Columns collection is mirrored into grid columns, the bound SelectedItems collection and the
 * grid's selection are kept in step, and a Command runs when a row is activated. The constructor
 * hooks the grid's filter, sort and row-edit events and binds Columns and SelectedItems to the
 * data context's GridColumnViewModels and SelectedItems. The filter handlers switch off the
 * column's filtering control instead of letting an active filter descriptor simply be removed.
 * Filter value lists come either from a lookup of values in use through ServiceLocator or from the
 * column's own DistinctValues.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Cydaria.HoleBASESI_CAD.ViewModel.Grid;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Telerik.Windows.Data;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;
using DataType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DataType;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using Cydaria.HolebaseSI.Manager;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HoleBASESI_CAD.View.UIUtilities;


namespace Cydaria.HoleBASESI_CAD.View.Grid
{
    /// <summary>
    /// Interaction logic for GridUserControl.xaml
    /// </summary>
    public partial class GridUserControl : UserControl, ICommandSource
    {
        public GridUserControl()
        {
            // Called before InitializeComponent, so whatever it sets up is already in effect when
            // the XAML elements are created.
            ThemeHack.SetTheme();

            InitializeComponent();

            // These handlers can only be attached after InitializeComponent, because that call
            // creates _radGridView.
            _radGridView.FilterDescriptors.CollectionChanging += FilterDescriptorsCollectionChanging;
            _radGridView.SortDescriptors.CollectionChanged += SortDescriptionsCollectionChanged;
            _radGridView.RowEditEnded += RowEditEnded;

            // Neither binding names a source, so both resolve against DataContext and take effect
            // whenever the data context exposes these properties.
            SetBinding(ColumnsProperty, "GridColumnViewModels");
            SetBinding(SelectedItemsProperty, "SelectedItems");
        }

        #region Columns

        /// <summary>
        /// Columns Dependancy Property
        /// </summary> 
        public static readonly DependencyProperty ColumnsProperty =
            DependencyProperty.Register("Columns", typeof(IEnumerable), typeof(GridUserControl), new FrameworkPropertyMetadata(null, ColumnsPropertyChangedCallback));

        /// <summary>
        /// Gets or sets the Columns property. 
        /// </summary>
        public IEnumerable Columns
        {
            get { return GetValue(ColumnsProperty) as IEnumerable; }
            set { SetValue(ColumnsProperty, value); }
        }

        /// <summary>
        /// Detaching the old collection raises Reset, which clears every grid column. Attaching the
        /// new collection replays all of its items as one Add, so the grid is rebuilt from scratch.
        /// The new value must implement both INotifyCollectionChanged and IList. If it does not,
        /// the cast yields null and the subscription or the event arguments fail.
        /// </summary>
        private static void ColumnsPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            GridUserControl grid = sender as GridUserControl;

            if (args.OldValue != null)
            {
                INotifyCollectionChanged notifyCollection = args.OldValue as INotifyCollectionChanged;

                notifyCollection.CollectionChanged -= grid.GridViewColumnsCollectionChanged;
                grid.GridViewColumnsCollectionChanged(notifyCollection, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }

            if (args.NewValue != null)
            {
                INotifyCollectionChanged notifyCollection = args.NewValue as INotifyCollectionChanged;

                notifyCollection.CollectionChanged += grid.GridViewColumnsCollectionChanged;
                grid.GridViewColumnsCollectionChanged(notifyCollection, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, args.NewValue as IList));
            }
        }

        /// <summary>
        /// Replace and Move actions fall to the default branch and are ignored, so the grid
        /// reflects only adds, removes and resets of the bound collection.
        /// </summary>
        private void GridViewColumnsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (object column in args.NewItems)
                    {
                        // One GridUserControlColumn is created per view model item, and the item
                        // becomes its DataContext.
                        GridViewColumn gridViewColumn = new GridUserControlColumn();

                        // The selector is only consulted when a column is added, so changing
                        // ColumnStyleSelector later does not restyle existing columns.
                        if (ColumnStyleSelector != null)
                        {
                            gridViewColumn.Style = ColumnStyleSelector.SelectStyle(column, gridViewColumn);
                        }

                        gridViewColumn.DataContext = column;
                        // Appends after the existing columns: with three columns present, the new
                        // one gets DisplayIndex 3 and then becomes the fourth entry.
                        gridViewColumn.DisplayIndex = _radGridView.Columns.Count;

                        _radGridView.Columns.Add(gridViewColumn);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (object column in args.OldItems)
                    {
                        // Single throws when no column, or more than one column, has a DataContext
                        // equal to the removed item, so the column view models must be distinct
                        // under Equals.
                        GridViewColumn gridViewColumn = _radGridView.Columns.Cast<GridViewColumn>().Single(x => x.DataContext.Equals(column));

                        _radGridView.Columns.Remove(gridViewColumn);
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    _radGridView.Columns.Clear();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ColumnStyleSelector Dependancy Property
        /// </summary> 
        public static readonly DependencyProperty ColumnStyleSelectorProperty =
            DependencyProperty.Register("ColumnStyleSelectorProperty", typeof(StyleSelector), typeof(GridUserControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the ColumnStyleSelector property. 
        /// </summary>
        public StyleSelector ColumnStyleSelector
        {
            get { return GetValue(ColumnStyleSelectorProperty) as StyleSelector; }
            set { SetValue(ColumnStyleSelectorProperty, value); }
        }

        /// <summary>
        /// Supplies the values listed in a column's filter popup. When the current user has
        /// ShowInUsePicklists set and the property counts as a list, it fetches the values in use
        /// as strings and converts each back to the typed value the cells hold. Otherwise it falls
        /// back to the keys of the column's own DistinctValues.
        /// </summary>
        private void DistinctValuesLoading(object sender, GridViewDistinctValuesLoadingEventArgs args)
        {
            // Assumes the column is a GridUserControlColumn; any other column type gives null here
            // and fails on the next line.
            GridUserControlColumn column = args.Column as GridUserControlColumn;
            IDictionary distinctValues = column.DistinctValues;
            List<string> distinctValuesList = null;

            if (ServiceLocator.Manager.Auth.CurrentUser.ShowInUsePicklists)
            {
                GridColumnViewModel viewModel = column.DataContext as GridColumnViewModel;
                PropertyDefinition prop = ServiceLocator.CPM.Model.GetProperty(viewModel.GridColumnDefinition);
                var isList = false;
                // Of the system properties, only the audit user and audit action are treated as
                // lists. Boolean, Guid and option-list properties qualify regardless.
                if (prop.IsSystemProperty)
                {
                    if (prop.PropertyName.Equals(ModelNames.Audit.SysUser))
                        isList = true;
                    else if (prop.PropertyName.Equals(ModelNames.Audit.SysAction))
                        isList = true;
                }
                

                if (prop.Type == DataType.Boolean)
                    isList = true;
                if (prop.Type == DataType.Guid)
                    isList = true;
                if (prop.DisplayType == DisplayType.OptionList)
                    isList = true;

                
                if (isList)
                {
                    distinctValuesList = ServiceLocator.Manager.Model.GetDistinctValuesForProperty(prop);
                    if (distinctValuesList != null)
                    {
                        List < Object> valuesInUse =new List <object>();
                        // Conversions are tried in this order: blank to null, then Guid, then
                        // bool, then audit action, then option list as Int32, then plain string.
                        // For example, "True" becomes true and "3" on an option list becomes 3.
                        // Because Guid is tried first, a Guid-shaped string stays a Guid whatever
                        // the property type.
                        foreach (var item in distinctValuesList)
                        {
                            //converting types
                            if (String.IsNullOrWhiteSpace(item))
                            {
                                valuesInUse.Add(null );
                               
                            }
                            else
                            {
                                
                                Guid id;
                                if (Guid.TryParse(item, out id))
                                    valuesInUse.Add(id);
                                else
                                {
                                    bool val;
                                    if (bool.TryParse(item, out val))
                                        valuesInUse.Add(val);
                                    else if (prop.PropertyName.Equals(ModelNames.Audit.SysAction))
                                    {
                                        // Any text other than the insert name is mapped to update.
                                        if (item == HolebaseSI.Model.SysAction.insert.ToString())
                                            valuesInUse.Add(HolebaseSI.Model.SysAction.insert);
                                        else
                                            valuesInUse.Add(HolebaseSI.Model.SysAction.update);
                                    }
                                    
                                    else if (prop.DisplayType == DisplayType.OptionList)
                                        valuesInUse.Add(Convert.ToInt32(item));
                                    else
                                        valuesInUse.Add(item);
                                }
                            }
                        }
                        args.ItemsSource = valuesInUse.ToArray();
                    }
                }

            }

            // Reached when the setting is off, the property is not a list, or the lookup returned
            // null. A null DistinctValues gives an empty list instead of a null source.
            if (distinctValuesList == null)
                args.ItemsSource = distinctValues == null ? new object[] { } : distinctValues.Keys;
        }

        /// <summary>
        /// True only while the Refresh branch below is switching filters off, so any Add raised
        /// during that window is cancelled.
        /// </summary>
        private bool _cancelFilterDescriptorsCollectionChanging;
        /// <summary>
        /// A Remove deactivates that descriptor's column filter and is cancelled if the filter was
        /// active. A Refresh deactivates every column filter and is cancelled if any of them was
        /// active.
        /// </summary>
        private void FilterDescriptorsCollectionChanging(object sender, CollectionChangingEventArgs args)
        {
            switch (args.Action)
            {
                case System.ComponentModel.CollectionChangeAction.Add:
                    args.Cancel = _cancelFilterDescriptorsCollectionChanging;
                    break;
                case System.ComponentModel.CollectionChangeAction.Refresh:
                    _cancelFilterDescriptorsCollectionChanging = true;

                    // Counts down, so if switching off a control removes the descriptor at i, the
                    // indices still to visit are unaffected.
                    for (int i = _radGridView.FilterDescriptors.Count - 1; i >= 0; i--)
                    {
                        // The |= operator always evaluates Disable, so every filter is switched
                        // off even after one has already been found active.
                        args.Cancel |= Disable(_radGridView.FilterDescriptors[i]);
                    }

                    _cancelFilterDescriptorsCollectionChanging = false;
                    break;
                case System.ComponentModel.CollectionChangeAction.Remove:
                    IFilterDescriptor iFilterDescriptor = args.Item as IFilterDescriptor;

                    args.Cancel = Disable(iFilterDescriptor);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns whether the descriptor's column filter was active before it is switched off. A
        /// descriptor that is not a column filter, including null, is left alone and gives false.
        /// </summary>
        private static bool Disable(IFilterDescriptor iFilterDescriptor)
        {
            bool isActive = false;

            IColumnFilterDescriptor columnFilterDescriptor = iFilterDescriptor as IColumnFilterDescriptor;
            if (columnFilterDescriptor == null)
            {
                return isActive;
            }

            isActive = columnFilterDescriptor.Column.FilteringControl.IsActive;
            columnFilterDescriptor.Column.FilteringControl.IsActive = false;

            return isActive;
        }

        /// <summary>
        /// Removes deselected items from the bound SelectedItems, then adds only the newly selected
        /// items not already in it, compared against a snapshot. For example, with SelectedItems
        /// holding A and the grid adding A and B, only B is added. These edits raise
        /// CollectionChanged, which SelectedItemsCollectionChanged forwards to the grid.
        /// </summary>
        private void SelectionChanged(object sender, SelectionChangeEventArgs args)
        {
            SelectedItems.RemoveAll(args.RemovedItems);

            object[] selectedItems = SelectedItems.ToArray();

            SelectedItems.AddAll(args.AddedItems.Where(x => !selectedItems.Contains(x)));
        }

        #endregion

        #region SelectedItems

        /// <summary>
        /// SelectedItems Dependancy Property
        /// </summary> 
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof(ObservableCollection<object>), typeof(GridUserControl), new UIPropertyMetadata(new ObservableCollection<object>(), SelectedItemsPropertyChanged));

        /// <summary>
        /// Gets or sets the SelectedItems property.
        /// </summary>
        public ObservableCollection<object> SelectedItems
        {
            get { return GetValue(SelectedItemsProperty) as ObservableCollection<object>; }
            set { SetValue(SelectedItemsProperty, value); }
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old collection to the new one. Unlike
        /// Columns, the items already in the new collection are not pushed into the grid's
        /// selection. This callback does not run for the registered default collection, so edits to
        /// that default reach the grid only once a value is set or bound.
        /// </summary>
        private static void SelectedItemsPropertyChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            var control = sender as GridUserControl;

            if (args.OldValue != null)
            {
                (args.OldValue as INotifyCollectionChanged).CollectionChanged -= control.SelectedItemsCollectionChanged;
            }

            if (args.NewValue != null)
            {
                (args.NewValue as INotifyCollectionChanged).CollectionChanged += control.SelectedItemsCollectionChanged;
            }
        }

        /// <summary>
        /// Mirrors edits of the bound collection into the grid's own selection. Replace and Move
        /// are ignored.
        /// </summary>
        private void SelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    _radGridView.SelectedItems.AddAll(args.NewItems.Cast<object>());
                    break;
                case NotifyCollectionChangedAction.Remove:
                    _radGridView.SelectedItems.RemoveAll(args.OldItems.Cast<object>());
                    break;
                case NotifyCollectionChangedAction.Reset:
                    _radGridView.SelectedItems.Clear();
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region SortDescriptors

        /// <summary>
        /// Any change to the sort descriptors recomputes SortingState for every column from
        /// scratch. The first descriptor naming a column decides Ascending or Descending, and a
        /// column with no descriptor gets None. For example, with one descriptor sorting Depth
        /// descending, Depth shows Descending and all other columns show None.
        /// </summary>
        private void SortDescriptionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            foreach (GridViewColumn gridViewColumn in _radGridView.Columns)
            {
                SortingState sortingState = SortingState.None;
                foreach (ISortDescriptor iSortDescriptor in _radGridView.SortDescriptors)
                {
                    // Every sort descriptor must be a ColumnSortDescriptor; any other kind makes
                    // this cast throw an InvalidCastException.
                    ColumnSortDescriptor columnSortDescriptor = (ColumnSortDescriptor)iSortDescriptor;
                    if (columnSortDescriptor.Column == gridViewColumn)
                    {
                        sortingState = columnSortDescriptor.SortDirection == System.ComponentModel.ListSortDirection.Ascending
                                        ? SortingState.Ascending
                                        : SortingState.Descending;

                        break;
                    }
                }

                // SetCurrentValue changes the value without replacing any binding or style that
                // sets SortingState.
                gridViewColumn.SetCurrentValue(GridViewColumn.SortingStateProperty, sortingState);
            }
        }

        #endregion

        #region RowEditEnded

        /// <summary>
        /// Only rows still invalid when editing ends go through this begin, commit and cancel
        /// sequence on the row; valid rows are left untouched.
        /// </summary>
        private void RowEditEnded(object sender, GridViewRowEditEndedEventArgs args)
        {
            //http://www.telerik.com/forums/rad-set-colors-in-grid-using-mvvm
            if (!args.Row.IsValid)
            {
                args.Row.BeginEdit();
                args.Row.CommitEdit();
                args.Row.CancelEdit();
            }
        }

        #endregion

        /// <summary>
        /// Cells of GridUserControlColumn columns are copied as the column's display text rather
        /// than the raw value. Cells of any other column are cancelled and handled with a null
        /// value, so nothing from them is copied.
        /// </summary>
        private void CopyingCellClipboardContent(object sender, GridViewCellClipboardEventArgs args)
        {
            GridUserControlColumn column = args.Cell.Column as GridUserControlColumn;
            if (column != null)
            {
                args.Value = column.GetDisplayValue(args.Value);
            }
            else
            {
                args.Cancel = args.Handled = true;
                args.Value = null;
            }
        }

        #region Command

        /// <summary>
        /// Command Dependancy Property
        /// </summary> 
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(GridUserControl), new PropertyMetadata(null, CommandPropertyChanged));

        /// <summary>
        /// Gets or sets the Command property. 
        /// </summary>
        public ICommand Command
        {
            get { return GetValue(CommandProperty) as ICommand; }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// RowActivated is subscribed only while a Command is set, which is why RowActivated can
        /// use Command without a null check. Replacing one command with another unsubscribes before
        /// subscribing, so the handler is never attached twice.
        /// </summary>
        private static void CommandPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            GridUserControl grid = sender as GridUserControl;

            if (args.OldValue != null)
            {
                grid._radGridView.RowActivated -= grid.RowActivated;
            }

            if (args.NewValue != null)
            {
                grid._radGridView.RowActivated += grid.RowActivated;
            }
        }

        /// <summary>
        /// CommandParameter Dependancy Property
        /// </summary> 
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(GridUserControl));

        /// <summary>
        /// Gets or sets the CommandParameter property. 
        /// </summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// CommandTarget Dependancy Property
        /// </summary> 
        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(GridUserControl));

        /// <summary>
        /// Gets or sets the CommandTarget property. 
        /// </summary>
        public IInputElement CommandTarget
        {
            get { return GetValue(CommandTargetProperty) as IInputElement; }
            set { SetValue(CommandTargetProperty, value); }
        }

        #endregion

        /// <summary>
        /// A RoutedCommand is checked and executed with CommandTarget so that it can route from
        /// that element. Any other ICommand receives only CommandParameter. In both cases the
        /// activated row itself is not passed on.
        /// </summary>
        private void RowActivated(object sender, RowEventArgs args)
        {
            if (Command is RoutedCommand)
            {
                var command = Command as RoutedCommand;
                if (command.CanExecute(CommandParameter, CommandTarget))
                {
                    command.Execute(CommandParameter, CommandTarget);
                }
            }
            else if (Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
        }

        #region RadContextMenu

        /// <summary>
        /// RadContextMenu Dependancy Property
        /// </summary> 
        public static readonly DependencyProperty RadContextMenuProperty =
            DependencyProperty.Register("RadContextMenu", typeof(RadContextMenu), typeof(GridUserControl), new UIPropertyMetadata(null, RadContextMenuPropertyChanged));

        /// <summary>
        /// Gets or sets the RadContextMenu property. 
        /// </summary>
        public RadContextMenu RadContextMenu
        {
            get { return GetValue(RadContextMenuProperty) as RadContextMenu; }
            set { SetValue(RadContextMenuProperty, value); }
        }

        /// <summary>
        /// Attaches the menu to the inner grid rather than to this control. The old menu is cleared
        /// first, so setting the property to null leaves the grid with no menu.
        /// </summary>
        private static void RadContextMenuPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            GridUserControl control = sender as GridUserControl;

            if (args.OldValue != null)
            {
                RadContextMenu.SetContextMenu(control._radGridView, null);
            }

            if (args.NewValue != null)
            {
                RadContextMenu.SetContextMenu(control._radGridView, args.NewValue as RadContextMenu);
            }
        }

        #endregion
    }
}
