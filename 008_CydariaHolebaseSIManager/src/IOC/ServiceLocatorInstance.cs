/*
 * Holds one session's services and runs its startup. Initialise picks the database connection,
 * checks the licence, opens the direct SQL connection and persistence, runs setup, upgrade and
 * compatibility checks, then calls Reset to load the model, and finally logs in and imports
 * components if asked. Reset drops the model-bound config pack managers and rebuilds persistence
 * in a fixed order: model classes, model mapping, trigger sets, dynamic mapping, schema. The three
 * nested holder classes create each manager on first read through a null-coalescing property, and
 * some pick a web or desktop type by reading ServiceLocator.IsWebConnection at that moment.
 */
using System;
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.BoreholeLogs;
using Cydaria.HolebaseSI.Manager.ChainOfCustody;
using Cydaria.HolebaseSI.Manager.Common.Concurrency;
using Cydaria.HolebaseSI.Manager.Common.CSV;
using Cydaria.HolebaseSI.Manager.Compatibility;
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
using Cydaria.HolebaseSI.Manager.DataCache;
using Cydaria.HolebaseSI.Manager.DataEntry;
using Cydaria.HolebaseSI.Manager.Documents;
using Cydaria.HolebaseSI.Manager.Export;
using Cydaria.HolebaseSI.Manager.Export.Web;
using Cydaria.HolebaseSI.Manager.Import;
using Cydaria.HolebaseSI.Manager.License;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Plugin;
using Cydaria.HolebaseSI.Manager.SavedSearch;
using Cydaria.HolebaseSI.Manager.SavedSearch.Web;
using Cydaria.HolebaseSI.Manager.Snapshots;
using Cydaria.HolebaseSI.Manager.SystemConfiguration;
using Cydaria.HolebaseSI.Manager.SystemTools;
using Cydaria.HolebaseSI.Manager.TaskManagement;
using Cydaria.HolebaseSI.Manager.XYZ;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.License;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Cydaria.HolebaseSI.Model.Upgrade;
using Cydaria.HoleBASESI.CoreResources.Manager;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Map.Web;

namespace Cydaria.HolebaseSI.Manager.IOC
{
    /// <summary>
    /// One session's services: its connection, persistence, caches and managers. ServiceLocator
    /// routes its session-scoped members here. Managers are created on first use, the web variant
    /// when the session's connection is a web connection.
    /// </summary>
    public class ServiceLocatorInstance
    {
        /// <summary>
        /// Stage count sent with every startup feedback message; the last message reports stage 8
        /// (9 - 1) at 100 percent.
        /// </summary>
        private const int TOTAL_STARTUP_STAGES = 9;

        /// <summary>
        /// True only while LoadInitalDBContent and SetupTestProject run; the finally in Initialise
        /// clears it even when either throws.
        /// </summary>
        internal bool _initalSetupInProgress;
        /// <summary>
        /// A counter rather than a flag because the calls nest: Initialise raises it to 1, the
        /// Reset it calls raises it to 2, and each finally takes one off, so it stays above zero
        /// until the outer call ends.
        /// </summary>
        internal int _IsInitalising;
        /// <summary>
        /// Set only after every check in Initialise has passed; nothing in this class sets it back
        /// to false.
        /// </summary>
        internal bool _isInitalised;
        /// <summary>
        /// Read by RequiresReset; Reset sets it to false once the reload finishes, and leaves it as
        /// it was if the reload throws.
        /// </summary>
        internal bool _currentConfigPackIsCustomised;
        /// <summary>
        /// Initialise writes this field directly rather than through the property.
        /// </summary>
        internal DatabaseConnection _databaseConnection;

        /// <summary>
        /// Raised by the SendFeedback overloads; with no subscriber they do nothing.
        /// </summary>
        public event ProcessFeedbackHandler ProgressFeedback;

