/*
 * Raises EventHandler delegates only when they are non-null, passing EventArgs.Empty for the plain
 * overload and the caller's arguments for the generic one.
 */
using System;
using System.Diagnostics;

namespace Cydaria.HolebaseSI.Manager.Common
{
	public static class Event
	{
		/// <summary>
		/// The debugger steps over this helper.
		/// </summary>
		[DebuggerStepThrough]
		public static void Fire(EventHandler eventHandler, Object sender)
		{
			EventHandler safeHandler = eventHandler;

			if (safeHandler != null)
			{
				safeHandler(sender, EventArgs.Empty);
			}
		}

		[DebuggerStepThrough]
		public static void Fire<T>(EventHandler<T> eventHandler, Object sender, T eventArgs) where T : EventArgs
		{
			EventHandler<T> safeHandler = eventHandler;

			if (safeHandler != null)
			{
				safeHandler(sender, eventArgs);
			}
		}
	}
}
