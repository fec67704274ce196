/*
 * Sends logging calls through one shared LoggingManager taken from the service locator. SDKLogger
 * implements the SDK's ISDKLogger by forwarding each call to the static Log methods, so SDK
 * messages go to the same log as the rest of the manager. CustomConsole is a TextWriter that hands
 * each written string to every LoggingManager in its static list as an info message, then passes
 * it on to the base writer. Log sets _defaultLog once, in its static constructor on first use, so
 * ServiceLocator.GlobalLogger must be ready before any Log or SDKLogger call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cydaria.HoleBASESI.Web.SDK.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Common.Logging
{
    #pragma warning disable 1591
    /// <summary>
    /// Adapter from the SDK logging interface onto the static Log facade; it keeps no state of its
    /// own.
    /// </summary>
    class SDKLogger : ISDKLogger
    {
        public void LogDebug(string message)
        {
            Log.Debug(message);
        }

        public void LogError(string message)
        {
            Log.Error(message);
        }

        /// <summary>
        /// Log.Error(message, exception) binds to the overload that takes an Exception because that
        /// overload is more specific, so the exception is not treated as a format argument.
        /// </summary>
        public void LogError(string message, Exception exception)
        {
            Log.Error(message, exception);
        }

        public void LogFatal(string message)
        {
            Log.Fatal(message);
        }

        public void LogFatal(string message, Exception exception)
        {
            Log.Fatal(message, exception);
        }

        public void LogInfo(string message)
        {
            Log.Information(message);
        }

        public void LogWarning(string message)
        {
            Log.Warning(message);
        }
    }

    /// <summary>
    /// Writes to this writer fan out to each logger in ConsoleLoggers at info level before the base
    /// TextWriter handles the text.
    /// </summary>
    internal class CustomConsole : System.IO.TextWriter
    {
        /// <summary>
        /// Shared by all CustomConsole instances; callers add loggers here, and with an empty list
        /// writes only reach the base writer.
        /// </summary>
        public static List<LoggingManager> ConsoleLoggers = new List<LoggingManager>();

        public override void Write(string value)
        {
            foreach (LoggingManager logger in ConsoleLoggers)
            {
                logger.LogInfo(value);
            }
            base.Write(value);
        }

        public override void WriteLine(string value)
        {
            foreach (LoggingManager logger in ConsoleLoggers)
            {
                logger.LogInfo(value);
            }
            base.WriteLine(value);
        }

        /// <summary>
        /// TextWriter requires this override; UTF-8 is reported whatever the target.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }

    public static class Log
    {

        public const string DEFAULT_LOG_FILENAME = "global.log";
        private static LoggingManager _defaultLog;

        /// <summary>
        /// Exposes the same instance the static methods write to, so callers can reach members of
        /// LoggingManager that Log does not wrap.
        /// </summary>
        public static LoggingManager Default
        {
            get { return _defaultLog; }
        }

        static Log()
        {
            // Use the log instance on the service locator, instead
            // of creating a new one here. This will ensure logs from the service calls are also shown.
            _defaultLog = Cydaria.HolebaseSI.Manager.IOC.ServiceLocator.GlobalLogger;
        }

        /// <summary>
        /// The arguments array is passed through unchanged, so formatting of message with arguments
        /// is done by LoggingManager.
        /// </summary>
        public static void Debug(string message, params object[] arguments)
        {
            _defaultLog.LogDebug(message, arguments);
        }

        public static void Information(string message, params object[] arguments)
        {
            _defaultLog.LogInfo(message, arguments);
        }

        public static void Warning(string message, params object[] arguments)
        {
            _defaultLog.LogWarning(message, arguments);
        }

        /// <summary>
        /// Overload resolution picks this version whenever the second argument is an Exception;
        /// other argument types fall through to the overload below.
        /// </summary>
        public static void Error(string message, Exception exception, params object[] arguments)
        {
            _defaultLog.LogError(message, exception, arguments);
        }

        public static void Error(string message, params object[] arguments)
        {
            _defaultLog.LogError(message, arguments);
        }

        public static void Fatal(string message, Exception exception, params object[] arguments)
        {
            _defaultLog.LogFatal(message, exception, arguments);
        }

        public static void Fatal(string message, params object[] arguments)
        {
            _defaultLog.LogFatal(message, arguments);
        }

        /// <summary>
        /// Forwards a ValidationErrors collection together with the message so LoggingManager can
        /// log each error alongside it.
        /// </summary>
        public static void ValidationError(string message, HolebaseSI.Model.Common.Validation.ValidationErrors validationErrors, Exception exception, params object[] arguments)
        {
            _defaultLog.LogValidationErrors(message, validationErrors, exception, arguments);
        }

        public static void ValidationError(string message, HolebaseSI.Model.Common.Validation.ValidationErrors validationErrors, params object[] arguments)
        {
            _defaultLog.LogValidationErrors(message, validationErrors, arguments);
        }
    }
    #pragma warning restore 1591
}
