/*
 * Exception for master template configuration pack errors. Both constructors log the message and
 * the exception itself through the global logger when the exception is constructed, whether or not
 * it is later thrown.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.MasterTemplate
{
    public class MasterTemplateCPMException : HBBaseException
    {
        public MasterTemplateCPMException(string message)
            : base(message) 
        {
            ServiceLocator.GlobalLogger.LogError(message, this);
        }

        /// <summary>
        /// Keeps the inner exception as the cause. The logged message is still only this
        /// exception's own message.
        /// </summary>
        public MasterTemplateCPMException(string message, System.Exception innerException)
            : base(message, innerException) 
        {
            ServiceLocator.GlobalLogger.LogError(message, this);
        }
    }
}
