/*
 * Exception for map errors that logs its own message through the global logger as soon as it is
 * constructed, with or without an inner exception.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public class MapException : HBBaseException
    {
        public MapException(string message) : base(message) 
        {
            ServiceLocator.GlobalLogger.LogError(message, this);
        }

        public MapException(string message, Exception innerException) : base(message, innerException)
        {
            ServiceLocator.GlobalLogger.LogError(message, this);
        }
     
       
    }
}
