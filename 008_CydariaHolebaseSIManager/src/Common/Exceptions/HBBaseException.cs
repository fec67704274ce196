/*
 * Common exception base that only forwards a message, and optionally an inner exception, to
 * Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Manager.Common.Exceptions
{
    public class HBBaseException: Exception
    {
        public HBBaseException(string message)
            :base(message)
        {
        }

        public HBBaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data for derived types.
        /// </summary>
        protected HBBaseException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
