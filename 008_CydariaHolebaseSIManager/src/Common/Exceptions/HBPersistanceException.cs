/*
 * Persistence error type that reports its message through Log.Error when constructed in code, so
 * raising one also logs it.
 */
namespace Cydaria.HolebaseSI.Manager.Common.Exceptions
{
    using System;
    using System.Runtime.Serialization;
    using Cydaria.HolebaseSI.Manager.Common.Logging;

    [Serializable]
    public class HBPersistanceException : HBBaseException
	{
		public HBPersistanceException(string message)
			: base(message)
		{
			Log.Error(message);
		}

		public HBPersistanceException(string message, Exception innerException)
			: base(message, innerException)
		{
            Log.Error(message, innerException);
		}

        /// <summary>
        /// Deserialization path skips Log.Error, so a rehydrated exception is not logged again.
        /// </summary>
        protected HBPersistanceException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
