using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Cydaria.HoleBASESI_CAD.ViewModel.Common;

namespace Cydaria.HoleBASESI_CAD.ViewModel
{
	/// <summary>
	/// An observable list whose change notifications can be held back while it is refilled; one
	/// reset is raised when they are turned on again.
	/// </summary>
	public class SuppressableObservableCollection<T> : ObservableCollection<T>, IObservableCollection<T>
	{
		private bool _suppressNotification;
		private bool _changedWhileSuppressed;

		public bool SuppressNotification
		{
			get { return _suppressNotification; }
			set
			{
				_suppressNotification = value;
				if (!value && _changedWhileSuppressed)
				{
					_changedWhileSuppressed = false;
					OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
				}
			}
		}

		/// <summary>
		/// Adds the items with a single reset notification.
		/// </summary>
		public void AddRange(IEnumerable<T> items)
		{
			bool suppressed = _suppressNotification;
			SuppressNotification = true;
			foreach (var item in items)
			{
				Add(item);
			}
			SuppressNotification = suppressed;
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (_suppressNotification)
			{
				_changedWhileSuppressed = true;
			}
			else
			{
				base.OnCollectionChanged(e);
			}
		}
	}
}
