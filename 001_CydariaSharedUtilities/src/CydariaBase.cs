using System;
using Cydaria.Shared.Utilities.Configuration;
using Cydaria.Shared.Utilities.Diagnostics.Logging.Log4Net;

namespace Cydaria.Shared.Utilities
{
    /// <summary>
    /// Base class with lazily created configuration and logging objects that are shared by its
    /// helper methods.
    /// </summary>
    public class CydariaBase : IDisposable
    {
        private ConfigurationReader _cydariaConfigClass;
        private LoggerTemplate _cydariaLoggingClass ;

        public CydariaBase()
        {
        }

        public CydariaBase(CydariaBase parent)
        {
        }

        /// <summary>
        /// Configuration Object.
        /// </summary>
        public ConfigurationReader CydariaConfigClass
        {
            get
            {
                // The reader is built with no path, so GetConfiguration throws until
                // ConfigFilePath is set on CydariaConfigClass.
                if (_cydariaConfigClass == null)
                    _cydariaConfigClass = new ConfigurationReader();

                return _cydariaConfigClass;
            }
        }

        /// <summary>
        /// Logging Object.
        /// </summary>
        public LoggerTemplate CydariaLoggingClass
        {
            get
            {
                // Logs go to "temp.log", a relative path that FileInfo resolves against the
                // process's current directory. The logger is created on first use.
                if (_cydariaLoggingClass == null)
                    _cydariaLoggingClass = new LoggerTemplate("temp.log");

                return _cydariaLoggingClass;
            }
        }

        /// <summary>
        /// Log an error message with exception class.
        /// </summary>
        /// <param name="error">Error Message</param>
        /// <param name="ex">Exception class from where the error was thrown.</param>
        public void LogError(string error, System.Exception ex)
        {
            CydariaLoggingClass.LogError(error, ex);
        }

        /// <summary>
        /// Log a warning message.
        /// </summary>
        /// <param name="message">Warning Message.</param>
        public void LogWarning(string message)
        {

        }

        /// <summary>
        /// Log an information message.
        /// </summary>
        /// <param name="message">Information Message.</param>
        public void LogInfo(string message)
        {

        }

        /// <summary>
        /// Get configuration key value.
        /// </summary>
        /// <param name="configKey">Configuration key.</param>
        /// <returns>Configuration key value.</returns>
        public string GetConfiguration(string configKey)
        {
            // Uses the throwing overload, so a missing key or file raises an exception rather than
            // returning a default.
            return CydariaConfigClass.GetConfiguration(configKey);
        }

        /// <summary>
        /// Update configuration value.
        /// </summary>
        /// <param name="configKey">Configuration Key.</param>
        /// <param name="value">Configuration Value.</param>
        /// <returns>Returns true or false based on the success of the process.</returns>
        public bool SetConfiguration(string configKey,string value)
        {
            return false;
        }

        /// <summary>
        /// Check User Access to the application.
        /// </summary>
        /// <param name="Role">User Login Role</param>
        /// <param name="UserId">Guid representing current user.</param>
        public bool CheckAccess(string Role, Guid UserId)
        {
            return false;
        }

        /// <summary>
        /// Close Cydaria Application Context.
        /// </summary>
        public void Close()
        {
            
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose delegates to Close, so any cleanup must live there.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        #endregion
    }
}