        /// <summary>
        /// Only the holders are built here; every manager inside them is created later, on first
        /// read.
        /// </summary>
        public ServiceLocatorInstance()
        {
            ServiceCache = new ServiceCache();
            SessionCache = new SessionCache();
            CPM = new CPMManagers();
            Manager = new Managers();
            System = new SystemManagers();
            // Defaults to true, so persistence is keyed normally unless the caller switches it
            // off.
            NHibernateRequired = true;
        }

        /// <summary>
        /// ResetToSystemLevel clears this; Reset itself does not read it and takes the config pack
        /// id as a parameter instead.
        /// </summary>
        public Guid? ConfigPackId { get; set; }

        public DatabaseConnection DatabaseConnection
        {
            get { return _databaseConnection; }
            set { _databaseConnection = value; }
        }

        /// <summary>
        /// Taken from the connection that was found; if the lookup returns null it keeps whatever
        /// it held before.
        /// </summary>
        public string InitalisedDatabaseConnectionName { get; set; }

        public ServiceCache ServiceCache { get; private set; }

        public SessionCache SessionCache { get; set; }

        /// <summary>
        /// Replaced twice during Initialise: once before the setup checks and again inside Reset,
        /// which disposes the old instance first.
        /// </summary>
        public IHBPersistance Persistance { get; set; }

        /// <summary>
        /// Never null once Initialise has started, because a null argument is replaced with
        /// defaults.
        /// </summary>
        public IOCInitialiseData InitData { get; private set; }

        /// <summary>
        /// Opened by Initialise and left open for the session.
        /// </summary>
        public DirectSQLManagerBase DirectSQLManager { get; set; }

        /// <summary>
        /// A new audit manager is made on each Initialise.
        /// </summary>
        public AuditManager Audit { get; private set; }

        /// <summary>
        /// False for products that work through direct SQL alone; ServiceCache then keys the
        /// persistence under its disabled key.
        /// </summary>
        public bool NHibernateRequired { get; set; }

        public bool NHibernateMakeSessionFactoryFromCache { get; set; }

        public CPMManagers CPM { get; private set; }

        public Managers Manager { get; private set; }

        public SystemManagers System { get; private set; }

