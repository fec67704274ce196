/*
 * Holds workstation settings in an in-memory dictionary layered over the appSettings section of a
 * .NET exe configuration file. That file is opened lazily, either from the running executable or
 * from a path given to the constructor. Reads check the dictionary first and cache any value found
 * in the file; writes update the dictionary and, unless marked in-memory only, rewrite the file.
 * The encrypted helpers wrap these calls with CryptoManager and prefix the four database keys with
 * the current connection name from ServiceLocator, so each named connection keeps its own details.
 * Further methods build connection strings, derive documents, snapshot and map connections by
 * cloning a base connection, keep the last user login in the registry, and grant Everyone modify
 * rights on the config file.
 */
#define TRACE

using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using HBCommon = Cydaria.HolebaseSI.Manager.Common;


namespace Cydaria.HolebaseSI.Manager.SystemConfiguration
{
    /// <summary>
    /// Manager for accessing the HoleBASE SI program config file
    /// </summary>
    public class HBConfigurationManager
    {
        /// <summary>
        /// Collection of configuration values stored in memory
        /// </summary>
        Dictionary<String, String> _configValues =
            new Dictionary<string, string>();

        String _configFilePath = String.Empty;

        /// <summary>
        /// Cached configuration object; null until first accessed through MsConfigObj or
        /// LoadConfig, and set back to null by ReloadConfiguration.
        /// </summary>
        private Configuration _msConfigObj = null;
        /// <summary>
        /// Opens the configuration on first use, so the parameterless constructor, which never
        /// calls LoadConfig, still works; its empty path makes LoadConfig open the running
        /// executable's own config.
        /// </summary>
        public Configuration MsConfigObj
        {
            get
            {
                if (_msConfigObj == null)
                {
                    LoadConfig();
                }
                return _msConfigObj;
            }
        }

        /// <summary>
        /// Empty when the parameterless constructor was used; nothing in this class changes it
        /// after construction.
        /// </summary>
        public String ConfigFilePath
        {
            get
            {
                return _configFilePath;
            }
        }
     
        #region
        /// <summary>
        /// Key names passed to GetConfiguration and the setters. Most constants equal their own
        /// names, but QUICK_SAVE_COUNT, QUICK_SAVE_COUNTER and CLOUD_SERVICES_DATABASE_CONNECTION
        /// hold differently spelled strings, and the string value is what is stored.
        /// </summary>
        public static class ConfigurationConstants
        {
            public const String REFERENCE_COL_PREFIX = "REFERENCE_COL_PREFIX";
            public const String DATABASE_CONNECTIONS = "DATABASE_CONNECTIONS";
            public const String DATABASE_USERNAME = "DATABASE_USERNAME";
            public const String DATABASE_PASSWORD = "DATABASE_PASSWORD";
            public const String DATABASE_NAME = "DATABASE_NAME";
            public const String DATABASE_SERVER = "DATABASE_SERVER";
            public const String SOCKET_ADDRESS = "SOCKET_ADDRESS";
            public const String SOCKET_PORT = "SOCKET_PORT";
            public const String NHIBERNATE_CONFIG_PATH = "NHIBERNATE_CONFIG_PATH";
            public const String LOG_FILE_PATH = "LOG_FILE_PATH";
            public const String APPLY_TRIGGERS = "APPLY_TRIGGERS";
            public const String DEFAULT_AGS31_MAPPING_PATH = "DEFAULT_AGS31_MAPPING_PATH";
            public const String DEFAULT_AGS4_MAPPING_PATH = "DEFAULT_AGS4_MAPPING_PATH";
            public const String DEFAULT_CSV_MAPPING_PATH = "DEFAULT_CSV_MAPPING_PATH";
            public const String SQLCE_NHIBERNATE_CONFIG_PATH = "SQLCE_NHIBERNATE_CONFIG_PATH";
            public const String MSSQL_NHIBERNATE_CONFIG_PATH = "MSSQL_NHIBERNATE_CONFIG_PATH";
            public const String DEFAULT_MATERIAL_IMAGE = "DEFAULT_MATERIAL_IMAGE";
            public const String LAST_USERLOGIN = "LAST_USERLOGIN";
            public const String DEFAULT_DATABASE_CONNECTION = "DEFAULT_DATABASE_CONNECTION";
            public const string LICENSE_SERVER = "LICENSE_SERVER";
            public const String STYLE_DATABASE_NAME = "STYLE_DATABASE_NAME";
            public const String CSV_TEMP_DIRECTORY = "CSV_TEMP_DIRECTORY";
            public const String DISABLE_REINDEXING_AFTERIMPORT = "DISABLE_REINDEXING_AFTERIMPORT";
            public const String HELP_FILE_LOCATION = "HELP_FILE_LOCATION";
            public const String LANDING_PAGE_ADDRESS = "LANDING_PAGE_ADDRESS";
            public const string MAP_BING_KEY = "MAP_BING_KEY";
            public const string MAP_CONNECTION_TIMEOUT_IN_SECONDS = "MAP_CONNECTION_TIMEOUT_IN_SECONDS";
            public const string MAP_PROXY_URI = "MAP_PROXY_URI";
            public const string MAP_TILE_CACHE_DIRECTORY = "MAP_TILE_CACHE_DIRECTORY";
            public const string MAP_TILE_SIZE_PIXELS = "MAP_TILE_SIZE_PIXELS";
            /// <summary>
            /// Stored in mixed case as "QuickSaveCount"; the in-memory dictionary uses the default
            /// comparer, so its lookups are case-sensitive.
            /// </summary>
            public const string QUICK_SAVE_COUNT = "QuickSaveCount";
            public const string QUICK_SAVE_COUNTER = "QuickSaveCounter";
            public const string PLUGIN_TIMEOUT = "PLUGIN_TIMEOUT";

