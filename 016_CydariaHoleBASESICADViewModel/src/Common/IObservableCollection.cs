/*
 * Covariant read-only observable sequence with collection and property change notifications and a
 * Count.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common
{
	public interface IObservableCollection<out T> : IEnumerable<T>, INotifyCollectionChanged, INotifyPropertyChanged
	{
		int Count { get; }
	}
}