        /// <summary>
        /// Connects the session to its database and prepares it: licence, new-database setup,
        /// upgrade and compatibility checks, the model and persistence, then the login. The first
        /// check that fails is returned and the session stays uninitialised.
        /// </summary>
        public IOCStatus Initialise(IOCInitialiseData initData)
        {
            // Later steps read InitData fields without null checks, which relies on this default.
            InitData = initData ?? new IOCInitialiseData();
            // Status values are combined with |= so one result can report success plus an upgrade
            // or a component import.
            IOCStatus status = IOCStatus.Success;
            // Raised before the try so the finally restores it on every early return as well as on
            // exceptions.
            _IsInitalising++;
            try
            {
                // A null or empty connection name means the default connection is used.
                _databaseConnection = string.IsNullOrEmpty(InitData.DatabaseConnectionName)
                    ? Manager.DatabaseConnection.GetDefaultDatabaseConnection()
                    : Manager.DatabaseConnection.GetDatabaseConnection(InitData.DatabaseConnectionName);
                // The return still passes through the finally, and the session is left
                // uninitialised.
                if (_databaseConnection == null)
                {
                    return IOCStatus.DatabaseInvalid;
                }
                InitalisedDatabaseConnectionName = _databaseConnection.Name;

                // The licence check comes before any work on the database.
                if (ServiceLocator.IsSteamPowered && Manager.License.GetLicense() != LicenseStatus.OK)
                {
                    return IOCStatus.LicenceUnavailable;
                }

                // Stage 1 of 9, at 0 percent.
                SendStartupFeedback(ServiceLocatorResources.LoadingConfiguration, 1, 0);
                // The direct SQL connection is opened before persistence, which the setup and
                // upgrade checks use.
                DirectSQLManager = DirectSQLManagerBase.GetSQLManager(_databaseConnection);
                DirectSQLManager.ConnectToDatabase();
                Audit = new AuditManager();
                // The set-up and upgrade checks below already read and write the model classes.
                Persistance = new HBPersistance();
                Persistance.Init();

                // Runs only on a database that needs its first content; the config pack name from
                // InitData chooses what is loaded.
                if (System.StartUp.IsSetupRequired())
                {
                    _initalSetupInProgress = true;
                    try
                    {
                        System.StartUp.LoadInitalDBContent(InitData.ConfigPackName);
                        System.StartUp.SetupTestProject();
                    }
                    finally
                    {
                        _initalSetupInProgress = false;
                    }
                }

                // Upgrade runs only when the check was asked for and fails. Without the
                // UpgradeDatabase option it returns UpgradeRequired and changes nothing; with it,
                // a failed Upgrade returns UpgradeFailed, and a good one adds SuccessfullyUpgraded
                // to the status.
                if (InitData.PerformUpgradeCheck && Manager.Upgrade.Check() != UpgradeStatus.Ok)
                {
                    if (InitData.Option != IOCInitialiseOptions.UpgradeDatabase)
                    {
                        return IOCStatus.UpgradeRequired;
                    }
                    if (Manager.Upgrade.Upgrade() != UpgradeStatus.Ok)
                    {
                        return IOCStatus.UpgradeFailed;
                    }
                    status |= IOCStatus.SuccessfullyUpgraded;
                }

                // Checked against the product code after any upgrade, so an upgraded database is
                // the one compared.
                if (InitData.PerformCompatibilityCheck && !Manager.Compatibility.CheckVersion(ServiceLocator.ProductCode))
                {
                    return IOCStatus.NotCompatible;
                }

                // Stage 6 of 9, at 0 percent.
                SendStartupFeedback(ServiceLocatorResources.LoadingConfiguration, 6, 0);
                // Called with its defaults: schema update on and no config pack id; this disposes
                // the persistence made above and builds it again with the model loaded.
                Reset();

                // Login comes after Reset, so it runs against the loaded model and updated schema.
                if (InitData.PerformLogin)
                {
                    LoginStatus loginStatus = Manager.Auth.TryLogin(InitData.Username, InitData.Password, InitData.IsActiveDirectory);
                    // Any status other than LoginSuccess is mapped through ToIOCStatus and ends
                    // startup before the session is marked initialised.
                    if (loginStatus != LoginStatus.LoginSuccess)
                    {
                        return ToIOCStatus(loginStatus);
                    }
                    // Relies on Auth having set CurrentUserId after a successful login; Value
                    // throws if it is null.
                    SessionCache.SetCurrentUser(Manager.Auth.CurrentUserId.Value);
                }

                // A failed import does not stop startup: the status gets CompoentImportFailed and
                // the session is still marked initialised.
                if (InitData.ComponentImport != null)
                {
                    // The using disposes the stream whether or not the import throws.
                    using (var stream = InitData.ComponentImport.OpenRead())
                    {
                        var errors = CPM.ComponentImport.Import(stream, false);
                        status |= errors.HasValidationErrors ? IOCStatus.CompoentImportFailed : IOCStatus.ComponentImported;
                    }
                }

                // Reached only when no check returned early.
                _isInitalised = true;
                SendStartupFeedback(ServiceLocatorResources.LoadingConfiguration, TOTAL_STARTUP_STAGES - 1, 100);
                return status;
            }
            catch (Exception ex)
            {
                // Any exception becomes UnknownErrorOccured; fields already assigned, such as
                // DirectSQLManager and Persistance, keep their values.
                Common.Logging.Log.Error("Error initialising the session", ex);
                return IOCStatus.UnknownErrorOccured;
            }
            finally
            {
                _IsInitalising--;
            }
        }

