/*
 * Declares logging at debug, info, warning, error and fatal levels, each taking a message and
 * params arguments.
 */
using System;

namespace Cydaria.Shared.Utilities.Diagnostics.Logging
{
    public interface ICytezaLogger
    {
        void LogDebug(string message, params object[] arguments);
        void LogInfo(string message, params object[] arguments);
        void LogWarning(string message, params object[] arguments);
        /// <summary>
        /// A call with only a message and an exception binds here rather than below, since
        /// Exception matches it more closely than object.
        /// </summary>
        void LogError(string message, Exception exception, params object[] arguments);
        void LogError(string message, params object[] arguments);
        void LogFatal(string message, Exception exception, params object[] arguments);
        void LogFatal(string message, params object[] arguments);
    }
}
