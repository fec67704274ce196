using System;
using System.IO;
using System.Reflection;
using System.Text;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository;
using log4net.Repository.Hierarchy;

namespace Cydaria.Shared.Utilities.Diagnostics.Logging.Log4Net
{
    /// <summary>
    /// Common methods for working with log4net
    /// </summary>
    public class Log4NetWrapper
    {
        /// <summary>
        /// Default log4net debug pattern
        /// </summary>
        public const string DefaultLogPattern = "%date{dd-MMM-yyyy HH:mm:ss} [%thread] %-5level %logger - %message%newline%exception";

        /// <summary>
        /// Unmodified pattern - just the message is being written
        /// </summary>
        public const string UnmodifiedLogPattern = "%message";

        /// <summary>
        /// Default log4net log file date pattern
        /// </summary>
        public const string DefaultLogFileDatePattern = "yyyyMMdd";

        /// <summary>
        /// Name of root logger
        /// </summary>
        private const string RootLoggerName = "root";

        /// <summary>
        /// Default name of log config file used
        /// </summary>
        private const string DefaultConfigFileName = "LogConfig.xml";

        /// <summary>
        /// Default log directory
        /// </summary>
        private const string DefaultLogDirectory = "log";

        /// <summary>
        /// Default key in web.config AppSettings that is used to find the log config file for web applications
        /// </summary>
        private const string DefaultWebConfigLogConfigLocationKey = "logging_config_file";

        /// <summary>
        /// Default Logging Config Location Environment variable name
        /// </summary>
        private const string DefaultLoggingConfigLocation = "DefaultLoggingConfig";

        /// <summary>
        /// Default Log File output name
        /// </summary>
        private const string DefaultFileAppenderName = "DefaultLogFileOutput";

        /// <summary>
        /// Default Console Output name
        /// </summary>
        private const string DefaultConsoleAppenderName = "DefaultLogConsoleOutput";

        /// <summary>
        /// Default UDP Datagram Output name
        /// </summary>
        private const string DefaultUDPDatagramAppenderName = "DefaultLogUDPDatagramOutput";

        /// <summary>
        /// Private property containing the last config file passed to the wrapper
        /// </summary>
        private static string _loggingConfigFile = null;

        /// <summary>
        /// Gets or sets the log config file used
        /// Setting it configures the logger from that file, if it is an existing .xml file
        /// </summary>
        public static string LoggingConfigFile
        {
            // The stored value is returned even when setting it did not configure anything, so a
            // non-null value here does not mean the file was loaded.
            get { return _loggingConfigFile; }
            set
            {
                // The value is stored before the load is tried, so a path that is rejected or
                // missing is still reported back by the getter.
                _loggingConfigFile = value;
                // Assigning a path that fails any check in ConfigureLogger leaves Configured
                // unchanged and raises no error.
                ConfigureLogger(_loggingConfigFile);
            }
        }

        /// <summary>
        /// Private array of search locations for configuration file
        /// </summary>
        private static readonly string[] _searchLocations =
        {
            @"C:\"
        };

        /// <summary>
        /// Private bool holding whether the logger has been configured
        /// </summary>
        private static bool _configured = false;

        /// <summary>
        /// Gets whether the logger has been configured
        /// </summary>
        public static bool Configured
        {
            get { return _configured; }
        }

        /// <summary>
        /// Configures the logger, given a log config file
        /// </summary>
        /// <param name="configFileString"></param>
        private static void ConfigureLogger(string configFileString)
        {
            // Only non-blank paths ending in ".xml" are tried; the ending is compared
            // case-insensitively, so "LOGCONFIG.XML" is accepted and "LogConfig.config" is
            // ignored.
            if (configFileString != null
                && configFileString.Trim().Length > 0 
                && configFileString.ToLower().EndsWith(".xml"))
            {
                //Is this config file a valid file?
                FileInfo configFile = new FileInfo(configFileString);
                // A missing file is skipped quietly rather than throwing, so callers can offer
                // paths that may not exist.
                if (configFile.Exists)
                {
                    // Configuration from the file replaces whatever the default repository held
                    // before.
                    XmlConfigurator.Configure(configFile);
                    // The flag is raised only after a file has really been applied, so GetLogger
                    // keeps trying the defaults until one load succeeds.
                    _configured = true;
                }
            }
        }

        /// <summary>
        /// Gets the root logger for the calling assembly
        /// </summary>
        /// <returns></returns>
        public static ILogger GetRootLogger()
        {
            // GetCallingAssembly has to be read here, in the public overload, so that it names the
            // caller's assembly and not this one. The LoggerManager type only supplies a logger
            // name for reaching the repository; the root is what gets returned.
            return GetRootLogger(Assembly.GetCallingAssembly(), typeof(log4net.Core.LoggerManager));
        }

        /// <summary>
        /// Gets the root logger for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <returns></returns>
        public static ILogger GetRootLogger(object target)
        {
            // Throws if target is null, because GetType is called on it.
            return GetRootLogger(Assembly.GetCallingAssembly(), target.GetType());
        }

        /// <summary>
        /// Gets the root logger for the calling assembly
        /// </summary>
        /// <param name="target">Target Type</param>
        /// <returns></returns>
        public static ILogger GetRootLogger(Type target)
        {
            return GetRootLogger(Assembly.GetCallingAssembly(), target);
        }

        /// <summary>
        /// Gets the root logger for the provided assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static ILogger GetRootLogger(Assembly assembly)
        {
            // The LoggerManager type only serves as a logger name for reaching the assembly's
            // repository; the root logger is returned, not this named logger.
            return GetRootLogger(assembly, typeof(log4net.Core.LoggerManager));
        }

        /// <summary>
        /// Gets the root logger for the provided assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="target">Target Object</param>
        /// <returns></returns>
        public static ILogger GetRootLogger(Assembly assembly, object target)
        {
            // Throws if target is null, because GetType is called on it.
            return GetRootLogger(assembly, target.GetType());
        }

        /// <summary>
        /// Gets the root logger for the provided assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static ILogger GetRootLogger(Assembly assembly, Type target)
        {
            // A null assembly falls back to the assembly holding this wrapper, so its repository
            // is used instead.
            if (assembly == null)
            {
                assembly = Assembly.GetExecutingAssembly();
            }
            // The repository has to exist before LogManager.GetLogger is asked for a logger in it.
            CreateRepositoryIfNotCreated(assembly);
            ILog logger = LogManager.GetLogger(assembly, target);
            // Every null along the lookup ends in the null return at the bottom, so callers must
            // be ready for a null root.
            if (logger != null)
            {
                //Get the logger for the provided calling assembly
                ILogger log = logger.Logger;
                // Only ILogger instances that are also log4net Logger objects expose Hierarchy;
                // any other implementation goes through the repository scan.
                if (log != null)
                {
                    //Is it a hierarchy logger?
                    if (log is Logger)
                    {
                        //Get the hierarchical structure (tree structure that can be traversed to find all levels)
                        Hierarchy hierarchy = ((Logger)log).Hierarchy;
                        // The hierarchy's Root is the single root of that repository, whatever
                        // logger name was used to reach it.
                        if (hierarchy != null)
                        {
                            return hierarchy.Root;
                        }
                        // With no hierarchy attached, the root is searched for by name and then by
                        // type in the logger's repository.
                        return TryAndGetRootLogger(log.Repository);
                    }
                    else
                    {
                        //Okay, not what I'm after, as it's not a heirarchy logger/repository
                        //try and cycle through until I find it
                        return TryAndGetRootLogger(log.Repository);
                    }
                }
            }
            // Null here means no logger could be obtained for the assembly and type.
            return null;
        }

        /// <summary>
        /// Gets the root logger for the provided repository
        /// </summary>
        /// <param name="repository"></param>
        /// <returns></returns>
        public static ILogger GetRootLogger(string repository)
        {
            // The LoggerManager type is only a name for reaching the named repository; the root
            // logger is what comes back.
            return GetRootLogger(repository, typeof(log4net.Core.LoggerManager));
        }

        /// <summary>
        /// Gets the root logger
        /// </summary>
        /// <param name="repository">Repository name</param>
        /// <param name="target">Target Object</param>
        /// <returns></returns>
        public static ILogger GetRootLogger(string repository, object target)
        {
            // Throws if target is null, because GetType is called on it.
            return GetRootLogger(repository, target.GetType());
        }

        /// <summary>
        /// Gets the root logger for a given child logger - by traversing all the way up the logger tree.
        /// If the specified logger has no parent loggers - its returned.
        /// </summary>
        /// <param name="childLogger">Child Logger.</param>
        /// <returns>Logger if it exists, else null.</returns>
        public static ILogger GetRootLogger(ILog childLogger)
        {
            // A null child gives a null result; otherwise something is always returned, even when
            // no root was reached.
            if (childLogger != null)
            {
                //First get current logger
                ILogger currentLogger = childLogger.Logger;
                // Holds the parent found on each step; a null parent marks the top of the chain.
                ILogger parentLogger = null;
                // The loop ends when a RootLogger or a Logger without a parent is reached, or on
                // the break below.
                bool foundRoot = false;
                // Each pass moves one level up the Parent chain. Example: "A.B.C" leads to "A.B",
                // then "A", then the root, which is found on the fourth pass.
                while(false == foundRoot)
                {
                    //Type check
                    if(currentLogger is RootLogger) //No need to check hierarchy logger - will be caught by no parent logger
                    {
                        // A RootLogger ends the search at once, without reading its Parent.
                        foundRoot = true;
                    }
                    else if (currentLogger is Logger)
                    {
                        // Parent is a member of the Logger class, which is why the type test above
                        // comes first.
                        parentLogger = ((Logger)currentLogger).Parent;
                        
                        //Check if that parent logger is not null - if it is null, then current logger is root
                        if (parentLogger == null)
                        {
                            // A Logger with no parent counts as the root, so a logger outside any
                            // hierarchy is returned as its own root.
                            foundRoot = true;
                        }
                        else
                        {
                            //Repeat_all_over_again
                            currentLogger = parentLogger;
                        }
                    }
                    else
                    {
                        // An ILogger that is not a Logger cannot be walked any further, so the
                        // logger reached so far is returned as it is.
                        break;
                    }
                }

                //Return current logger - assuming the repeat structure above worked and root loggers were found
                return currentLogger;
            }
            return null;
        }