        /// <summary>
        /// Reloads the model of the config pack in use (the given one, else the open project's)
        /// and the persistence mapped on it; the managers built on the model start again on their
        /// next use. updateScheme also brings the database tables up to the model.
        /// </summary>
        public void Reset(bool updateScheme = true, Guid? configPackId = null)
        {
            // Raised again even when called from Initialise; see the counter's comment for how the
            // nesting counts.
            _IsInitalising++;
            try
            {
                // The model-bound managers are dropped first, so each is built again from the
                // model loaded below on its next read.
                CPM.Clear();
                if (Persistance != null)
                {
                    // Null when Reset runs before any Initialise.
                    Persistance.Dispose();
                }
                // The model classes are mapped first: loading the model reads and writes them.
                Persistance = new HBPersistance();
                Persistance.Init();

                // A null id is passed through as it is.
                CPM.Model.LoadMapping(configPackId);
                // After Clear this is a new TriggerSetCPM, so it is initialised here after the
                // model has loaded.
                CPM.TriggerSet.Initialise();
                // Dynamic mapping needs the model loaded on the line above.
                Persistance.LoadDynamicMapping();
                if (updateScheme)
                {
                    // With updateScheme false, the tables are left as they are even if the model
                    // changed.
                    Persistance.UpdateSchema();
                }
                _currentConfigPackIsCustomised = false;
            }
            finally
            {
                _IsInitalising--;
            }
        }

        /// <summary>
        /// Leaves any open project and reloads with no config pack: the system-level model.
        /// </summary>
        public void ResetToSystemLevel()
        {
            // The project is reset before the id is cleared and the model is reloaded.
            Manager.Project.Reset();
            ConfigPackId = null;
            Reset(true, null);
        }

        /// <summary>
        /// True once the model has been changed since it was last loaded.
        /// </summary>
        public bool RequiresReset()
        {
            return _currentConfigPackIsCustomised;
        }

        public void SendFeedback(string message)
        {
            // The null-conditional invoke means no subscriber is needed.
            ProgressFeedback?.Invoke(this, new PrcoessEventArgs(message));
        }

        public void SendFeedback(string message, int percentageComplete)
        {
            ProgressFeedback?.Invoke(this, new PrcoessEventArgs(message, percentageComplete));
        }

        public void SendFeedback(string message, int stageNo, int totalStages, int percentageComplete)
        {
            ProgressFeedback?.Invoke(this, new PrcoessEventArgs(message, stageNo, totalStages, percentageComplete));
        }

        public void SendStartupFeedback(string message, int stageNo, int percentageComplete)
        {
            // Fixes the total at the startup stage count; for example SendStartupFeedback(msg, 6,
            // 0) sends stage 6 of 9 at 0 percent.
            SendFeedback(message, stageNo, TOTAL_STARTUP_STAGES, percentageComplete);
        }

        private static IOCStatus ToIOCStatus(LoginStatus loginStatus)
        {
            // Named login failures map to the IOCStatus of the same name.
            switch (loginStatus)
            {
                case LoginStatus.LoginIsInactive:
                    return IOCStatus.LoginIsInactive;
                case LoginStatus.LoginHasExpired:
                    return IOCStatus.LoginHasExpired;
                case LoginStatus.ActiveDirectoryUserNotFound:
                    return IOCStatus.ActiveDirectoryUserNotFound;
                case LoginStatus.ActiveDirectoryUserInactive:
                    return IOCStatus.ActiveDirectoryUserInactive;
                case LoginStatus.ActiveDirectoryNotEnabled:
                    return IOCStatus.ActiveDirectoryNotEnabled;
                case LoginStatus.ActiveDirectoryNotAvailable:
                    return IOCStatus.ActiveDirectoryNotAvailable;
                case LoginStatus.NotActiveDirectoryUser:
                    return IOCStatus.NotActiveDirectoryUser;
                case LoginStatus.NotStandardUser:
                    return IOCStatus.NotStandardUser;
                case LoginStatus.ActiveDirectoryGroupNotFound:
                    return IOCStatus.ActiveDirectoryGroupNotFound;
                // Every other value, including any not listed, is reported as a wrong username or
                // password.
                default:
                    return IOCStatus.IncorrectUsernameOrPassword;
            }
        }

