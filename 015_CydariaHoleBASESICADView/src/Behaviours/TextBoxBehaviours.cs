/*
 * Attached property that, while true, moves a TextBox caret to the end of its text each time the
 * box gains focus. Setting it hooks GotFocus and clearing it unhooks the same static handler, so
 * each box has at most one subscription.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Behaviours
{
	public static class TextBoxBehaviours
	{
		public static readonly DependencyProperty SelectEndOnFocusProperty = DependencyProperty.RegisterAttached("SelectEndOnFocus",
		                                                                                                          typeof(bool),
		                                                                                                          typeof(TextBoxBehaviours),
		                                                                                                          new UIPropertyMetadata(false,
		                                                                                                                                 SelectEndOnFocus
		                                                                                                                                 	.PropertyChanged));

		public static bool GetSelectEndOnFocus(DependencyObject obj)
		{
			return (bool)obj.GetValue(SelectEndOnFocusProperty);
		}

		public static void SetSelectEndOnFocus(DependencyObject obj, bool value)
		{
			obj.SetValue(SelectEndOnFocusProperty, value);
		}

		private static class SelectEndOnFocus
		{
			public static void PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
			{
				TextBox textBox = sender as TextBox;
				// The callback fires only on a real change, so the old and new values always
				// differ and exactly one branch runs.
				if ((bool)args.OldValue)
				{
					textBox.GotFocus -= GotFocus;
				}
				if ((bool)args.NewValue)
				{
					textBox.GotFocus += GotFocus;
				}
			}

			/// <summary>
			/// The caret index is set to Text.Length, which places it after the last character; for
			/// example, "hello" gives 5 and empty text gives 0. The caret moves, but no text is
			/// selected.
			/// </summary>
			private static void GotFocus(object sender, System.EventArgs args)
			{
				(sender as TextBox).CaretIndex = (sender as TextBox).Text.Length;
			}
		}
	}
}
