/*
 * Logger behind ICytezaLogger that writes to one file through log4net, configured via
 * Log4NetWrapper with the full file path as the repository key. The constructor picks and creates
 * the log directory and sets up file output at Info. SetDebugLogging reconfigures the same file at
 * All or Info, and debug messages are written only at All. Every message method prefixes the
 * current project id when there is one, formats its arguments with nulls turned into empty
 * strings, and logs under the calling type.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.Shared.Utilities.Diagnostics.Logging;
using Cydaria.Shared.Utilities.Diagnostics.Logging.Log4Net;
using System;
using System.IO;
using log4net;
using log4net.Core;

namespace Cydaria.HolebaseSI.Manager.Common.Logging
{
    public class LoggingManager : ICytezaLogger
    {
        private string _repository = null;
        private bool _logToConsole = false;
        /// <summary>
        /// Each call finds the caller's type on the stack: frame 0 is this getter, frame 1 the
        /// logging method and frame 2 its caller; when that caller is the Log class, one more frame
        /// is skipped so that the type calling Log is named.
        /// </summary>
        private ILog Logger
        {
            get
            {
                Type declaringType = new System.Diagnostics.StackFrame(2).GetMethod().DeclaringType;
                if (declaringType.FullName == "Cydaria.HolebaseSI.Manager.Common.Logging.Log")
                {
                    declaringType = new System.Diagnostics.StackFrame(3).GetMethod().DeclaringType;
                }

                return Log4NetWrapper.GetLogger(_repository, declaringType);
            }
        }

        public string LogFile
        {
            get
            {
                return _repository;
            }
        }

        public bool LogConsoleToLog
        {
            set
            {
                // True sends Console output to CustomConsole and registers this logger with it;
                // false restores a self-flushing writer on standard output and unregisters this
                // logger.
                if (value)
                {
                    Console.SetOut(new CustomConsole());
                    CustomConsole.ConsoleLoggers.Add(this);
                }
                else
                {
                    Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
                    CustomConsole.ConsoleLoggers.Remove(this);
                }
            }
        }

        public bool LogToConsole
        {
            get
            {
                return _logToConsole;
            }

            set
            {
                // Only a real change adds or removes the console appender, so setting the same
                // value twice adds no second output.
                if (_logToConsole != value)
                {
                    _logToConsole = value;
                    if (_logToConsole)
                    {
                        // The console output uses the level current at this moment; a later
                        // SetDebugLogging does not change it.
                        Log4NetWrapper.AddSimpleColourConsoleOutput(_logLevel);
                    }
                    else
                    {
                        Log4NetWrapper.RemoveSimpleConsoleOutput();
                    }
                }
            }
        }

        /// <summary>
        /// Stays Info until SetDebugLogging(true) sets All; LogDebug compares against All.
        /// </summary>
        private Level _logLevel = Level.Info;

        public LoggingManager(string logFilename)
        {
            string logDirectory = ServiceLocator.DefaultLogDirectory;
            // A LOG_FILE_PATH entry in the global configuration overrides the default directory.
            if (ServiceLocator.GlobalConfiguration.ContainsKey("LOG_FILE_PATH"))
            {
                logDirectory = ServiceLocator.GlobalConfiguration.GetConfiguration("LOG_FILE_PATH");
            }

            DirectoryInfo logFileDir = new DirectoryInfo(logDirectory);

            try
            {
                if (!logFileDir.Exists)
                {
                    logFileDir.Create();
                }
            }
            catch (Exception ex)
            {
                // A directory that cannot be created stops construction, with the directory path
                // in the message and the original error inside.
                throw new Exception("Error creating log file directory : " + logFileDir.FullName, ex);
            }

            _repository = Path.Combine(logDirectory, logFilename);

            if (!string.IsNullOrEmpty(_repository))
            {
                FileInfo logFile = new FileInfo(_repository);
                Log4NetWrapper.ConfigureSimpleFileOutput(_repository, logFile, _logLevel);
            }
        }

        private string FormatErrorMessage(string message)
        {
            AppendProjectId(ref message);

            return message;
        }

        public void LogFatal(string error, Exception ex, params object[] arguments)
        {
            AppendProjectId(ref error);

            if (ex != null)
            {
                Logger.Fatal(string.Format(error, ToSafeObjectArray(arguments)), ex);
            }
            else
            {
                // Without an exception, the arguments are not formatted into the message, and a
                // note is appended instead.
                Logger.Fatal(error + ", null exception passed to logger");
            }
        }

        public void LogFatal(string error, params object[] arguments)
        {
            AppendProjectId(ref error);

            Logger.Fatal(string.Format(error, ToSafeObjectArray(arguments)));
        }

        public void LogError(string error, Exception ex, params object[] arguments)
        {
            AppendProjectId(ref error);
            try
            {
                // string.Format throws on placeholders that do not match the arguments; the
                // message is then logged unformatted along with the exception.
                Logger.Error(string.Format(error, ToSafeObjectArray(arguments)), ex);
            }
            catch (Exception)
            {
                Logger.Error(error, ex);
            }
        }

        public void LogError(string error, params object[] arguments)
        {
            AppendProjectId(ref error);

            try
            {
                Logger.Error(string.Format(error, ToSafeObjectArray(arguments)));
            }
            catch (Exception)
            {
                Logger.Error(error);
            }
        }

        public void LogWarning(string warning, params object[] arguments)
        {
            AppendProjectId(ref warning);

            // There is no fallback here, so a format error is thrown to the caller.
            Logger.Warn(string.Format(warning, ToSafeObjectArray(arguments)));
        }

        public void LogInfo(string message, params object[] arguments)
        {
            AppendProjectId(ref message);

            Logger.Info(string.Format(message, ToSafeObjectArray(arguments)));
        }

        public void LogDebug(string message, params object[] arguments)
        {
            if (_logLevel == Level.All)
            {
                AppendProjectId(ref message);

                // Formatting is skipped when there are no arguments, so a message with literal
                // braces is logged as written.
                if (arguments.Length != 0)
                {
                    message = string.Format(message, ToSafeObjectArray(arguments));
                }

                Logger.Debug(message);
            }
        }

        public void LogValidationErrors(string message, ValidationErrors errors, Exception ex, params object[] arguments)
        {
            AppendProjectId(ref message);

            foreach (ValidationError kvp in errors)
            {
                // Writes one error entry for each validation error, each holding the formatted
                // message, the property and the error's message.
                Logger.Error(string.Format(message, ToSafeObjectArray(arguments)) + " " + kvp.Property + " : " + kvp.Message, ex);
            }
        }

        public void LogValidationErrors(string message, ValidationErrors errors, params object[] arguments)
        {
            AppendProjectId(ref message);

            foreach (ValidationError kvp in errors)
            {
                Logger.Error(string.Format(message, ToSafeObjectArray(arguments)) + kvp.Property + " : " +
                                  kvp.Message);
            }
        }

        /// <summary>
        /// Closes this Log, and destroys any resources associated with it.
        /// </summary>
        public void Close()
        {
            try
            {
                Log4NetWrapper.Close(_repository);
            }
            catch (Exception)
            {
                // Don't care
            }
        }

        /// <summary>
        /// Used to Set the Log Level for the log files
        /// </summary>
        public void SetDebugLogging(bool active)
        {
            if (active)
            {
                _logLevel = Level.All;
            }
            else
            {
                _logLevel = Level.Info;
            }

            FileInfo logFile = new FileInfo(_repository);
            Log4NetWrapper.ConfigureSimpleFileOutput(_repository, logFile, _logLevel);
        }

        /// <summary>
        /// Zips up the log files backup
        /// </summary>
        public void ExportLogFiles(FileInfo targetZipFile)
        {
            try
            {
                if (targetZipFile.Exists)
                {
                    // An existing target is removed first, so each export replaces the previous
                    // zip.
                    targetZipFile.Delete();
                }

                FileInfo logFile = new FileInfo(LogFile);
                if (logFile.Exists)
                {
                    // Every file in the log file's directory is exported, not only this log, and
                    // subdirectories are not copied.
                    DirectoryInfo originalDirectory = logFile.Directory;

                    // Create a temporary directory
                    DirectoryInfo directoryToZip = new DirectoryInfo(Path.Combine(originalDirectory.FullName, Guid.NewGuid().ToString()));
                    directoryToZip.Create();

                    // copy the files
                    foreach (FileInfo file in originalDirectory.GetFiles())
                    {
                        file.CopyTo(Path.Combine(directoryToZip.FullName, file.Name));
                    }

                    // Do our Zip
                    ZipUtil zipUtil = new ZipUtil();
                    zipUtil.ZipFiles(directoryToZip.FullName, targetZipFile.FullName, "ZIP_PASSWORD_PLACEHOLDER");

                    // Delete the temporary directory again
                    directoryToZip.Delete(true);
                }
            }
            catch (Exception e)
            {
                // Failures are logged rather than thrown, so the caller is not told whether the
                // zip exists.
                LogError("Unable to zip log file directory", e);
            }
        }

        /// <summary>
        /// Replaces nulls with empty strings in place in the caller's array, and turns a null array
        /// into an empty one; [null, 5] becomes ["", 5].
        /// </summary>
        private static object[] ToSafeObjectArray(object[] array)
        {
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] == null)
                    {
                        array[i] = string.Empty;
                    }
                }

                return array;
            }
            else
            {
                return new object[0];
            }
        }

        private void AppendProjectId(ref string message)
        {
            // The prefix is added only when the ServiceLocator exists and a project is open; a
            // message "Saved" becomes "PROJECT_ID : <id> Saved".
            if (ServiceLocator.HasInstance && ServiceLocator.Manager.Project.HasCurrentProject)
            {
                message = "PROJECT_ID : " + ServiceLocator.Manager.Project.CurrentProjectID + " " + message;
            }
        }
    }
}
