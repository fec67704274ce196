/*
 * Routes SDK log calls through a replaceable ISDKLogger held in the static Log.Logger. The static
 * constructor installs DefaultLogger, whose methods write nothing. Until a caller assigns its own
 * logger, every message is dropped, including the ones HttpException logs when it is constructed.
 */
using System;

namespace Cydaria.HoleBASESI.Web.SDK.Common.Logging
{
    public class DefaultLogger : ISDKLogger
    {
        private const string MESSAGE_PREFIX = "HoleBASE SI SDK ERROR : ";

        public DefaultLogger()
        {
        }

        public void LogDebug(string message)
        {
            // do nothing
        }

        public void LogError(string message)
        {
            // do nothing
        }

        public void LogError(string message, Exception exception)
        {
            string fullMessage = message;

            if (exception != null)
            {
                fullMessage += " : " + exception.ToString();
            }

            // do nothing
        }

        public void LogFatal(string message)
        {
            // do nothing
        }

        public void LogFatal(string message, Exception exception)
        {
            string fullMessage = message;

            if (exception != null)
            {
                fullMessage += " : " + exception.ToString();
            }

            // do nothing
        }

        public void LogInfo(string message)
        {
            // do nothing
        }

        public void LogWarning(string message)
        {
            // do nothing
        }
    }

    public static class Log
    {
        /// <summary>
        /// Must stay non-null. Each wrapper below calls through it with no check, so null would
        /// make every log call throw NullReferenceException, and every HttpException constructor
        /// would throw too.
        /// </summary>
        public static ISDKLogger Logger { get; set; }

        /// <summary>
        /// Runs once before Log is first used, so Logger starts out non-null.
        /// </summary>
        static Log()
        {
            Logger = new DefaultLogger();
        }

        public static void LogDebug(string message)
        {
            Logger.LogDebug(message);
        }

        public static void LogError(string message)
        {
            Logger.LogError(message);
        }

        public static void LogError(string message, Exception exception)
        {
            Logger.LogError(message, exception);
        }

        public static void LogFatal(string message)
        {
            Logger.LogFatal(message);
        }

        public static void LogFatal(string message, Exception exception)
        {
            Logger.LogFatal(message, exception);
        }

        public static void LogInfo(string message)
        {
            Logger.LogInfo(message);
        }

        public static void LogWarning(string message)
        {
            Logger.LogWarning(message);
        }
    }
}
