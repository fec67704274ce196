/*
 * Licence-failure exception that records whether an admin API call failed or the session ended,
 * and writes that type and message to the global logger as soon as it is constructed.
 */
namespace Cydaria.HolebaseSI.Manager.License
{
    using System;
    
    public class LicenseException : Common.Exceptions.HBBaseException
    {
        public enum ErrorType
        {
            AdminApiError,
            SessionEnded
        }

        public ErrorType Error { get; set; }

        public LicenseException(ErrorType error, String message)
            : base(message)
        {
            this.Error = error;

            IOC.ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
    }
}
