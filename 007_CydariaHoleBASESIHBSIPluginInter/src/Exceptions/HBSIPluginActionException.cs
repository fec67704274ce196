using System;

namespace Cydaria.HoleBASESI.HBSIPluginInterface.Exceptions
{
	public enum ErrorType : int
	{
		Unknown = 0,
		FieldNotFound,
		NotSupported,
	}
	/// <summary>
	/// Exception thrown when a HoleBASE action cannot be completed.
	/// The message is logged through the plugin actions.
	/// </summary>
	public class HBSIPluginActionException : Exception
	{
		/// <summary>
		/// The constructors below log through HBSIPlugin.Actions, so Actions must be set before one
		/// is thrown or constructing it throws NullReferenceException.
		/// </summary>
		public ErrorType Error;
		/// <summary>
		/// Constructs an instance of the <see cref="HBSIPluginActionException"/> class/
		/// </summary>
		/// <param name="message"></param>
		public HBSIPluginActionException(ErrorType errorType, string message)
			: base(message)
		{
			Error = errorType;
			//Log the Error
			HBSIPlugin.Actions.LogError(message, this);
		}

		/// <summary>
		/// Constructs an instance of the <see cref="HBSIPluginActionException"/> class/
		/// </summary>
		/// <param name="message"></param>
		public HBSIPluginActionException(ErrorType errorType, string message, Exception innerException)
			: base(message, innerException)
		{
			Error = errorType;
			//Log the Error
			HBSIPlugin.Actions.LogError(message, this);
		}
	}
}