        /// <summary>
        /// Read each time a web-or-desktop manager is first made; once made, that manager keeps its
        /// type until its field is cleared.
        /// </summary>
        private static bool IsWeb
        {
            get { return ServiceLocator.IsWebConnection; }
        }

        /// <summary>
        /// The config pack managers. Clear drops them, so each is built again from the reloaded
        /// model on its next use.
        /// </summary>
        public class CPMManagers
        {
            /// <summary>
            /// Each field is null until its property is first read.
            /// </summary>
            private ConfigPackManager _manager;
            private ModelCPM _model;
            private UnitCPM _unit;
            private TreeCPM _tree;
            private GridCPM _grid;
            private FormCPM _form;
            private AbstractMapCPM _map;
            private PickListCPM _pickList;
            private PickListSetCPM _pickListSet;
            private QuickListCPM _quickList;
            private OptionCPM _option;
            private PaperSettingsCPM _paperSettings;
            private ComponentImportManager _componentImport;
            private ComponentExportManager _componentExport;
            private CPMExportManager _export;
            private CPMImportmanager _import;
            private XMLMappingCPM _xmlMapping;
            private VectorSymbolsCPM _vectorSymbols;
            private LogReportProfilesCPM _logReportProfiles;
            private ExpressionLibraryCPM _expressionLibrary;
            private ValidationCPM _validation;
            private DataEntryCPM _dataEntry;
            private DictionaryCPM _dictionary;
            private TriggerSetCPM _triggerSet;
            private GeotechnicalStyleManager _civilStyles;
            private CivilLayersManager _civilLayers;
            private PluginCPM _plugin;
            private ReportingCPM _reporting;
            private MasterTemplateCPM _masterTemplate;
            private GeologyCPM _geology;

            /// <summary>
            /// The same pattern throughout: return the field, or create it, store it and return it.
            /// </summary>
            public ConfigPackManager Manager => _manager ?? (_manager = new ConfigPackManager());
            /// <summary>
            /// The setters on some properties let callers put in their own instance, which is then
            /// kept until Clear or another set.
            /// </summary>
            public ModelCPM Model { get => _model ?? (_model = new ModelCPM()); set => _model = value; }
            public UnitCPM Unit => _unit ?? (_unit = new UnitCPM());
            public TreeCPM Tree { get => _tree ?? (_tree = new TreeCPM()); set => _tree = value; }
            public GridCPM Grid => _grid ?? (_grid = new GridCPM());
            public FormCPM Form => _form ?? (_form = new FormCPM());
            /// <summary>
            /// Because Clear nulls this field, the web or desktop choice is made again after each
            /// Reset.
            /// </summary>
            public AbstractMapCPM Map => _map ?? (_map = IsWeb ? (AbstractMapCPM)new WebMapCPM() : new MapCPM());
            public PickListCPM PickList => _pickList ?? (_pickList = new PickListCPM());
            public PickListSetCPM PickListSet => _pickListSet ?? (_pickListSet = new PickListSetCPM());
            public QuickListCPM QuickList => _quickList ?? (_quickList = new QuickListCPM());
            public OptionCPM Option => _option ?? (_option = new OptionCPM());
            public PaperSettingsCPM PaperSettings => _paperSettings ?? (_paperSettings = new PaperSettingsCPM());
            public ComponentImportManager ComponentImport { get => _componentImport ?? (_componentImport = new ComponentImportManager()); set => _componentImport = value; }
            public ComponentExportManager ComponentExport => _componentExport ?? (_componentExport = new ComponentExportManager());
            public CPMExportManager Export => _export ?? (_export = new CPMExportManager());
            public CPMImportmanager Import => _import ?? (_import = new CPMImportmanager());
            public XMLMappingCPM XMLMapping => _xmlMapping ?? (_xmlMapping = new XMLMappingCPM());
            public VectorSymbolsCPM VectorSymbols => _vectorSymbols ?? (_vectorSymbols = new VectorSymbolsCPM());
            public LogReportProfilesCPM LogReportProfiles => _logReportProfiles ?? (_logReportProfiles = new LogReportProfilesCPM());
            public ExpressionLibraryCPM ExpressionLibrary { get => _expressionLibrary ?? (_expressionLibrary = new ExpressionLibraryCPM()); set => _expressionLibrary = value; }
            public ValidationCPM Validation => _validation ?? (_validation = new ValidationCPM());
            public DataEntryCPM DataEntry => _dataEntry ?? (_dataEntry = new DataEntryCPM());
            public DictionaryCPM Dictionary => _dictionary ?? (_dictionary = new DictionaryCPM());
            public TriggerSetCPM TriggerSet { get => _triggerSet ?? (_triggerSet = new TriggerSetCPM()); set => _triggerSet = value; }
            public GeotechnicalStyleManager CivilStyles => _civilStyles ?? (_civilStyles = new GeotechnicalStyleManager());
            public CivilLayersManager CivilLayers => _civilLayers ?? (_civilLayers = new CivilLayersManager());
            public PluginCPM Plugin => _plugin ?? (_plugin = new PluginCPM());
            public ReportingCPM Reporting => _reporting ?? (_reporting = new ReportingCPM());
            public MasterTemplateCPM MasterTemplate => _masterTemplate ?? (_masterTemplate = new MasterTemplateCPM());
            public GeologyCPM Geology => _geology ?? (_geology = new GeologyCPM());