            public const String CLOUD_AUTH_URL = "CLOUD_AUTH_URL";
            public const String CLOUD_API_URL = "CLOUD_API_URL";
            public const string CLOUD_SOCKET_URL = "CLOUD_SOCKET_URL";
            public const string CLOUD_TASK_SERVICE_HOSTNAME = "CLOUD_TASK_SERVICE_HOSTNAME";
            public const String CLOUD_PORTAL_URL = "CLOUD_PORTAL_URL";
            public const String CLOUD_ENABLE_SWAGGER = "CLOUD_ENABLE_SWAGGER";
            public const String CLOUD_ENABLE_DIRECT_SQL_CONNECTION = "CLOUD_ENABLE_DIRECT_SQL_CONNECTION";
            public const String AWS_DOCUMENT_BUCKET = "AWS_DOCUMENT_BUCKET";
            public const String AWS_DOCUMENT_ACCESS_KEY_ID = "AWS_DOCUMENT_ACCESS_KEY_ID";
            public const String AWS_DOCUMENT_SECRET_ACCESS_KEY = "AWS_DOCUMENT_SECRET_ACCESS_KEY";
            public const String AWS_SOFTWARE_BUCKET = "AWS_SOFTWARE_BUCKET";
            public const String AWS_SOFTWARE_ACCESS_KEY_ID = "AWS_SOFTWARE_ACCESS_KEY_ID";
            public const String AWS_SOFTWARE_SECRET_ACCESS_KEY = "AWS_SOFTWARE_SECRET_ACCESS_KEY";
            public const String AWS_REGION = "AWS_REGION";
            public const String AWS_TEMPORARY_DOCUMENT_BUCKET = "AWS_TEMPORARY_DOCUMENT_BUCKET";
            public const String AWS_LAMBDA_ACCESS_KEY_ID = "AWS_LAMBDA_ACCESS_KEY_ID";
            public const String AWS_LAMBDA_SECRET_ACCESS_KEY = "AWS_LAMBDA_SECRET_ACCESS_KEY";
            public const String AWS_LAMBDA_REGION = "AWS_LAMBDA_REGION";
            public const String AWS_AUTO_SCALING_GROUP = "AWS_AUTO_SCALING_GROUP";

