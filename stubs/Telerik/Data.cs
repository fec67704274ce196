// Stand-in for the Telerik data layer (namespace Telerik.Windows.Data): the error-notification
// interface, the filter and sort descriptor contracts and the cancelable filter collection that
// the grid stand-in applies to its items.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Telerik.Windows.Data
{
    public interface INotifyDataErrorInfo
    {
        bool HasErrors { get; }

        event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        IEnumerable GetErrors(string propertyName);
    }

    public class DataErrorsChangedEventArgs : EventArgs
    {
        public DataErrorsChangedEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }

    /// <summary>A filter: builds a boolean test of the item given as <paramref name="instance"/>.</summary>
    public interface IFilterDescriptor
    {
        Expression CreateFilterExpression(Expression instance);
    }

    public interface ISortDescriptor
    {
        ListSortDirection SortDirection { get; }
    }

    public enum FilterOperator
    {
        IsLessThan,
        IsLessThanOrEqualTo,
        IsEqualTo,
        IsNotEqualTo,
        IsGreaterThanOrEqualTo,
        IsGreaterThan,
        Contains,
        DoesNotContain,
        IsNull,
        IsNotNull,
    }

    public class CollectionChangingEventArgs : CancelEventArgs
    {
        public CollectionChangingEventArgs(CollectionChangeAction action, object item)
        {
            Action = action;
            Item = item;
        }

        public CollectionChangeAction Action { get; }

        public object Item { get; }
    }

    /// <summary>
    /// Filter list whose changes are announced first through CollectionChanging; a handler that
    /// sets Cancel stops the change. Clear is announced as Refresh.
    /// </summary>
    public class FilterDescriptorCollection : ObservableCollection<IFilterDescriptor>
    {
        public event EventHandler<CollectionChangingEventArgs> CollectionChanging;

        private bool Allowed(CollectionChangeAction action, object item)
        {
            var args = new CollectionChangingEventArgs(action, item);
            CollectionChanging?.Invoke(this, args);
            return !args.Cancel;
        }

        protected override void InsertItem(int index, IFilterDescriptor item)
        {
            if (Allowed(CollectionChangeAction.Add, item))
                base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            // A handler may itself change the list, so the item is looked up again afterwards.
            if (Allowed(CollectionChangeAction.Remove, item) && (index = IndexOf(item)) >= 0)
                base.RemoveItem(index);
        }

        protected override void SetItem(int index, IFilterDescriptor item)
        {
            if (Allowed(CollectionChangeAction.Remove, this[index]) && Allowed(CollectionChangeAction.Add, item))
                base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            if (Allowed(CollectionChangeAction.Refresh, null))
                base.ClearItems();
        }
    }
}
