using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Cydaria.HoleBASESI_CAD.ViewModel
{
	/// <summary>
	/// Base of the view models: property change notification by name or by property expression,
	/// and setters that notify only on a real change.
	/// </summary>
	public abstract class HBViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChanged?.Invoke(this, e);
		}

		protected void OnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			OnPropertyChanged(propertyName);
		}

		protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			OnPropertyChanged(GetPropertyName(property));
		}

		/// <summary>
		/// Stores the value and notifies; returns false, without notifying, when it is unchanged.
		/// </summary>
		protected bool OnPropertyChanged<T>(Expression<Func<T>> property, ref T field, T value)
		{
			return SetProperty(ref field, value, GetPropertyName(property));
		}

		protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		private static string GetPropertyName<T>(Expression<Func<T>> property)
		{
			return ((MemberExpression)property.Body).Member.Name;
		}
	}
}
