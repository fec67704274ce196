using Cydaria.HolebaseSI.Model.Persistance;
using System;

namespace Cydaria.HolebaseSI.Model.SystemConfiguration
{
    /// <summary>
    /// Base class for all Database Connections
    /// </summary>
    public abstract class DatabaseConnection
    {
        private string _name;

        /// <summary>
        /// Name of The Connection
        /// </summary>
        public string Name
        {
            // Trims on both set and get, so stored names never carry leading or trailing
            // whitespace. Null stays null.
            get { return _name == null ? null : _name.Trim(); }
            set { _name = value == null ? null : value.Trim(); }
        }

        /// <summary>
        /// Is this the default Database Connection
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Contrustor
        /// </summary>
        protected DatabaseConnection() { }
    }

    /// <summary>
    /// Database Connection for a web persistence session
    /// </summary>
    public class DatabaseConnectionWeb : DatabaseConnection
    {
        /// <summary>
        /// The Id of the customer to connect to
        /// </summary>
        public string CustomerId { get; set; }

        /// <summary>
        /// The port to connect to.
        /// </summary>
        public int Port { get { return 8888; } }

        /// <summary>
        /// The type of database to persist to.
        /// </summary>
        public TargetDatabase Database { get; private set; }

        /// <summary>
        /// Create Default Database Connection
        /// </summary>
        public DatabaseConnectionWeb()
        {
            Database = TargetDatabase.Main;
        }

        /// <summary>
        /// Create Database Connection
        /// </summary>
        /// <param name="name">Name of the Connecion Name</param>
        /// <param name="customerId">Id of the Customer to connect to</param>
        /// <param name="database">Database type</param>
        public DatabaseConnectionWeb(string name, string customerId, TargetDatabase database)
        {
            Name = name;
            Database = database;
            CustomerId = customerId;
        }

        /// <summary>
        /// Clone the database connection
        /// </summary>
        /// <param name="newTargetDatabase">The target database</param>
        /// <returns>The cloned database connection</returns>
        public virtual DatabaseConnectionWeb Clone(TargetDatabase newTargetDatabase)
        {
            // A shallow copy, so all other fields are shared and only the target database differs.
            DatabaseConnectionWeb clone = (DatabaseConnectionWeb)MemberwiseClone();
            clone.Database = newTargetDatabase;
            return clone;
        }

        /// <summary>
        /// Override Tostring
        /// </summary>
        /// <returns>Database Connection as string</returns>
        public override string ToString()
        {
            return CustomerId ?? "Not Configured";
        }
    }

    /// <summary>
    /// Class for Database Connections for use with Database Upgrades, Licence Editor etc
    /// </summary>
    public class DatabaseConnectionSQL : DatabaseConnection
    {
        private string _username;

        /// <summary>
        /// User Name 
        /// </summary>
        public string Username
        {
            get { return _username == null ? null : _username.Trim(); }
            set { _username = value == null ? null : value.Trim(); }
        }

        private string _password;

        /// <summary>
        /// Pasword
        /// </summary>
        public string Password
        {
            get { return _password == null ? null : _password.Trim(); }
            set { _password = value == null ? null : value.Trim(); }
        }

        private string _server;

        /// <summary>
        /// Server Name + instance
        /// </summary>
        public string Server
        {
            get { return _server == null ? null : _server.Trim(); }
            set { _server = value == null ? null : value.Trim(); }
        }

        private string _database;

        /// <summary>
        /// Name of the datbase
        /// </summary>
        public string Database
        {
            get { return _database == null ? null : _database.Trim(); }
            set { _database = value == null ? null : value.Trim(); }
        }

        /// <summary>
        /// Whether the connection is to use Windows authentication.
        /// </summary>
        public bool IsWindowsAuthentication { get; set; }

        /// <summary>
        /// Default Ctor for Serialisation
        /// </summary>
        public DatabaseConnectionSQL() { }

        /// <summary>
        /// Create Database Connnection with all information
        /// </summary>
        /// <param name="connectionName">Name of Connection</param>
        /// <param name="serverName">Server Name</param>
        /// <param name="databaseName">Database Name</param>
        /// <param name="username">Username to connect to Database</param>
        /// <param name="password">Password to connect to Database</param>
        /// <param name="isDefault">Whether default connection</param>
        public DatabaseConnectionSQL(string connectionName, string serverName, string databaseName, string username, string password, bool isDefault)
        {
            Name = connectionName;
            Server = serverName;
            Database = databaseName;
            IsDefault = isDefault;
            // When both the username and the password are null or empty, the connection switches
            // to Windows authentication and stores null credentials. If either one is given, SQL
            // authentication is used.
            if (string.IsNullOrEmpty(username) && string.IsNullOrEmpty(password))
            {
                Username = null;
                Password = null;
                IsWindowsAuthentication = true;
            }
            else
            {
                Username = username;
                Password = password;
                IsWindowsAuthentication = false;
            }
        }

        /// <summary>
        /// Create  Database Connection to use Windows Authentication the username and password are empty
        /// </summary>
        /// <param name="connectionName">Name of Connection</param>
        /// <param name="serverName">Server Name</param>
        /// <param name="databaseName">Database Name</param>
        /// <param name="isDefault">Whether default connection</param>
        public DatabaseConnectionSQL(string connectionName, string serverName, string databaseName, bool isDefault)
        {
            Name = connectionName;
            Server = serverName;
            Database = databaseName;
            Username = null;
            Password = null;
            IsDefault = isDefault;
            IsWindowsAuthentication = true;
        }

        /// <summary>
        /// Create a clone of the current connection.
        /// </summary>
        /// <returns></returns>
        public virtual DatabaseConnectionSQL Clone()
        {
            // A shallow copy. Every field is a string or a bool, so the copy does not share any
            // mutable state with the original.
            return (DatabaseConnectionSQL)MemberwiseClone();
        }
    }
}
