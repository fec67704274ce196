using System;

namespace Cydaria.HoleBASESI.Web.SDK.Common.Logging
{
    /// <summary>
    /// A sink for the SDK's log messages; assign one to Log.Logger.
    /// </summary>
    public interface ISDKLogger
    {
        void LogDebug(string message);

        void LogError(string message);

        void LogError(string message, Exception exception);

        void LogFatal(string message);

        void LogFatal(string message, Exception exception);

        void LogInfo(string message);

        void LogWarning(string message);
    }
}
