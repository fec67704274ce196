/*
 * Stores, validates and reads back named database connections kept as flat keys in
 * ServiceLocator.GlobalConfiguration. A connection's names are joined with '|' under
 * DATABASE_CONNECTIONS, for example "Main|Test", and each connection's values sit under keys
 * formed as name plus '|' plus a suffix, such as "Main|DATABASE_SERVER". SQL connections use four
 * DATABASE_* keys and web connections use two SOCKET_* keys, and the loader tells the two kinds
 * apart only by which key set is present. Save methods validate first, optionally delete the entry
 * they replace, then append the name and write the value keys. DEFAULT_DATABASE_CONNECTION holds
 * the name of the default connection.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using System;
using System.Collections.Generic;
using System.Linq;

using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.License;

namespace Cydaria.HolebaseSI.Manager.SystemConfiguration
{
    public class DatabaseConnectionManager
    {
        #region Validation

        /// <summary>
        /// Adds the name-uniqueness rule for new connections, comparing against the stored name
        /// list without regard to case, so "Main" collides with an existing "MAIN"; it does not
        /// check for null and relies on the caller's field validation having run first.
        /// </summary>
        private ValidationErrors ValidateNewBaseDatabaseConnection(DatabaseConnection connection)
        {
            var errors = new ValidationErrors();

            if (!errors.HasValidationErrors)
            {
                if (GetDatabaseConnectionNames().Any(c => c.Equals(connection.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    errors.Add(SystemConfigurationResources.Name, SystemConfigurationResources.AConnectionWithThisNameAlreadyExists);
                }
            }

            return errors;
        }

        /// <summary>
        /// Runs the field rules first, which throw ConfigurationException on a null connection
        /// before the uniqueness check dereferences the name, then merges in any duplicate-name
        /// error.
        /// </summary>
        public ValidationErrors ValidateNewDatabaseConnection(DatabaseConnectionWeb connection)
        {
            var errors = ValidateDatabaseConnection(connection);

            errors.AddRange(ValidateNewBaseDatabaseConnection(connection));

            return errors;
        }

        /// <summary>
        /// Same order as the web overload: the field checks (including the null check) run before
        /// the name lookup.
        /// </summary>
        public ValidationErrors ValidateNewDatabaseConnection(DatabaseConnectionSQL connection)
        {
            var errors = ValidateDatabaseConnection(connection);

            errors.AddRange(ValidateNewBaseDatabaseConnection(connection));

            return errors;
        }

        /// <summary>
        /// Shared by both connection kinds; a null connection is treated as a caller error and
        /// thrown rather than reported, while a missing name is only collected as an error.
        /// </summary>
        private ValidationErrors ValidateBaseDatabaseConnection(DatabaseConnection connection)
        {
            var errors = new ValidationErrors();

            if (connection == null)
            {
                throw new ConfigurationException(ConfigurationException.ErrorType.NullConnection, SystemConfigurationResources.UnableToValidateDatabaseConnectionAsNullConnectionPassed);
            }

            if (String.IsNullOrEmpty(connection.Name))
            {
                errors.Add(SystemConfigurationResources.Name, SystemConfigurationResources.ConnectionNameIsNotSet);
            }

            return errors;
        }

        /// <summary>
        /// The customer id is reported under the Server field with the server-address message; a
        /// port of 0 or any negative value fails.
        /// </summary>
        public ValidationErrors ValidateDatabaseConnection(DatabaseConnectionWeb connection)
        {
            var errors = ValidateBaseDatabaseConnection(connection);

            if (string.IsNullOrEmpty(connection.CustomerId))
            {
                errors.Add(SystemConfigurationResources.Server, SystemConfigurationResources.ServerAddressMustBeSet);   
            }

            if (connection.Port <= 0)
            {
                errors.Add(SystemConfigurationResources.Server, SystemConfigurationResources.PortNumberMustBeGreaterThanZero);
            }
            return errors;
        }

        /// <summary>
        /// Database and server are always required; credentials depend on the authentication mode,
        /// checked in both directions below.
        /// </summary>
        public ValidationErrors ValidateDatabaseConnection(DatabaseConnectionSQL connection)
        {
            var errors = ValidateBaseDatabaseConnection(connection);

            if (String.IsNullOrEmpty(connection.Database))
            {
                errors.Add(SystemConfigurationResources.Database, SystemConfigurationResources.DatabaseNameIsNotSet);
            }

            if (String.IsNullOrEmpty(connection.Server))
            {
                errors.Add(SystemConfigurationResources.Server, SystemConfigurationResources.DatabaseServerIsNotSet);
            }

            // With SQL authentication both username and password must be present, each reported
            // separately, so a connection missing both yields two errors.
            if (!connection.IsWindowsAuthentication && String.IsNullOrEmpty(connection.Username))
            {
                errors.Add(SystemConfigurationResources.Username, SystemConfigurationResources.UsernameIsNotSet);
            }

            if (!connection.IsWindowsAuthentication && String.IsNullOrEmpty(connection.Password))
            {
                errors.Add(SystemConfigurationResources.Password, SystemConfigurationResources.PasswordIsNotSet);
            }

            // With Windows authentication any supplied username or password is an error, so the
            // two modes stay mutually exclusive in stored configuration.
            if (connection.IsWindowsAuthentication)
            {
                if (!string.IsNullOrEmpty(connection.Username) || !string.IsNullOrEmpty(connection.Password))
                {
                    errors.Add(SystemConfigurationResources.IsWindowsAuthentication, SystemConfigurationResources.CannnotSetWindowsAuthenticationAndAUsernamePassword);
                }
            }
            return errors;
        }
        #endregion

        /// <summary>
        /// Clears both SQL and socket value keys for the name whatever its kind, then rewrites the
        /// name list without it; the name comparison here is exact and case sensitive.
        /// </summary>
        public void DeleteDatabaseConnection(string connectionName)
        {
            ServiceLocator.GlobalConfiguration.Remove(connectionName + "|DATABASE_USERNAME");
            ServiceLocator.GlobalConfiguration.Remove(connectionName + "|DATABASE_PASSWORD");
            ServiceLocator.GlobalConfiguration.Remove(connectionName + "|DATABASE_SERVER");
            ServiceLocator.GlobalConfiguration.Remove(connectionName + "|DATABASE_NAME");
            ServiceLocator.GlobalConfiguration.Remove(connectionName + "|SOCKET_ADDRESS");
            ServiceLocator.GlobalConfiguration.Remove(connectionName + "|SOCKET_PORT");

            // Rebuilds the list by joining the remaining names with '|'; for "A|B|C" deleting "B"
            // gives "A|C|", trimmed to "A|C", and deleting the only name stores an empty string.
            var existingNames = GetDatabaseConnectionNames();
            var newListStr = String.Empty;
            foreach (var existingName in existingNames)
            {
                if (connectionName != existingName)
                {
                    newListStr += existingName + "|";
                }
            }
            newListStr = newListStr.TrimEnd('|');

            ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_CONNECTIONS", newListStr, false);

            // The default pointer is cleared only when it named the deleted connection, so later
            // lookups fall back to the first listed connection.
            if (ServiceLocator.GlobalConfiguration.GetConfiguration("DEFAULT_DATABASE_CONNECTION") == connectionName)
            {
                ServiceLocator.GlobalConfiguration.SetConfiguration("DEFAULT_DATABASE_CONNECTION", string.Empty, false);
            }
        }

        /// <summary>
        /// Validates only the fields, not name uniqueness, so saving an existing name without
        /// replaceName appends it to the list a second time.
        /// </summary>
        public void SaveInMemoryDatabaseConnection(DatabaseConnectionSQL connection, string replaceName = null)
        {
            var validationErrors = this.ValidateDatabaseConnection(connection);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException(SystemConfigurationResources.CannotSaveDatabaseConnectionAsFailedValidation, validationErrors);
            }

            if (replaceName != null)
            {
                // The old entry is removed before the new name is appended, so an edit that keeps
                // the same name does not list it twice. Removal clears the DATABASE_* and SOCKET_*
                // keys.
                this.DeleteDatabaseConnection(replaceName);
            }

            // Appending to an empty or missing list stores just the new name, avoiding a leading
            // '|'.
            string existingConnections = ServiceLocator.GlobalConfiguration.GetConfiguration("DATABASE_CONNECTIONS");

            if (string.IsNullOrEmpty(existingConnections))
            {
                existingConnections = connection.Name;
            }
            else
            {
                existingConnections = existingConnections + "|" + connection.Name;
            }

            // The name list and these values are set only through SetInMemoryConfiguration.
            ServiceLocator.GlobalConfiguration.SetInMemoryConfiguration("DATABASE_CONNECTIONS", existingConnections);

            ServiceLocator.GlobalConfiguration.SetInMemoryConfiguration(
                connection.Name + "|DATABASE_NAME",
                connection.Database);

            ServiceLocator.GlobalConfiguration.SetInMemoryConfiguration(
                connection.Name + "|DATABASE_SERVER",
                connection.Server);

            // A null username or password is stored as an empty string so the key still exists;
            // the loader needs all four DATABASE_* keys to recognise an SQL connection.
            ServiceLocator.GlobalConfiguration.SetInMemoryConfiguration(
                connection.Name + "|DATABASE_USERNAME",
                connection.Username ?? string.Empty);

            // No SOCKET_* or DEFAULT_DATABASE_CONNECTION keys are written here, so this save never
            // changes which connection is the default.
            ServiceLocator.GlobalConfiguration.SetInMemoryConfiguration(
                connection.Name + "|DATABASE_PASSWORD",
                connection.Password ?? string.Empty);
        }

        /// <summary>
        /// Field validation only; the name list is written with a false third argument and both
        /// socket values go through the encrypted setter.
        /// </summary>
        public void SaveDatabaseConnection(DatabaseConnectionWeb connection, string replaceName = null)
        {
            var validationErrors = this.ValidateDatabaseConnection(connection);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException(SystemConfigurationResources.CannotSaveDatabaseConnectionAsFailedValidation, validationErrors);
            }

            // Deleting the old entry first also clears the default pointer when the old name was
            // the default; if IsDefault is false on the edited connection the result is having no
            // default.
            if (replaceName != null)
            {
                this.DeleteDatabaseConnection(replaceName);
            }

            string existingConnections = ServiceLocator.GlobalConfiguration.GetConfiguration("DATABASE_CONNECTIONS");

            if (string.IsNullOrEmpty(existingConnections))
            {
                existingConnections = connection.Name;
            }
            else
            {
                existingConnections = existingConnections + "|" + connection.Name;
            }

            ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_CONNECTIONS", existingConnections, false);

            // The customer id is stored under the SOCKET_ADDRESS key and read back later as the
            // web connection's address.
            ServiceLocator.GlobalConfiguration.SetEncrytedConfiguration(
                connection.Name + "|SOCKET_ADDRESS",
                connection.CustomerId,
                false);

            // The port is stored as its decimal text, for example 8080 as "8080", and is parsed
            // back with int.TryParse when the connection is loaded.
            ServiceLocator.GlobalConfiguration.SetEncrytedConfiguration(
                connection.Name + "|SOCKET_PORT",
                connection.Port.ToString(),
                false);

            // Only sets the default; saving with IsDefault false leaves any other connection's
            // default status untouched.
            if (connection.IsDefault)
            {
                ServiceLocator.GlobalConfiguration.SetConfiguration("DEFAULT_DATABASE_CONNECTION", connection.Name, false);
            }
        }

        /// <summary>
        /// Same sequence as the web save, writing the four DATABASE_* keys instead of the socket
        /// keys.
        /// </summary>
        public void SaveDatabaseConnection(DatabaseConnectionSQL connection, string replaceName = null)
        {
            var validationErrors = this.ValidateDatabaseConnection(connection);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException(SystemConfigurationResources.CannotSaveDatabaseConnectionAsFailedValidation, validationErrors);
            }

            if (replaceName != null)
            {
                this.DeleteDatabaseConnection(replaceName);
            }

            string existingConnections = ServiceLocator.GlobalConfiguration.GetConfiguration("DATABASE_CONNECTIONS");

            if (string.IsNullOrEmpty(existingConnections))
            {
                existingConnections = connection.Name;
            }
            else
            {
                existingConnections = existingConnections + "|" + connection.Name;
            }

            // encrypt is false only for the WEB_API product code, so the third argument passed
            // below as !encrypt is true there and false for every other product.
            var encrypt = ServiceLocator.ProductCode == ProductCode.WEB_API ? false : true;

            ServiceLocator.GlobalConfiguration.SetConfiguration("DATABASE_CONNECTIONS", existingConnections, !encrypt);

            ServiceLocator.GlobalConfiguration.SetEncrytedConfiguration(
                connection.Name + "|DATABASE_NAME",
                connection.Database,
                !encrypt);

            ServiceLocator.GlobalConfiguration.SetEncrytedConfiguration(
                connection.Name + "|DATABASE_SERVER",
                connection.Server, !encrypt);

            // Unlike the in-memory save, null credentials are passed through unchanged; under
            // Windows authentication validation guarantees they are null or empty.
            ServiceLocator.GlobalConfiguration.SetEncrytedConfiguration(
                connection.Name + "|DATABASE_USERNAME",
                connection.Username,
                !encrypt);

            ServiceLocator.GlobalConfiguration.SetEncrytedConfiguration(
                connection.Name + "|DATABASE_PASSWORD",
                connection.Password, !encrypt);

            if (connection.IsDefault)
            {
                ServiceLocator.GlobalConfiguration.SetConfiguration("DEFAULT_DATABASE_CONNECTION", connection.Name, false);
            }
        }

        /// <summary>
        /// Returns the stored names in list order; an absent, empty or whitespace-only list yields
        /// an empty list rather than a list holding one blank name.
        /// </summary>
        public List<string> GetDatabaseConnectionNames()
        {
            string existingDatabaseConnections = ServiceLocator.GlobalConfiguration.GetConfiguration("DATABASE_CONNECTIONS");

            if (!string.IsNullOrWhiteSpace(existingDatabaseConnections))
            {
                return existingDatabaseConnections.Split('|').ToList();
            }

            return new List<string>();
        }

        /// <summary>
        /// With no default recorded, falls back to the first connection returned by
        /// GetDatabaseConnections, which may have SQL connections filtered out, and returns null
        /// when that list is empty.
        /// </summary>
        public DatabaseConnection GetDefaultDatabaseConnection()
        {
            string defaultConnectionName = ServiceLocator.GlobalConfiguration.GetConfiguration("DEFAULT_DATABASE_CONNECTION");

            if (string.IsNullOrEmpty(defaultConnectionName))
            {
                var allConnections = GetDatabaseConnections();
                if (allConnections.Count > 0)
                {
                    return allConnections[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // A named default is loaded directly, so it throws rather than returning null if
                // its keys are missing.
                return GetDatabaseConnection(defaultConnectionName);
            }
        }

        /// <summary>
        /// Reads the default name so the returned connection's IsDefault flag reflects the current
        /// configuration.
        /// </summary>
        public DatabaseConnection GetDatabaseConnection(string connectionName)
        {
            string defaultConnectionName = ServiceLocator.GlobalConfiguration.GetConfiguration("DEFAULT_DATABASE_CONNECTION");
            return GetDatabaseConnection(connectionName, defaultConnectionName);
        }

        /// <summary>
        /// Tests only the DATABASE_NAME key, whereas loading an SQL connection needs all four
        /// DATABASE_* keys.
        /// </summary>
        public bool ContainsSQLConnection(string connectionName)
        {
            return ServiceLocator.GlobalConfiguration.ContainsKey(connectionName + "|DATABASE_NAME");
        }

        /// <summary>
        /// Builds an SQL connection when all four DATABASE_* keys exist and a web connection when
        /// both SOCKET_* keys exist; a blank name, both key sets present, or neither complete set
        /// each end in a logged HBBaseException.
        /// </summary>
        private DatabaseConnection GetDatabaseConnection(string connectionName, string defatulConnectionName)
        {
            DatabaseConnection connection = null;

            if (!String.IsNullOrWhiteSpace(connectionName))
            {
                bool isDefault = false;

                // The comparison is exact, so a default stored with different casing does not mark
                // this connection as default.
                if (connectionName == defatulConnectionName)
                {
                    isDefault = true;
                }

                // All four keys must exist; three present out of four means the name is not
                // treated as an SQL connection at all.
                if (
                    ServiceLocator.GlobalConfiguration.ContainsKey(connectionName + "|DATABASE_USERNAME")
                    && ServiceLocator.GlobalConfiguration.ContainsKey(connectionName + "|DATABASE_PASSWORD")
                    && ServiceLocator.GlobalConfiguration.ContainsKey(connectionName + "|DATABASE_SERVER")
                    && ServiceLocator.GlobalConfiguration.ContainsKey(connectionName + "|DATABASE_NAME"))
                {
                    string databaseUsername = ServiceLocator.GlobalConfiguration.GetEncrytedConfiguration(connectionName + "|DATABASE_USERNAME");
                    string databasePassword = ServiceLocator.GlobalConfiguration.GetEncrytedConfiguration(connectionName + "|DATABASE_PASSWORD");
                    string databaseServer = ServiceLocator.GlobalConfiguration.GetEncrytedConfiguration(connectionName + "|DATABASE_SERVER");
                    string databaseName = ServiceLocator.GlobalConfiguration.GetEncrytedConfiguration(connectionName + "|DATABASE_NAME");

                    connection = new DatabaseConnectionSQL(
                        connectionName,
                        databaseServer,
                        databaseName,
                        databaseUsername,
                        databasePassword,
                        true);
                }

                if (
                    ServiceLocator.GlobalConfiguration.ContainsKey(connectionName + "|SOCKET_ADDRESS")
                    && ServiceLocator.GlobalConfiguration.ContainsKey(connectionName + "|SOCKET_PORT"))
                {

                    // if connection is not null already we have a configuration error as both a direct SQL and WebSockets config has been defined for this connection name.
                    if (connection != null)
                    {
                        var exceptionMessage = "Config file contains both SQL Server and Web Socket configuration keys for connection name : " + connectionName;
                        Log.Error(exceptionMessage);
                        throw new HBBaseException(exceptionMessage);
                    }

                    string socketAddress = ServiceLocator.GlobalConfiguration.GetEncrytedConfiguration(connectionName + "|SOCKET_ADDRESS");
                    string portStr = ServiceLocator.GlobalConfiguration.GetEncrytedConfiguration(connectionName + "|SOCKET_PORT");

                    int socketPort = 0;
                    // A port value that is missing or not an integer stops loading with
                    // ConfigurationException instead of producing a connection with port 0.
                    if (!int.TryParse(portStr, out socketPort))
                    {
                        throw new ConfigurationException(ConfigurationException.ErrorType.InvalidData, "SOCKET_PORT is null");
                    }

                    if (!int.TryParse(portStr, out socketPort))
                    {
                        throw new ConfigurationException(ConfigurationException.ErrorType.InvalidData, "SOCKET_PORT isn't a number : " + portStr);
                    }

                    // The web connection is built from the name and address and always targets
                    // TargetDatabase.Main.
                    connection =
                        new DatabaseConnectionWeb(
                            connectionName,
                            socketAddress,
                            TargetDatabase.Main);
                }

                // IsDefault is set after construction so it applies to whichever kind was built.
                if (connection != null)
                {
                    connection.IsDefault = isDefault;
                }
            }
            else
            {
                Log.Error("Cannot retrieve a database connection from config file when connection name is blank");
                throw new HBBaseException("Cannot retrieve a database connection from config file when connection name is blank");
            }

            // Reached when neither complete key set was found, for example when a name is listed
            // but its value keys were removed.
            if (connection == null)
            {
                var exceptionMessage = "Couldnt find all required keys for connection name : " + connectionName; 
                Log.Error(exceptionMessage);
                throw new HBBaseException(exceptionMessage);
            }

            return connection;
        }

        /// <summary>
        /// Loads every listed connection in list order; because each load throws on incomplete
        /// keys, one bad entry makes the whole call fail rather than being skipped.
        /// </summary>
        public List<DatabaseConnection> GetDatabaseConnections()
        {
            List<DatabaseConnection> result = new List<DatabaseConnection>();

            // SQL connections are returned only when the CLOUD_ENABLE_DIRECT_SQL_CONNECTION key
            // exists, whatever its value, or when ServiceLocator.IsSteamPowered is set; otherwise
            // only web connections are included.
            bool isSteam = ServiceLocator.GlobalConfiguration.ContainsKey("CLOUD_ENABLE_DIRECT_SQL_CONNECTION") || ServiceLocator.IsSteamPowered;

            string existingDatabaseConnections = ServiceLocator.GlobalConfiguration.GetConfiguration("DATABASE_CONNECTIONS");
            if (!string.IsNullOrEmpty(existingDatabaseConnections))
            {
                string[] existingNames = existingDatabaseConnections.Split('|');

                string defatulConnectionName = ServiceLocator.GlobalConfiguration.GetConfiguration("DEFAULT_DATABASE_CONNECTION");

                foreach (var connectionName in existingNames)
                {
                    DatabaseConnection connection = this.GetDatabaseConnection(connectionName, defatulConnectionName);

                    // An SQL connection is still loaded before it is filtered out, so its keys
                    // must be complete even when it is not returned.
                    if (isSteam || (connection is DatabaseConnectionSQL == false))
                    {
                        result.Add(connection);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Derived names append fixed suffixes from HBConfigurationManager to the database name
        /// currently held by ServiceLocator.DirectSQLManager, so they follow whichever connection
        /// that manager is using.
        /// </summary>
        public string GetDocmentsDatabaseName()
        {
            return ServiceLocator.DirectSQLManager.DatabaseName + HBConfigurationManager.DOCUMENTS_DB_NAME_EXTENSION;
        }

        /// <summary>
        /// Snapshot database name, built the same way with the snapshot suffix.
        /// </summary>
        public string GetSnapshotDatabaseName()
        {
            return ServiceLocator.DirectSQLManager.DatabaseName + HBConfigurationManager.SNAPSHOT_DB_NAME_EXTENSION;
        }

        /// <summary>
        /// Map database name, built the same way with the map suffix.
        /// </summary>
        public string GetMapDatabaseName()
        {
            return ServiceLocator.DirectSQLManager.DatabaseName + HBConfigurationManager.MAP_DB_NAME_EXTENSION;
        }
    }
}
