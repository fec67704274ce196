using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common
{
	/// <summary>
	/// An observable list with one current (selected) item.
	/// </summary>
	public class CurrentObservableCollection<T> : ObservableCollection<T>
	{
		private T _current;

		public T Current
		{
			get { return _current; }
			set
			{
				_current = value;
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(Current)));
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(HasCurrent)));
			}
		}

		public bool HasCurrent
		{
			get { return _current != null; }
		}

		/// <summary>
		/// Clearing the list also clears the current item.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();
			Current = default(T);
		}
	}
}