            /// <summary>
            /// Nulls fourteen of the managers; the others, such as Manager, Option, PaperSettings,
            /// Import, Export, Plugin, Reporting and Geology, keep their instances across a Reset.
            /// </summary>
            internal void Clear()
            {
                _model = null;
                _unit = null;
                _tree = null;
                _grid = null;
                _form = null;
                _map = null;
                _pickList = null;
                _pickListSet = null;
                _quickList = null;
                _triggerSet = null;
                _expressionLibrary = null;
                _validation = null;
                _dataEntry = null;
                _dictionary = null;
            }
        }

        /// <summary>
        /// The session's managers, each made on first use.
        /// </summary>
        public class Managers
        {
            /// <summary>
            /// Each field is null until its property is first read; none of these is cleared in
            /// this class.
            /// </summary>
            private AbstractAuthManager _auth;
            private TokenManager _token;
            private DataCacheManager _dataCache;
            private Form.FormManager _form;
            private DatabaseBackup.DatabaseBackupManager _databaseBackup;
            private LicenseManager _license;
            private LicenseManager _bingLicence;
            private DatabaseConnectionManager _databaseConnection;
            private BoreholeLogManager _boreholeLog;
            private DocumentsManager _document;
            private TemporaryDocumentsManager _temporaryDocument;
            private LocationGroup.LocationGroupManager _locationGroup;
            private ChainOfCustodyManager _chainOfCustody;
            private Model.ModelManager _model;
            private SavedSearchManager _savedSearch;
            private Grid.GridManager _grid;
            private Tree.TreeManager _tree;
            private Project.ProjectManager _project;
            private Map.MapManager _map;
            private ImportManager _import;
            private CSVManager _csv;
            private AbstractExportManager _export;
            private ConcurrencyManager _concurrency;
            private ISnapshotManager _snapshot;
            private Security.SecurityManager _security;
            private ActiveDirectoryManager _activeDirectory;
            private Upgrade.UpgradeManager _upgrade;
            private Upgrade.UpgradeConfigPackManager _upgradeConfigPack;
            private CompatibilityManager _compatibility;
            private Grid.AbstractBulkUpdateManager _gridBulkUpdate;
            private XYZManager _xyz;
            private XYZMVManager _xyzmv;
            private DataEntryManager _dataEntry;
            private Scheduling.SchedulingManager _scheduling;
            private Scheduling.AlControlManager _alControl;
            private Model.DataCountManager _dataCount;
            private PluginManager _plugin;
            private Reporting.ReportingManager _reporting;
            private InterpretedData.InterpretedDataManager _interpretedData;
            private WebMap.WebMapManager _webMap;
            private TaskManager _task;
            private TaskService.TaskManager _tasks;
            private RedisManager _redis;
            private Scheduling.ChemTest.ChemTestManager _chemTest;