            //Database backup configuration
            public const string DATABASE_BACKUP_DATABASE_NAMES = "DATABASE_BACKUP_DATABASE_NAMES";
            public const string DATABASE_BACKUP_FREQUENCY = "DATABASE_BACKUP_FREQUENCY";
            public const string DATABASE_BACKUP_DAY_OF_WEEK = "DATABASE_BACKUP_DAY_OF_WEEK";
            public const string DATABASE_BACKUP_TIME_OF_DAY = "DATABASE_BACKUP_TIME_OF_DAY";
            public const string DATABASE_BACKUP_DIRECTORY = "DATABASE_BACKUP_DIRECTORY";
            public const string DATABASE_BACKUP_DAYS_TO_SAVE = "DATABASE_BACKUP_DAYS_TO_SAVE";
            public const string DATABASE_BACKUP_NEXT_BACKUP_DATETIME = "DATABASE_BACKUP_NEXT_BACKUP_DATETIME";
            public const string DATABASE_BACKUP_DELETION_SCHEDULE = "DATABASE_BACKUP_DELETION_SCHEDULE";
            public const string DATABASE_BACKUP_DAYS_TO_SAVE_HISTORY = "DATABASE_BACKUP_DAYS_TO_SAVE_HISTORY";
            public const string DATABASE_BACKUP_IS_COMPRESSION_SELECTED = "DATABASE_BACKUP_IS_COMPRESSION_SELECTED";

            /// <summary>
            /// The value is "CloudServices", shaped like a connection name rather than an
            /// upper-case key.
            /// </summary>
            public const string CLOUD_SERVICES_DATABASE_CONNECTION = "CloudServices";

            /// <summary>
            /// Redis URL
            /// </summary>
            public const string REDIS_SERVER_URL = "REDIS_SERVER_URL";

            // Unit test key
            public const string UNITTEST_AUTH_HOST = "UNITTEST_AUTH_HOST";
            public const string UNITTEST_WEBAPI_HOST = "UNITTEST_WEBAPI_HOST";
            public const string UNITTEST_CONNECTION_NAME = "UNITTEST_CONNECTION_NAME";
            public const string UNITTEST_CUSTOMER_ID = "UNITTEST_CUSTOMER_ID";
            public const string UNITTEST_TASK_SERVICE_HOST = "UNITTEST_TASK_SERVICE_HOST";
        }
        #endregion

        /// <summary>
        /// Create a new manager at a config file location
        /// </summary>
        public HBConfigurationManager(String configFilePath)
        {
            // The path must be stored before LoadConfig runs, because LoadConfig chooses between
            // the mapped file and the default file from this field.
            _configFilePath = configFilePath;
            LoadConfig();
            // Puts the default prefix in the dictionary. GetConfiguration serves any key found in
            // the dictionary, so this default is replaced only by SetConfiguration,
            // SetInMemoryConfiguration or a reload.
            init();
        }

        /// <summary>
        /// Create new HBConfigurationManager
        /// Shouldn't be used yet.
        /// </summary>
        public HBConfigurationManager()
        {
            // Only the default prefix is set; _configFilePath stays empty, so the first
            // MsConfigObj access opens the executable's own config.
            init();
        }

        /// <summary>
        /// Non required config items init
        /// </summary>
        private void init()
        {
            //Always set default prefix.  This can get overriden from the config file.
            _configValues.Add(ConfigurationConstants.REFERENCE_COL_PREFIX, "uui_");
        }

