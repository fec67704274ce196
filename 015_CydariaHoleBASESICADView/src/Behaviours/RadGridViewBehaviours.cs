/*
 * Adds optional behaviours to Telerik RadGridView controls through attached dependency properties.
 * Most properties have a change callback that subscribes a handler to a grid event when the value
 * is switched on or set, and unsubscribes it when switched off or cleared, so each behaviour runs
 * only while its property is set. The handlers trim filter operators, cancel or commit edits, move
 * selection, current column and keyboard focus, give a view model's IGridApi the grid's
 * BeginInsert, or assign context menus to rows. None of the handlers keep fields, so whatever they
 * need is read back from the sender grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Cydaria.HoleBASESI_CAD.ViewModel.Grid;
using Telerik.Windows.Data;

namespace Cydaria.HoleBASESI_CAD.View.Behaviours
{
    public static class RadGridViewBehaviours
    {
        /// <summary>
        /// Defaults to false. The callback casts the target to RadGridView, so the property must
        /// only be attached to a grid; on any other element grid is null and the callback throws.
        /// </summary>
        public static readonly DependencyProperty CustomiseFilterOperatorsProperty
                                = DependencyProperty.RegisterAttached("CustomiseFilterOperators", typeof(bool), typeof(RadGridViewBehaviours),
                                    new UIPropertyMetadata(false, new PropertyChangedCallback(CustomiseFilterOperators.PropertyChanged)));

        public static bool GetCustomiseFilterOperators(DependencyObject obj)
        {
            return (bool)obj.GetValue(CustomiseFilterOperatorsProperty);
        }

        public static void SetCustomiseFilterOperators(DependencyObject obj, bool value)
        {
            obj.SetValue(CustomiseFilterOperatorsProperty, value);
        }

        private static class CustomiseFilterOperators
        {
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                RadGridView grid = sender as RadGridView;

                // A dependency property raises its callback only on a real change, so for a bool
                // exactly one of these two branches runs and the handler is never added twice to
                // one grid.
                if ((bool)args.OldValue == true)
                {
                    grid.FilterOperatorsLoading -= FilterOperatorsLoading;
                }

                if ((bool)args.NewValue == true)
                {
                    grid.FilterOperatorsLoading += FilterOperatorsLoading;
                }
            }

            private static void FilterOperatorsLoading(object sender, FilterOperatorsLoadingEventArgs args)
            {
                // Only bound columns expose a DataType; other columns keep the grid's full
                // operator list and defaults.
                var column = args.Column as GridViewBoundColumnBase;
                if (column != null)
                {
                    // Null tests are taken out for every bound column, whatever its data type.
                    args.AvailableOperators.Remove(FilterOperator.IsNotNull);
                    args.AvailableOperators.Remove(FilterOperator.IsNull);

                    // Type.GetTypeCode maps the column type to a switch case, e.g. an int column
                    // gives TypeCode.Int32 and gets >= and <= as defaults, forming a range filter.
                    // A null DataType yields TypeCode.Empty, which matches no case and leaves the
                    // defaults alone.
                    switch (Type.GetTypeCode(column.DataType))
                    {
                        case TypeCode.Boolean:
                            args.DefaultOperator1 = FilterOperator.IsEqualTo;
                            args.DefaultOperator2 = FilterOperator.IsNotEqualTo;
                            break;

                        case TypeCode.SByte:
                        case TypeCode.Byte:
                        case TypeCode.Int16:
                        case TypeCode.UInt16:
                        case TypeCode.Int32:
                        case TypeCode.UInt32:
                        case TypeCode.Int64:
                        case TypeCode.UInt64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            args.DefaultOperator1 = FilterOperator.IsGreaterThanOrEqualTo;
                            args.DefaultOperator2 = FilterOperator.IsLessThanOrEqualTo;
                            break;

                        // Text columns default to containment, and the ordering operators are
                        // removed so only equality and text operators remain.
                        case TypeCode.Char:
                        case TypeCode.String:
                            args.DefaultOperator1 = FilterOperator.Contains;
                            args.DefaultOperator2 = FilterOperator.DoesNotContain;

                            args.AvailableOperators.Remove(FilterOperator.IsGreaterThan);
                            args.AvailableOperators.Remove(FilterOperator.IsGreaterThanOrEqualTo);
                            args.AvailableOperators.Remove(FilterOperator.IsLessThan);
                            args.AvailableOperators.Remove(FilterOperator.IsLessThanOrEqualTo);
                            break;

                        // Object covers nullable types such as int?, for which GetTypeCode returns
                        // Object, as well as any class type; they get the same range defaults as
                        // numbers and dates.
                        case TypeCode.Object:
                        case TypeCode.DateTime:
                            args.DefaultOperator1 = FilterOperator.IsGreaterThanOrEqualTo;
                            args.DefaultOperator2 = FilterOperator.IsLessThanOrEqualTo;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Holds an ICommand for the group row expanding event; hooking
        /// GroupRowIsExpandedChangingEvent to the command is done by
        /// EventToCommandBehaviour.Create. The registered name ends in "Property", and the accessor
        /// names follow it.
        /// </summary>
        public static readonly DependencyProperty GroupRowIsExpandedChangingProperty
                                = EventToCommandBehaviour.Create(GridViewDataControl.GroupRowIsExpandedChangingEvent,
                                        "GroupRowIsExpandedChangingProperty", typeof(RadGridViewBehaviours));

        public static ICommand GetGroupRowIsExpandedChangingProperty(DependencyObject dependencyObject)
        {
            // The as cast returns null when nothing is set or the value is not an ICommand.
            return dependencyObject.GetValue(GroupRowIsExpandedChangingProperty) as ICommand;
        }

        public static void SetGroupRowIsExpandedChangingProperty(DependencyObject dependencyObject, ICommand iCommand)
        {
            dependencyObject.SetValue(GroupRowIsExpandedChangingProperty, iCommand);
        }

        /// <summary>
        /// Hands the grid's BeginInsert method to an IGridApi object, so code holding only the api
        /// can start a row insert without a reference to the grid.
        /// </summary>
        public static readonly DependencyProperty IGridApiProperty
                                = DependencyProperty.RegisterAttached("IGridApi", typeof(IGridApi), typeof(RadGridViewBehaviours),
                                    new UIPropertyMetadata(null, new PropertyChangedCallback(Singleton<IGridApiHelper>.Instance.PropertyChanged)));

        public static IGridApi GetIGridApi(DependencyObject obj)
        {
            return obj.GetValue(IGridApiProperty) as IGridApi;
        }

        public static void SetIGridApi(DependencyObject obj, IGridApi value)
        {
            obj.SetValue(IGridApiProperty, value);
        }

        private class IGridApiHelper : AttachedPropertyHelper<IGridApiHelper, RadGridView, IGridApi>
        {
            protected override void PropertyChanged(RadGridView sender, IGridApi oldValue, IGridApi newValue)
            {
                // Clearing the property sets the old api's BeginInsert to null, so it no longer
                // holds a delegate bound to this grid.
                if (newValue == null)
                {
                    if (oldValue != null)
                    {
                        oldValue.BeginInsert = null;
                    }
                }
                else
                {
                    // The method group becomes a delegate bound to this particular grid instance.
                    newValue.BeginInsert = sender.BeginInsert;
                }
            }
        }

        /// <summary>
        /// Setting true does nothing by itself; only a change from true to false acts, by
        /// cancelling the current edit and discarding uncommitted cell values.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty
                                = DependencyProperty.RegisterAttached("IsEditing", typeof(bool), typeof(RadGridViewBehaviours),
                                    new UIPropertyMetadata(false, new PropertyChangedCallback(IsEditing.PropertyChanged)));

        public static bool GetIsEditing(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEditingProperty);
        }

        public static void SetIsEditing(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEditingProperty, value);
        }

        private static class IsEditing
        {
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                RadGridView grid = sender as RadGridView;

                if ((bool)args.OldValue == true)
                {
                    grid.CancelEdit();
                }
            }
        }

        // There is a standard command to select a row when a context menu is opened (SelectionControlsExtensions.SelectContextMenuTargetItemOnOpened)
        // However, because the RadContextMenu for this app is a shared resource, it lies outside the RadGridView and will not be bound to the GridView.
        // Therefore we use the tag of the context menu to delay selection until the Open event.
        public static readonly DependencyProperty SelectRowOnContextMenuOpenProperty
                                = DependencyProperty.RegisterAttached("SelectRowOnContextMenuOpen", typeof(bool), typeof(RadGridViewBehaviours),
                                    new UIPropertyMetadata(false, new PropertyChangedCallback(Singleton<SelectRowOnContextMenuOpenHelper>.Instance.PropertyChanged)));

        public static bool GetSelectRowOnContextMenuOpen(DependencyObject obj)
        {
            return (bool)obj.GetValue(SelectRowOnContextMenuOpenProperty);
        }

        public static void SetSelectRowOnContextMenuOpen(DependencyObject obj, bool value)
        {
            obj.SetValue(SelectRowOnContextMenuOpenProperty, value);
        }

        private class SelectRowOnContextMenuOpenHelper : AttachedPropertyHelper<SelectRowOnContextMenuOpenHelper, RadGridView, bool>
        {
            protected override void PropertyChanged(RadGridView sender, bool oldValue, bool newValue)
            {
                // RemoveHandler matches delegates by method and target, so a new delegate over the
                // same helper instance removes the one added earlier.
                var handler = new RoutedEventHandler(RadContextMenuOpened);
                if (newValue == true)
                {
                    // Listens on the grid for the routed Opened event, instead of binding to the
                    // menu, since the shared menu is not part of the grid.
                    sender.AddHandler(Telerik.Windows.Controls.RadContextMenu.OpenedEvent, handler);
                }
                else
                {
                    sender.RemoveHandler(Telerik.Windows.Controls.RadContextMenu.OpenedEvent, handler);
                }
            }

            private void RadContextMenuOpened(object sender, RoutedEventArgs args)
            {
                var grid = sender as RadGridView;
                if (grid != null)
                {
                    var menu = Telerik.Windows.Controls.RadContextMenu.GetContextMenu(grid);
                    if (menu != null)
                    {
                        // Resolves the GridViewRow that was right-clicked; it is null when the
                        // click did not land on a data row, and then the selection is left as it
                        // is.
                        var row = menu.GetClickedElement<GridViewRow>();
                        if (row != null)
                        {
                            // Clearing first leaves exactly the clicked row selected, even when
                            // several rows were selected before.
                            row.GridViewDataControl.SelectedItems.Clear();
                            // The chained assignment selects the row and then makes it the current
                            // row.
                            row.IsCurrent = row.IsSelected = true;
                        }
                    }
                }
            }
        }

        public static readonly DependencyProperty KeepSelectedItemInViewProperty
                                 = DependencyProperty.RegisterAttached("KeepSelectedItemInView", typeof(bool), typeof(RadGridViewBehaviours),
                                     new UIPropertyMetadata(false, new PropertyChangedCallback(Singleton<KeepSelectedItemInViewHelper>.Instance.PropertyChanged)));

        public static bool GetKeepSelectedItemInView(DependencyObject obj)
        {
            return (bool)obj.GetValue(KeepSelectedItemInViewProperty);
        }

        public static void SetKeepSelectedItemInView(DependencyObject obj, bool value)
        {
            obj.SetValue(KeepSelectedItemInViewProperty, value);
        }

        private class KeepSelectedItemInViewHelper : AttachedPropertyHelper<KeepSelectedItemInViewHelper, RadGridView, bool>
        {
            protected override void PropertyChanged(RadGridView sender, bool oldValue, bool newValue)
            {
                if (newValue)
                {
                    // DataContextChanged is hooked together with SelectionChanged so the behaviour
                    // can switch itself off when the grid loses its data context.
                    sender.DataContextChanged += DataContextChanged;
                    sender.SelectionChanged += SelectionChanged;
                }
                else
                {
                    // DataContextChanged stays hooked here; it is removed only by its own handler
                    // when the data context becomes null.
                    sender.SelectionChanged -= SelectionChanged;
                }
            }

            private void DataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
            {
                if (args.NewValue == null)
                {
                    (sender as RadGridView).DataContextChanged -= DataContextChanged;
                    // Setting the property to false runs the helper's PropertyChanged with
                    // newValue false, which removes SelectionChanged, so a null data context
                    // detaches both handlers.
                    RadGridViewBehaviours.SetKeepSelectedItemInView(sender as RadGridView, false);
                }
            }

            /// <summary>
            /// Keeps CurrentItem in step with SelectedItem and scrolls the selection into view; the
            /// scroll is asynchronous, so the method returns before scrolling is done.
            /// </summary>
            private void SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs args)
            {
                (sender as RadGridView).CurrentItem = (sender as RadGridView).SelectedItem;
                (sender as RadGridView).ScrollIntoViewAsync((sender as RadGridView).SelectedItem, ScrollFinishedCallback);
            }

            /// <summary>
            /// Passed to ScrollIntoViewAsync; nothing needs to run once the scroll has finished.
            /// </summary>
            private void ScrollFinishedCallback(FrameworkElement obj)
            {
            }
        }

        public static readonly DependencyProperty KeyboardOverridesProperty
                                 = DependencyProperty.RegisterAttached("KeyboardOverrides", typeof(bool), typeof(RadGridViewBehaviours),
                                     new UIPropertyMetadata(false, new PropertyChangedCallback(KeyboardOverrides.PropertyChanged)));

        public static bool GetKeyboardOverrides(DependencyObject obj)
        {
            return (bool)obj.GetValue(KeyboardOverridesProperty);
        }

        public static void SetKeyboardOverrides(DependencyObject obj, bool value)
        {
            obj.SetValue(KeyboardOverridesProperty, value);
        }

        private static class KeyboardOverrides
        {
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                RadGridView grid = sender as RadGridView;

                if ((bool)args.OldValue == true)
                {
                    grid.PreviewKeyDown -= PreviewKeyDown;
                }

                if ((bool)args.NewValue == true)
                {
                    grid.PreviewKeyDown += PreviewKeyDown;
                }
            }

            // If the Enter key is pressed the editing is committed and then moves down to the next row
            private static void PreviewKeyDown(object sender, KeyEventArgs args)
            {
                var grid = sender as RadGridView;
                // Only a plain Enter is taken over; with Shift, Ctrl or Alt held the key falls
                // through to the grid's own handling.
                if ((args.Key == Key.Return || args.Key == Key.Return)
                     && Keyboard.Modifiers == ModifierKeys.None)
                {
                    // Commit cell edit, so the new value gets picked up.
                    grid.CommitEdit();

                    // If the selected item is not a GridRowViewModel, the edit is still committed
                    // but the selection does not move.
                    var row = grid.SelectedItem as GridRowViewModel;
                    if (row != null)
                    {
                        // Don't leave an invalidRow.
                        if (row.ValidationErrors == null || !row.ValidationErrors.HasValidationErrors)
                        {
                            // Runs the grid's MoveDown command with the grid as target. Example: a
                            // row with validation errors after commit stays selected so the user
                            // can correct it; a valid row moves to the next one.
                            RadGridViewCommands.MoveDown.Execute(null, grid);
                        }
                    }

                    // Marked handled in every Enter case, moved or not, so the grid's default
                    // Enter handling never runs after this preview handler.
                    args.Handled = true;
                }
            }
        }

        // Override default behaviour which sets keyboard focus to the first column on add new.
        // After the add new operation is complete, the keyboard focus is set such that when readonly columns are removed from alternative PropertyView layouts, the grid retains focus.
        public static readonly DependencyProperty RetainKeyboardFocusOnAddNewProperty
                                 = DependencyProperty.RegisterAttached("RetainKeyboardFocusOnAddNew", typeof(bool), typeof(RadGridViewBehaviours),
                                     new UIPropertyMetadata(false, new PropertyChangedCallback(RetainKeyboardFocusOnAddNew.PropertyChanged)));

        public static bool GetRetainKeyboardFocusOnAddNew(DependencyObject obj)
        {
            return (bool)obj.GetValue(RetainKeyboardFocusOnAddNewProperty);
        }

        public static void SetRetainKeyboardFocusOnAddNew(DependencyObject obj, bool value)
        {
            obj.SetValue(RetainKeyboardFocusOnAddNewProperty, value);
        }

        private static class RetainKeyboardFocusOnAddNew
        {
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                RadGridView grid = sender as RadGridView;

                if ((bool)args.OldValue == true)
                {
                    grid.RowEditEnded -= RowEditEnded;
                }

                if ((bool)args.NewValue == true)
                {
                    grid.RowEditEnded += RowEditEnded;
                }
            }

            /// <summary>
            /// Handles the end of a row edit by arranging, once per committed insert, for focus to
            /// be pulled back onto the grid.
            /// </summary>
            private static void RowEditEnded(object sender, GridViewRowEditEndedEventArgs args)
            {
                // Only a committed insert arms the focus handler; cancelled inserts and edits of
                // existing rows are ignored.
                if (args.EditOperationType == GridViewEditOperationType.Insert && args.EditAction == GridViewEditAction.Commit)
                {
                    (sender as RadGridView).LostKeyboardFocus += LostKeyboardFocus;
                }
            }

            /// <summary>
            /// The handler unsubscribes itself before refocusing, so it runs once per committed
            /// insert, and the next focus loss is not pulled back.
            /// </summary>
            private static void LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs args)
            {
                (sender as RadGridView).LostKeyboardFocus -= LostKeyboardFocus;
                (sender as RadGridView).Focus();
            }
        }

        // When the context menu is opened, apply it to the row which opened it.
        public static readonly DependencyProperty RowContextMenuProperty
                                 = DependencyProperty.RegisterAttached("RowContextMenu", typeof(ContextMenu), typeof(RadGridViewBehaviours),
                                     new UIPropertyMetadata(null, new PropertyChangedCallback(RowContextMenu.PropertyChanged)));

        public static ContextMenu GetRowContextMenu(DependencyObject obj)
        {
            return obj.GetValue(RowContextMenuProperty) as ContextMenu;
        }

        public static void SetRowContextMenu(DependencyObject obj, ContextMenu value)
        {
            obj.SetValue(RowContextMenuProperty, value);
        }

        private static class RowContextMenu
        {
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                RadGridView grid = sender as RadGridView;

                // When one menu replaces another both branches run, removing and re-adding the
                // handler, so the grid still has a single subscription.
                if (args.OldValue != null)
                {
                    grid.RowLoaded -= RowLoaded;
                }

                if (args.NewValue != null)
                {
                    grid.RowLoaded += RowLoaded;
                }
            }

            /// <summary>
            /// RowLoaded also fires for non-data rows such as header rows; only GridViewRow
            /// instances get the menu.
            /// </summary>
            private static void RowLoaded(object sender, RowLoadedEventArgs args)
            {
                if (args.Row is GridViewRow)
                {
                    // The menu is read from the grid when each row loads, so rows already loaded
                    // keep the menu they got until RowLoaded fires for them again.
                    args.Row.ContextMenu = RadGridViewBehaviours.GetRowContextMenu(args.GridViewDataControl);
                }
            }
        }

        // If we want to add a new row, put the focus in the providded cell rather than the left most one.
        // The int parameter specifies the start column, but does not override the user's intention to change the column.
        public static readonly DependencyProperty SelectColumnOnAddNewProperty
                                 = DependencyProperty.RegisterAttached("SelectColumnOnAddNew", typeof(int?), typeof(RadGridViewBehaviours),
                                     new UIPropertyMetadata(null, new PropertyChangedCallback(SelectColumnOnAddNew.PropertyChanged)));

        public static int? GetSelectColumnOnAddNew(DependencyObject obj)
        {
            return obj.GetValue(SelectColumnOnAddNewProperty) as int?;
        }

        public static void SetSelectColumnOnAddNew(DependencyObject obj, int? value)
        {
            obj.SetValue(SelectColumnOnAddNewProperty, value);
        }

        private static class SelectColumnOnAddNew
        {
            public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                RadGridView grid = sender as RadGridView;

                // Any non-null value, including 0, switches the behaviour on; only null switches
                // it off.
                if (args.OldValue != null)
                {
                    grid.AddingNewDataItem -= AddingNewDataItem;
                }

                if (args.NewValue != null)
                {
                    grid.AddingNewDataItem += AddingNewDataItem;
                }
            }

            /// <summary>
            /// Sets the grid's current column when a new item is being added, so the new row is
            /// edited starting from the chosen position.
            /// </summary>
            private static void AddingNewDataItem(object sender, GridViewAddingNewEventArgs args)
            {
                var grid = sender as RadGridView;

                // Value does not throw here because the handler is attached only while the
                // property is non-null.
                var index = RadGridViewBehaviours.GetSelectColumnOnAddNew(grid).Value;
                // Picks the first visible column at or after the index in display order. Example:
                // index 2 with visible display indices 0, 1, 3 and 4 selects the column shown at
                // 3, because 2 is hidden.
                var column = grid.Columns.OrderBy(x => x.DisplayIndex).Where(x => x.IsVisible && x.DisplayIndex >= index).FirstOrDefault();

                // When no visible column is at or after the index, CurrentColumn is left alone and
                // the grid's default column applies.
                if (column != null)
                    grid.CurrentColumn = column;
            }
        }
    }
}