            /// <summary>
            /// The web or desktop choice is fixed the first time Auth is read.
            /// </summary>
            public AbstractAuthManager Auth => _auth ?? (_auth = IsWeb ? (AbstractAuthManager)new WebAuthManager() : new AuthManager());
            public TokenManager Token => _token ?? (_token = new TokenManager());
            public DataCacheManager DataCache => _dataCache ?? (_dataCache = new DataCacheManager());
            public Form.FormManager Form => _form ?? (_form = new Form.FormManager());
            public DatabaseBackup.DatabaseBackupManager DatabaseBackup => _databaseBackup ?? (_databaseBackup = new DatabaseBackup.DatabaseBackupManager());
            public LicenseManager License => _license ?? (_license = new LicenseManager());
            /// <summary>
            /// A second LicenseManager instance, separate from License.
            /// </summary>
            public LicenseManager BingLicence => _bingLicence ?? (_bingLicence = new LicenseManager());
            public DatabaseConnectionManager DatabaseConnection => _databaseConnection ?? (_databaseConnection = new DatabaseConnectionManager());
            public BoreholeLogManager BoreholeLog => _boreholeLog ?? (_boreholeLog = new BoreholeLogManager());

            /// <summary>
            /// With a document bucket configured, documents of the types kept in cloud storage go
            /// there and the rest to the documents database.
            /// </summary>
            public DocumentsManager Document
            {
                get
                {
                    // The database connection is opened once, when the manager is first made here.
                    if (_document == null)
                    {
                        // The choice depends only on whether the global configuration holds the
                        // bucket key, not on the key's value.
                        _document = ServiceLocator.GlobalConfiguration.ContainsKey("AWS_DOCUMENT_BUCKET") ? new AWSDocumentsManager() : new DocumentsManager();
                        _document.ConnectToDatabase();
                    }
                    return _document;
                }
                // An instance assigned through the setter is used without this getter connecting
                // it.
                set { _document = value; }
            }

