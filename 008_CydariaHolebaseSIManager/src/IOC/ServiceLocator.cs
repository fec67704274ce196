/*
 * Exposes the program's services and settings through static members, routing most of them to a
 * per-session ServiceLocatorInstance held in _instances and chosen by the key GetSessionId
 * returns. The nested CPM, System and Manager classes are thin forwards to the matching parts of
 * that instance. Paths, product code, steam mode, version numbers, the global configuration and
 * the logger are process-wide static state shared by every session. Setting ProductCode or
 * IsSteamPowered calls ResetConfiguration, which recomputes the program-data directory, writes a
 * template config file if none exists and opens a fresh global configuration on it. The
 * embedded-resource helpers find resources by matching the tail of their dotted manifest names, in
 * either this assembly or the startup-data assembly loaded for the current product.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilLayers;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.DataEntry;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Dictionary;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.ExpressionLibrary;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Geology;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.LogReportProfiles;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.MasterTemplate;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Option;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.PaperSettings;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Plugin;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.QuickList;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Reporting;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.TriggerSet;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Unit;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Validation;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.VectorSymbols;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Manager.Documents;
using Cydaria.HolebaseSI.Manager.Events;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.SystemConfiguration;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.License;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using System;
using System.IO;
using System.Security.Principal;
using System.Reflection;
using Cydaria.HolebaseSI.Manager.Export.BGS;
using Cydaria.HolebaseSI.Manager.Import.BGS;
using Cydaria.HolebaseSI.Manager.Map;
using Cydaria.HolebaseSI.Manager.Office;
using System.Configuration;
using System.Linq;
using Cydaria.HolebaseSI.Manager.XYZ;
using Cydaria.HolebaseSI.Manager.DataEntry;
using Cydaria.HolebaseSI.Manager.ChainOfCustody;
using Cydaria.HolebaseSI.Manager.Plugin;
using Cydaria.HolebaseSI.Model.Common;
using System.Net;
using Cydaria.HolebaseSI.Manager.Common.CSV;
using Cydaria.HolebaseSI.Manager.DataCache;
using Cydaria.HolebaseSI.Manager.SystemTools;
using Cydaria.HolebaseSI.Manager.TaskManagement;
using System.Diagnostics;

namespace Cydaria.HolebaseSI.Manager.IOC
{
    /// <summary>
    /// Inside this class, an unqualified System refers to the nested class of that name and
    /// Directory refers to the property. That is why file-system calls below are written as
    /// global::System.IO.Directory.
    /// </summary>
    public static class ServiceLocator
    {
        /// <summary>
        /// Maps each session key to its ServiceLocatorInstance. Nearly every per-session accessor
        /// indexes it with SessionId, so the current key needs an entry before those accessors are
        /// read.
        /// </summary>
        private static ServiceLocatorCollection _instances = new ServiceLocatorCollection();

        /// <summary>
        /// Created once per process and shared by all sessions, unlike the per-session state kept
        /// in _instances.
        /// </summary>
        public static HBEventManager Events = new HBEventManager();
        private static int _IsInitalising = 0;
        private static string _directory = null;
        private static int _totalStartupStages = 9;
        /// <summary>
        /// Process-wide cache filled on the first read of StartUpDataDummyClass. Its type's
        /// assembly serves as the data project for resource lookups and VersionNumber.
        /// </summary>
        private static object _startUpData = null;
        /// <summary>
        /// These defaults apply until a host sets ProductCode or IsSteamPowered. They drive folder
        /// names, the choice of special folder and, through ResetConfiguration, the config
        /// location.
        /// </summary>
        private static ProductCode _productCode = ProductCode.PROFESSIONAL;
        private static bool _isSteamPowerred = false;
        /// <summary>
        /// Both version caches are filled lazily by their properties and are never cleared, so they
        /// describe the assemblies seen on first read.
        /// </summary>
        private static Version _versionNumber = null;
        private static Version _coreVersionNumber = null;
        /// <summary>
        /// Process-wide, not stored per session.
        /// </summary>
        private static bool _enableSnapshot = true; // Set by config

        /// <summary>
        /// Runs once per process on the first use of any ServiceLocator member. All static field
        /// initializers have already run by then, including those declared at the end of the class.
        /// </summary>
        static ServiceLocator()
        {
            // Enforce use of higher SSL protocols
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            //Create instance on first hit
            GetSessionId = () => new Guid();
            // The entry is keyed by what the default delegate returns at this moment, and every
            // accessor looks SessionId up again. A host that replaces GetSessionId can use
            // HasInstance to see whether its keys have an entry.
            Instances.Add(SessionId, new ServiceLocatorInstance());

            // ResetConfiguration later replaces this path when ProductCode or IsSteamPowered is
            // set, or when GlobalConfiguration is first read. When not steam-powered, the root
            // becomes Cydaria.Cloud.
            Directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                        "Cydaria",
                                        "HoleBASESI");

            // Creating the folder here means code that reads Directory before any configuration
            // reset still gets a path that exists.
            if (!global::System.IO.Directory.Exists(Directory))
                global::System.IO.Directory.CreateDirectory(Directory);

            //Set the Web SDK Logger (store this way to avoid circular dependency dated 23/04/2019)
            Cydaria.HoleBASESI.Web.SDK.Common.Logging.Log.Logger = new SDKLogger();

        }

        #region Configuration/parameters

        /// <summary>
        /// Returns whether or not the session cache has been loaded for a session
        /// </summary>
        public static bool HasInstance
        {
            // Tests for an entry under the current key without going through the indexer, so
            // callers can check this before reading per-session members.
            get { return _instances.ContainsKey(SessionId); }
        }

        /// <summary>
        /// A collection of running instances of HoleBASESI/Core products. Each instance is a process running on this user's machine only
        /// </summary>
        public static ServiceLocatorCollection Instances
        {
            get { return _instances; }
        }

        /// <summary>
        /// Referes to one of the running instances of HoleBASESI/Core products
        /// </summary>
        public static ServiceLocatorInstance Instance
        {
            get
            {
                // Resolves the key on every call. A GetSessionId delegate that depends on thread
                // or context can therefore make this return different instances to different
                // callers.
                return _instances[SessionId];
            }
        }

        private static bool InitalSetupInProgress
        {
            get
            {
                return _instances[SessionId]._initalSetupInProgress;
            }
            set
            {
                _instances[SessionId]._initalSetupInProgress = value;
            }
        }

        /// <summary>
        /// Backed by a per-session counter rather than a flag. Setting true increments it and
        /// setting false decrements it, so nested begin/end pairs keep the property true until the
        /// outermost pair ends. Example: true, true, false leaves the count at 1 and the getter
        /// still returns true. A false with no matching true takes the count below zero, and the
        /// getter returns false.
        /// </summary>
        public static bool IsInitalising
        {
            get { return _instances[SessionId]._IsInitalising > 0; }
            set
            {
                if (value)
                {
                    _instances[SessionId]._IsInitalising++;
                }
                else
                {
                    _instances[SessionId]._IsInitalising--;
                }
            }
        }

        /// <summary>
        /// Holds the program-data folder. The setter only stores the value and does not rebuild the
        /// configuration, unlike the ProductCode and IsSteamPowered setters.
        /// </summary>
        internal static string Directory
        {
            get { return _directory; }
            set { _directory = value; }
        }

        public static bool IsInitalised
        {
            get { return _instances[SessionId]._isInitalised; }
            set { _instances[SessionId]._isInitalised = value; }
        }

        /// <summary>
        /// Like most members below, this forwards to the current session's instance, so each
        /// session keeps its own connection.
        /// </summary>
        public static DatabaseConnection DatabaseConnection
        {
            get
            {
                return _instances[SessionId]._databaseConnection;
            }
            set
            {
                _instances[SessionId]._databaseConnection = value;
            }
        }

        public static Guid? ConfigPackId
        {
            get { return _instances[SessionId].ConfigPackId; }
            set { _instances[SessionId].ConfigPackId = value; }
        }

        /// <summary>
        /// If false then the content of the current config pack hasn't been edited
        /// </summary>
        public static bool CurrentConfigPackIsCustomised
        {
            get { return _instances[SessionId]._currentConfigPackIsCustomised; }
            set { _instances[SessionId]._currentConfigPackIsCustomised = value; }
        }

        /// <summary>
        /// If true then any instance of a service cache in the running process will use the Steam config file (HoleBASESI.config)
        /// </summary>
        public static bool IsSteamPowered
        {
            get
            {
                return _isSteamPowerred;
            }
            set
            {
                // Every set runs ResetConfiguration, even when the value is unchanged. Setting
                // this and then ProductCode therefore rebuilds the configuration twice; the last
                // call decides Directory and DefaultConfigPath.
                _isSteamPowerred = value;
                ResetConfiguration();
            }
        }

        /// <summary>
        /// ServiceCache instance for the current session
        /// </summary>
        public static ServiceCache ServiceCache
        {
            get { return _instances[SessionId].ServiceCache; }
        }

        /// <summary>
        /// Refers to a running instance of HoleBASESI or one of the other products (CAD..)
        /// Note this is different to an instance. A Session is a way of running multiple instances
        /// of the same data project via different products.
        /// </summary>
        public static Guid SessionId
        {
            get
            {
                // The delegate is called on every access, so replacing GetSessionId changes which
                // instance every per-session member uses from then on.
                return GetSessionId();
            }
        }

        /// <summary>
        /// Settable from outside but readable only through SessionId. The static constructor
        /// assigns the default before any other member can run.
        /// </summary>
        public static Func<Guid> GetSessionId { private get; set; }

        public static SessionCache SessionCache
        {
            get { return _instances[SessionId].SessionCache; }
            set { _instances[SessionId].SessionCache = value; }
        }

        public static Version VersionNumber
        {
            get
            {
                // Static cache shared by all sessions. The first read goes through
                // StartUpDataDummyClass, which loads the product's startup-data assembly if that
                // has not happened yet.
                if (_versionNumber == null)
                {
                    //Hook into startup DLL - now in project attributes but can still be read
                    Assembly _assembly = Assembly.GetAssembly(ServiceLocator.StartUpDataDummyClass.GetType());
                    FileVersionInfo _fileVersionInfo = FileVersionInfo.GetVersionInfo(_assembly.Location);
                    // Built from the four product-version parts of the file's version resource,
                    // not from the assembly version. Example: product version parts 5, 2, 1, 0
                    // give Version 5.2.1.0.
                    _versionNumber = new Version(_fileVersionInfo.ProductMajorPart, _fileVersionInfo.ProductMinorPart, _fileVersionInfo.ProductBuildPart, _fileVersionInfo.ProductPrivatePart);
                }
                return _versionNumber;
            }
        }

        public static Version CoreVersionNumber
        {
            get
            {
                // Uses the runtime type of the current session's DirectSQLManager, so the version
                // comes from whichever assembly defines that concrete type. The session's
                // DirectSQLManager must be set before the first read, and the result is then
                // cached for all sessions.
                if (_coreVersionNumber == null)
                {
                    //Hook into startup DLL - now in project attributes but can still be read
                    Assembly _assembly = Assembly.GetAssembly(DirectSQLManager.GetType());
                    FileVersionInfo _fileVersionInfo = FileVersionInfo.GetVersionInfo(_assembly.Location);
                    _coreVersionNumber = new Version(_fileVersionInfo.ProductMajorPart, _fileVersionInfo.ProductMinorPart, _fileVersionInfo.ProductBuildPart, _fileVersionInfo.ProductPrivatePart);
                }
                return _coreVersionNumber;
            }
        }

        public static string InitalisedDatabaseConnectionName
        {
            get
            {
                return _instances[SessionId].InitalisedDatabaseConnectionName;
            }
            set
            {
                _instances[SessionId].InitalisedDatabaseConnectionName = value;
            }
        }

        public static object StartUpDataDummyClass
        {
            get
            {
                // Loaded once per process. The product code at the first read decides which
                // startup-data assembly is used, and later ProductCode changes do not reload it.
                if (_startUpData == null)
                {
                    // CodeBase is a file URI. UriBuilder takes its path, and UnescapeDataString
                    // turns escapes such as %20 back into spaces before the folder name is taken,
                    // so the DLL is looked up beside this assembly.
                    string _executionPath = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
                    switch (ProductCode)
                    {
                        // Only the two CAD-hosted product codes load the CAD startup-data
                        // assembly. Every other product code, listed or not, loads the same
                        // HolebaseSI assembly and class name.
                        case ProductCode.GEOTECHNICAL_MODULE:
                        case ProductCode.CIVIL3D_EXTENSION:
                            // The object is kept only for its type. The assembly it came from is
                            // what GetFromDataProject, GetResourceStream and VersionNumber search
                            // or read.
                            _startUpData = Assembly.LoadFile(Path.Combine(_executionPath, "Cydaria.HoleBASE_CAD.StartupData.dll")).CreateInstance("Cydaria.HoleBASE_CAD.StartupData.DummyClass");
                            break;
                        case ProductCode.STUDIO:
                        case ProductCode.Tracker:
                            _startUpData = Assembly.LoadFile(Path.Combine(_executionPath, "Cydaria.HolebaseSI.StartupData.dll")).CreateInstance("Cydaria.HolebaseSI.StartupData.DummyClass");
                            break;
                        case ProductCode.Checker:
                            _startUpData = Assembly.LoadFile(Path.Combine(_executionPath, "Cydaria.HolebaseSI.StartupData.dll")).CreateInstance("Cydaria.HolebaseSI.StartupData.DummyClass");
                            break;
                        case ProductCode.DATAENTRY:
                            _startUpData = Assembly.LoadFile(Path.Combine(_executionPath, "Cydaria.HolebaseSI.StartupData.dll")).CreateInstance("Cydaria.HolebaseSI.StartupData.DummyClass");
                            break;
                        case ProductCode.EXCEL_EXTENSION:
                            _startUpData = Assembly.LoadFile(Path.Combine(_executionPath, "Cydaria.HolebaseSI.StartupData.dll")).CreateInstance("Cydaria.HolebaseSI.StartupData.DummyClass");
                            break;
                        default:
                            _startUpData = Assembly.LoadFile(Path.Combine(_executionPath, "Cydaria.HolebaseSI.StartupData.dll")).CreateInstance("Cydaria.HolebaseSI.StartupData.DummyClass");
                            break;
                    }
                }
                return _startUpData;
            }
            // Lets a host supply its own object. That object's assembly then serves as the data
            // project for resource lookups and VersionNumber.
            set { _startUpData = value; }
        }

        public static bool IsWebConnection
        {
            get
            {
                // The is test is false for a null connection, so this returns false when no
                // connection is set.
                return _instances[SessionId].DatabaseConnection is DatabaseConnectionWeb;
            }
        }

        public static string DatabaseConnectionName
        {
            get
            {
                if (_instances[SessionId].DatabaseConnection == null)
                {
                    return null;
                }
                return _instances[SessionId].DatabaseConnection.Name;
            }
        }

        public static ProductCode ProductCode
        {
            get { return _productCode; }
            set
            {
                _productCode = value;
                // Rebuilds the configuration on every set. The config path does not depend on the
                // product code, but derived values such as ProductFolderName and SpecialFolder
                // change at once.
                ResetConfiguration();
            }
        }

        public static string ProgramDataDirectory
        {
            // Alias for Directory. Setting it changes the reported folder but leaves
            // GlobalConfiguration on its existing file.
            get { return Directory; }
            set { Directory = value; }
        }

        public static string UserDataDirectory
        {
            get
            {
                // The lowercase root differs in case from DefaultRootFolderName. Windows paths
                // ignore case, so both resolve to the same folder. Example, not steam-powered with
                // Excel: LocalApplicationData\Cydaria.Cloud\HoleBASEForExcel.
                string _folderRoot = IsSteamPowered ? "cydaria" : "Cydaria.Cloud";

                return Path.Combine(SpecialFolder,
                                        _folderRoot,
                                        ProductFolderName);
            }
        }

        public static string UserTempDataDirectory
        {
            get
            {
                // The getter creates the Temp folder as a side effect, so every read returns a
                // path that exists.
                DirectoryInfo _userTempDirectoryInfo = new DirectoryInfo(Path.Combine(ServiceLocator.UserDataDirectory, "Temp"));
                if (!_userTempDirectoryInfo.Exists)
                {
                    _userTempDirectoryInfo.Create();
                }
                return _userTempDirectoryInfo.FullName;
            }
        }

        public static string UserSaveDataDirectory
        {
            get
            {
                // Unlike UserTempDataDirectory, this path is not created here.
                return Path.Combine(UserDataDirectory, "QuickSave");
            }
        }

        public static string DefaultLogFilename
        {
            get
            {
                // Example: steam-powered with STUDIO gives TemplateStudio.log.
                return ProductFolderName + ".log";
            }
        }

        public static string DefaultProgramDataFolderName
        {
            get
            {
                return ProductFolderName;
            }
        }

        public static string DefaultRootFolderName
        {
            get
            {
                // Only steam-powered mode uses the plain Cydaria root. ResetConfiguration and
                // DefaultLogDirectory both build their paths from this value.
                string _folderRoot = "Cydaria";

                if (!IsSteamPowered)
                {
                    _folderRoot = "Cydaria.Cloud";
                }

                return _folderRoot;
            }
        }

        /// <summary>
        /// Hooks in so the space is not an issue. Of course this is highly bad, but hey wont get any other way
        /// without re-releasing everywhere
        /// </summary>
        public static string ProductFolderName
        {
            get
            {
                // This initial value is overwritten in both branches. Each branch starts from its
                // own default and renames only the product codes it lists.
                string _folderName = "HoleBASE";

                if (IsSteamPowered)
                {
                    _folderName = "HoleBASESI"; //default hole
                    // Steam-powered mapping. Example: EXCEL_EXTENSION gives HBSIExcelExtension,
                    // while PROFESSIONAL falls to default and keeps HoleBASESI.
                    switch (ProductCode)
                    {
                        case ProductCode.EXCEL_EXTENSION:
                            _folderName = "HBSIExcelExtension";
                            break;

                        case ProductCode.CIVIL3D_EXTENSION:
                            _folderName = "HoleBASESICivilExtension";
                            break;
                        case ProductCode.GEOTECHNICAL_MODULE:
                            _folderName = "AutodeskGeotechnicalModule";
                            break;
                        case ProductCode.STUDIO:
                            _folderName = "TemplateStudio";
                            break;
                        // TABLET_DATAENTRY has a folder of its own only in this branch; when not
                        // steam-powered it shares HoleBASE.
                        case ProductCode.TABLET_DATAENTRY:
                            _folderName = "TabletDataEntry";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    _folderName = "HoleBASE"; //default hole
                    // Non-steam mapping. Example: STUDIO gives HoleBASEStudio, and
                    // GEOTECHNICAL_MODULE uses the same AutodeskGeotechnicalModule name in both
                    // modes.
                    switch (ProductCode)
                    {
                       
                        case ProductCode.EXCEL_EXTENSION:
                            _folderName = "HoleBASEForExcel";
                            break;
                        case ProductCode.CIVIL3D_EXTENSION:
                            _folderName = "HoleBASEForCivil3D";
                            break;
                        case ProductCode.GEOTECHNICAL_MODULE:
                            _folderName = "AutodeskGeotechnicalModule";
                            break;
                        case ProductCode.STUDIO:
                            _folderName = "HoleBASEStudio";
                            break;
                        default:
                            break;
                    }
                }
                return _folderName;
            }
        }

        /// <summary>
        /// The default directory into which the logging will go for HoleBASE products
        /// </summary>
        public static string DefaultLogDirectory
        {
            get
            {
                // Example: not steam-powered with Tracker gives
                // CommonApplicationData\Cydaria.Cloud\HoleBASE\logs. Tracker uses the common
                // folder and has no product folder of its own in either mapping.
                return Path.Combine(SpecialFolder, DefaultRootFolderName, ProductFolderName, "logs");
            }
        }

        /// <summary>
        /// Returns the path to the non-volatile data on this machine
        /// </summary>
        private static string SpecialFolder
        {
            get
            {
                // Tracker, DATAENTRY and TASK_SERVICE use the machine-wide application-data
                // folder. Every other product code uses the per-user local folder, which moves
                // user data and logs accordingly.
                return Environment.GetFolderPath(
                    ProductCode == ProductCode.Tracker || ProductCode == ProductCode.DATAENTRY || ProductCode == ProductCode.TASK_SERVICE
                                                        ? Environment.SpecialFolder.CommonApplicationData
                                                        : Environment.SpecialFolder.LocalApplicationData
                                                    );
            }
        }

        /// <summary>
        /// If turned off then the snapshot service will not record transactions
        /// </summary>
        public static bool EnableSnapshot
        {
            get { return _enableSnapshot; }
            set { _enableSnapshot = value; }
        }

        public static string DefaultConfigPath
        {
            get { return _defaultConfigPath; }
            // Setting the path creates its folder and writes the template file when missing, but
            // does not reopen GlobalConfiguration. ResetConfiguration creates the manager right
            // after this setter returns.
            set { _defaultConfigPath = value; SetupConfigFile(); }
        }

        public static IHBPersistance Persistance
        {
            get
            {
                return _instances[SessionId].Persistance;
            }
            set
            {
                _instances[SessionId].Persistance = value;
            }
        }

        public static HBConfigurationManager GlobalConfiguration
        {
            get
            {
                // Lazy creation runs ResetConfiguration, which also resets Directory and
                // DefaultConfigPath. The first read can therefore write the template config file
                // to disk.
                if (_globalConfiguration == null)
                {
                    ResetConfiguration();
                }

                return _globalConfiguration;
            }
        }

        public static LoggingManager GlobalLogger
        {
            // Created on first read with a file name based on the product folder at that moment.
            // Later ProductCode or IsSteamPowered changes do not rename it unless a new logger is
            // assigned.
            get { return _globalLogger ?? (_globalLogger = new LoggingManager(DefaultLogFilename)); }
            set { _globalLogger = value; }
        }

        /// <summary>
        /// Process-wide flag, not stored per session.
        /// </summary>
        public static bool SupportMode { get; set; }

        public static IOCInitialiseData InitData
        {
            get
            {
                return _instances[SessionId].InitData;
            }
        }

        #endregion Configuration/parameters

        #region Locators

        public static DirectSQLManagerBase DirectSQLManager
        {
            get
            {
                return _instances[SessionId].DirectSQLManager;
            }
            set
            {
                _instances[SessionId].DirectSQLManager = value;
            }
        }

        public static AuditManager Audit
        {
            get { return _instances[SessionId].Audit; }
        }

        #endregion Locators

        #region Initalisation

        /// <summary>
        /// Database connection needs defining first
        /// </summary>
        public static IOCStatus Initialise(IOCInitialiseData initData = null)
        {
            // Initialisation runs on the current session's instance only. Other sessions keep
            // their own state and need their own call.
            return _instances[SessionId].Initialise(initData);
        }

        public static void SetConfigPath(string configFilePath)
        {
            // Replaces the global configuration without changing DefaultConfigPath or Directory
            // and without creating the file. A later ProductCode or IsSteamPowered set replaces it
            // again through ResetConfiguration.
            _globalConfiguration = new HBConfigurationManager(configFilePath);
        }

        #endregion Initalisation

        #region Notifications

        public static void SendFeedback(string message)
        {
            // Every feedback overload forwards to the current session's instance, so progress is
            // reported through that session alone.
            Instance.SendFeedback(message);
        }

        public static void SendFeedback(string message, int percentageComplete)
        {
            Instance.SendFeedback(message, percentageComplete);
        }

        public static void SendFeedback(string message, int stageNo, int totalStages, int percentageComplete)
        {
            Instance.SendFeedback(message, stageNo, totalStages, percentageComplete);
        }

        public static void SendStartupFeedback(string message, int stageNo, int percentageComplete)
        {
            Instance.SendStartupFeedback(message, stageNo, percentageComplete);
        }

        #endregion Notifications

        #region CPM

        /// <summary>
        /// Static forwards to the current session's config-pack managers. The few properties with
        /// setters let a host swap a manager for that session only.
        /// </summary>
        public static class CPM
        {
            public static ConfigPackManager Manager
            {
                get
                {
                    return _instances[SessionId].CPM.Manager;
                }
            }

            public static ModelCPM Model
            {
                get
                {
                    return _instances[SessionId].CPM.Model;
                }
                set
                {
                    _instances[SessionId].CPM.Model = value;
                }
            }

            public static UnitCPM Unit
            {
                get { return _instances[SessionId].CPM.Unit; }
            }

            public static TreeCPM Tree
            {
                get
                {
                    return _instances[SessionId].CPM.Tree;
                }
                set
                {
                    _instances[SessionId].CPM.Tree = value;
                }
            }

            public static GridCPM Grid
            {
                get { return _instances[SessionId].CPM.Grid; }
            }

            public static FormCPM Form
            {
                get { return _instances[SessionId].CPM.Form; }
            }

            public static AbstractMapCPM Map
            {
                get { return _instances[SessionId].CPM.Map; }
            }

            public static PickListCPM PickList
            {
                get
                {
                    return _instances[SessionId].CPM.PickList;
                }
            }

            public static PickListSetCPM PickListSet
            {
                get { return _instances[SessionId].CPM.PickListSet; }
            }

            public static QuickListCPM QuickList
            {
                get { return _instances[SessionId].CPM.QuickList; }
            }

            public static OptionCPM Option
            {
                get { return _instances[SessionId].CPM.Option; }
            }

            public static PaperSettingsCPM PaperSettings
            {
                get { return _instances[SessionId].CPM.PaperSettings; }
            }

            public static ComponentImportManager ComponentImport
            {
                get
                {
                    return _instances[SessionId].CPM.ComponentImport;
                }
                set
                {
                    _instances[SessionId].CPM.ComponentImport = value;
                }
            }

            public static ComponentExportManager ComponentExport
            {
                get { return _instances[SessionId].CPM.ComponentExport; }
            }

            public static CPMExportManager Export
            {
                get { return _instances[SessionId].CPM.Export; }
            }

            public static CPMImportmanager Import
            {
                get { return _instances[SessionId].CPM.Import; }
            }

            public static XMLMappingCPM XMLMapping
            {
                get { return _instances[SessionId].CPM.XMLMapping; }
            }

            public static VectorSymbolsCPM VectorSymbols
            {
                get { return _instances[SessionId].CPM.VectorSymbols; }
            }

            public static LogReportProfilesCPM LogReportProfiles
            {
                get { return _instances[SessionId].CPM.LogReportProfiles; }
            }

            public static ExpressionLibraryCPM ExpressionLibrary
            {
                get
                {
                    return _instances[SessionId].CPM.ExpressionLibrary;
                }
                set
                {
                    _instances[SessionId].CPM.ExpressionLibrary = value;
                }
            }

            public static ValidationCPM Validation
            {
                get { return _instances[SessionId].CPM.Validation; }
            }

            public static DataEntryCPM DataEntry
            {
                get { return _instances[SessionId].CPM.DataEntry; }
            }

            public static DictionaryCPM Dictionary
            {
                get { return _instances[SessionId].CPM.Dictionary; }
            }

            public static TriggerSetCPM TriggerSet
            {
                get
                {
                    return _instances[SessionId].CPM.TriggerSet;
                }
                set
                {
                    _instances[SessionId].CPM.TriggerSet = value;
                }
            }

            public static GeotechnicalStyleManager CivilStyles
            {
                get { return _instances[SessionId].CPM.CivilStyles; }
            }

            public static CivilLayersManager CivilLayers
            {
                get { return _instances[SessionId].CPM.CivilLayers; }
            }

            public static PluginCPM Plugin
            {
                get { return _instances[SessionId].CPM.Plugin; }
            }

            public static ReportingCPM Reporting
            {
                get { return _instances[SessionId].CPM.Reporting; }
            }

            public static MasterTemplateCPM MasterTemplate
            {
                get { return _instances[SessionId].CPM.MasterTemplate; }
            }

            public static GeologyCPM Geology
            {
                get { return _instances[SessionId].CPM.Geology; }
            }
        }

        #endregion CPM

        #region SystemTools

        /// <summary>
        /// Because this nested class is named System, an unqualified System inside ServiceLocator
        /// refers to it, not to the namespace.
        /// </summary>
        public static class System
        {
            public static StartUpManager StartUp
            {
                get { return _instances[SessionId].System.StartUp; }
            }

            public static AboutManager About
            {
                get { return _instances[SessionId].System.About; }
            }
        }

        #endregion SystemTools

        #region Managers

        /// <summary>
        /// Forwards to the current session's manager set. The BGS, section-line and office managers
        /// below are exceptions: they are held in static fields and shared by every session.
        /// </summary>
        public static class Manager
        {
            public static Auth.AbstractAuthManager Auth
            {
                get { return _instances[SessionId].Manager.Auth; }
            }

            public static Auth.TokenManager Token
            {
                get { return _instances[SessionId].Manager.Token; }
            }

            public static DataCache.DataCacheManager DataCache
            {
                get
                {
                    return _instances[SessionId].Manager.DataCache;
                }
            }

            public static Form.FormManager Form
            {
                get { return _instances[SessionId].Manager.Form; }
            }

            public static DatabaseBackup.DatabaseBackupManager DatabaseBackup
            {
                get { return _instances[SessionId].Manager.DatabaseBackup; }
            }

            public static License.LicenseManager License
            {
                get { return _instances[SessionId].Manager.License; }
            }

            /// <summary>
            /// A second LicenseManager taken from the instance, separate from License.
            /// </summary>
            public static License.LicenseManager BingLicence
            {
                get { return _instances[SessionId].Manager.BingLicence; }
            }

            public static SystemConfiguration.DatabaseConnectionManager DatabaseConnection
            {
                get
                {
                    return _instances[SessionId].Manager.DatabaseConnection;
                }
            }

            public static BoreholeLogs.BoreholeLogManager BoreholeLog
            {
                get { return _instances[SessionId].Manager.BoreholeLog; }
            }

            public static DocumentsManager Document
            {
                get
                {
                    return _instances[SessionId].Manager.Document;
                }
                set
                {
                    _instances[SessionId].Manager.Document = value;
                }
            }

            public static TemporaryDocumentsManager TemporaryDocument
            {
                get { return _instances[SessionId].Manager.TemporaryDocument; }
            }

            public static LocationGroup.LocationGroupManager LocationGroup
            {
                get { return _instances[SessionId].Manager.LocationGroup; }
            }

            public static ChainOfCustody.ChainOfCustodyManager ChainOfCustody
            {
                get { return _instances[SessionId].Manager.ChainOfCustody; }
            }

            public static Model.ModelManager Model
            {
                get { return _instances[SessionId].Manager.Model; }
            }

            public static SavedSearch.SavedSearchManager SavedSearch
            {
                get
                {
                    return _instances[SessionId].Manager.SavedSearch;
                }
            }

            public static Grid.GridManager Grid
            {
                get { return _instances[SessionId].Manager.Grid; }
            }

            public static Tree.TreeManager Tree
            {
                get { return _instances[SessionId].Manager.Tree; }
            }

            public static Project.ProjectManager Project
            {
                get
                {
                    return _instances[SessionId].Manager.Project;
                }
                set
                {
                    _instances[SessionId].Manager.Project = value;
                }
            }

            public static Map.MapManager Map
            {
                get
                {
                    return _instances[SessionId].Manager.Map;
                }
            }

            public static Import.ImportManager Import
            {
                get { return _instances[SessionId].Manager.Import; }
            }

            public static CSVManager CSV
            {
                get { return _instances[SessionId].Manager.CSV; }
                set { _instances[SessionId].Manager.CSV = value; }
            }

            public static Export.AbstractExportManager Export
            {
                get { return _instances[SessionId].Manager.Export; }
            }

            public static Common.Concurrency.ConcurrencyManager Concurrency
            {
                get { return _instances[SessionId].Manager.Concurrency; }
            }

            public static Snapshots.ISnapshotManager Snapshot
            {
                get { return _instances[SessionId].Manager.Snapshot; }
            }

            public static Security.SecurityManager Security
            {
                get { return _instances[SessionId].Manager.Security; }
            }

            public static Auth.ActiveDirectoryManager ActiveDirectory
            {
                get { return _instances[SessionId].Manager.ActiveDirectory; }
            }

            public static Upgrade.UpgradeManager Upgrade
            {
                get { return _instances[SessionId].Manager.Upgrade; }
                set { _instances[SessionId].Manager.Upgrade = value; }
            }

            public static Upgrade.UpgradeConfigPackManager UpgradeConfigPack
            {
                get { return _instances[SessionId].Manager.UpgradeConfigPack; }
                set { _instances[SessionId].Manager.UpgradeConfigPack = value; }
            }

            public static Compatibility.CompatibilityManager Compatibility
            {
                get { return _instances[SessionId].Manager.Compatibility; }
            }

            public static Grid.AbstractBulkUpdateManager GridBulkUpdate
            {
                get { return _instances[SessionId].Manager.GridBulkUpdate; }
            }

            public static XYZManager XYZ
            {
                get { return _instances[SessionId].Manager.XYZ; }
            }

            public static XYZMVManager XYZMV
            {
                get { return _instances[SessionId].Manager.XYZMV; }
            }

            public static DataEntryManager DataEntry
            {
                get { return _instances[SessionId].Manager.DataEntry; }
            }

            public static Scheduling.SchedulingManager Scheduling
            {
                get { return _instances[SessionId].Manager.Scheduling; }
            }

            public static Scheduling.AlControlManager AlControl
            {
                get { return _instances[SessionId].Manager.AlControl; }
            }

            public static Model.DataCountManager DataCount
            {
                get { return _instances[SessionId].Manager.DataCount; }
            }

            public static PluginManager Plugin
            {
                get { return _instances[SessionId].Manager.Plugin; }
            }

            public static Reporting.ReportingManager Reporting
            {
                get { return _instances[SessionId].Manager.Reporting; }
            }

            public static InterpretedData.InterpretedDataManager InterpretedData
            {
                get { return _instances[SessionId].Manager.InterpretedData; }
            }

            public static WebMap.WebMapManager WebMap
            {
                get { return _instances[SessionId].Manager.WebMap; }
            }

            /// <summary>
            /// Static field, so one ingestion manager serves all sessions. It is created on first
            /// read unless a host assigns one, and assigning null makes the next read create a
            /// fresh one.
            /// </summary>
            private static BGSIngestionManager _BGSIngestion;
            public static BGSIngestionManager BGSIngestion
            {
                get
                {
                    if (_BGSIngestion == null)
                    {
                        _BGSIngestion = new BGSIngestionManager();
                    }
                    return _BGSIngestion;
                }
                set
                {
                    _BGSIngestion = value;
                }
            }

            /// <summary>
            /// Same lazy pattern as BGSIngestion: process-wide, created on first read and
            /// replaceable through the setter.
            /// </summary>
            private static BGSImportManager _BGSImport;
            public static BGSImportManager BGSImport
            {
                get
                {
                    if (_BGSImport == null)
                    {
                        _BGSImport = new BGSImportManager();
                    }
                    return _BGSImport;
                }
                set
                {
                    _BGSImport = value;
                }
            }

            /// <summary>
            /// There is no setter, so once created the section-line manager lasts for the life of
            /// the process.
            /// </summary>
            private static SectionLineManager _sectionLine;
            public static SectionLineManager SectionLine
            {
                get
                {
                    return _sectionLine ?? (_sectionLine = new SectionLineManager());
                }
            }

            /// <summary>
            /// Process-wide like the BGS managers. The ?? assignment creates the manager only while
            /// the field is null.
            /// </summary>
            private static OfficeManager _officeManager;
            /// <summary>
            /// The Office manager for HoleBASE products
            /// </summary>
            public static OfficeManager Office
            {
                get
                {
                    return _officeManager ?? (_officeManager = new OfficeManager());
                }
                set
                {
                    _officeManager = value;
                }
            }

            /// <summary>
            /// Task Manager for HoleBASE products
            /// </summary>
            public static TaskManager Task
            {
                get
                {
                    return _instances[SessionId].Manager.Task;
                }
            }

            /// <summary>
            /// The task service's manager: the queued tasks' options, results and progress
            /// </summary>
            public static TaskService.TaskManager Tasks
            {
                get
                {
                    return _instances[SessionId].Manager.Tasks;
                }
            }

            public static RedisManager Redis
            {
                get
                {
                    return _instances[SessionId].Manager.Redis;
                }
            }

            public static Scheduling.ChemTest.ChemTestManager ChemTest
            {
                get
                {
                    return _instances[SessionId].Manager.ChemTest;
                }
            }
        }

        #endregion Managers

        #region Map

        public static bool RequiresReset()
        {
            // Forwards to the current session's instance, so the answer concerns that session
            // only.
            return _instances[SessionId].RequiresReset();
        }

        #endregion Map

        /// <summary>
        /// Switches the engines and config states, then reloads everything
        /// </summary>
        public static void ResetToSystemLevel()
        {
            _instances[SessionId].ResetToSystemLevel();
        }

        public static void Reset(bool updateScheme = true, Guid? configPackId = null)
        {
            // Both defaults pass straight through: a null configPackId reaches the instance as is,
            // and updateScheme stays true unless the caller says otherwise.
            _instances[SessionId].Reset(updateScheme, configPackId);
        }

        #region General static methods
        public static string GetFromResources(string resourceName)
        {
            // Searches this assembly's embedded resources and returns the text. GetFromDataProject
            // runs the same search on the startup-data assembly.
            return GetFromResources(Assembly.GetExecutingAssembly(), resourceName);
        }

        public static Stream GetFromResourcesAsStream(string resourceName)
        {
            // Stream version of the lookup, which also accepts the full manifest name. The caller
            // owns the returned stream and must dispose it.
            return GetResourceStream(Assembly.GetExecutingAssembly(), resourceName);
        }

        public static string GetFromDataProject(string resourceName)
        {
            // Reading StartUpDataDummyClass may load the startup-data assembly first.
            return GetFromResources(Assembly.GetAssembly(ServiceLocator.StartUpDataDummyClass.GetType()), resourceName);
        }

        public static byte[] GetBinaryFromDataProject(string resourceName)
        {
            // Unlike the text helpers, this takes the exact manifest name, with no suffix
            // matching.
            Assembly _assembly = Assembly.GetAssembly(ServiceLocator.StartUpDataDummyClass.GetType());
            byte[] buffer = null;

            using (Stream stream = _assembly.GetManifestResourceStream(resourceName))
            {
                // Only an UnmanagedMemoryStream is read. For any other stream type, or when no
                // resource has that name and the stream is null, the method returns null instead
                // of throwing.
                UnmanagedMemoryStream _memoryStream = stream as UnmanagedMemoryStream;
                if (_memoryStream != null)
                {
                    buffer = new byte[_memoryStream.Length];
                    // Convert.ToInt32 throws OverflowException if the length exceeds int.MaxValue,
                    // so the resource must be smaller than that.
                    _memoryStream.Read(buffer, 0, Convert.ToInt32(_memoryStream.Length));
                }
            }

            return buffer;
        }

        /// <summary>
        /// Matches the request against the last two or last three dot-separated parts of each
        /// manifest name, ignoring case. The first match in the assembly's listing wins. Example: a
        /// resource A.B.Templates.ConfigTemplate.config matches both ConfigTemplate.config and
        /// Templates.ConfigTemplate.config.
        /// </summary>
        private static string GetFromResources(Assembly assem, string resourceName)
        {
            string[] _resources = assem.GetManifestResourceNames();
            string _resourceName = String.Empty;
            foreach (string resource in _resources)
            {
                var _splitResources = resource.Split(new char[] { '.' });
                // Indexing from the end needs every name the loop reaches to have at least three
                // dot-separated parts.
                string _typeAndFileName = _splitResources[_splitResources.Length - 2] + "." + _splitResources[_splitResources.Length - 1];
                string _projectTypeAndFileName = _splitResources[_splitResources.Length - 3] + "." + _splitResources[_splitResources.Length - 2] + "." + _splitResources[_splitResources.Length - 1];
                if (_typeAndFileName.ToLower() == resourceName.ToLower() || _projectTypeAndFileName.ToLower() == resourceName.ToLower())
                {
                    _resourceName = resource;
                    break;
                }
            }

            // An empty name here means no resource matched; the requested name goes into the
            // exception message.
            if (_resourceName == String.Empty)
            {
                throw new Exception("Embedded resource not found : " + resourceName);
            }

            // Reads the whole resource as text using StreamReader's default encoding detection,
            // then disposes both the reader and the stream.
            using (Stream stream = assem.GetManifestResourceStream(_resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        public static Stream GetResourceStream(string resourceName)
        {
            // Searches the startup-data assembly, unlike GetFromResourcesAsStream, which searches
            // this assembly.
            return GetResourceStream(Assembly.GetAssembly(ServiceLocator.StartUpDataDummyClass.GetType()), resourceName);
        }

        public static Stream GetResourceStream(Assembly assem, string resourceName)
        {
            string[] _resources = assem.GetManifestResourceNames();
            string _resourceName = String.Empty;
            foreach (string resource in _resources)
            {
                var _splitResources = resource.Split(new char[] { '.' });
                string _typeAndFileName = _splitResources[_splitResources.Length - 2] + "." + _splitResources[_splitResources.Length - 1];
                string _projectTypeAndFileName = _splitResources[_splitResources.Length - 3] + "." + _splitResources[_splitResources.Length - 2] + "." + _splitResources[_splitResources.Length - 1];
                // A third test against the full manifest name lets callers pass either a suffix or
                // the exact name.
                if (_typeAndFileName.ToLower() == resourceName.ToLower() || _projectTypeAndFileName.ToLower() == resourceName.ToLower() || resource.ToLower() == resourceName.ToLower())
                {
                    _resourceName = resource;
                    break;
                }
            }

            if (_resourceName == String.Empty)
            {
                throw new Exception("Embedded resource not found : " + resourceName);
            }

            // Not wrapped in using: the stream is returned open, and disposing it falls to the
            // caller.
            return assem.GetManifestResourceStream(_resourceName);
        }
        #endregion General static methods

        /// <summary>
        /// Called only from the DefaultConfigPath setter, after the new path is stored, so
        /// DefaultConfigPath already returns the new value here.
        /// </summary>
        static void SetupConfigFile()
        {
            // Creates the parent folder first so the write below has a folder to go into.
            if (!global::System.IO.Directory.Exists(Path.GetDirectoryName(DefaultConfigPath)))
            {
                global::System.IO.Directory.CreateDirectory(Path.GetDirectoryName(DefaultConfigPath));
            }

            // An existing file is left as is, so edits survive later resets. Only a missing file
            // gets the template from this assembly's resources.
            if (!File.Exists(DefaultConfigPath))
            {
                //get from excecution DLL
                string _fileContents = GetFromResources("ConfigTemplate.config");

                //write out the file
                File.WriteAllText(DefaultConfigPath, _fileContents);
            }
        }

        /// <summary>
        /// Clears the SYS_Temporary table - less troublesome than ClearTemporarySavedSearches
        /// </summary>
        private static void ClearTempTable()
        {
            try
            {
                // Removes rows whose sysDate is more than one day before the database server's
                // current time; newer rows stay.
                string _sql = "DELETE FROM SYS_Temporary WHERE sysDate < DATEADD(d,-1,getdate())";

                DirectSQLManager.ExecuteNonQuery(_sql, transaction: null); // Can be null
            }
            catch (Exception _ex)
            {
                // Failures are logged and swallowed, so this cleanup never interrupts its caller.
                Log.Error("Error clearing temp table", _ex);
            }
        }

        public static void ClearUserTempDirectory()
        {
            //delete
            try
            {
                // Each read of UserTempDataDirectory creates the folder when it is absent, so this
                // check sees it present and the delete removes the folder with all its contents.
                if (global::System.IO.Directory.Exists(UserTempDataDirectory))
                {
                    global::System.IO.Directory.Delete(UserTempDataDirectory, true);
                }
            }
            catch (Exception _e)
            {
                // Delete failures, such as a file held open elsewhere, are logged, and the method
                // carries on to the recreate step.
                Log.Error("Error clearing temp directory : " + UserTempDataDirectory, _e);
            }

            //recreate
            try
            {
                // This step rethrows after logging, so callers learn when the folder cannot be
                // created.
                if (!global::System.IO.Directory.Exists(UserTempDataDirectory))
                {
                    global::System.IO.Directory.CreateDirectory(UserTempDataDirectory);
                }
            }
            catch (Exception _e)
            {
                Log.Error("Error creating temp directory : " + UserTempDataDirectory, _e);
                throw _e;
            }
        }

        /// <summary>
        /// These statics are initialized before the static constructor body runs, even though they
        /// are declared after it.
        /// </summary>
        private static string _defaultConfigPath;
        /// <summary>
        /// Internal, so other classes in this assembly can read or replace the shared configuration
        /// and logger directly, without going through the lazy getters.
        /// </summary>
        internal static HBConfigurationManager _globalConfiguration = null;
        internal static LoggingManager _globalLogger = null;

        /// <summary>
        /// Rebuilds the shared configuration from IsSteamPowered alone. ProductCode does not affect
        /// the path, so all products share one config file per mode. Not steam-powered:
        /// CommonApplicationData\Cydaria.Cloud\HoleBASE\HoleBASE.config. Steam-powered:
        /// CommonApplicationData\Cydaria\HoleBASESI\HoleBASESI.config.
        /// </summary>
        private static void ResetConfiguration()
        {
            // Both names depend only on IsSteamPowered; DefaultRootFolderName supplies the root
            // from the same flag.
            string _cydariaFolderName = IsSteamPowered ? "HoleBASESI" : "HoleBASE";
            string _configFileName = IsSteamPowered ? "HoleBASESI.config" : "HoleBASE.config";

            Directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                        DefaultRootFolderName,
                                        _cydariaFolderName);

            // Assigning through the property runs SetupConfigFile, so the folder and a template
            // file exist before the manager below opens the path.
            DefaultConfigPath = Path.Combine(Directory, _configFileName);
            _globalConfiguration = new HBConfigurationManager(DefaultConfigPath);
            // Applied on every reset, including when the file already existed.
            _globalConfiguration.SetFileSecurityOnConfigFile();
        }
    }
}
