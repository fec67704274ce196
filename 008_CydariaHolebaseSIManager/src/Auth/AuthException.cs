/*
 * Exception for authentication failures that writes its message and itself to the global logger as
 * soon as it is constructed, whether or not it is ever thrown.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Auth
{
    public class AuthException : HBBaseException
    {
        public AuthException(string message) : base(message)
        {
            ServiceLocator.GlobalLogger.LogError(message, this);
        }

        public AuthException(string message, Exception innerException) : base(message, innerException)
        {
            ServiceLocator.GlobalLogger.LogError(message, this);
        }

    }
}