            public TemporaryDocumentsManager TemporaryDocument => _temporaryDocument ?? (_temporaryDocument = new TemporaryDocumentsManager());
            public LocationGroup.LocationGroupManager LocationGroup => _locationGroup ?? (_locationGroup = new LocationGroup.LocationGroupManager());
            public ChainOfCustodyManager ChainOfCustody => _chainOfCustody ?? (_chainOfCustody = new ChainOfCustodyManager());
            /// <summary>
            /// The web variant is chosen when the session's connection is a web connection at first
            /// read.
            /// </summary>
            public Model.ModelManager Model => _model ?? (_model = IsWeb ? new Model.WebModelManager() : new Model.ModelManager());
            public SavedSearchManager SavedSearch => _savedSearch ?? (_savedSearch = IsWeb ? new WebSavedSearchManager() : new SavedSearchManager());
            public Grid.GridManager Grid => _grid ?? (_grid = new Grid.GridManager());
            public Tree.TreeManager Tree => _tree ?? (_tree = new Tree.TreeManager());
            public Project.ProjectManager Project { get => _project ?? (_project = new Project.ProjectManager()); set => _project = value; }
            public Map.MapManager Map => _map ?? (_map = new Map.MapManager());
            public ImportManager Import => _import ?? (_import = new ImportManager());
            public CSVManager CSV { get => _csv ?? (_csv = new CSVManager()); set => _csv = value; }
            /// <summary>
            /// The declared type is abstract, so callers get WebExportManager or ExportManager
            /// through the same property.
            /// </summary>
            public AbstractExportManager Export => _export ?? (_export = IsWeb ? (AbstractExportManager)new WebExportManager() : new ExportManager());
            public ConcurrencyManager Concurrency => _concurrency ?? (_concurrency = new ConcurrencyManager());
            /// <summary>
            /// When snapshots are not enabled, a disabled manager stands in, so callers never get
            /// null.
            /// </summary>
            public ISnapshotManager Snapshot => _snapshot ?? (_snapshot = ServiceLocator.EnableSnapshot ? (ISnapshotManager)new SnapshotManager() : new DisabledSnaphotManager());
            public Security.SecurityManager Security => _security ?? (_security = new Security.SecurityManager());
            public ActiveDirectoryManager ActiveDirectory => _activeDirectory ?? (_activeDirectory = new ActiveDirectoryManager());
            public Upgrade.UpgradeManager Upgrade { get => _upgrade ?? (_upgrade = new Upgrade.UpgradeManager()); set => _upgrade = value; }
            public Upgrade.UpgradeConfigPackManager UpgradeConfigPack { get => _upgradeConfigPack ?? (_upgradeConfigPack = new Upgrade.UpgradeConfigPackManager()); set => _upgradeConfigPack = value; }
            public CompatibilityManager Compatibility => _compatibility ?? (_compatibility = new CompatibilityManager());
            /// <summary>
            /// Declared as the abstract type; the getter always creates GridBulkUpdateManager.
            /// </summary>
            public Grid.AbstractBulkUpdateManager GridBulkUpdate => _gridBulkUpdate ?? (_gridBulkUpdate = new Grid.GridBulkUpdateManager());
            public XYZManager XYZ => _xyz ?? (_xyz = new XYZManager());
            public XYZMVManager XYZMV => _xyzmv ?? (_xyzmv = new XYZMVManager());
            public DataEntryManager DataEntry => _dataEntry ?? (_dataEntry = new DataEntryManager());
            public Scheduling.SchedulingManager Scheduling => _scheduling ?? (_scheduling = new Scheduling.SchedulingManager());
            public Scheduling.AlControlManager AlControl => _alControl ?? (_alControl = new Scheduling.AlControlManager());
            public Model.DataCountManager DataCount => _dataCount ?? (_dataCount = new Model.DataCountManager());
            public PluginManager Plugin => _plugin ?? (_plugin = new PluginManager());
            public Reporting.ReportingManager Reporting => _reporting ?? (_reporting = new Reporting.ReportingManager());
            public InterpretedData.InterpretedDataManager InterpretedData => _interpretedData ?? (_interpretedData = new InterpretedData.InterpretedDataManager());
            public WebMap.WebMapManager WebMap => _webMap ?? (_webMap = new WebMap.WebMapManager());
            public TaskManager Task => _task ?? (_task = new TaskManager());
            public TaskService.TaskManager Tasks => _tasks ?? (_tasks = new TaskService.TaskManager());
            public RedisManager Redis => _redis ?? (_redis = new RedisManager());
            public Scheduling.ChemTest.ChemTestManager ChemTest => _chemTest ?? (_chemTest = new Scheduling.ChemTest.ChemTestManager());
        }

        /// <summary>
        /// System-level managers, made on first use; Initialise uses StartUp for the first-run
        /// database setup.
        /// </summary>
        public class SystemManagers
        {
            private StartUpManager _startUp;
            private AboutManager _about;

            public StartUpManager StartUp => _startUp ?? (_startUp = new StartUpManager());
            public AboutManager About => _about ?? (_about = new AboutManager());
        }
    }
}
