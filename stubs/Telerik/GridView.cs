// Stand-in for the Telerik data grid (RadGridView, its columns, rows, cells and events, namespaces
// Telerik.Windows.Controls and Telerik.Windows.Controls.GridView), built on the standard WPF
// ItemsControl. Each item gets a GridViewRow holding one cell a visible column, made by the
// column's CreateCellElement (or CreateCellEditElement while the row is edited). Selection,
// current item, edits and inserts (through the items' IEditableCollectionView), copying (Ctrl+C),
// MoveDown and the filter and sort descriptors work. No headers, filter popup, grouping or paging
// are drawn and no columns are generated, so the events that only that UI raises
// (DistinctValuesLoading, FilterOperatorsLoading, GroupRowIsExpandedChanging) are never raised here,
// and AutoGenerateColumns and CanUserReorderColumns are only held.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Expression = System.Linq.Expressions.Expression;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : GridViewDataControl
    {
    }

    public static class RadGridViewCommands
    {
        public static RoutedUICommand MoveDown { get; } = new RoutedUICommand("Move Down", "MoveDown", typeof(RadGridViewCommands));
    }

    public abstract class GridViewColumn : FrameworkContentElement
    {
        public static readonly DependencyProperty HeaderProperty = Register<GridViewColumn>(nameof(Header), typeof(object), null);
        public static readonly DependencyProperty CellTemplateProperty = Register<GridViewColumn>(nameof(CellTemplate), typeof(DataTemplate), null);
        public static readonly DependencyProperty CellEditTemplateSelectorProperty = Register<GridViewColumn>(nameof(CellEditTemplateSelector), typeof(DataTemplateSelector), null);
        public static readonly DependencyProperty IsReadOnlyProperty = Register<GridViewColumn>(nameof(IsReadOnly), typeof(bool), false);
        public static readonly DependencyProperty IsVisibleProperty = Register<GridViewColumn>(nameof(IsVisible), typeof(bool), true);
        public static readonly DependencyProperty CanUserSortProperty = Register<GridViewColumn>(nameof(CanUserSort), typeof(bool), true);
        public static readonly DependencyProperty ShowGroupFootersProperty = Register<GridViewColumn>(nameof(ShowGroupFooters), typeof(bool), false);
        public static readonly DependencyProperty DisplayIndexProperty = Register<GridViewColumn>(nameof(DisplayIndex), typeof(int), -1);
        public static readonly DependencyProperty WidthProperty = Register<GridViewColumn>(nameof(Width), typeof(DataGridLength), DataGridLength.Auto);
        public static readonly DependencyProperty SortingStateProperty = Register<GridViewColumn>(nameof(SortingState), typeof(SortingState), SortingState.None);

        private FilteringControlBase _filteringControl;

        internal static DependencyProperty Register<TOwner>(string name, Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(TOwner), new PropertyMetadata(defaultValue));
        }

        internal GridViewDataControl DataControl { get; set; }

        public object Header { get { return GetValue(HeaderProperty); } set { SetValue(HeaderProperty, value); } }

        public DataTemplate CellTemplate { get { return (DataTemplate)GetValue(CellTemplateProperty); } set { SetValue(CellTemplateProperty, value); } }

        /// <summary>Picks the editor template; it is called with the cell (a GridViewCellBase) as container.</summary>
        public DataTemplateSelector CellEditTemplateSelector { get { return (DataTemplateSelector)GetValue(CellEditTemplateSelectorProperty); } set { SetValue(CellEditTemplateSelectorProperty, value); } }

        public bool IsReadOnly { get { return (bool)GetValue(IsReadOnlyProperty); } set { SetValue(IsReadOnlyProperty, value); } }

        public bool IsVisible { get { return (bool)GetValue(IsVisibleProperty); } set { SetValue(IsVisibleProperty, value); } }

        public bool CanUserSort { get { return (bool)GetValue(CanUserSortProperty); } set { SetValue(CanUserSortProperty, value); } }

        public bool ShowGroupFooters { get { return (bool)GetValue(ShowGroupFootersProperty); } set { SetValue(ShowGroupFootersProperty, value); } }

        public int DisplayIndex { get { return (int)GetValue(DisplayIndexProperty); } set { SetValue(DisplayIndexProperty, value); } }

        public DataGridLength Width { get { return (DataGridLength)GetValue(WidthProperty); } set { SetValue(WidthProperty, value); } }

        public SortingState SortingState { get { return (SortingState)GetValue(SortingStateProperty); } set { SetValue(SortingStateProperty, value); } }

        public FilteringControlBase FilteringControl
        {
            get { return _filteringControl ?? (_filteringControl = new FilteringControl(this)); }
            set { _filteringControl = value; }
        }

        public virtual FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return CellTemplate?.LoadContent() as FrameworkElement ?? new TextBlock();
        }

        public virtual FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            return CellEditTemplateSelector?.SelectTemplate(dataItem, cell)?.LoadContent() as FrameworkElement
                   ?? CreateCellElement(cell, dataItem);
        }

        /// <summary>The value that Ctrl+C copies for this column's cell of <paramref name="item"/>.</summary>
        public virtual object OnCopyingCellClipboardContent(object item)
        {
            return null;
        }

        public virtual IColumnFilterDescriptor CreateColumnFilterDescriptor()
        {
            return new MemberColumnFilterDescriptor(this);
        }
    }

    /// <summary>A column that shows and edits the member that DataMemberBinding names.</summary>
    public abstract class GridViewBoundColumnBase : GridViewColumn
    {
        public static readonly DependencyProperty DataFormatStringProperty = Register<GridViewBoundColumnBase>(nameof(DataFormatString), typeof(string), null);

        private Type _dataType;

        public Binding DataMemberBinding { get; set; }

        public string DataFormatString { get { return (string)GetValue(DataFormatStringProperty); } set { SetValue(DataFormatStringProperty, value); } }

        /// <summary>The member's type: as set, or else the type of the value in the grid's first item.</summary>
        public Type DataType
        {
            get
            {
                var first = DataControl?.Items.Cast<object>().FirstOrDefault();
                // Without a set type, this is the runtime type of the first item's value. It is
                // null when the grid is empty or that value is null. Telerik takes the bound
                // member's type from the type of the items.
                return _dataType ?? (first == null ? null : BindingValue.Get(DataMemberBinding, first)?.GetType());
            }
            set { _dataType = value; }
        }

        protected virtual Func<object, object> FilteringDisplayFunc
        {
            get { return null; }
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // DataFormatString is not applied to the shown text here, unlike Telerik, which
            // formats the cell's value with it.
            if (CellTemplate != null || DataMemberBinding == null)
                return base.CreateCellElement(cell, dataItem);
            var text = new TextBlock();
            text.SetBinding(TextBlock.TextProperty, DataMemberBinding);
            return text;
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            if (CellEditTemplateSelector != null || DataMemberBinding == null)
                return base.CreateCellEditElement(cell, dataItem);
            // Every member gets a TextBox holding its value as a string here, so a commit writes
            // back text for the binding to convert. Telerik picks the editor from the column's
            // data type, such as a CheckBox for a bool.
            return new TextBox { Text = Convert.ToString(BindingValue.Get(DataMemberBinding, dataItem)) };
        }

        /// <summary>The value an editor holds; a commit writes it to the item through DataMemberBinding.</summary>
        public virtual object GetNewValueFromEditor(object editor)
        {
            if (editor is TextBox textBox)
                return textBox.Text;
            return BindingValue.Get(DataMemberBinding, (editor as FrameworkElement)?.DataContext);
        }

        public override object OnCopyingCellClipboardContent(object item)
        {
            return BindingValue.Get(DataMemberBinding, item);
        }

        public virtual FrameworkElement CreateFieldFilterEditor()
        {
            return new TextBox();
        }

        /// <summary>Distinct values are listed only by the filter popup, which is not drawn here, so nothing sorts them.</summary>
        protected virtual IQueryable SortDistinctValues(IQueryable source)
        {
            return source;
        }

        protected virtual IQueryable SortDistinctValuesByFilteringDisplay(IQueryable source)
        {
            return source;
        }
    }

    public class GridViewDataColumn : GridViewBoundColumnBase
    {
    }

    /// <summary>Reads or writes the member that a binding names on a given item.</summary>
    internal sealed class BindingValue : DependencyObject
    {
        private static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(BindingValue));

        private static BindingValue Bind(Binding binding, object item, BindingMode mode)
        {
            var target = new BindingValue();
            BindingOperations.SetBinding(target, ValueProperty, new Binding
            {
                Path = binding.Path,
                Source = item,
                Mode = mode,
                Converter = binding.Converter,
                ConverterParameter = binding.ConverterParameter,
                ConverterCulture = binding.ConverterCulture,
            });
            return target;
        }

        public static object Get(Binding binding, object item)
        {
            return binding == null ? null : Bind(binding, item, BindingMode.OneWay).GetValue(ValueProperty);
        }

        public static void Set(Binding binding, object item, object value)
        {
            if (binding != null)
                Bind(binding, item, BindingMode.TwoWay).SetValue(ValueProperty, value);
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewDataControl : ItemsControl
    {
        public static readonly DependencyProperty IsReadOnlyProperty = GridViewColumn.Register<GridViewDataControl>(nameof(IsReadOnly), typeof(bool), false);
        public static readonly DependencyProperty AutoGenerateColumnsProperty = GridViewColumn.Register<GridViewDataControl>(nameof(AutoGenerateColumns), typeof(bool), true);
        public static readonly DependencyProperty CanUserReorderColumnsProperty = GridViewColumn.Register<GridViewDataControl>(nameof(CanUserReorderColumns), typeof(bool), true);

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(GridViewDataControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectedItemChanged));

        public static readonly DependencyProperty CurrentItemProperty =
            DependencyProperty.Register(nameof(CurrentItem), typeof(object), typeof(GridViewDataControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, CurrentItemChanged));

        public static readonly RoutedEvent GroupRowIsExpandedChangingEvent =
            EventManager.RegisterRoutedEvent("GroupRowIsExpandedChanging", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(GridViewDataControl));

        private List<GridViewColumn> _columns = new List<GridViewColumn>();
        private List<object> _selection = new List<object>();
        private bool _syncingSelection;
        private bool _raisingEditEnded;

        public GridViewDataControl()
        {
            Columns.CollectionChanged += ColumnsChanged;
            SelectedItems.CollectionChanged += SelectedItemsChanged;
            FilterDescriptors.CollectionChanged += (s, e) => ApplyFilters();
            SortDescriptors.CollectionChanged += (s, e) => ApplySorting();
            CommandBindings.Add(new CommandBinding(RadGridViewCommands.MoveDown, (s, e) => MoveDown()));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, (s, e) => Copy()));
        }

        public event EventHandler<SelectionChangeEventArgs> SelectionChanged;
        public event EventHandler<RowEventArgs> RowActivated;
        public event EventHandler<RowLoadedEventArgs> RowLoaded;
        public event EventHandler<GridViewBeginningEditRoutedEventArgs> BeginningEdit;
        public event EventHandler<GridViewRowEditEndedEventArgs> RowEditEnded;
        public event EventHandler<GridViewAddingNewEventArgs> AddingNewDataItem;
        public event EventHandler<GridViewCellClipboardEventArgs> CopyingCellClipboardContent;
        public event EventHandler<GridViewDistinctValuesLoadingEventArgs> DistinctValuesLoading;
        public event EventHandler<FilterOperatorsLoadingEventArgs> FilterOperatorsLoading;

        public ObservableCollection<GridViewColumn> Columns { get; } = new ObservableCollection<GridViewColumn>();

        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        public ObservableCollection<ISortDescriptor> SortDescriptors { get; } = new ObservableCollection<ISortDescriptor>();

        /// <summary>
        /// Nothing here sets it: clicks and keys change CurrentItem but leave CurrentColumn as last
        /// assigned. Telerik moves it with the current cell.
        /// </summary>
        public GridViewColumn CurrentColumn { get; set; }

        public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }

        public object CurrentItem { get { return GetValue(CurrentItemProperty); } set { SetValue(CurrentItemProperty, value); } }

        public bool IsReadOnly { get { return (bool)GetValue(IsReadOnlyProperty); } set { SetValue(IsReadOnlyProperty, value); } }

        public bool AutoGenerateColumns { get { return (bool)GetValue(AutoGenerateColumnsProperty); } set { SetValue(AutoGenerateColumnsProperty, value); } }

        public bool CanUserReorderColumns { get { return (bool)GetValue(CanUserReorderColumnsProperty); } set { SetValue(CanUserReorderColumnsProperty, value); } }

        private IEditableCollectionView EditableItems
        {
            get { return Items; }
        }

        internal GridViewRow RowFor(object item)
        {
            return item == null ? null : ItemContainerGenerator.ContainerFromItem(item) as GridViewRow;
        }

        private bool IsEditing(object item)
        {
            var view = EditableItems;
            return view.IsAddingNew ? Equals(view.CurrentAddItem, item) : view.IsEditingItem && Equals(view.CurrentEditItem, item);
        }

        #region Rows

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is GridViewRow;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new GridViewRow();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var row = (GridViewRow)element;
            row.GridViewDataControl = this;
            row.Item = item;
            row.IsSelected = SelectedItems.Contains(item);
            row.IsCurrent = Equals(CurrentItem, item);
            row.ShowCells(IsEditing(item));
            RowLoaded?.Invoke(this, new RowLoadedEventArgs(row, this));
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            foreach (var gone in SelectedItems.Where(x => !Items.Contains(x)).ToList())
                SelectedItems.Remove(gone);
        }

        private void ColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var column in _columns.Except(Columns))
                column.DataControl = null;
            _columns = Columns.ToList();
            foreach (var column in Columns)
            {
                column.DataControl = this;
                if (column.DisplayIndex < 0)
                    column.DisplayIndex = Columns.IndexOf(column);
            }
            foreach (var item in Items)
                RowFor(item)?.ShowCells(IsEditing(item));
        }

        internal void RaiseRowActivated(GridViewRow row)
        {
            RowActivated?.Invoke(this, new RowEventArgs(row));
        }

        #endregion

        #region Selection

        private static void SelectedItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var grid = (GridViewDataControl)sender;
            if (grid._syncingSelection)
                return;
            grid.SelectedItems.Clear();
            if (args.NewValue != null)
                grid.SelectedItems.Add(args.NewValue);
        }

        private static void CurrentItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var grid = (GridViewDataControl)sender;
            grid.RowFor(args.OldValue)?.SetCurrentValue(GridViewRow.IsCurrentProperty, false);
            grid.RowFor(args.NewValue)?.SetCurrentValue(GridViewRow.IsCurrentProperty, true);
        }

        private void SelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var removed = _selection.Where(x => !SelectedItems.Contains(x)).ToList();
            var added = SelectedItems.Where(x => !_selection.Contains(x)).ToList();
            _selection = SelectedItems.ToList();

            _syncingSelection = true;
            SelectedItem = SelectedItems.FirstOrDefault();
            _syncingSelection = false;

            foreach (var item in removed.Concat(added))
                RowFor(item)?.SetCurrentValue(GridViewRow.IsSelectedProperty, SelectedItems.Contains(item));
            if (removed.Count + added.Count > 0)
                SelectionChanged?.Invoke(this, new SelectionChangeEventArgs(removed, added));
        }

        private void MoveDown()
        {
            var index = Items.IndexOf(CurrentItem ?? SelectedItem) + 1;
            if (index < Items.Count)
                SelectedItem = CurrentItem = Items[index];
        }

        /// <summary>Brings the item's row into view once layout has run, then calls back with that row (null if none).</summary>
        public void ScrollIntoViewAsync(object dataItem, Action<FrameworkElement> scrollFinishedCallback)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                var row = RowFor(dataItem);
                row?.BringIntoView();
                scrollFinishedCallback?.Invoke(row);
            }), DispatcherPriority.Loaded);
        }

        #endregion

        #region Editing

        /// <summary>Adds a new item to the items and starts editing it.</summary>
        public bool BeginInsert()
        {
            if (IsReadOnly || !EditableItems.CanAddNew)
                return false;
            var args = new GridViewAddingNewEventArgs();
            AddingNewDataItem?.Invoke(this, args);
            if (args.Cancel)
                return false;
            EndEdit(true);
            // The new item always comes from the view's AddNew. The event arguments here have no
            // NewObject through which a handler could supply the item, unlike Telerik's.
            var item = EditableItems.AddNew();
            SelectedItem = CurrentItem = item;
            RowFor(item)?.ShowCells(true);
            return true;
        }

        public bool CommitEdit()
        {
            return EndEdit(true);
        }

        public bool CancelEdit()
        {
            return EndEdit(false);
        }

        internal bool BeginEdit(GridViewRow row)
        {
            if (IsEditing(row.Item))
                return true;
            if (IsReadOnly || ItemsSource == null)
                return false;
            var args = new GridViewBeginningEditRoutedEventArgs(row);
            BeginningEdit?.Invoke(this, args);
            if (args.Cancel)
                return false;
            EndEdit(true);
            EditableItems.EditItem(row.Item);
            row.ShowCells(true);
            return true;
        }

        /// <summary>
        /// Ends the edit or insert in progress: a commit first writes each editor's value to the
        /// item. RowEditEnded is raised once; edits that its handlers begin and end are not
        /// reported again.
        /// </summary>
        private bool EndEdit(bool commit)
        {
            var view = EditableItems;
            var inserting = view.IsAddingNew;
            var item = inserting ? view.CurrentAddItem : view.IsEditingItem ? view.CurrentEditItem : null;
            if (item == null)
                return false;

            var row = RowFor(item);
            // Nothing validates the values before they are written and committed here. No cell or
            // row validation is raised, and IsValid does not hold back the commit, unlike Telerik,
            // which can keep an invalid row in edit mode.
            if (commit && row != null)
            {
                foreach (var cell in row.Cells.Where(c => c.Column is GridViewBoundColumnBase b && !b.IsReadOnly))
                {
                    var column = (GridViewBoundColumnBase)cell.Column;
                    BindingValue.Set(column.DataMemberBinding, item, column.GetNewValueFromEditor(cell.Content));
                }
            }

            if (inserting)
            {
                if (commit) view.CommitNew(); else view.CancelNew();
            }
            else if (commit || !view.CanCancelEdit)
                view.CommitEdit();
            else
                view.CancelEdit();
            row?.ShowCells(false);

            if (!_raisingEditEnded)
            {
                _raisingEditEnded = true;
                try
                {
                    RowEditEnded?.Invoke(this, new GridViewRowEditEndedEventArgs(row,
                        inserting ? GridViewEditOperationType.Insert : GridViewEditOperationType.Edit,
                        commit ? GridViewEditAction.Commit : GridViewEditAction.Cancel));
                }
                finally
                {
                    _raisingEditEnded = false;
                }
            }
            return true;
        }

        #endregion

        #region Copy, filter, sort

        /// <summary>Copies the selected rows as tab-separated text, one line a row, asking each column for its cell's value.</summary>
        private void Copy()
        {
            var text = new StringBuilder();
            foreach (var item in Items.Cast<object>().Where(SelectedItems.Contains))
            {
                var values = new List<string>();
                foreach (var column in Columns.Where(c => c.IsVisible).OrderBy(c => c.DisplayIndex))
                {
                    var args = new GridViewCellClipboardEventArgs(new GridViewCellInfo(item, column), column.OnCopyingCellClipboardContent(item));
                    CopyingCellClipboardContent?.Invoke(this, args);
                    if (!args.Cancel)
                        values.Add(Convert.ToString(args.Value));
                }
                text.AppendLine(string.Join("\t", values));
            }
            Clipboard.SetText(text.ToString());
        }

        private void ApplyFilters()
        {
            foreach (var column in Columns)
                column.FilteringControl.IsActive = FilterDescriptors.OfType<IColumnFilterDescriptor>().Any(d => d.Column == column);
            if (!Items.CanFilter)
                return;
            if (FilterDescriptors.Count == 0)
            {
                Items.Filter = null;
                return;
            }
            var item = Expression.Parameter(typeof(object), "item");
            var test = FilterDescriptors.Select(d => d.CreateFilterExpression(item)).Aggregate(Expression.AndAlso);
            var filter = Expression.Lambda<Func<object, bool>>(test, item).Compile();
            Items.Filter = x => filter(x);
        }

        private void ApplySorting()
        {
            if (!Items.CanSort)
                return;
            using (Items.DeferRefresh())
            {
                Items.SortDescriptions.Clear();
                // A column's SortingState is not updated from these descriptors here, unlike
                // Telerik, which shows each column's sort direction from them.
                foreach (var descriptor in SortDescriptors.OfType<ColumnSortDescriptor>())
                {
                    var path = (descriptor.Column as GridViewBoundColumnBase)?.DataMemberBinding?.Path?.Path;
                    if (path != null)
                        Items.SortDescriptions.Add(new SortDescription(path, descriptor.SortDirection));
                }
            }
        }

        #endregion
    }

    public class GridViewRow : ContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register(nameof(IsSelected), typeof(bool), typeof(GridViewRow), new PropertyMetadata(false, IsSelectedChanged));

        public static readonly DependencyProperty IsCurrentProperty =
            DependencyProperty.Register(nameof(IsCurrent), typeof(bool), typeof(GridViewRow), new PropertyMetadata(false, IsCurrentChanged));

        internal object Item;

        public GridViewDataControl GridViewDataControl { get; internal set; }

        public bool IsSelected { get { return (bool)GetValue(IsSelectedProperty); } set { SetValue(IsSelectedProperty, value); } }

        public bool IsCurrent { get { return (bool)GetValue(IsCurrentProperty); } set { SetValue(IsCurrentProperty, value); } }

        /// <summary>False while the item reports validation errors.</summary>
        public bool IsValid
        {
            get
            {
                return !(Item is System.ComponentModel.INotifyDataErrorInfo errors && errors.HasErrors)
                       && !(Item is Telerik.Windows.Data.INotifyDataErrorInfo telerikErrors && telerikErrors.HasErrors)
                       && string.IsNullOrEmpty((Item as IDataErrorInfo)?.Error);
            }
        }

        internal IEnumerable<GridViewCell> Cells
        {
            get { return (Content as Panel)?.Children.OfType<GridViewCell>() ?? Enumerable.Empty<GridViewCell>(); }
        }

        public bool BeginEdit()
        {
            return GridViewDataControl?.BeginEdit(this) ?? false;
        }

        public bool CommitEdit()
        {
            return GridViewDataControl?.CommitEdit() ?? false;
        }

        public bool CancelEdit()
        {
            return GridViewDataControl?.CancelEdit() ?? false;
        }

        internal void ShowCells(bool editing)
        {
            var grid = GridViewDataControl;
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (var column in grid.Columns.Where(c => c.IsVisible).OrderBy(c => c.DisplayIndex))
            {
                var cell = new GridViewCell { Column = column };
                // Only an absolute width is applied. Auto and star widths leave the cell at its
                // content's size here, whereas Telerik sizes columns by them.
                if (column.Width.IsAbsolute)
                    cell.Width = column.Width.Value;
                cell.Content = editing && !column.IsReadOnly && !grid.IsReadOnly
                    ? column.CreateCellEditElement(cell, Item)
                    : column.CreateCellElement(cell, Item);
                panel.Children.Add(cell);
            }
            Content = panel;
        }

        private static void IsSelectedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var row = (GridViewRow)sender;
            var selected = row.GridViewDataControl?.SelectedItems;
            if (selected == null || (bool)args.NewValue == selected.Contains(row.Item))
                return;
            if ((bool)args.NewValue)
                selected.Add(row.Item);
            else
                selected.Remove(row.Item);
        }

        private static void IsCurrentChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var row = (GridViewRow)sender;
            if ((bool)args.NewValue && row.GridViewDataControl != null)
                row.GridViewDataControl.CurrentItem = row.Item;
        }

        /// <summary>A click selects the row alone; with Ctrl it toggles the row in the selection.</summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // With no SelectionMode here, Ctrl always toggles the row, so several rows can be
            // selected. Telerik's grid defaults to single selection, where one click replaces the
            // selection.
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                IsSelected = !IsSelected;
            }
            else if (!IsSelected || GridViewDataControl?.SelectedItems.Count > 1)
            {
                GridViewDataControl?.SelectedItems.Clear();
                IsSelected = true;
            }
            IsCurrent = true;
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            GridViewDataControl?.RaiseRowActivated(this);
        }

        /// <summary>F2 edits the row, Escape cancels the edit.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.F2)
                e.Handled = BeginEdit();
            else if (e.Key == Key.Escape)
                e.Handled = CancelEdit();
        }
    }

    public class GridViewCellBase : ContentControl
    {
        public GridViewColumn Column { get; internal set; }
    }

    public class GridViewCell : GridViewCellBase
    {
    }

    /// <summary>A cell named by its item and column, whether or not a row shows it.</summary>
    public class GridViewCellInfo
    {
        public GridViewCellInfo(object item, GridViewColumn column)
        {
            Item = item;
            Column = column;
        }

        public object Item { get; }

        public GridViewColumn Column { get; }
    }

    public class GroupViewModel
    {
        public GroupViewModel(GridViewColumn column, IGrouping<object, object> group)
        {
            Column = column;
            Group = group;
        }

        public GridViewColumn Column { get; }

        public IGrouping<object, object> Group { get; }

        public object Header { get; set; }
    }

    #region Filtering and sorting

    public interface IColumnFilterDescriptor : IFilterDescriptor
    {
        GridViewColumn Column { get; }
    }

    /// <summary>A column's filter on its member; with no values chosen it lets every item through.</summary>
    public class MemberColumnFilterDescriptor : IColumnFilterDescriptor
    {
        public MemberColumnFilterDescriptor(GridViewColumn column)
        {
            Column = column;
        }

        public GridViewColumn Column { get; }

        public virtual Expression CreateFilterExpression(Expression instance)
        {
            return CreateFilterExpression((ParameterExpression)instance);
        }

        protected virtual Expression CreateFilterExpression(ParameterExpression parameterExpression)
        {
            // Here every item passes whatever the user chose, as this descriptor holds no distinct
            // values or field filters. Telerik's descriptor tests the member against them.
            return Expression.Constant(true);
        }
    }

    public class ColumnSortDescriptor : ISortDescriptor
    {
        public GridViewColumn Column { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }

    public abstract class FilteringControlBase : Control
    {
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register(nameof(IsActive), typeof(bool), typeof(FilteringControlBase), new PropertyMetadata(false));

        /// <summary>True while the column is filtered.</summary>
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }
    }

    public class FilteringControl : FilteringControlBase
    {
        private readonly GridViewColumn _column;

        public FilteringControl(GridViewColumn column)
        {
            _column = column;
        }

        /// <summary>The clear button's action: drops the column's filters from the grid.</summary>
        private void OnClearFilterButtonClick(object sender, RoutedEventArgs e)
        {
            var descriptors = _column.DataControl?.FilterDescriptors;
            foreach (var descriptor in descriptors?.OfType<IColumnFilterDescriptor>().Where(d => d.Column == _column).ToList()
                                       ?? new List<IColumnFilterDescriptor>())
                descriptors.Remove(descriptor);
            IsActive = false;
        }
    }

    #endregion

    #region Event arguments

    public enum GridViewEditOperationType
    {
        Edit,
        Insert,
    }

    public enum GridViewEditAction
    {
        Commit,
        Cancel,
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(GridViewRow row)
        {
            Row = row;
        }

        public GridViewRow Row { get; }
    }

    public class RowLoadedEventArgs : EventArgs
    {
        public RowLoadedEventArgs(FrameworkElement row, GridViewDataControl gridViewDataControl)
        {
            Row = row;
            GridViewDataControl = gridViewDataControl;
        }

        public FrameworkElement Row { get; }

        public GridViewDataControl GridViewDataControl { get; }
    }

    public class GridViewBeginningEditRoutedEventArgs : RoutedEventArgs
    {
        public GridViewBeginningEditRoutedEventArgs(GridViewRow row)
        {
            Row = row;
        }

        public GridViewRow Row { get; }

        public bool Cancel { get; set; }
    }

    public class GridViewRowEditEndedEventArgs : EventArgs
    {
        public GridViewRowEditEndedEventArgs(GridViewRow row, GridViewEditOperationType editOperationType, GridViewEditAction editAction)
        {
            Row = row;
            EditOperationType = editOperationType;
            EditAction = editAction;
        }

        public GridViewRow Row { get; }

        public GridViewEditOperationType EditOperationType { get; }

        public GridViewEditAction EditAction { get; }
    }

    public class GridViewAddingNewEventArgs : CancelEventArgs
    {
    }

    public class GridViewCellClipboardEventArgs : RoutedEventArgs
    {
        public GridViewCellClipboardEventArgs(GridViewCellInfo cell, object value)
        {
            Cell = cell;
            Value = value;
        }

        public GridViewCellInfo Cell { get; }

        public object Value { get; set; }

        public bool Cancel { get; set; }
    }

    public class GridViewDistinctValuesLoadingEventArgs : EventArgs
    {
        public GridViewDistinctValuesLoadingEventArgs(GridViewColumn column)
        {
            Column = column;
        }

        public GridViewColumn Column { get; }

        public System.Collections.IEnumerable ItemsSource { get; set; }
    }

    public class FilterOperatorsLoadingEventArgs : EventArgs
    {
        public FilterOperatorsLoadingEventArgs(GridViewColumn column, IEnumerable<FilterOperator> availableOperators)
        {
            Column = column;
            AvailableOperators = new List<FilterOperator>(availableOperators);
        }

        public GridViewColumn Column { get; }

        public IList<FilterOperator> AvailableOperators { get; }

        public FilterOperator DefaultOperator1 { get; set; }

        public FilterOperator DefaultOperator2 { get; set; }
    }

    #endregion
}