        /// <summary>
        /// Always replaces the cached object. RemoveFromFile and UpdateFile call it before each
        /// edit, so they work on the file as it is now rather than on an object loaded earlier.
        /// ConfigurationUserLevel.None selects the application-level file, not a per-user one.
        /// </summary>
        private void LoadConfig()
        {
            if (String.IsNullOrEmpty(this._configFilePath))
            {
                //Just load and as defined by the workstation
                _msConfigObj = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            else
            {
                // A file map lets any .config path be opened as if it were the exe's own config.
                ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
                configMap.ExeConfigFilename = this._configFilePath;
                _msConfigObj = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
            }
        }

        /// <summary>
        /// Reads a configuration value directly from the config file
        /// </summary>
        /// <returns>the config value or null if not found</returns>
        private String ReadFromFile(String key)
        {
            //1. If it doesn't have any values returns null. 
            string value=null;

            // Yields null both when the key is absent and when its Value is null; GetConfiguration
            // treats both cases as not found.
            if (MsConfigObj.AppSettings.Settings[key]!=null && MsConfigObj.AppSettings.Settings[key] != null && MsConfigObj.AppSettings.Settings[key].Value!=null)
            {
                value=MsConfigObj.AppSettings.Settings[key].Value.ToString();
            }
            return value;
        }

        /// <summary>
        /// Removes a key from the config file
        /// </summary>
        /// <param name="key"></param>
        private void RemoveFromFile(String key)
        {
            try
            {
                // Reopens the file first so the removal is applied to its current contents.
                LoadConfig();
                if (MsConfigObj.AppSettings.Settings[key] != null)
                {
                    // Only an existing key is removed and saved; a missing key leaves the file
                    // untouched and raises nothing.
                    MsConfigObj.AppSettings.Settings.Remove(key);
                    // Passing forceSaveAll as true writes the file even when the library sees no
                    // modification.
                    MsConfigObj.Save(ConfigurationSaveMode.Modified, true);
                    ConfigurationManager.RefreshSection("customSection");
                }
            }
            catch (Exception ex)
            {
                HBCommon.Logging.Log.Error("Unkown error remove from config file. Key : " + key, ex);
                // Logged with the key and rethrown, so Remove stops before clearing the in-memory
                // value.
                throw ex;
            }
        }

        /// <summary>
        /// Updates the configuration file with a given key / value pair.  If the key does not exist, it is created.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void UpdateFile(String key, String value)
        {
            try
            {
                LoadConfig();
                // An existing key is overwritten in place; a new key is added, so the file gains
                // the key on its first write.
                if (MsConfigObj.AppSettings.Settings[key] != null)
                {
                    MsConfigObj.AppSettings.Settings[key].Value = value;
                }
                else
                {
                    MsConfigObj.AppSettings.Settings.Add(key, value);
                }
                MsConfigObj.Save(ConfigurationSaveMode.Modified, true);
                ConfigurationManager.RefreshSection("customSection");
            }
            catch (Exception ex)
            {
                HBCommon.Logging.Log.Error("Unkown error writing to config file. Key : " + key, ex);
                // Rethrown after logging. SetConfiguration updates the dictionary before calling
                // this, so after a failed write the new value is in memory but not in the file.
                throw ex;
            }
        }

        /// <summary>
        /// Gets a standard SQL Server connection string for entity framework using information from the webconfig
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        private string GetConnectionString(String database)
        {
            // All three go through GetEncrytedConfiguration, which prefixes them with the
            // connection name; a missing prefixed key throws ConfigurationException before the
            // checks below are reached.
            string username = GetEncrytedConfiguration(ConfigurationConstants.DATABASE_USERNAME);
            string password = GetEncrytedConfiguration(ConfigurationConstants.DATABASE_PASSWORD);
            string server = GetEncrytedConfiguration(ConfigurationConstants.DATABASE_SERVER);

            string connectionString = null;
            // Template for a file-based data source; {0} receives a file path.
            string sqliteConString = @"Data Source={0}";
            // An empty database name or server is logged, and null is returned instead of an
            // exception.
            if (string.IsNullOrEmpty(database) || string.IsNullOrEmpty(server))
            {
                HBCommon.Logging.Log.Error("Error reading database details from config file");
            }

            else if (File.Exists(string.Format(server,database)))
            {
                connectionString = string.Format(sqliteConString, string.Format(server, database));
            }
            else
            {
                // Otherwise all four values go to DirectSQLManager to build a server connection
                // string.
                connectionString = DirectSQLManager.BuildConnectionString(database, server, username, password);
            }

            return connectionString;
        }

        /// <summary>
        /// True when the key is in memory or in the file's appSettings. Unlike GetConfiguration, it
        /// does not copy a file value into memory, and it never throws for a missing key.
        /// </summary>
        public bool ContainsKey(String key)
        {
            if (String.IsNullOrEmpty(key))
            {
                throw new ConfigurationException(ConfigurationException.ErrorType.NullKey, "Specified Key is null or empty");
            }
            return _configValues.ContainsKey(key) || MsConfigObj.AppSettings.Settings[key] !=null;
        }

        /// <summary>
        /// Checks whether there's a user config variable with the provided key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainsUserKey(String key)
        {
            String UserKey = System.Security.Principal.WindowsIdentity.GetCurrent().Name + "_" + key;
            return ContainsKey(UserKey);
        }

       
        /// <summary>
        /// Gets an application wide configuration value
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public String GetConfiguration(String key)
        {
            if (String.IsNullOrEmpty(key))
            {
                throw new ConfigurationException(ConfigurationException.ErrorType.NullKey, "Specified Key is null or empty");
            }
            String workstationConfig = null;

            //Check if in memory store has config
            if (_configValues.ContainsKey(key))
            {
                // A key held in memory is returned from here without consulting the file. That
                // includes a key stored with a null value, which then falls through to the
                // not-found error below.
                workstationConfig = _configValues[key];
            }

            //If not found, try the file
            else
            {

                // A value found in the file is cached so later reads skip the file;
                // ReloadConfiguration clears this cache.
                workstationConfig = ReadFromFile(key);

                if (workstationConfig != null)
                {
                    //finally save it
                    _configValues[key] = workstationConfig;
                }
            }


            if (workstationConfig == null)
            {
                ServiceLocator.GlobalLogger.LogError("Requested config key not found : " + key);
                // A missing key always throws rather than returning null; ContainsKey tests for a
                // key without an exception.
                throw new ConfigurationException(ConfigurationException.ErrorType.KeyNotFound, "Config key not found : " + key);
            }

            return workstationConfig;
        }

        /// <summary>
        /// Gets an encrypted configuration value
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public String GetEncrytedConfiguration(String key)
        {
            //The database connecitons can come from multiple connections so try get the correct details based off the connection name
            if (key == ConfigurationConstants.DATABASE_NAME || key == ConfigurationConstants.DATABASE_PASSWORD
                || key == ConfigurationConstants.DATABASE_SERVER || key == ConfigurationConstants.DATABASE_USERNAME)
            {
                // For the four database keys the lookup becomes "<connection name>|<key>"; for
                // example, connection "Main" with DATABASE_SERVER reads "Main|DATABASE_SERVER".
                // SetEncrytedConfiguration applies the same prefix, so values round-trip.
                key = ServiceLocator.DatabaseConnectionName + "|" + key;
            }

            if (String.IsNullOrEmpty(key))
            {
                throw new ConfigurationException(ConfigurationException.ErrorType.NullKey, "Specified Key is null or empty");
            }
            String encryptedConfiguration = GetConfiguration(key);
            String workstationConfig = null;
            try
            {
                // If decryption throws, the stored text is logged and returned unchanged, so
                // values written as plain text in the file still read back.
                workstationConfig = HBCommon.CryptoManager.Decrypt(encryptedConfiguration);
            }
            catch (Exception ex)
            {
                HBCommon.Logging.Log.Error("Error decryting config value for key : " + key, ex);
                workstationConfig = encryptedConfiguration;
            }
            return workstationConfig;
        }

        /// <summary>
        /// Gets the configured username of the last user to use the application on the client
        /// </summary>
        /// <returns></returns>
        public String GetUserConfiguration()
        {
            // Registry.GetValue returns null when the key path does not exist, and the
            // empty-string default when the path exists but the value name does not. Both results
            // mean no stored user.
            var val = Registry.GetValue(LAST_USER_REGISTRY_PATH,
                LAST_USER_REGISTRY_NAME,
                String.Empty);
            if (val == null)
                return null;

            return val.ToString();
        }

        /// <summary>
        /// The location is under HKEY_CURRENT_USER, so each Windows account keeps its own last
        /// login apart from the shared config file.
        /// </summary>
        public const string LAST_USER_REGISTRY_PATH = @"HKEY_CURRENT_USER\SOFTWARE\Cydaria\HoleBASESI";

        public const string LAST_USER_REGISTRY_NAME = "LastUserLogin";

        /// <summary>
        /// Sets the configured username of the last user to use the application on the client
        /// </summary>
        /// <returns></returns>
        public void SetUserConfiguration(String value)
        {
            // Registry.SetValue creates the key path if it does not exist yet.
            Registry.SetValue(LAST_USER_REGISTRY_PATH,
                LAST_USER_REGISTRY_NAME,
                value);
        }


        /// <summary>
        /// Sets an In Memory configuration value NOT to be saved to disk
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value value to set for key"></param>
        public void SetInMemoryConfiguration(String key, String value)
        {
            if (String.IsNullOrEmpty(key))
            {
                throw new ConfigurationException(ConfigurationException.ErrorType.NullKey, "Specified Key is null or empty");
            }

            // Only the dictionary changes. The value lasts until ReloadConfiguration and reaches
            // the file only if SetConfiguration later writes the same key.
            _configValues[key] = value;
        }

        /// <summary>
        /// Sets an encrypted configuration value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value">decryted (readable) value to set for key</param>
        public void SetEncrytedConfiguration(String key, String value,bool InMemoryOnly = false)
        {

            //The database connecitons can come from multiple connections so try get the correct details based off the connection name
            if (key == ConfigurationConstants.DATABASE_NAME || key == ConfigurationConstants.DATABASE_PASSWORD
               || key == ConfigurationConstants.DATABASE_SERVER || key == ConfigurationConstants.DATABASE_USERNAME)
            {
                // Same prefixing as GetEncrytedConfiguration, so a value written here is read back
                // under the same key.
                key = ServiceLocator.DatabaseConnectionName + "|" + key;
            }


            if (String.IsNullOrEmpty(key))
            {
                throw new ConfigurationException(ConfigurationException.ErrorType.NullKey, "Specified Key is null or empty");
            }
            // Null is turned into an empty string before encrypting, so an encrypted string is
            // always stored.
            if (value == null)
                value = String.Empty;

            String worstationConfig = HBCommon.CryptoManager.Encrypt(value);
            SetConfiguration(key, worstationConfig, InMemoryOnly);
        }

        /// <summary>
        /// Sets a workstation wide configuration value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value">value to set for key</param>
        public void SetConfiguration(String key, String value, bool InMemoryOnly = false)
        {
            if (String.IsNullOrEmpty(key))
            {
                throw new ConfigurationException(ConfigurationException.ErrorType.NullKey, "Specified Key is null or empty");
            }
            // The dictionary is updated first, so GetConfiguration sees the new value even when
            // InMemoryOnly skips the file.
            _configValues[key] = value;

            //If it is THE app config, write it to the file
            if (!InMemoryOnly)
            {
                UpdateFile(key, value);
            }
        }


        /// <summary>
        /// Removes a config variable
        /// </summary>
        /// <param name="key"></param>
        public void Remove(String key)
        {
            //Remove whether it's saved in config file or memory
            RemoveFromFile(key);
            // Runs after the file removal; it also drops keys that existed only in memory, and a
            // missing key is ignored.
            _configValues.Remove(key);
        }

        /// <summary>
        /// Return a copy of a database connection string which is fixed to connecting to the master database
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public DatabaseConnectionSQL GetMasterConnectionString(DatabaseConnection connection)
        {
            // Only SQL connections can be pointed at master; other connection types throw
            // HBPersistanceException.
            if (!(connection is DatabaseConnectionSQL))
                throw new HBCommon.Exceptions.HBPersistanceException("Cannot get master connection for a none sql connection type");

            // Working on a clone leaves the caller's connection unchanged while the copy's
            // Database is set to master.
            DatabaseConnectionSQL result = (connection as DatabaseConnectionSQL).Clone();
            result.Database = "master";
            return result;
        }

        /// <summary>
        /// Gets a standard SQL Server connection string for entity framework using information from the webconfig
        /// </summary>
        /// <returns></returns>
        public String GetConnectionString()
        {
            // The database name is read from "<connection name>|DATABASE_NAME" through the
            // encrypted lookup.
            String database = GetEncrytedConfiguration(ConfigurationConstants.DATABASE_NAME);
            return GetConnectionString(database);
        }

        public DatabaseConnection GetConnection(String connectionName = null)
        {
            // Null selects the connection currently named in ServiceLocator.
            connectionName = connectionName ?? ServiceLocator.DatabaseConnectionName;
            return ServiceLocator.Manager.DatabaseConnection.GetDatabaseConnection(connectionName);
        }

        public DatabaseConnection GetDocumentsConnection(String connectionName = null)
        {
            connectionName = connectionName ?? ServiceLocator.DatabaseConnectionName;
            DatabaseConnection baseConnection = ServiceLocator.Manager.DatabaseConnection.GetDatabaseConnection(connectionName);
            DatabaseConnection newConnection = null;

            // A SQL connection is cloned and its database name gets the documents suffix; a web
            // connection is cloned targeting the documents database; any other type gives null.
            // The suffix is empty unless IsSteamPowered, in which case "Site" becomes "Site_docs".
            if (baseConnection is DatabaseConnectionSQL)
            {
                newConnection = (baseConnection as DatabaseConnectionSQL).Clone();
                (newConnection as DatabaseConnectionSQL).Database += DOCUMENTS_DB_NAME_EXTENSION;
            }

            if (baseConnection is DatabaseConnectionWeb)
            {
                newConnection = (baseConnection as DatabaseConnectionWeb).Clone(TargetDatabase.Documents);
            }

            return newConnection;
        }

        public DatabaseConnection GetSnapshotConnection(String connectionName = null)
        {
            connectionName = connectionName ?? ServiceLocator.DatabaseConnectionName;
            DatabaseConnection baseConnection = ServiceLocator.Manager.DatabaseConnection.GetDatabaseConnection(connectionName);
            DatabaseConnection newConnection = null;

            // Same pattern as GetDocumentsConnection with the snapshot suffix, for example
            // "Site_ss" when the suffix applies.
            if (baseConnection is DatabaseConnectionSQL)
            {
                newConnection = (baseConnection as DatabaseConnectionSQL).Clone();
                (newConnection as DatabaseConnectionSQL).Database += SNAPSHOT_DB_NAME_EXTENSION;
            }

            if (baseConnection is DatabaseConnectionWeb)
            {
                newConnection = (baseConnection as DatabaseConnectionWeb).Clone(TargetDatabase.Snapshot);
            }

            return newConnection;
        }

        public DatabaseConnection GetMappingConnection(String connectionName = null)
        {
            connectionName = connectionName ?? ServiceLocator.DatabaseConnectionName;
            DatabaseConnection baseConnection = ServiceLocator.Manager.DatabaseConnection.GetDatabaseConnection(connectionName);
            DatabaseConnection newConnection = null;

            // Same pattern with the map suffix, for example "Site_map"; other connection types
            // return null.
            if (baseConnection is DatabaseConnectionSQL)
            {
                newConnection = (baseConnection as DatabaseConnectionSQL).Clone();
                (newConnection as DatabaseConnectionSQL).Database += MAP_DB_NAME_EXTENSION;
            }

            if (baseConnection is DatabaseConnectionWeb)
            {
                newConnection = (baseConnection as DatabaseConnectionWeb).Clone(TargetDatabase.Map);
            }

            return newConnection;
        }

        /// <summary>
        /// Reloads the configuration from disk and wipes out any in memory values
        /// </summary>
        public void ReloadConfiguration()
        {
            // The dictionary is replaced before init restores the default prefix, and LoadConfig
            // reopens the file, so the next read comes from disk. Values set in memory only are
            // lost.
            _msConfigObj = null;
            _configValues =
                new Dictionary<string, string>();
            init();
            LoadConfig();
        }

        private const string DOCUMENTS_DB_NAME_EXTENSION2 = "_docs";
        public static string DOCUMENTS_DB_NAME_EXTENSION
        {
            get
            {
                // When IsSteamPowered is false the suffix is empty, so the documents connection
                // keeps the base database name.
                if (!ServiceLocator.IsSteamPowered)
                    return String.Empty;
                else
                    return DOCUMENTS_DB_NAME_EXTENSION2;
            }
        }

        private const string SNAPSHOT_DB_NAME_EXTENSION2 = "_ss";
        public static string SNAPSHOT_DB_NAME_EXTENSION
        {
            get
            {
                // Empty unless IsSteamPowered, as with the documents suffix.
                if (!ServiceLocator.IsSteamPowered)
                    return String.Empty;
                else
                    return SNAPSHOT_DB_NAME_EXTENSION2;
            }
        }

        private const string MAP_DB_NAME_EXTENSION2 = "_map";
        public static string MAP_DB_NAME_EXTENSION
        {
            get
            {
                // Empty unless IsSteamPowered, as with the documents suffix.
                if (!ServiceLocator.IsSteamPowered)
                    return String.Empty;
                else
                    return MAP_DB_NAME_EXTENSION2;
            }
        }


        public string GetStyleConnectionString()
        {
            // The decrypted style database name goes straight into a Data Source string, with no
            // server or credentials.
            String database = GetEncrytedConfiguration(ConfigurationConstants.STYLE_DATABASE_NAME);

            return string.Format(@"Data Source={0}", database);
        }

        /// <summary>
        /// Ensure the config is set in the correct permission and is accessible by all users
        /// </summary>
        public bool CheckHasAllUserReadWrite(String filePath)
        {
            // Starts false, so a file with no matching rule reports false.
            Boolean grantedModifyAccess = false;
            try{
                // to gather all rules
                var collection = File.GetAccessControl(filePath)
                                               .GetAccessRules(true, true, typeof(SecurityIdentifier));
                for (int i = 0; i < collection.Count; i++)
                {
                    FileSystemAccessRule rule = (FileSystemAccessRule)collection[i];
                    AccessControlType accessControlType = rule.AccessControlType;

                    // Only an Allow rule for the World (Everyone) SID counts. HasFlag requires
                    // every bit of Modify, so a rule granting only Read and Write does not
                    // qualify. Deny rules are never examined.
                    if (rule.IdentityReference is SecurityIdentifier
                        && ((SecurityIdentifier)rule.IdentityReference).IsWellKnown(WellKnownSidType.WorldSid))
                    {
                        if (accessControlType == AccessControlType.Allow)
                        {
                            if ((rule.FileSystemRights).HasFlag(FileSystemRights.Modify))
                            {
                                grantedModifyAccess = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                HBCommon.Logging.Log.Error("Error check if everyone has modify access to : " + filePath, ex);
                // Errors are logged with the path and rethrown to the caller.
                throw ex;
            }
            return grantedModifyAccess;
        }

        public void SetFileSecurityOnConfigFile(String configFile = null)
        {
            if (configFile == null)
            {
                // Defaults to the constructor's path, which is empty for the parameterless
                // constructor.
                configFile = this._configFilePath;
            }
            try{
                // The check runs before the existence test, so a path that cannot be read throws
                // inside it and is handled by the catch below.
                Boolean grantedModifyAccess = CheckHasAllUserReadWrite(configFile);

                if (configFile != null && File.Exists(configFile) && !grantedModifyAccess)
                {
                    HBCommon.Logging.Log.Information("Setting config file security : " + configFile);
                    SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                    FileSecurity fSecurity = File.GetAccessControl(configFile);

                    // Adds an Allow Modify rule for Everyone to the existing access list and
                    // writes it back; existing rules are kept.
                    fSecurity.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.Modify, AccessControlType.Allow));
                    File.SetAccessControl(configFile, fSecurity);
                }
                else if(!grantedModifyAccess)
                {
                    // Reached only when access is missing and the path is null or the file does
                    // not exist.
                    HBCommon.Logging.Log.Warning("Unable to set windows file security on config file as config file not specified");
                }
            }
            catch(Exception ex)
            {
                // Errors are logged and swallowed here, unlike in CheckHasAllUserReadWrite, so
                // callers get no signal whether the access list changed.
                HBCommon.Logging.Log.Error("Error setting windows file security on config file at path : " + configFile, ex);
            }
        }
    }
}
