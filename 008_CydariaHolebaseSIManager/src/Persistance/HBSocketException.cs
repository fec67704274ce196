/*
 * Exception for socket failures that records one of three failure kinds and writes that kind and
 * the message to the error log as soon as it is constructed.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using System;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    internal class HBSocketException : HBBaseException
    {
        #region Properties

        public SocketExceptionType ExceptionType { get; private set; }

        #endregion Properties

        #region Constructors

        public HBSocketException(SocketExceptionType type, string message) : base(message)
        {
            ExceptionType = type;
            // Logging happens in the constructor, so every instance is logged even if it is later
            // caught and handled.
            Log.Error(type.ToString() + " : " + message);
        }

        public HBSocketException(SocketExceptionType type, string message, Exception innerException) : base(message, innerException)
        {
            ExceptionType = type;
            Log.Error(type.ToString() + " : " + message, innerException);
        }

        #endregion Constructors

        #region Enums

        public enum SocketExceptionType
        {
            ConnectionFailed = 0,
            SendFailed = 1,
            RevieveFailed = 2
        }

        #endregion Enums
    }
}
