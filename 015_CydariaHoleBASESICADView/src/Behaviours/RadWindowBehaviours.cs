/*
 * Attached properties that let XAML drive a Telerik RadWindow. DialogResult stores the window's
 * result and closes it on true, and DisableMinimiseButton blocks the minimize command. Finished
 * works in both directions: its first non-null value hooks Closed, and a later true closes the
 * window. When the window closes, true is written back to Finished. Each change callback casts the
 * target to RadWindow.
 */
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.View.Behaviours
{
	public static class RadWindowBehaviours
	{
		/// <summary>
		/// Defaults to null. The callback runs only when the value actually changes, so setting the
		/// same result twice does nothing.
		/// </summary>
		public static readonly DependencyProperty DialogResultProperty = DependencyProperty.RegisterAttached("DialogResult",
		                                                                                                     typeof(bool?),
		                                                                                                     typeof(RadWindowBehaviours),
		                                                                                                     new PropertyMetadata(null,
		                                                                                                                          DialogResultPropertyChanged));

		public static readonly DependencyProperty DisableMinimiseButtonProperty = DependencyProperty.RegisterAttached("DisableMinimiseButton",
		                                                                                                              typeof(bool),
		                                                                                                              typeof(RadWindowBehaviours),
		                                                                                                              new UIPropertyMetadata(false,
		                                                                                                                                     DisableMinimiseButtonPropertyChanged));

		/// <summary>
		/// The callback is PropertyChanged on the one instance that Singleton creates, so every
		/// window shares it. Per-window state exists only as event subscriptions.
		/// </summary>
		public static readonly DependencyProperty FinishedProperty = DependencyProperty.RegisterAttached("Finished",
		                                                                                                 typeof(bool?),
		                                                                                                 typeof(RadWindowBehaviours),
		                                                                                                 new UIPropertyMetadata(null,
		                                                                                                                        Singleton<FinishedHelper>.Instance
		                                                                                                                                                 .PropertyChanged));

		public static bool? GetDialogResult(DependencyObject obj)
		{
			return obj.GetValue(DialogResultProperty) as bool?;
		}

		public static void SetDialogResult(DependencyObject obj, bool? value)
		{
			obj.SetValue(DialogResultProperty, value);
		}

		private static void DialogResultPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			var window = sender as RadWindow;
			window.DialogResult = args.NewValue as bool?;

			// Only true closes the window. False or null is stored as the result but leaves the
			// window open.
			if (window.DialogResult.GetValueOrDefault(false))
			{
				window.Close();
			}
		}

		public static bool GetDisableMinimiseButton(DependencyObject obj)
		{
			return (bool)obj.GetValue(DisableMinimiseButtonProperty);
		}

		public static void SetDisableMinimiseButton(DependencyObject obj, bool value)
		{
			obj.SetValue(DisableMinimiseButtonProperty, value);
		}

		private static void DisableMinimiseButtonPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			var window = sender as RadWindow;

			// The handler for the old value is removed before the new one is added, so each window
			// has at most one handler. Toggling repeatedly never stacks them.
			if ((bool)args.OldValue)
			{
				CommandManager.RemovePreviewCanExecuteHandler(window, PreviewCanExecute);
			}

			if ((bool)args.NewValue)
			{
				CommandManager.AddPreviewCanExecuteHandler(window, PreviewCanExecute);
			}
		}

		private static void PreviewCanExecute(object sender, CanExecuteRoutedEventArgs args)
		{
			// Only minimize is blocked. Marking it handled stops the query from routing further,
			// and every other command passes through untouched.
			if (args.Command == WindowCommands.Minimize)
			{
				args.Handled = true;
				args.CanExecute = false;
			}
		}

		public static bool? GetFinished(DependencyObject obj)
		{
			return obj.GetValue(FinishedProperty) as bool?;
		}

		public static void SetFinished(DependencyObject obj, bool? value)
		{
			obj.SetValue(FinishedProperty, value);
		}

		private class FinishedHelper : AttachedPropertyHelper<FinishedHelper, RadWindow, bool?>
		{
			protected override void PropertyChanged(RadWindow sender, bool? oldValue, bool? newValue)
			{
				// The first non-null value only subscribes to Closed, even when it is true, so the
				// window is never closed at this point.
				if (oldValue == null)
				{
					sender.Closed += Closed;
				}
				else if (newValue.GetValueOrDefault(false))
				{
					// A later change to true closes the window from code.
					sender.Close();
				}
			}

			private void Closed(object sender, WindowClosedEventArgs e)
			{
				var window = sender as RadWindow;
				// Unsubscribing first leaves the window holding no reference to this handler.
				window.Closed -= Closed;
				// Writing true back lets anything bound to Finished see that the window has
				// closed.
				SetFinished(window, true);
			}
		}
	}
}
