/*
 * Holds a log file name, log directory and configuration file path as plain settable strings;
 * nothing here checks or defaults them, so each reads null until assigned.
 */
namespace Cydaria.Shared.Utilities
{
    public class CydariaBaseConfig
    {
        string _logFileName;
        string _logPath;
        string _configFilePath;

        public string LogFileName
        {
            get { return _logFileName; }
            set { _logFileName = value; }
        }

        public string LogPath
        {
            get { return _logPath; }
            set { _logPath = value; }
        }

        public string ConfigFilePath
        {
            get { return _configFilePath; }
            set { _configFilePath = value; }
        }
    }
}
