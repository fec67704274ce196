using System;
using System.Windows;
using System.Windows.Input;

namespace Cydaria.HoleBASESI_CAD.View.Behaviours
{
	/// <summary>
	/// Makes an attached command property for a routed event: while a command is set on an
	/// element, each time the event reaches it the command runs with the event's arguments.
	/// </summary>
	public static class EventToCommandBehaviour
	{
		public static DependencyProperty Create(RoutedEvent routedEvent, string propertyName, Type ownerType)
		{
			DependencyProperty property = null;
			RoutedEventHandler handler = (sender, args) =>
			{
				var command = ((DependencyObject)sender).GetValue(property) as ICommand;
				if (command != null && command.CanExecute(args))
				{
					command.Execute(args);
				}
			};

			property = DependencyProperty.RegisterAttached(propertyName, typeof(ICommand), ownerType,
				new PropertyMetadata(null, (sender, args) =>
				{
					var element = sender as UIElement;
					if (element == null)
					{
						return;
					}
					if (args.OldValue != null)
					{
						element.RemoveHandler(routedEvent, handler);
					}
					if (args.NewValue != null)
					{
						element.AddHandler(routedEvent, handler);
					}
				}));
			return property;
		}
	}
}
