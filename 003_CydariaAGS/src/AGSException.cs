/*
 * An exception type derived from ApplicationException whose constructors pass their arguments to
 * the matching base constructors.
 */
using System;
using System.Runtime.Serialization;
namespace Cydaria.AGS
{
	[Serializable]
	public class AGSException: ApplicationException
	{
		public AGSException() { }
		public AGSException(string message) : base(message){	}
		public AGSException(string message, Exception inner) : base(message, inner) {	}
		/// <summary>
		/// Rebuilds an instance from serialized data, which the Serializable attribute allows.
		/// </summary>
		public AGSException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
