using System.Windows;

namespace Cydaria.HoleBASESI_CAD.View.Behaviours
{
	/// <summary>
	/// Base of the attached-property helpers: one shared instance (Singleton) whose PropertyChanged
	/// is the property's change callback, handing on the sender and values as their own types.
	/// </summary>
	public abstract class AttachedPropertyHelper<THelper, TSender, TValue>
		where THelper : AttachedPropertyHelper<THelper, TSender, TValue>, new()
		where TSender : DependencyObject
	{
		public void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			PropertyChanged((TSender)sender, (TValue)args.OldValue, (TValue)args.NewValue);
		}

		protected abstract void PropertyChanged(TSender sender, TValue oldValue, TValue newValue);
	}
}
