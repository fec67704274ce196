/*
 * Wraps a log4net ILog behind the ICytezaLogger methods. The logger is created on first use, and a
 * file-specific one is configured for the path given to the constructor. Every message goes
 * through String.Format with null arguments replaced by empty strings. Close hands the same path
 * back to Log4NetWrapper.
 */
namespace Cydaria.Shared.Utilities.Diagnostics.Logging.Log4Net
{
    using System;
    using log4net;
    using log4net.Core;
    using System.IO;
	
	public class LoggerTemplate : ICytezaLogger
    { 

        #region Private data

        private ILog _logger = null;
        private string _repository;
        /// <summary>
        /// LogDebug writes only when this equals Level.All. The field starts at Info.
        /// </summary>
        private Level _logLevel = Level.Info;

        #endregion
		
        /// <summary>
        /// Gets the absolute file name of the logfile.
        /// </summary>
        /// <value>The absolute file name of the logfile.</value>
        public string LogFile
        {
            get { return _repository; }
        }

        public LoggerTemplate(string logFilePath)
        {
            _repository = logFilePath;
        }

        private string FormatErrorMessage(string message)
        {
            return message;
        }


        #region Log4Net Logging

        /// <summary>
        /// Retrieves the logger implementation. The current 
        /// implementation uses log4net for default,
        /// </summary>
        private ILog Logger
        {
            get
            {
                // Creation waits until the first log call, and the file output is configured right
                // after the logger is obtained for the repository path.
                if (_logger == null)
                {
                    if (!String.IsNullOrEmpty(_repository))
                    {
                        _logger = Log4NetWrapper.GetLogger(_repository, this);
                        Log4NetWrapper.ConfigureSimpleFileOutput(_repository, new FileInfo(_repository), Level.All);
                    }
                    else
                    {
                        _logger = Log4NetWrapper.GetLogger(this);
                    }
                }
                return _logger;
            }
        }

        #region ICytezaLogger Members

        public void LogFatal(string error, System.Exception ex, params object[] arguments)
        {
            // With a null exception the message is logged unformatted, and the arguments are
            // ignored.
            if (ex != null)
                Logger.Fatal(String.Format(error, ToSafeObjectArray(arguments)), ex);
            else
                Logger.Fatal(error + ", null exception passed to logger");
        }

        public void LogFatal(string error, params object[] arguments)
        {
            Logger.Fatal(String.Format(error, ToSafeObjectArray(arguments)));
        }

        public void LogError(string error, System.Exception ex, params object[] arguments)
        {
            // String.Format runs even when no arguments are given, so literal braces in the
            // message must be doubled to avoid a FormatException.
            Logger.Error(String.Format(error, ToSafeObjectArray(arguments)), ex);
        }

        public void LogError(string error, params object[] arguments)
        {
            Logger.Error(String.Format(error, ToSafeObjectArray(arguments)));
        }

        public void LogWarning(string warning, params object[] arguments)
        {
            Logger.Warn(String.Format(warning, ToSafeObjectArray(arguments)));
        }

        public void LogInfo(string message, params object[] arguments)
        {
            Logger.Info(String.Format(message, ToSafeObjectArray(arguments)));
        }

        public void LogDebug(string message, params object[] arguments)
        {
            if (_logLevel == Level.All)
            {
                // Formats only when arguments exist, so debug messages without arguments may
                // contain unescaped braces.
                if (arguments.Length > 0)
                {
                    message = String.Format(message, ToSafeObjectArray(arguments));
                }
                Logger.Debug(message);
            }
        }
        #endregion ICytezaLogger Members

        public void Close()
        {
            // Any exception from closing is swallowed, so Close never throws.
            try
            {
                Log4NetWrapper.Close(_repository);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Nulls are replaced in place in the caller's array, because String.Format would otherwise
        /// render them as empty anyway and this keeps the output consistent. A null array becomes
        /// an empty one.
        /// </summary>
        private static object[] ToSafeObjectArray(object[] array)
        {
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] == null)
                        array[i] = string.Empty;
                }
                return array;
            }
            else
            {
                return new object[0];
            }
        }

        #endregion Log4Net Logging
    }
}