        /// <summary>
        /// Gets the root logger in the provided repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static ILogger GetRootLogger(string repository, Type target)
        {
            // The named repository is created first if needed, so the lookup below cannot miss
            // just because the repository was never made.
            CreateRepositoryIfNotCreated(repository);
            ILog logger = LogManager.GetLogger(repository, target);
            // Same steps as the assembly overload above, but keyed by repository name.
            if (logger != null)
            {
                //Get the logger for the provided calling assembly
                ILogger log = logger.Logger;
                // A null inner logger falls through to the null return.
                if (log != null)
                {
                    //Is it a hierarchy logger?
                    if (log is Logger)
                    {
                        //Get the hierarchical structure (tree structure that can be traversed to find all levels)
                        Hierarchy hierarchy = ((Logger)log).Hierarchy;
                        // Hierarchy.Root is the single root logger of this repository.
                        if (hierarchy != null)
                        {
                            // Returned no matter which child logger the type name led to.
                            return hierarchy.Root;
                        }
                        // Without a hierarchy, the repository is scanned for the root instead.
                        return TryAndGetRootLogger(log.Repository);
                    }
                    else
                    {
                        //Okay, not what I'm after, as it's not a heirarchy logger/repository
                        //try and cycle through until I find it
                        return TryAndGetRootLogger(log.Repository);
                    }
                }
            }
            // Null here means no logger could be obtained from the named repository.
            return null;
        }

        /// <summary>
        /// Looks for the logger named "root" first, then for the first RootLogger among the
        /// repository's current loggers; returns null if neither is found or the repository is
        /// null.
        /// </summary>
        private static ILogger TryAndGetRootLogger(ILoggerRepository repository)
        {
            // A null repository gives null, not an exception.
            if (repository != null)
            {
                //Try and find "root"
                ILogger root = repository.Exists(RootLoggerName);
                // Exists returns null for a name that has never been created, so the type scan
                // below runs in that case.
                if (root == null)
                {
                    // GetCurrentLoggers lists only loggers already created in the repository, so a
                    // root that was never created is not found here.
                    ILogger[] loggers = repository.GetCurrentLoggers();
                    ILogger logger = null;
                    // Stops at the first RootLogger found; an empty array leaves root null.
                    for (int i = 0; i < loggers.Length; i++)
                    {
                        logger = loggers[i];
                        // The match is by type, since the root logger need not carry the "root"
                        // name in every repository.
                        if (logger is RootLogger)
                        {
                            // The first match wins; later loggers are not checked.
                            root = logger;
                            // Leaves the loop as soon as a root is found.
                            break;
                        }
                    }
                }
                // May still be null when no logger matched by name or by type.
                return root;
            }

            // Reached only when the repository itself is null.
            return null;
        }

        /// <summary>
        /// Returns whether the calling assemblies root logger has been configured
        /// </summary>
        public static bool RootLoggerConfigured
        {
            // Reports the repository's own Configured flag, which can differ from the static
            // Configured flag of this class.
            get
            {
                // GetRootLogger() reads the calling assembly from this getter, so the repository
                // checked is that of this wrapper's assembly, not the code reading the property.
                ILogger logger = GetRootLogger();
                // A missing logger or repository counts as not configured rather than throwing.
                if (logger == null
                    || logger.Repository == null)
                {
                    // Nothing to check, so the answer is false.
                    return false;
                }
                // This flag is raised by XmlConfigurator and by the Configure* methods here.
                return logger.Repository.Configured;
            }
        }

        /// <summary>
        /// Returns whether the calling assemblies root logger has been configured
        /// </summary>
        public static bool GetRootLoggerConfigured(Assembly assembly)
        {
            // Looks up the root for the given assembly; a null assembly falls back to this
            // wrapper's assembly.
            ILogger logger = GetRootLogger(assembly);
            // A missing logger or repository counts as not configured rather than throwing.
            if (logger == null
                || logger.Repository == null)
            {
                // Nothing to check, so the answer is false.
                return false;
            }
            // The repository's own flag, independent of the static flag in this class.
            return logger.Repository.Configured;
        }

        /// <summary>
        /// Returns whether the calling assemblies root logger has been configured
        /// </summary>
        public static bool GetRootLoggerConfigured(string repository)
        {
            // Creates the named repository if needed, so asking about an unknown name leaves an
            // empty repository behind and returns false.
            ILogger logger = GetRootLogger(repository);
            // A missing logger or repository counts as not configured rather than throwing.
            if (logger == null
                || logger.Repository == null)
            {
                // Nothing to check, so the answer is false.
                return false;
            }
            // The repository's own flag, independent of the static flag in this class.
            return logger.Repository.Configured;
        }

