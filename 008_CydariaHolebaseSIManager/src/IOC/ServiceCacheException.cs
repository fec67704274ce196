/*
 * Exception derived from HBBaseException whose constructors pass their message, and any inner
 * exception, to Log.Error as soon as the instance is built.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Manager.Persistance;
using System;

namespace Cydaria.HolebaseSI.Manager.IOC
{
    public class ServiceCacheException : HBBaseException
    {
        public ServiceCacheException(string message) : base(message)
        {
            // Logging happens at construction, so an instance that is created but never thrown is
            // still logged.
            Log.Error(message);
        }

        public ServiceCacheException(string message, Exception innerException) : base(message, innerException)
        {
            Log.Error(message, innerException);
        }
    }
}
