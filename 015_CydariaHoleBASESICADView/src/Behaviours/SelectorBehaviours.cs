/*
 * Attached property that, while true, makes a WPF Selector pick its only item whenever it gains
 * focus. The change callback hooks or unhooks GotFocus. The handler counts items at focus time, so
 * items added after the property was set still count.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cydaria.HoleBASESI_CAD.View.Behaviours
{
	public static class SelectorBehaviours
	{
		public static readonly DependencyProperty AutoSelectIfOneProperty = DependencyProperty.RegisterAttached("AutoSelectIfOne",
		                                                                                                         typeof(bool),
		                                                                                                         typeof(SelectorBehaviours),
		                                                                                                         new UIPropertyMetadata(false,
		                                                                                                                                AutoSelectIfOne.PropertyChanged));

		public static bool GetAutoSelectIfOne(DependencyObject obj)
		{
			return (bool)obj.GetValue(AutoSelectIfOneProperty);
		}

		public static void SetAutoSelectIfOne(DependencyObject obj, bool value)
		{
			obj.SetValue(AutoSelectIfOneProperty, value);
		}

		private static class AutoSelectIfOne
		{
			public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
			{
				var selector = sender as Selector;
				// The callback fires only when the value flips, so the remove and the add never
				// both run. This keeps at most one handler per selector.
				if ((bool)args.OldValue)
				{
					selector.GotFocus -= GotFocus;
				}
				if ((bool)args.NewValue)
				{
					selector.GotFocus += GotFocus;
				}
			}

			private static void GotFocus(object sender, RoutedEventArgs args)
			{
				var selector = sender as Selector;
				// With zero items, or two or more, the selection is left alone. With exactly one,
				// index 0 is selected on every focus, even if the user cleared it earlier.
				if (selector.Items.Count == 1)
				{
					selector.SelectedIndex = 0;
				}
			}
		}
	}
}