        #region Get Simple File Logger methods

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(object target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location; the Debug level and the default
            // pattern apply.
            return GetSimpleFileLogger(Assembly.GetCallingAssembly(), target.GetType(), new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(object target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileLogger(Assembly.GetCallingAssembly(), target.GetType(), logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, and a log level, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(object target, FileInfo logFile, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleFileLogger(Assembly.GetCallingAssembly(), target.GetType(), logFile, true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(object target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileLogger(Assembly.GetCallingAssembly(), target.GetType(), logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file from root or from the provided logger, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(object target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // The calling assembly is read here, in the public overload, so that it names the
            // caller's assembly.
            return GetSimpleFileLogger(Assembly.GetCallingAssembly(), target.GetType(), logFile, logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Type target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            return GetSimpleFileLogger(Assembly.GetCallingAssembly(), target, new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Type target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileLogger(Assembly.GetCallingAssembly(), target, logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Type target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileLogger(Assembly.GetCallingAssembly(), target, logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file from root or from the provided logger, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Type target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // The calling assembly is read here so that it names the caller's assembly.
            return GetSimpleFileLogger(Assembly.GetCallingAssembly(), target, logFile, logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Assembly assembly, object target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location; target must not be null.
            return GetSimpleFileLogger(assembly, target.GetType(), new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Assembly assembly, object target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileLogger(assembly, target.GetType(), logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, and a log level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Assembly assembly, object target, FileInfo logFile, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleFileLogger(assembly, target.GetType(), logFile, true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Assembly assembly, object target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileLogger(assembly, target.GetType(), logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file from root or from the provided logger, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Assembly assembly, object target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // Throws if target is null, because GetType is called on it.
            return GetSimpleFileLogger(assembly, target.GetType(), logFile, logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Assembly assembly, Type target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            return GetSimpleFileLogger(assembly, target, new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Assembly assembly, Type target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileLogger(assembly, target, logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Assembly assembly, Type target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileLogger(assembly, target, logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file from root or from the provided logger, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(Assembly assembly, Type target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // A null assembly falls back to the assembly holding this wrapper.
            if (assembly == null)
            {
                assembly = Assembly.GetExecutingAssembly();
            }
            // Returns null only when the repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(assembly))
            {
                // This named logger is what the caller gets back, whichever logger the output is
                // attached to.
                ILog targetLogger = LogManager.GetLogger(assembly, target);
                // With logFromRoot the file output goes on the root, so every logger in the
                // repository writes to it; otherwise only this logger and its children do.
                if (logFromRoot)
                {
                    // Configuring resets the whole repository first, so any outputs set up earlier
                    // in it are dropped.
                    ConfigureSimpleFileOutput(assembly, GetRootLogger(targetLogger), logFile, level, pattern);
                }
                else if (targetLogger != null)
                {
                    // The output is attached only to this named logger, but the repository reset
                    // still clears every other logger's appenders.
                    ConfigureSimpleFileOutput(assembly, targetLogger.Logger, logFile, level, pattern);
                }
                // Returned even if no output could be attached, for example when logFile is null.
                return targetLogger;
            }

            // Reached only when the repository could be neither found nor created.
            return null;
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(string repository, object target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            return GetSimpleFileLogger(repository, target.GetType(), new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(string repository, object target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileLogger(repository, target.GetType(), logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(string repository, object target, FileInfo logFile, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleFileLogger(repository, target.GetType(), logFile, true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(string repository, object target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileLogger(repository, target.GetType(), logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file from root or from the provided logger, for the provided repository
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(string repository, object target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // Throws if target is null, because GetType is called on it.
            return GetSimpleFileLogger(repository, target.GetType(), logFile, logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(string repository, Type target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            return GetSimpleFileLogger(repository, target, new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(string repository, Type target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileLogger(repository, target, logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(string repository, Type target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileLogger(repository, target, logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file from root or from the provided logger, for the provided repository
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileLogger(string repository, Type target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // Returns null only when the named repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(repository))
            {
                // The logger is taken from the named repository, so its root is that repository's
                // root.
                ILog targetLogger = LogManager.GetLogger(repository, target);
                // With logFromRoot every logger in the repository writes to the file; otherwise
                // only this logger and its children do.
                if (logFromRoot)
                {
                    // The repository is reset first, dropping any outputs set up earlier in it.
                    ConfigureSimpleFileOutput(repository, GetRootLogger(targetLogger), logFile, level, pattern);
                }
                else if (targetLogger != null)
                {
                    // Only this logger gets the output, but the reset still clears the rest of the
                    // repository.
                    ConfigureSimpleFileOutput(repository, targetLogger.Logger, logFile, level, pattern);
                }
                // Returned even if no output could be attached.
                return targetLogger;
            }

            // Reached only when the named repository could be neither found nor created.
            return null;
        }

        #endregion

        #region Get Simple File & Console Logger methods

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(object target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location; the Debug level and the default
            // pattern apply.
            return GetSimpleFileAndConsoleLogger(Assembly.GetCallingAssembly(), target.GetType(), new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(object target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileAndConsoleLogger(Assembly.GetCallingAssembly(), target.GetType(), logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(object target, FileInfo logFile, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleFileAndConsoleLogger(Assembly.GetCallingAssembly(), target.GetType(), logFile, true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(object target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileAndConsoleLogger(Assembly.GetCallingAssembly(), target.GetType(), logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file & console from root or from the provided logger, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(object target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // The calling assembly is read here so that it names the caller's assembly.
            return GetSimpleFileAndConsoleLogger(Assembly.GetCallingAssembly(), target.GetType(), logFile, logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Type target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            return GetSimpleFileAndConsoleLogger(Assembly.GetCallingAssembly(), target, new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Type target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileAndConsoleLogger(Assembly.GetCallingAssembly(), target, logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Type target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileAndConsoleLogger(Assembly.GetCallingAssembly(), target, logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file & console from root or from the provided logger, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Type target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // The calling assembly is read here so that it names the caller's assembly.
            return GetSimpleFileAndConsoleLogger(Assembly.GetCallingAssembly(), target, logFile, logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Assembly assembly, object target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            return GetSimpleFileAndConsoleLogger(assembly, target.GetType(), new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Assembly assembly, object target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileAndConsoleLogger(assembly, target.GetType(), logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Assembly assembly, object target, FileInfo logFile, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleFileAndConsoleLogger(assembly, target.GetType(), logFile, true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Assembly assembly, object target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileAndConsoleLogger(assembly, target.GetType(), logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file & console from root or from the provided logger, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Assembly assembly, object target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // Throws if target is null, because GetType is called on it.
            return GetSimpleFileAndConsoleLogger(assembly, target.GetType(), logFile, logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Assembly assembly, Type target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            return GetSimpleFileAndConsoleLogger(assembly, target, new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Assembly assembly, Type target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileAndConsoleLogger(assembly, target, logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Assembly assembly, Type target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileAndConsoleLogger(assembly, target, logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file & console from root or from the provided logger, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(Assembly assembly, Type target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // A null assembly falls back to the assembly holding this wrapper.
            if (assembly == null)
            {
                assembly = Assembly.GetExecutingAssembly();
            }
            // Returns null only when the repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(assembly))
            {
                ILog targetLogger = LogManager.GetLogger(assembly, target);
                // With logFromRoot the file and console outputs go on the root logger found from
                // this logger.
                if (logFromRoot)
                {
                    // The repository is reset before both outputs are added.
                    ConfigureSimpleFileAndConsoleOutput(assembly, GetRootLogger(targetLogger), logFile, level, pattern);
                }
                else if (targetLogger != null)
                {
                    // Only this logger gets the outputs, but its repository is still reset.
                    ConfigureSimpleFileAndConsoleOutput(assembly, targetLogger.Logger, logFile, level, pattern);
                }
                // Returned even if the outputs could not be attached.
                return targetLogger;
            }

            // Reached only when the repository could be neither found nor created.
            return null;
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(string repository, object target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            return GetSimpleFileAndConsoleLogger(repository, target.GetType(), new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(string repository, object target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileAndConsoleLogger(repository, target.GetType(), logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(string repository, object target, FileInfo logFile, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleFileAndConsoleLogger(repository, target.GetType(), logFile, true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(string repository, object target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileAndConsoleLogger(repository, target.GetType(), logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file & console from root or from the provided logger, for the provided repository
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(string repository, object target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // Throws if target is null, because GetType is called on it.
            return GetSimpleFileAndConsoleLogger(repository, target.GetType(), logFile, logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFileLocation">Log file location</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(string repository, Type target, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            return GetSimpleFileAndConsoleLogger(repository, target, new FileInfo(logFileLocation), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to file & console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(string repository, Type target, FileInfo logFile)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleFileAndConsoleLogger(repository, target, logFile, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level and a log pattern, for the provided assembly
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(string repository, Type target, FileInfo logFile, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleFileAndConsoleLogger(repository, target, logFile, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log file, a log level, a log pattern and whether to log to file & console from root or from the provided logger, for the provided repository
        /// </summary>
        /// <param name="repository">Log file repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFile">Log file</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleFileAndConsoleLogger(string repository, Type target, FileInfo logFile, bool logFromRoot, Level level, string pattern)
        {
            // Returns null only when the named repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(repository))
            {
                ILog targetLogger = LogManager.GetLogger(repository, target);
                // With logFromRoot the file and console outputs go on the root logger found from
                // this logger.
                if (logFromRoot)
                {
                    // The repository is reset before both outputs are added.
                    ConfigureSimpleFileAndConsoleOutput(repository, GetRootLogger(targetLogger), logFile, level, pattern);
                }
                else if (targetLogger != null)
                {
                    // Only this logger gets the outputs, but its repository is still reset.
                    ConfigureSimpleFileAndConsoleOutput(repository, targetLogger.Logger, logFile, level, pattern);
                }
                // Returned even if the outputs could not be attached.
                return targetLogger;
            }

            // Reached only when the named repository could be neither found nor created.
            return null;
        }

        #endregion

        #region Get Simple Console Logger methods

        /// <summary>
        /// Gets a new logger instance that logs to the console, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(object target)
        {
            // Defaults: log from root, Debug level, the default pattern; target must not be null.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target.GetType(), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(object target, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target.GetType(), true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified debug level and pattern, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(object target, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target.GetType(), true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log level and a log pattern and whether or not to log from root or from the provided logger, for the calling assembly
        /// </summary>
        /// <param name="target">Target Object</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(object target, bool logFromRoot, Level level, string pattern)
        {
            // The calling assembly is read here so that it names the caller's assembly.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target.GetType(), logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Type target)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified level, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Type target, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target, true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified level, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Type target, bool logFromRoot, Level level)
        {
            // The default pattern is used.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target, logFromRoot, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to console, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Type target, string pattern)
        {
            // The Debug level is used with the pattern given.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target, true, Level.Debug, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to console, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Type target, bool logFromRoot, string pattern)
        {
            // The Debug level is used.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target, logFromRoot, Level.Debug, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with specified level and pattern, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Type target, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log level and a log pattern and whether or not to log from root or from the provided logger, for the calling assembly
        /// </summary>
        /// <param name="target">Target type</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Type target, bool logFromRoot, Level level, string pattern)
        {
            // The calling assembly is read here so that it names the caller's assembly.
            return GetSimpleConsoleLogger(Assembly.GetCallingAssembly(), target, logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, object target)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleConsoleLogger(assembly, target.GetType(), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, object target, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleConsoleLogger(assembly, target.GetType(), true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified debug level and pattern, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, object target, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleConsoleLogger(assembly, target.GetType(), true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log level and a log pattern and whether or not to log from root or from the provided logger, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, object target, bool logFromRoot, Level level, string pattern)
        {
            // Throws if target is null, because GetType is called on it.
            return GetSimpleConsoleLogger(assembly, target.GetType(), logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target type</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, Type target)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleConsoleLogger(assembly, target, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target type</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, Type target, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleConsoleLogger(assembly, target, true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target type</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, Type target, bool logFromRoot, Level level)
        {
            // The default pattern is used.
            return GetSimpleConsoleLogger(assembly, target, logFromRoot, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target type</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, Type target, string pattern)
        {
            // The Debug level is used with the pattern given.
            return GetSimpleConsoleLogger(assembly, target, true, Level.Debug, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to console, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target type</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, Type target, bool logFromRoot, string pattern)
        {
            // The Debug level is used.
            return GetSimpleConsoleLogger(assembly, target, logFromRoot, Level.Debug, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with specified level and pattern, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target type</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, Type target, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleConsoleLogger(assembly, target, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log level and a log pattern and whether or not to log from root or from the provided logger, for the provided assembly
        /// </summary>
        /// <param name="assembly">Assembly to log for</param>
        /// <param name="target">Target type</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(Assembly assembly, Type target, bool logFromRoot, Level level, string pattern)
        {
            // A null assembly falls back to the assembly holding this wrapper.
            if (assembly == null)
            {
                assembly = Assembly.GetExecutingAssembly();
            }
            // Returns null only when the repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(assembly))
            {
                ILog targetLogger = LogManager.GetLogger(assembly, target);
                // With logFromRoot the console output goes on the root logger found from this
                // logger.
                if (logFromRoot)
                {
                    // This path adds the plain console appender, not the coloured one used by the
                    // file-and-console methods.
                    ConfigureSimpleConsoleOutput(assembly, GetRootLogger(targetLogger), level, pattern);
                }
                else if (targetLogger != null)
                {
                    // Only this logger gets the output, but its repository is still reset.
                    ConfigureSimpleConsoleOutput(assembly, targetLogger.Logger, level, pattern);
                }
                // Returned even if the output could not be attached.
                return targetLogger;
            }

            // Reached only when the repository could be neither found nor created.
            return null;
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target Object</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, object target)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleConsoleLogger(repository, target.GetType(), true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, object target, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleConsoleLogger(repository, target.GetType(), true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified debug level and pattern, for the provided assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, object target, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleConsoleLogger(repository, target.GetType(), true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log level and a log pattern and whether or not to log from root or from the provided logger, for the provided assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target Object</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, object target, bool logFromRoot, Level level, string pattern)
        {
            // Throws if target is null, because GetType is called on it.
            return GetSimpleConsoleLogger(repository, target.GetType(), logFromRoot, level, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target type</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, Type target)
        {
            // Defaults: log from root, Debug level, the default pattern.
            return GetSimpleConsoleLogger(repository, target, true, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target type</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, Type target, Level level)
        {
            // The default pattern is used with the level given.
            return GetSimpleConsoleLogger(repository, target, true, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with the specified level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target type</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, Type target, bool logFromRoot, Level level)
        {
            // The default pattern is used.
            return GetSimpleConsoleLogger(repository, target, logFromRoot, level, DefaultLogPattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to console, with default debug level, for the calling assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target type</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, Type target, string pattern)
        {
            // The Debug level is used with the pattern given.
            return GetSimpleConsoleLogger(repository, target, true, Level.Debug, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to console, with default debug level, for the provided assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target type</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, Type target, bool logFromRoot, string pattern)
        {
            // The Debug level is used.
            return GetSimpleConsoleLogger(repository, target, logFromRoot, Level.Debug, pattern);
        }

        /// <summary>
        /// Gets a new logger instance that logs to the console, with specified level and pattern, for the provided assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target type</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, Type target, Level level, string pattern)
        {
            // Logging goes through the root logger.
            return GetSimpleConsoleLogger(repository, target, true, level, pattern);
        }

        /// <summary>
        /// Gets a new logger given a log level and a log pattern and whether or not to log from root or from the provided logger, for the provided assembly
        /// </summary>
        /// <param name="repository">Log console repository name</param>
        /// <param name="target">Target type</param>
        /// <param name="logFromRoot">Whether to log from the root logger or from the provided logger</param>
        /// <param name="level">Log level</param>
        /// <param name="pattern">Log pattern</param>
        /// <returns></returns>
        public static ILog GetSimpleConsoleLogger(string repository, Type target, bool logFromRoot, Level level, string pattern)
        {
            // Returns null only when the named repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(repository))
            {
                ILog targetLogger = LogManager.GetLogger(repository, target);
                // With logFromRoot the console output goes on the root logger found from this
                // logger.
                if (logFromRoot)
                {
                    // This path adds the plain console appender.
                    ConfigureSimpleConsoleOutput(repository, GetRootLogger(targetLogger), level, pattern);
                }
                else if (targetLogger != null)
                {
                    // Only this logger gets the output, but its repository is still reset.
                    ConfigureSimpleConsoleOutput(repository, targetLogger.Logger, level, pattern);
                }
                // Returned even if the output could not be attached.
                return targetLogger;
            }

            // Reached only when the named repository could be neither found nor created.
            return null;
        }


        #endregion

        #region Configure Simple File Output methods

        /// <summary>
        /// Configures the Root logger with simple file output
        /// </summary>
        /// <param name="logFileLocation"></param>
        public static void ConfigureSimpleFileOutput(string logFileLocation)
        {
            // Read here, in the public overload, so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // new FileInfo throws for a null or empty location; the Debug level and the default
            // pattern apply.
            ConfigureSimpleFileOutput(assembly, GetRootLogger(assembly), new FileInfo(logFileLocation), Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output
        /// </summary>
        /// <param name="logFile"></param>
        public static void ConfigureSimpleFileOutput(FileInfo logFile)
        {
            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // The root logger of the caller's repository gets the output.
            ConfigureSimpleFileOutput(assembly, GetRootLogger(assembly), logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="logFile"></param>
        public static void ConfigureSimpleFileOutput(ILogger logger, FileInfo logFile)
        {
            // The caller's assembly only picks the repository to create if needed; the output goes
            // on the logger passed in.
            ConfigureSimpleFileOutput(Assembly.GetCallingAssembly(), logger, logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        public static void ConfigureSimpleFileOutput(FileInfo logFile, Level logLevel)
        {
            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // The default pattern is used with the level given.
            ConfigureSimpleFileOutput(assembly, GetRootLogger(assembly), logFile, logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleFileOutput(FileInfo logFile, Level logLevel, string logPattern)
        {
            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // The root logger of the caller's repository gets the output.
            ConfigureSimpleFileOutput(assembly, GetRootLogger(assembly), logFile, logLevel, logPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logFileLocation"></param>
        public static void ConfigureSimpleFileOutput(Assembly assembly, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            ConfigureSimpleFileOutput(assembly, GetRootLogger(assembly), new FileInfo(logFileLocation), Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logFile"></param>
        public static void ConfigureSimpleFileOutput(Assembly assembly, FileInfo logFile)
        {
            // The Debug level and the default pattern apply.
            ConfigureSimpleFileOutput(assembly, GetRootLogger(assembly), logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logger"></param>
        /// <param name="logFile"></param>
        public static void ConfigureSimpleFileOutput(Assembly assembly, ILogger logger, FileInfo logFile)
        {
            // The Debug level and the default pattern apply.
            ConfigureSimpleFileOutput(assembly, logger, logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        public static void ConfigureSimpleFileOutput(Assembly assembly, FileInfo logFile, Level logLevel)
        {
            // The default pattern is used with the level given.
            ConfigureSimpleFileOutput(assembly, GetRootLogger(assembly), logFile, logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleFileOutput(Assembly assembly, FileInfo logFile, Level logLevel, string logPattern)
        {
            // The root logger of the given assembly's repository gets the output.
            ConfigureSimpleFileOutput(assembly, GetRootLogger(assembly), logFile, logLevel, logPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given assembly repository
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logger"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleFileOutput(Assembly assembly, ILogger logger, FileInfo logFile, Level logLevel, string logPattern)
        {
            // A null assembly falls back to the assembly holding this wrapper.
            if (assembly == null)
            {
                assembly = Assembly.GetExecutingAssembly();
            }
            // Nothing is changed when the repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(assembly))
            {
                // A null file or logger, or a logger that cannot hold appenders, makes the call do
                // nothing, and the configured flags stay as they were.
                if (logFile != null
                    && logger != null
                    && logger is IAppenderAttachable)
                {
                    //reset logger configuration
                    logger.Repository.ResetConfiguration();
                    //Set log level threshold
                    logger.Repository.Threshold = logLevel;
                    // The reset above has to run first: it removes every appender in the
                    // repository and sets its threshold back, so running it later would wipe this
                    // output and level. Because of the reset, calling this again replaces the file
                    // output instead of adding a second one.
                    AddSimpleFileOutput(logger, logFile, logLevel, logPattern);
                    // Marked by hand because no XmlConfigurator ran; RootLoggerConfigured reads
                    // this flag.
                    logger.Repository.Configured = true;
                    // Stops GetLogger from loading a default config file over this set-up.
                    _configured = true;
                }
            }
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logFileLocation"></param>
        public static void ConfigureSimpleFileOutput(string repository, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            ConfigureSimpleFileOutput(repository, GetRootLogger(repository), new FileInfo(logFileLocation), Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logFile"></param>
        public static void ConfigureSimpleFileOutput(string repository, FileInfo logFile)
        {
            // The Debug level and the default pattern apply.
            ConfigureSimpleFileOutput(repository, GetRootLogger(repository), logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="logFile"></param>
        public static void ConfigureSimpleFileOutput(string repository, ILogger logger, FileInfo logFile)
        {
            // The Debug level and the default pattern apply.
            ConfigureSimpleFileOutput(repository, logger, logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        public static void ConfigureSimpleFileOutput(string repository, FileInfo logFile, Level logLevel)
        {
            // The default pattern is used with the level given.
            ConfigureSimpleFileOutput(repository, GetRootLogger(repository), logFile, logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleFileOutput(string repository, FileInfo logFile, Level logLevel, string logPattern)
        {
            // The root logger of the named repository gets the output.
            ConfigureSimpleFileOutput(repository, GetRootLogger(repository), logFile, logLevel, logPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleFileOutput(string repository, ILogger logger, FileInfo logFile, Level logLevel, string logPattern)
        {
            // Nothing is changed when the named repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(repository))
            {
                // A null file or logger, or a logger that cannot hold appenders, makes the call do
                // nothing.
                if (logFile != null
                    && logger != null
                    && logger is IAppenderAttachable)
                {
                    //reset logger configuration
                    logger.Repository.ResetConfiguration();
                    //Set log level threshold
                    logger.Repository.Threshold = logLevel;
                    // The reset must come before this step, or it would remove the new appender
                    // and undo the threshold.
                    AddSimpleFileOutput(logger, logFile, logLevel, logPattern);
                    // Marked by hand because no XmlConfigurator ran.
                    logger.Repository.Configured = true;
                    // Stops GetLogger from loading a default config file over this set-up.
                    _configured = true;
                }
            }
        }

        #endregion

        #region Configure Simple File & Console Output methods

        /// <summary>
        /// Configures the Root logger with simple file & console output
        /// </summary>
        /// <param name="logFileLocation"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(string logFileLocation)
        {
            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // new FileInfo throws for a null or empty location.
            ConfigureSimpleFileAndConsoleOutput(assembly, GetRootLogger(assembly), new FileInfo(logFileLocation), Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output
        /// </summary>
        /// <param name="logFile"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(FileInfo logFile)
        {
            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // The Debug level and the default pattern apply.
            ConfigureSimpleFileAndConsoleOutput(assembly, GetRootLogger(assembly), logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(FileInfo logFile, Level logLevel)
        {
            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // The default pattern is used with the level given.
            ConfigureSimpleFileAndConsoleOutput(assembly, GetRootLogger(assembly), logFile, logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(FileInfo logFile, Level logLevel, string logPattern)
        {
            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // The root logger of the caller's repository gets both outputs.
            ConfigureSimpleFileAndConsoleOutput(assembly, GetRootLogger(assembly), logFile, logLevel, logPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output for the given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logFileLocation"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(Assembly assembly, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            ConfigureSimpleFileAndConsoleOutput(assembly, GetRootLogger(assembly), new FileInfo(logFileLocation), Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output for the given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logFile"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(Assembly assembly, FileInfo logFile)
        {
            // The Debug level and the default pattern apply.
            ConfigureSimpleFileAndConsoleOutput(assembly, GetRootLogger(assembly), logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output for the given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(Assembly assembly, FileInfo logFile, Level logLevel)
        {
            // The default pattern is used with the level given.
            ConfigureSimpleFileAndConsoleOutput(assembly, GetRootLogger(assembly), logFile, logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output for the given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(Assembly assembly, FileInfo logFile, Level logLevel, string logPattern)
        {
            // The root logger of the given assembly's repository gets both outputs.
            ConfigureSimpleFileAndConsoleOutput(assembly, GetRootLogger(assembly), logFile, logLevel, logPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output for the given assembly repository
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logger"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(Assembly assembly, ILogger logger, FileInfo logFile, Level logLevel, string logPattern)
        {
            // A null assembly falls back to the assembly holding this wrapper.
            if (assembly == null)
            {
                assembly = Assembly.GetExecutingAssembly();
            }
            // Nothing is changed when the repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(assembly))
            {
                // A log file is required even though the console output alone would not need one;
                // without it neither output is added.
                if (logFile != null
                    && logger != null
                    && logger is IAppenderAttachable)
                {
                    //reset logger configuration
                    logger.Repository.ResetConfiguration();
                    //Set log level threshold
                    logger.Repository.Threshold = logLevel;
                    // The reset has to come before both appenders are added. The level and pattern
                    // are shared by the file and the console.
                    AddSimpleFileOutput(logger, logFile, logLevel, logPattern);
                    // The coloured console appender takes the default console name, so
                    // RemoveSimpleConsoleOutput removes it too.
                    AddSimpleColourConsoleOutput(logger, logLevel, logPattern);
                    // Marked by hand because no XmlConfigurator ran.
                    logger.Repository.Configured = true;
                    // Stops GetLogger from loading a default config file over this set-up.
                    _configured = true;
                }
            }
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logFileLocation"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(string repository, string logFileLocation)
        {
            // new FileInfo throws for a null or empty location.
            ConfigureSimpleFileAndConsoleOutput(repository, GetRootLogger(repository), new FileInfo(logFileLocation), Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logFile"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(string repository, FileInfo logFile)
        {
            // The Debug level and the default pattern apply.
            ConfigureSimpleFileAndConsoleOutput(repository, GetRootLogger(repository), logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(string repository, FileInfo logFile, Level logLevel)
        {
            // The default pattern is used with the level given.
            ConfigureSimpleFileAndConsoleOutput(repository, GetRootLogger(repository), logFile, logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(string repository, FileInfo logFile, Level logLevel, string logPattern)
        {
            // The root logger of the named repository gets both outputs.
            ConfigureSimpleFileAndConsoleOutput(repository, GetRootLogger(repository), logFile, logLevel, logPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple file & console output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleFileAndConsoleOutput(string repository, ILogger logger, FileInfo logFile, Level logLevel, string logPattern)
        {
            // Nothing is changed when the named repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(repository))
            {
                // Without a log file neither output is added.
                if (logFile != null
                    && logger != null
                    && logger is IAppenderAttachable)
                {
                    //reset logger configuration
                    logger.Repository.ResetConfiguration();
                    //Set log level threshold
                    logger.Repository.Threshold = logLevel;
                    // The reset must come before the appenders are added, or it would remove them.
                    AddSimpleFileOutput(logger, logFile, logLevel, logPattern);
                    // The coloured console appender takes the default console name.
                    AddSimpleColourConsoleOutput(logger, logLevel, logPattern);
                    // Marked by hand because no XmlConfigurator ran.
                    logger.Repository.Configured = true;
                    // Stops GetLogger from loading a default config file over this set-up.
                    _configured = true;
                }
            }
        }

        #endregion

        #region Configure Simple Console Output methods

        /// <summary>
        /// Configures the Root logger with simple console output
        /// </summary>
        public static void ConfigureSimpleConsoleOutput()
        {
            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // The Debug level and the default pattern apply.
            ConfigureSimpleConsoleOutput(assembly, GetRootLogger(assembly), Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple console output
        /// </summary>
        /// <param name="logLevel"></param>
        public static void ConfigureSimpleConsoleOutput(Level logLevel)
        {
            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // The default pattern is used with the level given.
            ConfigureSimpleConsoleOutput(assembly, GetRootLogger(assembly), logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple console output
        /// </summary>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleConsoleOutput(Level logLevel, string logPattern)
        {
            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // The root logger of the caller's repository gets the output.
            ConfigureSimpleConsoleOutput(assembly, GetRootLogger(assembly), logLevel, logPattern);
        }

        /// <summary>
        /// Configures the Root logger with simple console output for the given assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="logger"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleConsoleOutput(Assembly assembly, ILogger logger, Level logLevel, string logPattern)
        {
            // A null assembly falls back to the assembly holding this wrapper.
            if (assembly == null)
            {
                assembly = Assembly.GetExecutingAssembly();
            }
            // Nothing is changed when the repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(assembly))
            {
                // Unlike the file variants, no file is needed, so only the logger is checked.
                if (logger != null
                    && logger is IAppenderAttachable)
                {
                    //reset logger configuration
                    logger.Repository.ResetConfiguration();
                    //Set log level threshold
                    logger.Repository.Threshold = logLevel;
                    // The reset must come first, or it would remove this appender; this path adds
                    // the plain console appender.
                    AddSimpleConsoleOutput(logger, logLevel, logPattern);
                    // Marked by hand because no XmlConfigurator ran.
                    logger.Repository.Configured = true;
                    // Stops GetLogger from loading a default config file over this set-up.
                    _configured = true;
                }
            }
        }

        /// <summary>
        /// Configures the Root logger with simple console output for the given repository
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="logLevel"></param>
        /// <param name="logPattern"></param>
        public static void ConfigureSimpleConsoleOutput(string repository, ILogger logger, Level logLevel, string logPattern)
        {
            // Nothing is changed when the named repository can be neither found nor created.
            if (CreateRepositoryIfNotCreated(repository))
            {
                // Only the logger is checked, since no file is involved.
                if (logger != null
                    && logger is IAppenderAttachable)
                {
                    //reset logger configuration
                    logger.Repository.ResetConfiguration();
                    //Set log level threshold
                    logger.Repository.Threshold = logLevel;
                    // The reset must come first, or it would remove this appender.
                    AddSimpleConsoleOutput(logger, logLevel, logPattern);
                    // Marked by hand because no XmlConfigurator ran.
                    logger.Repository.Configured = true;
                    // Stops GetLogger from loading a default config file over this set-up.
                    _configured = true;
                }
            }
        }

        #endregion

        #region Add Simple File Output methods

        /// <summary>
        /// Adds simple file output to the root logger
        /// </summary>
        /// <param name="logFile"></param>
        public static void AddSimpleFileOutput(FileInfo logFile)
        {
            // GetRootLogger() here reads this wrapper's own assembly as the caller, so the root
            // changed is that of this wrapper's repository.
            AddSimpleFileOutput(GetRootLogger(), logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Adds simple file output to the root logger
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        public static void AddSimpleFileOutput(FileInfo logFile, Level logLevel)
        {
            // The same root lookup as above, with the level given.
            AddSimpleFileOutput(GetRootLogger(), logFile, logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Adds a simple file output to the root logger
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="pattern"></param>
        public static void AddSimpleFileOutput(FileInfo logFile, Level logLevel, string pattern)
        {
            // The same root lookup as above, with the level and pattern given.
            AddSimpleFileOutput(GetRootLogger(), logFile, logLevel, pattern);
        }

        /// <summary>
        /// Adds a simple file output to the given logger
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="logFile"></param>
        public static void AddSimpleFileOutput(ILogger logger, FileInfo logFile)
        {
            // The Debug level and the default pattern apply.
            AddSimpleFileOutput(logger, logFile, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Adds a simple file output to the given logger
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        public static void AddSimpleFileOutput(ILogger logger, FileInfo logFile, Level logLevel)
        {
            // The default pattern is used with the level given.
            AddSimpleFileOutput(logger, logFile, logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Adds a simple file output to the given logger
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="logFile"></param>
        /// <param name="logLevel"></param>
        /// <param name="layout"></param>
        public static void AddSimpleFileOutput(ILogger logger, FileInfo logFile, Level logLevel, string layout)
        {
            // Unlike the Configure methods, nothing is reset: the appender is added next to the
            // existing ones, and calling twice attaches two appenders with the same name writing
            // to the file.
            if (logFile != null
                && logger != null
                && logger is IAppenderAttachable)
            {
                // The repository threshold is left alone, so a higher repository threshold still
                // drops events below it before they reach this appender.
                AddFileAppender((IAppenderAttachable)logger, logFile, logLevel, layout);
            }
        }

        /// <summary>
        /// Returns whether the Root logger has simple file output
        /// </summary>
        /// <returns></returns>
        public static bool HasSimpleFileOutput()
        {
            // Checks this wrapper's repository root, since GetRootLogger() reads this wrapper's
            // assembly as the caller.
            return HasSimpleFileOutput(GetRootLogger());
        }

        /// <summary>
        /// Returns whether the given logger has simple file output
        /// </summary>
        /// <param name="logger"></param>
        /// <returns></returns>
        public static bool HasSimpleFileOutput(ILogger logger)
        {
            // Matches by appender name only, so an XML-configured appender given the same name
            // also counts.
            return logger is IAppenderAttachable
                && HasDefaultFileAppender((IAppenderAttachable)logger);
        }

        /// <summary>
        /// Returns whether the Root logger has file output, simple or advanced
        /// </summary>
        /// <returns></returns>
        public static bool HasFileOutput()
        {
            // Checks this wrapper's repository root.
            return HasFileOutput(GetRootLogger());
        }

        /// <summary>
        /// Returns whether the given logger has file output, simple or advanced
        /// </summary>
        /// <param name="logger"></param>
        /// <returns></returns>
        public static bool HasFileOutput(ILogger logger)
        {
            // Matches by type, so any FileAppender counts, including RollingFileAppender and
            // appenders from an XML config.
            return logger is IAppenderAttachable
                && HasFileAppender((IAppenderAttachable)logger);
        }

        /// <summary>
        /// Sets the file log level of the default file appender. Returns false if no file appender found
        /// </summary>
        /// <param name="level"></param>
        public static bool SetFileLogLevel(Level level)
        {
            // Changes only the root logger of this wrapper's repository.
            return SetFileLogLevel(GetRootLogger(), level);
        }

        /// <summary>
        /// Sets the file log level of the default file appender. Returns false if no file appender found
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="level"></param>
        public static bool SetFileLogLevel(ILogger logger, Level level)
        {
            // Returns false for null or for a logger that cannot hold appenders.
            if (logger is IAppenderAttachable)
            {
                // Only appenders attached directly to this logger are seen, not those of its
                // parents.
                AppenderCollection appenders = ((IAppenderAttachable)logger).Appenders;
                bool foundFileAppender = false;
                IAppender app = null;
                // Every file appender found gets the level, not just the default one.
                for (int i = 0; i < appenders.Count; i++)
                {
                    // Checked by type, not by name.
                    app = appenders[i];
                    //If it's a file appender
                    if (app is FileAppender)
                    {
                        // RollingFileAppender derives from FileAppender, so the default file
                        // output is matched here.
                        foundFileAppender = true;
                        ((FileAppender)app).Threshold = level;
                    }
                }
                // The repository threshold is left alone, so lowering an appender below it has no
                // visible effect.
                return foundFileAppender;
            }

            // Nothing to change on a logger that cannot hold appenders.
            return false;
        }

        #endregion

        #region Add Simple Colour Console Output methods

        /// <summary>
        /// Adds simple console output to the root logger
        /// </summary>
        public static void AddSimpleColourConsoleOutput()
        {
            // Targets this wrapper's repository root.
            AddSimpleColourConsoleOutput(GetRootLogger(), Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Adds simple console output to the root logger
        /// </summary>
        /// <param name="logger"></param>
        public static void AddSimpleColourConsoleOutput(ILogger logger)
        {
            // The Debug level and the default pattern apply.
            AddSimpleColourConsoleOutput(logger, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Adds simple console output to the root logger
        /// </summary>
        /// <param name="logLevel"></param>
        public static void AddSimpleColourConsoleOutput(Level logLevel)
        {
            // The default pattern is used with the level given.
            AddSimpleColourConsoleOutput(GetRootLogger(), logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Adds simple console output to the root logger
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="logLevel"></param>
        public static void AddSimpleColourConsoleOutput(ILogger logger, Level logLevel)
        {
            // The default pattern is used with the level given.
            AddSimpleColourConsoleOutput(logger, logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Adds simple console output to the root logger
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="logLevel"></param>
        /// <param name="layout"></param>
        public static void AddSimpleColourConsoleOutput(ILogger logger, Level logLevel, string layout)
        {
            // Added next to the existing appenders without a reset, so calling twice writes each
            // event to the console twice.
            if (logger != null
                && logger is IAppenderAttachable)
            {
                // Shares the default console name with the plain console appender.
                AddDefaultColourConsoleAppender((IAppenderAttachable)logger, logLevel, layout);
            }
        }

        #endregion

        #region Add Simple Console Output methods

        /// <summary>
        /// Adds simple console output to the root logger
        /// </summary>
        public static void AddSimpleConsoleOutput()
        {
            // Targets this wrapper's repository root.
            AddSimpleConsoleOutput(GetRootLogger(), Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Adds simple console output to the root logger
        /// </summary>
        /// <param name="logger"></param>
        public static void AddSimpleConsoleOutput(ILogger logger)
        {
            // The Debug level and the default pattern apply.
            AddSimpleConsoleOutput(logger, Level.Debug, DefaultLogPattern);
        }

        /// <summary>
        /// Adds simple console output to the root logger
        /// </summary>
        /// <param name="logLevel"></param>
        public static void AddSimpleConsoleOutput(Level logLevel)
        {
            // The default pattern is used with the level given.
            AddSimpleConsoleOutput(GetRootLogger(), logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Adds simple console output to the root logger
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="logLevel"></param>
        public static void AddSimpleConsoleOutput(ILogger logger, Level logLevel)
        {
            // The default pattern is used with the level given.
            AddSimpleConsoleOutput(logger, logLevel, DefaultLogPattern);
        }

        /// <summary>
        /// Adds simple console output to the root logger
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="logLevel"></param>
        /// <param name="layout"></param>
        public static void AddSimpleConsoleOutput(ILogger logger, Level logLevel, string layout)
        {
            // Added without a reset; repeat calls attach more appenders with the same name.
            if (logger != null
                && logger is IAppenderAttachable)
            {
                // The repository threshold is not changed here.
                AddDefaultConsoleAppender((IAppenderAttachable)logger, logLevel, layout);
            }
        }

        /// <summary>
        /// Returns whether the Root logger has simple console output
        /// </summary>
        /// <returns></returns>
        public static bool HasSimpleConsoleOutput()
        {
            // Checks this wrapper's repository root.
            return HasSimpleConsoleOutput(GetRootLogger());
        }

        /// <summary>
        /// Returns whether the given logger has simple console output
        /// </summary>
        /// <param name="logger"></param>
        /// <returns></returns>
        public static bool HasSimpleConsoleOutput(ILogger logger)
        {
            // Matches by name, so either the plain or the coloured default console appender
            // counts.
            return logger is IAppenderAttachable
                && HasDefaultConsoleAppender((IAppenderAttachable)logger);
        }

        /// <summary>
        /// Returns whether the Root logger has console output, simple or advanced
        /// </summary>
        /// <returns></returns>
        public static bool HasConsoleOutput()
        {
            // Checks this wrapper's repository root.
            return HasConsoleOutput(GetRootLogger());
        }

        /// <summary>
        /// Returns whether the given logger has console output, simple or advanced
        /// </summary>
        /// <param name="logger"></param>
        /// <returns></returns>
        public static bool HasConsoleOutput(ILogger logger)
        {
            // Matches by type, so any console appender counts, including ones from an XML config.
            return logger is IAppenderAttachable
                && HasConsoleAppender((IAppenderAttachable)logger);
        }

        /// <summary>
        /// Sets the console log level of the default console appender. Returns false if no console appender found
        /// </summary>
        /// <param name="level"></param>
        public static bool SetConsoleLogLevel(Level level)
        {
            // Changes only the root logger of this wrapper's repository.
            return SetConsoleLogLevel(GetRootLogger(), level);
        }

        /// <summary>
        /// Sets the console log level of the default console appender. Returns false if no console appender found
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="level"></param>
        public static bool SetConsoleLogLevel(ILogger logger, Level level)
        {
            // Returns false for null or for a logger that cannot hold appenders.
            if (logger is IAppenderAttachable)
            {
                // Only appenders attached directly to this logger are seen.
                AppenderCollection appenders = ((IAppenderAttachable)logger).Appenders;
                bool foundConsoleAppender = false;
                IAppender app = null;
                // Every console appender found gets the level, whatever its name.
                for (int i = 0; i < appenders.Count; i++)
                {
                    // Checked by type, not by name.
                    app = appenders[i];
                    //If it's a console appender
                    if (app is ConsoleAppender)
                    {
                        // Found as a plain console appender.
                        foundConsoleAppender = true;
                        ((ConsoleAppender)app).Threshold = level;
                    }
                    else if (app is ColoredConsoleAppender)
                    {
                        // ColoredConsoleAppender does not derive from ConsoleAppender, so it needs
                        // its own branch.
                        foundConsoleAppender = true;
                        ((ColoredConsoleAppender)app).Threshold = level;
                    }
                }
                // The repository threshold still applies on top of the level set here.
                return foundConsoleAppender;
            }

            // Nothing to change on a logger that cannot hold appenders.
            return false;
        }

        #endregion

        #region Remove Simple Console Output methods

        /// <summary>
        /// Removes the default console appender
        /// </summary>
        public static void RemoveSimpleConsoleOutput()
        {
            // Acts on this wrapper's repository root.
            RemoveSimpleConsoleOutput(GetRootLogger());
        }

        /// <summary>
        /// Removes the default console appender
        /// </summary>
        public static void RemoveSimpleConsoleOutput(ILogger logger)
        {
            // A null logger fails the type test, so nothing happens.
            if (logger is IAppenderAttachable)
            {
                // Removes by the default name, which covers both the plain and the coloured
                // default console appender.
                RemoveDefaultConsoleAppender((IAppenderAttachable)logger);
            }
        }

        #endregion

        #region Remove Simple UDP Datagram Output methods

        /// <summary>
        /// Removes the default UDP Datagram Output appender
        /// </summary>
        public static void RemoveSimpleUDPDatagramOutput()
        {
            // Acts on this wrapper's repository root.
            RemoveSimpleUDPDatagramOutput(GetRootLogger());
        }

        /// <summary>
        /// Removes the default UDP Datagram Output appender
        /// </summary>
        public static void RemoveSimpleUDPDatagramOutput(ILogger logger)
        {
            // A null logger or one that cannot hold appenders is ignored.
            if (logger != null
                && logger is IAppenderAttachable)
            {
                // Removes by name, so only an appender carrying the default UDP name is affected.
                RemoveDefaultUDPDatagramAppender((IAppenderAttachable)logger);
            }
        }

        #endregion

        #region Appender methods

        /// <summary>
        /// Adds a file appender
        /// </summary>
        /// <param name="logFile"></param>
        /// <param name="appenderAttachable"></param>
        /// <param name="logLevel"></param>
        /// <param name="layout"></param>
        private static void AddFileAppender(IAppenderAttachable appenderAttachable, FileInfo logFile, Level logLevel, string layout)
        {
            // Writes to the given file, rolling both by date and by size.
            RollingFileAppender appender = new RollingFileAppender();
            // Keeps the lines already in the file when the process restarts, instead of truncating
            // it.
            appender.AppendToFile = true;
            // FullName gives an absolute path, so a later change of working directory does not
            // move the log.
            appender.File = logFile.FullName;
            // The pattern string is passed to log4net as it is; DefaultLogPattern gives lines with
            // the date, thread, level, logger name and message, and UnmodifiedLogPattern gives
            // just the message.
            appender.Layout = new PatternLayout(layout);
            // Log text is written as UTF-8.
            appender.Encoding = Encoding.UTF8;
            // Composite rolls when the date changes and when the size limit is reached, whichever
            // comes first.
            appender.RollingStyle = RollingFileAppender.RollingMode.Composite;
            // The limit is 1048576 bytes, that is 1024 × 1024, or 1 MB, per file before a size
            // roll.
            appender.MaxFileSize = DefaultMaxFileSize;
            // The fixed name is what HasSimpleFileOutput matches on.
            appender.Name = DefaultFileAppenderName;
            // The appender's own level; events below it are dropped even when the repository
            // threshold lets them through.
            appender.Threshold = logLevel;
            // Rolled files get an eight-digit year, month and day suffix, so there is at most one
            // date roll per day.
            appender.DatePattern = DefaultLogFileDatePattern;
            // With 8 size backups and the 1 MB limit, a date period keeps at most about 9 MB: the
            // active file plus eight rolled files.
            appender.MaxSizeRollBackups = DefaultMaxFiles;
            // MinimalLock opens and closes the file on each write, so several processes or
            // appenders can share it, at the price of slower writes.
            appender.LockingModel = new FileAppender.MinimalLock();
            // Settings take effect only on ActivateOptions, so every property must be set before
            // this call, and it must run before the appender is attached.
            appender.ActivateOptions();
            // Attached with no check for an existing appender of the same name.
            appenderAttachable.AddAppender(appender);
        }

        /// <summary>
        /// Removes the default file appender
        /// </summary>
        /// <param name="appenderAttachable"></param>
        private static void RemoveDefaultFileAppender(IAppenderAttachable appenderAttachable)
        {
            // Removes by name; when several appenders share the default name, only the one the
            // logger finds by that name is removed.
            appenderAttachable.RemoveAppender(DefaultFileAppenderName);
        }

        /// <summary>
        /// Adds a default console appender
        /// </summary>
        /// <param name="appenderAttachable"></param>
        /// <param name="logLevel"></param>
        /// <param name="layout"></param>
        private static void AddDefaultConsoleAppender(IAppenderAttachable appenderAttachable, Level logLevel, string layout)
        {
            // Writes to the console with no colours; the coloured variant is set up below.
            ConsoleAppender appender = new ConsoleAppender();
            // The fixed name is what the console Has and Remove methods match on.
            appender.Name = DefaultConsoleAppenderName;
            // The same pattern string as the file output.
            appender.Layout = new PatternLayout(layout);
            // The appender's own level, applied after the repository threshold.
            appender.Threshold = logLevel;
            // Must follow the property settings and come before the appender is attached.
            appender.ActivateOptions();
            // Attached with no check for an existing appender of the same name.
            appenderAttachable.AddAppender(appender);
        }

        /// <summary>
        /// Returns whether a default console appender has been added to the logger
        /// </summary>
        /// <param name="appenderAttachable"></param>
        private static bool HasDefaultConsoleAppender(IAppenderAttachable appenderAttachable)
        {
            // Only appenders attached directly to this logger are scanned.
            AppenderCollection appenders = appenderAttachable.Appenders;
            IAppender app = null;
            // Stops at the first match; an empty collection gives false.
            for (int i = 0; i < appenders.Count; i++)
            {
                app = appenders[i];
                // The constant is on the left, so an appender with a null name gives false instead
                // of throwing.
                if (DefaultConsoleAppenderName.Equals(app.Name))
                {
                    // Found by name.
                    return true;
                }
            }

            // No appender carries the default console name.
            return false;
        }

        /// <summary>
        /// Returns whether a console appender has been added to the logger
        /// </summary>
        /// <param name="appenderAttachable"></param>
        private static bool HasConsoleAppender(IAppenderAttachable appenderAttachable)
        {
            // Only appenders attached directly to this logger are scanned.
            AppenderCollection appenders = appenderAttachable.Appenders;
            IAppender app = null;
            // Stops at the first match; an empty collection gives false.
            for (int i = 0; i < appenders.Count; i++)
            {
                app = appenders[i];
                // Both types are tested because ColoredConsoleAppender does not derive from
                // ConsoleAppender.
                if (app is ConsoleAppender
                    || app is ColoredConsoleAppender)
                {
                    // Found by type.
                    return true;
                }
            }

            // No console appender is attached.
            return false;
        }

        /// <summary>
        /// Returns whether a default file appender has been added to the logger
        /// </summary>
        /// <param name="appenderAttachable"></param>
        private static bool HasDefaultFileAppender(IAppenderAttachable appenderAttachable)
        {
            // Only appenders attached directly to this logger are scanned.
            AppenderCollection appenders = appenderAttachable.Appenders;
            IAppender app = null;
            // Stops at the first match; an empty collection gives false.
            for (int i = 0; i < appenders.Count; i++)
            {
                app = appenders[i];
                // The constant is on the left, so an appender with a null name gives false instead
                // of throwing.
                if (DefaultFileAppenderName.Equals(app.Name))
                {
                    // Found by name.
                    return true;
                }
            }

            // No appender carries the default file name.
            return false;
        }

        /// <summary>
        /// Returns whether a file appender has been added to the logger
        /// </summary>
        /// <param name="appenderAttachable"></param>
        private static bool HasFileAppender(IAppenderAttachable appenderAttachable)
        {
            // Only appenders attached directly to this logger are scanned.
            AppenderCollection appenders = appenderAttachable.Appenders;
            IAppender app = null;
            // Stops at the first match; an empty collection gives false.
            for (int i = 0; i < appenders.Count; i++)
            {
                app = appenders[i];
                // Matches RollingFileAppender and any other FileAppender subtype.
                if (app is FileAppender)
                {
                    // Found by type.
                    return true;
                }
            }

            // No file appender is attached.
            return false;
        }

        /// <summary>
        /// Removes the default console appender
        /// </summary>
        /// <param name="appenderAttachable"></param>
        private static void RemoveDefaultConsoleAppender(IAppenderAttachable appenderAttachable)
        {
            // Removes by name, so either the plain or the coloured default console appender goes.
            appenderAttachable.RemoveAppender(DefaultConsoleAppenderName);
        }

        /// <summary>
        /// Adds a default console appender
        /// </summary>
        /// <param name="appenderAttachable"></param>
        /// <param name="logLevel"></param>
        /// <param name="layout"></param>
        private static void AddDefaultColourConsoleAppender(IAppenderAttachable appenderAttachable, Level logLevel, string layout)
        {
            // Writes to the console in colour but sets no level-to-colour mappings here.
            ColoredConsoleAppender appender = new ColoredConsoleAppender();
            // Uses the same name as the plain console appender, so the console Has and Remove
            // methods cover both.
            appender.Name = DefaultConsoleAppenderName;
            // The same pattern string as the file output.
            appender.Layout = new PatternLayout(layout);
            // The appender's own level, applied after the repository threshold.
            appender.Threshold = logLevel;
            // Must follow the property settings and come before the appender is attached.
            appender.ActivateOptions();
            // Attached with no check for an existing appender of the same name.
            appenderAttachable.AddAppender(appender);
        }

        /// <summary>
        /// Removes the default UDP Datagram Appender Appender
        /// </summary>
        /// <param name="appenderAttachable"></param>
        private static void RemoveDefaultUDPDatagramAppender(IAppenderAttachable appenderAttachable)
        {
            // Removes by name, so only an appender carrying the default UDP name is affected.
            appenderAttachable.RemoveAppender(DefaultUDPDatagramAppenderName);
        }

        #endregion

        #region Logger Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        public Log4NetWrapper()
        {}
        
        /// <summary>
        /// Gets the ILog instance for the given target object
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static ILog GetLogger(object source)
        {
            //Configured? If not, initiate using defaults
            if (!_configured)
            {
                // Tried on every call until some load succeeds; when no default file is found,
                // this search runs again on each call.
                TryToConfigureUsingDefaults();
            }

            // Read here, in the public method, so that it names the assembly of the code asking
            // for a logger.
            Assembly assembly = Assembly.GetCallingAssembly();
            // Falls back to this wrapper's assembly if no calling assembly is returned.
            if (assembly == null)
            {
                // The wrapper's own repository is used instead.
                assembly = Assembly.GetExecutingAssembly();
            }

            //Fix source if null
            if (source == null)
            {
                // A null source is logged under this wrapper's type name instead of throwing.
                return GetLogger(assembly, typeof(Log4NetWrapper));
            }

            // The logger is named after the source's runtime type, so a subclass gets its own
            // logger name.
            return GetLogger(assembly, source.GetType());
        }

        /// <summary>
        /// Gets the ILog instance for the given target type
        /// </summary>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public static ILog GetLogger(Type sourceType)
        {
            //Configured? If not, initiate using defaults
            if (!_configured)
            {
                // Tried on every call until some load succeeds.
                TryToConfigureUsingDefaults();
            }

            // Read here so that it names the caller's assembly.
            Assembly assembly = Assembly.GetCallingAssembly();
            // Falls back to this wrapper's assembly if no calling assembly is returned.
            if (assembly == null)
            {
                // The wrapper's own repository is used instead.
                assembly = Assembly.GetExecutingAssembly();
            }

            // Unlike the other overloads, the repository is not created here first.
            return LogManager.GetLogger(assembly, sourceType);
        }

        /// <summary>
        /// Gets an ILog instance for the given target object and repository name
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static ILog GetLogger(string repository, object source)
        {
            // The logger is named after the source's runtime type.
            if (source != null)
            {
                // Goes through the overload that creates the named repository if needed.
                return GetLogger(repository, source.GetType());
            }

            // A null source is logged under this wrapper's type name.
            return GetLogger(repository, typeof(Log4NetWrapper));
        }

        /// <summary>
        /// Gets an ILog instance for the given target object, assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static ILog GetLogger(Assembly assembly, object source)
        {
            // A null source falls back to this wrapper's type name; the repository is not created
            // here first and no default config is loaded.
            return LogManager.GetLogger(assembly, source != null ? source.GetType() : typeof(Log4NetWrapper));
        }

        /// <summary>
        /// Gets an ILog instance for the given target type and repository name
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public static ILog GetLogger(string repository, Type sourceType)
        {
            //Fix repository if empty
            if (string.IsNullOrEmpty(repository))
            {
                // A null or empty name falls back to the default repository of the calling
                // assembly.
                return LogManager.GetLogger(sourceType);
            }

            // Unknown names are created as a new hierarchy repository rather than failing.
            if (CreateRepositoryIfNotCreated(repository))
            {
                // The logger comes from the named repository.
                return LogManager.GetLogger(repository, sourceType);
            }

            // Falls back to the default repository if the named one could not be made.
            return LogManager.GetLogger(sourceType);
        }

        /// <summary>
        /// Gets an ILog instance for the given target type and assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public static ILog GetLogger(Assembly assembly, Type sourceType)
        {
            // Creates the assembly's repository first so the lookup below can find it.
            if (CreateRepositoryIfNotCreated(assembly))
            {
                // The logger comes from the assembly's repository.
                return LogManager.GetLogger(assembly, sourceType);
            }

            // Falls back to the default repository if the assembly's could not be made.
            return LogManager.GetLogger(sourceType);
        }

        #endregion

        /// <summary>
        /// Tries the places in a fixed order and stops at the first file that loads: the
        /// environment variable, the file name in the working directory, beside this wrapper's
        /// assembly, beside the calling assembly, then the fixed search locations. If none is
        /// found, nothing changes.
        /// </summary>
        private static void TryToConfigureUsingDefaults()
        {
            //First try the environment variable
            string configLocation = Environment.GetEnvironmentVariable(DefaultLoggingConfigLocation);
            // A missing variable gives null and is skipped.
            if (configLocation != null)
            {
                // File.Exists is false for a directory or an unreadable path, so such values move
                // on to the next place.
                if (File.Exists(configLocation))
                {
                    // A path that does not end in ".xml" is ignored by ConfigureLogger, yet the
                    // return below still skips the remaining places.
                    ConfigureLogger(configLocation);
                    // Stops here even if ConfigureLogger skipped the file, so Configured may still
                    // be false.
                    return;
                }
            }

            //Second try the default config file name by itself
            if (File.Exists(DefaultConfigFileName))
            {
                // A bare file name resolves against the process's current working directory, not
                // the application folder.
                ConfigureLogger(DefaultConfigFileName);
                // Found in the working directory, so the assembly folders are not searched.
                return;
            }

            //Third try relative to the executing assembly const
            if (TryLoadConfigurationRelativeToExecutingAssembly())
            {
                // Found beside this wrapper's assembly.
                return;
            }

            //Fourth configuration relative to the calling assembly
            if (TryLoadingConfigurationRelativeToCallingAssembly())
            {
                // Here GetCallingAssembly, read inside that helper, names this wrapper's assembly,
                // so this step looks in the same folder as the one before.
                return;
            }

            //Search on the search locations
            for (var n = 0; n < _searchLocations.Length; n++)
            {
                // Each location is joined with the default name, for example "C:\" gives
                // "C:\LogConfig.xml".
                string tempPath = Path.Combine(_searchLocations[n], DefaultConfigFileName);
                // The first existing file wins; later locations are not checked.
                if (File.Exists(tempPath))
                {
                    // Kept for the call below.
                    configLocation = tempPath;
                    // Loads the file found in the search location.
                    ConfigureLogger(configLocation);
                    // Stops at the first location that has the file.
                    return;
                }
            }
        }

        /// <summary>
        /// Attempts to load configuration relative to the executing assembly
        /// </summary>
        /// <returns></returns>
        private static bool TryLoadConfigurationRelativeToExecutingAssembly()
        {
            //Try the executing assembly's folder
            return TryLoadingConfigurationRelativeToAssembly(Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Attempts to load configuration relative to the calling assembly
        /// </summary>
        /// <returns></returns>
        private static bool TryLoadingConfigurationRelativeToCallingAssembly()
        {
            //Try the calling assembly's folder
            return TryLoadingConfigurationRelativeToAssembly(Assembly.GetCallingAssembly());
        }

        /// <summary>
        /// Attempts to load configuration relative to the given assembly
        /// </summary>
        /// <param name="referenceAssembly"></param>
        /// <returns></returns>
        private static bool TryLoadingConfigurationRelativeToAssembly(Assembly referenceAssembly)
        {
            //Try the given assembly's folder
            if (referenceAssembly != null
                && !string.IsNullOrEmpty(referenceAssembly.Location))
            {
                // GetDirectoryName returns null for a root path, and the fallback to an empty
                // string makes the Combine below give a bare file name, which resolves against the
                // working directory.
                string assemblyDirectory = Path.GetDirectoryName(referenceAssembly.Location) ?? string.Empty;
                // For example, an assembly in "D:\App\Bin.dll" gives "D:\App\LogConfig.xml".
                string configLocation = Path.Combine(assemblyDirectory, DefaultConfigFileName);
                // The assembly's own folder is tried before its log subfolder.
                if (File.Exists(configLocation))
                {
                    // Loads the file found beside the assembly.
                    ConfigureLogger(configLocation);
                    // True means a file was found; it does not prove that ConfigureLogger accepted
                    // it.
                    return true;
                }
                //Try log/LogConfig.xml
                configLocation = Path.Combine(assemblyDirectory, Path.Combine(DefaultLogDirectory, DefaultConfigFileName));
                // Only checked when no file was found beside the assembly.
                if (File.Exists(configLocation))
                {
                    // Loads the file found in the log subfolder.
                    ConfigureLogger(configLocation);
                    // True means a file was found; it does not prove that ConfigureLogger accepted
                    // it.
                    return true;
                }
            }

            // Reached for a null assembly, one with no Location (such as one loaded from bytes),
            // or when neither file exists.
            return false;
        }

        /// <summary>
        /// Shuts down log4net, closing all appenders in all repositories
        /// </summary>
        public static void Close()
        {
            // Closes the appenders of every repository; the static Configured flag of this class
            // stays set, so GetLogger will not try the defaults again.
            LogManager.Shutdown();
        }

        /// <summary>
        /// Resets the configuration of the given logger's repository
        /// </summary>
        /// <param name="logger"></param>
        public static void Close(ILogger logger)
        {
            // Removes every appender of the logger's repository and sets its levels back; a null
            // logger throws.
            logger.Repository.ResetConfiguration();
        }

        /// <summary>
        /// Shuts down the repository for the given assembly
        /// </summary>
        public static void Close(Assembly assembly)
        {
            // Closes only this assembly's repository.
            LogManager.ShutdownRepository(assembly);
        }

        /// <summary>
        /// Shuts down the repository with the given name
        /// </summary>
        /// <param name="repository"></param>
        public static void Close(string repository)
        {
            // Closes only the named repository.
            LogManager.ShutdownRepository(repository);
        }

        /// <summary>
        /// Creates a repository for the provided assembly, if it does not already exist
        /// </summary>
        /// <param name="assembly"></param>
        private static bool CreateRepositoryIfNotCreated(Assembly assembly)
        {
            // The lookup is wrapped because LogManager.GetRepository can throw instead of
            // returning null.
            try
            {
                // A repository already in place is left as it is and counts as success.
                if (LogManager.GetRepository(assembly) == null)
                {
                    // The new repository is a Hierarchy, which the root lookups and casts in this
                    // class rely on.
                    return LogManager.CreateRepository(assembly, typeof(Hierarchy)) != null;
                }
            }
            catch
            {
                //Did not exist, so create
                return LogManager.CreateRepository(assembly, typeof(Hierarchy)) != null;
            }

            // The repository already existed.
            return true;
        }

        /// <summary>
        /// Creates a repository for the provided name, if it does not already exist
        /// </summary>
        /// <param name="repository"></param>
        private static bool CreateRepositoryIfNotCreated(string repository)
        {
            // Checks the name first, since creating a repository under an existing name is
            // refused; the new one is a Hierarchy, like the assembly variant.
            return log4net.Core.LoggerManager.RepositorySelector.ExistsRepository(repository)
                || LogManager.CreateRepository(repository, typeof(Hierarchy)) != null;
        }

        /// <summary>
        /// 1048576 bytes is 1024 × 1024, that is 1 MB, the size at which a log file rolls.
        /// </summary>
        private static long DefaultMaxFileSize = 1048576L; // 1MB
        /// <summary>
        /// Number of size-rolled backups kept per date period, besides the active file.
        /// </summary>
        private static int DefaultMaxFiles = 8;
    }
}
