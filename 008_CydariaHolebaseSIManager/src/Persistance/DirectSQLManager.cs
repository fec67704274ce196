/*
 * Runs SQL against SQL Server for the persistence layer over one lazily opened SqlConnection per
 * manager, built from a DatabaseConnectionSQL. Reader, non-query and scalar calls lock on the
 * connection they use and build their command in GetCommand, which first waits for any earlier
 * reader from this manager to close. On a SqlException they reconnect and retry once, except
 * non-queries inside a transaction. Setup methods compose T-SQL with escaped names to create
 * databases, logins and database users, and TestConnection probes a server and maps its settings
 * or errors to a status. List turns SQLCriteria into SELECT queries, buffers each result in a
 * DataTable, then maps the rows to typed objects or object arrays.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Model.License;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// Holds one current connection together with its details and connection string; Dispose closes
    /// the connection, and any later use of DBConnection opens a new one.
    /// </summary>
    public class DirectSQLManager : DirectSQLManagerBase, IDisposable
    {
        /// <summary>
        /// The current connection: opened lazily by DBConnection, replaced by ConnectToDatabase,
        /// and dropped by SetConnection and Dispose.
        /// </summary>
        private SqlConnection _dataBaseConnection;
        /// <summary>
        /// Built by SetConnection from the details, and used by both ConnectToDatabase and
        /// TestConnection to open connections; it stays empty when the parameterless constructor
        /// finds no configured connection name.
        /// </summary>
        private string _databaseConnectionString;
        /// <summary>
        /// Set as the CommandTimeout of every command built in GetCommand; the unit is seconds, so
        /// commands effectively never time out on the client side.
        /// </summary>
        private int _commandTimeOut = int.MaxValue;
        private bool _logSQL;
        /// <summary>
        /// SQL-specific details behind the DatabaseConnection property; CreateDatabase clones them,
        /// and GetMasterDatabase passes them to the global configuration.
        /// </summary>
        private DatabaseConnectionSQL _connectionDetails;
        /// <summary>
        /// The last reader handed out by ExecuteReader; GetCommand will not build another command
        /// until it is closed, so callers must close each reader before their next call through
        /// this manager.
        /// </summary>
        private IDataReader _currentReader;
        /// <summary>
        /// One lock object per connection, keyed by the connection's hash code, so calls on the
        /// same connection are serialized while a transaction's connection gets a lock of its own.
        /// </summary>
        private ConcurrentDictionary<int, Object> _lockObjects = new ConcurrentDictionary<int, Object>();

        #region read only properties

        /// <summary>
        /// Gets if connected to the database
        /// </summary>
        public override bool HasConnection
        {
            // Only reports state and, unlike DBConnection, never opens a connection, so it is
            // false before first use and after Dispose.
            get { return _dataBaseConnection != null && _dataBaseConnection.State == ConnectionState.Open; }
        }

        /// <summary>
        /// Gets the database connection
        /// </summary>
        public override IDbConnection DBConnection
        {
            get
            {
                // First use opens a connection from the stored connection string; that throws if
                // the string is empty.
                if (_dataBaseConnection == null)
                {
                    ConnectToDatabase();
                }

                // A connection left Closed or Broken is replaced, while any other state, such as
                // Connecting or Executing, is returned as it is.
                if (_dataBaseConnection.State == ConnectionState.Closed || _dataBaseConnection.State == ConnectionState.Broken)
                {
                    ConnectToDatabase();
                }

                return _dataBaseConnection;
            }
        }

        /// <summary>
        /// Gets the database name
        /// </summary>
        public override string DatabaseName
        {
            get
            {
                // Reading DBConnection opens the connection when needed, so asking for the name
                // can itself connect to the server.
                return DBConnection != null ? DBConnection.Database : null;
            }
        }

        /// <summary>
        /// Gets the database connection properties
        /// </summary>
        public override DatabaseConnection DatabaseConnection
        {
            get
            {
                // Null when the parameterless constructor found no configured connection name.
                return _connectionDetails;
            }
        }

        #endregion

        #region setup 

        /// <summary>
        /// Creates a new direct sql manager
        /// </summary>
        public DirectSQLManager()
        {
            // With no configured connection name nothing is set, so the first command later fails
            // in ConnectToDatabase on the empty connection string.
            if (!string.IsNullOrWhiteSpace(Cydaria.HolebaseSI.Manager.IOC.ServiceLocator.DatabaseConnectionName))
            {
                DatabaseConnection connetion = Cydaria.HolebaseSI.Manager.IOC.ServiceLocator.Manager.DatabaseConnection.GetDatabaseConnection(Cydaria.HolebaseSI.Manager.IOC.ServiceLocator.DatabaseConnectionName);
                SetConnection(connetion);
            }
        }

        /// <summary>
        /// Creates a new directSQL manager using the connection details
        /// </summary>
        /// <param name="connectionDetails"></param>
        public DirectSQLManager(DatabaseConnection connectionDetails)
        {
            SetConnection(connectionDetails);
        }

        private void SetConnection(DatabaseConnection connectionDetails)
        {
            // Only SQL Server details are accepted; any other DatabaseConnection type raises a
            // persistence exception.
            if (connectionDetails is DatabaseConnectionSQL)
            {
                _connectionDetails = connectionDetails as DatabaseConnectionSQL;
                _databaseConnectionString = BuildConnectionString(_connectionDetails);

                // An existing connection was opened with the old string, so it is closed and
                // dropped; the next DBConnection access opens one with the new details.
                if (_dataBaseConnection != null)
                {
                    if (_dataBaseConnection.State == ConnectionState.Open)
                    {
                        _dataBaseConnection.Close();
                    }

                    _dataBaseConnection = null;
                }
            }
            else
            {
                throw new HBPersistanceException(connectionDetails.GetType().ToString() + " is incorrect type for Socket Manager");
            }
        }

        /// <summary>
        /// Gets a database connection to the master database
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public override DirectSQLManager GetMasterDatabase(string username = null, string password = null)
        {
            // Master-database details derived from this manager's details; they are adjusted below
            // and then belong to the new manager.
            DatabaseConnectionSQL masterConnection = IOC.ServiceLocator.GlobalConfiguration.GetMasterConnectionString(_connectionDetails);

            // Credentials change only when both are given: both empty selects Windows
            // authentication and anything else selects SQL authentication. If either one is null,
            // the master details keep their own credentials.
            if (username != null && password != null)
            {
                if (username == string.Empty && password == string.Empty)
                {
                    masterConnection.Username = string.Empty;
                    masterConnection.Password = string.Empty;
                    masterConnection.IsWindowsAuthentication = true;
                }
                else
                {
                    masterConnection.Username = username;
                    masterConnection.Password = password;
                    masterConnection.IsWindowsAuthentication = false;
                }
            }

            // A separate manager with its own connection, which the caller has to dispose.
            return new DirectSQLManager(masterConnection);
        }

        #endregion

        #region interface

        /// <summary>
        /// Executes a SQL bulk copy
        /// </summary>
        /// <param name="directSqlBulkCopy"></param>
        /// <param name="transaction"></param>
        public override void ExecuteBulkCopy(DirectSqlBulkCopy directSqlBulkCopy, IDbTransaction transaction)
        {
            // The bulk copy has to run on the transaction's connection and inside the transaction,
            // so anything that is not a SqlTransaction, null included, is rejected before any lock
            // is taken.
            if (!(transaction is SqlTransaction))
            {
                throw new HBPersistanceException("Transaction must be a SqlTransaction when calling ExecuteBulkCopy from the sql server DirectSQLManager");
            }

            lock (GetConnectionLockObject(transaction))
            {
                SqlTransaction sqltransaction = transaction as SqlTransaction;

                // KeepIdentity writes the source identity values instead of letting the server
                // generate new ones, and KeepNulls writes nulls instead of column defaults.
                using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(sqltransaction.Connection, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.KeepNulls, sqltransaction))
                {
                    sqlBulkCopy.BatchSize = directSqlBulkCopy.BatchSize;
                    sqlBulkCopy.BulkCopyTimeout = directSqlBulkCopy.BulkCopyTimeout;
                    sqlBulkCopy.DestinationTableName = directSqlBulkCopy.TableName;
                    sqlBulkCopy.NotifyAfter = directSqlBulkCopy.NotifyAfter;

                    // Mappings are added in order; with none, SqlBulkCopy maps columns by
                    // position.
                    foreach (SqlBulkCopyColumnMapping columnMapping in directSqlBulkCopy.ColumnMappings)
                    {
                        sqlBulkCopy.ColumnMappings.Add(columnMapping);
                    }
                    if (directSqlBulkCopy.SqlRowsCopiedEventHandler != null)
                    {
                        // The handler is raised every NotifyAfter rows; with NotifyAfter at zero
                        // it is not raised.
                        sqlBulkCopy.SqlRowsCopied += directSqlBulkCopy.SqlRowsCopiedEventHandler;
                    }

                    // Streams every row from the supplied reader; the reader is not closed here,
                    // so its owner has to close it.
                    sqlBulkCopy.WriteToServer(directSqlBulkCopy.IDataReader);
                }
            }
        }

        /// <summary>
        /// Execute a reader returning a IDataReader
        /// </summary>
        /// <param name="query"></param>
        /// <param name="commandBehaviour"></param>
        /// <returns></returns>
        public override IDataReader ExecuteReader(DirectSQLQuery query, CommandBehavior? commandBehaviour)
        {
            // Locking on the connection that will run the command keeps two threads from issuing
            // commands on one connection at once; without a transaction, getting the lock can
            // itself open the connection.
            lock (GetConnectionLockObject(query.Transaction))
            {
                try
                {
                    // Kept so that GetCommand can wait for this reader to close before the next
                    // command.
                    _currentReader = ExecuteReaderInternal(query, commandBehaviour);
                    return _currentReader;
                }
                catch (SqlException)
                {
                    //an invalid session sql exception can occur due to problems with transactions causing the connection to become broken
                    //if we get an error reconnect to the database and try again.
                    // A command without a transaction reaches the server only when no transaction
                    // or reader holds the connection, so the old connection is closed first.
                    if (query.Transaction == null)
                    {
                        _dataBaseConnection.Close();
                    }
                    // ConnectToDatabase replaces the manager's connection, but a command in a
                    // transaction still runs on the transaction's connection; if the single retry
                    // fails, its exception reaches the caller.
                    ConnectToDatabase();
                    _currentReader = ExecuteReaderInternal(query, commandBehaviour);
                    return _currentReader;
                }
                catch (InvalidOperationException)
                {
                    // An InvalidOperationException, for example from a connection that is not
                    // open, gets the same single retry, but the old connection is not closed
                    // first.
                    ConnectToDatabase();
                    _currentReader = ExecuteReaderInternal(query, commandBehaviour);
                    return _currentReader;
                }
            }
        }

        /// <summary>
        /// Executes a non query returning the number of rows effected
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override int ExecuteNonQuery(DirectSQLQuery query)
        {
            lock (GetConnectionLockObject(query.Transaction))
            {
                try
                {
                    return ExecuteNonQueryInternal(query);
                }
                catch (SqlException sqlEx)
                {
                    // Inside a transaction there is no retry, and the exception goes to the
                    // caller, who owns the transaction.
                    if (query.Transaction != null)
                    {
                        throw sqlEx;
                    }
                    else
                    {
                        //an invalid session sql exception can occur due to problems with transactions causing the connection to become broken
                        //if we get an error reconnect to the database and try again.
                        // No transaction or reader holds the old connection here, so it is closed first.
                        _dataBaseConnection.Close();
                        ConnectToDatabase();
                        // If this second attempt fails, its exception reaches the caller.
                        return ExecuteNonQueryInternal(query);
                    }
                }
            }
        }

        /// <summary>
        /// Executes a list of queriues returning the nunber of rows effected
        /// </summary>
        /// <param name="queries"></param>
        /// <returns></returns>
        protected override int ExecuteNonQueries(DirectSQLQuery[] queries)
        {
            // Each query runs through ExecuteNonQuery separately, with its own lock and retry, and
            // the counts are summed; for example, updates touching 3 and 2 rows return 5. An empty
            // array returns 0, and a failure part way through leaves the earlier statements
            // executed unless the caller rolls back a transaction they share.
            int rowsEffected = 0;

            foreach (DirectSQLQuery query in queries)
            {
                rowsEffected += ExecuteNonQuery(query);
            }

            return rowsEffected;
        }

        /// <summary>
        /// Executes a scalar query returning the first column in the first row
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override object ExecuteScalar(DirectSQLQuery query)
        {
            lock (GetConnectionLockObject(query.Transaction))
            {
                try
                {
                    return ExecuteScalarInternal(query);
                }
                catch (SqlException)
                {
                    //an invalid session sql exception can occur due to problems with transactions causing the connection to become broken
                    //if we get an error reconnect to the database and try again.
                    // A command without a transaction reaches the server only when no transaction
                    // or reader holds the connection, so the old connection is closed first.
                    if (query.Transaction == null)
                    {
                        _dataBaseConnection.Close();
                    }
                    ConnectToDatabase();
                    // If this second attempt fails, its exception reaches the caller.
                    return ExecuteScalarInternal(query);
                }
            }
        }

        /// <summary>
        /// Creates a new database
        /// </summary>
        /// <param name="databaseName"></param>
        public override void CreateDatabase(string databaseName)
        {
            // The name is logged before it is checked, so a null name still produces a log line
            // before the exception.
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Information("Create Database : " + databaseName);

            if (string.IsNullOrEmpty(databaseName))
            {
                throw new HBPersistanceException("Null database name passed to CreateDatabase");
            }

            try
            {
                // An existing database is left untouched and only logged.
                if (!DatabaseExists(databaseName))
                {
                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Information("Creating database : " + databaseName);

                    // A directory ending in a backslash, or null when both lookups fail; the file
                    // names below are this directory followed by the database name.
                    string defaultDataDirectory = GetSQLDataDirectory();

                    // quotedName goes inside [...] and literalName inside N'...', so the name
                    // a]b'c becomes a]]b'c in brackets and a]b''c in quotes.
                    string quotedName = EscapeIdentifier(databaseName);
                    string literalName = EscapeLiteral(databaseName);

                    // Creates the data and log files in the data directory, so the directory
                    // C:\Data\ and the name Sites give C:\Data\Sites.mdf and
                    // C:\Data\Sites_log.ldf; full-text is enabled for the new database only when
                    // the server reports it installed.
                    string sql1 = @"

                        CREATE DATABASE [" + quotedName + @"] ON  PRIMARY 
                        ( NAME = N'" + literalName + "', FILENAME = N'" + EscapeLiteral(defaultDataDirectory + databaseName) + @".mdf' , SIZE = 150MB , MAXSIZE = UNLIMITED, FILEGROWTH = 10% )
                         LOG ON 
                        ( NAME = N'" + literalName + "_log', FILENAME = N'" + EscapeLiteral(defaultDataDirectory + databaseName) + @"_log.ldf' , SIZE = 10MB , MAXSIZE = 2048GB , FILEGROWTH = 10%)                        

                        IF (1 = FULLTEXTSERVICEPROPERTY('IsFullTextInstalled'))
                        begin
                        EXEC [" + quotedName + @"].[dbo].[sp_fulltext_database] @action = 'enable'
                        end

                    ";

                    // Runs on this manager's own connection, not on one to the new database; the
                    // settings batch is sent separately, once the database exists.
                    ExecuteNonQuery(sql1);

                    // ALLOW_SNAPSHOT_ISOLATION ON and READ_COMMITTED_SNAPSHOT ON are the two
                    // settings that TestConnection requires of databases other than master, so
                    // without them the verification below fails unless IsSteamPowered is set.
                    string sql2 = @"

                        ALTER DATABASE [" + quotedName + @"] SET ANSI_NULL_DEFAULT OFF 

                        ALTER DATABASE [" + quotedName + @"] SET ANSI_NULLS OFF 

                        ALTER DATABASE [" + quotedName + @"] SET ANSI_PADDING OFF 

                        ALTER DATABASE [" + quotedName + @"] SET ANSI_WARNINGS OFF 

                        ALTER DATABASE [" + quotedName + @"] SET ARITHABORT OFF 

                        ALTER DATABASE [" + quotedName + @"] SET AUTO_CLOSE OFF 

                        ALTER DATABASE [" + quotedName + @"] SET AUTO_CREATE_STATISTICS ON 

                        ALTER DATABASE [" + quotedName + @"] SET AUTO_SHRINK OFF 

                        ALTER DATABASE [" + quotedName + @"] SET AUTO_UPDATE_STATISTICS ON 

                        ALTER DATABASE [" + quotedName + @"] SET CURSOR_CLOSE_ON_COMMIT OFF 

                        ALTER DATABASE [" + quotedName + @"] SET CURSOR_DEFAULT  GLOBAL 

                        ALTER DATABASE [" + quotedName + @"] SET CONCAT_NULL_YIELDS_NULL OFF 

                        ALTER DATABASE [" + quotedName + @"] SET NUMERIC_ROUNDABORT OFF 

                        ALTER DATABASE [" + quotedName + @"] SET QUOTED_IDENTIFIER OFF 

                        ALTER DATABASE [" + quotedName + @"] SET RECURSIVE_TRIGGERS OFF 

                        ALTER DATABASE [" + quotedName + @"] SET  DISABLE_BROKER 

                        ALTER DATABASE [" + quotedName + @"] SET AUTO_UPDATE_STATISTICS_ASYNC OFF 

                        ALTER DATABASE [" + quotedName + @"] SET DATE_CORRELATION_OPTIMIZATION OFF 

                        ALTER DATABASE [" + quotedName + @"] SET TRUSTWORTHY OFF 

                        ALTER DATABASE [" + quotedName + @"] SET ALLOW_SNAPSHOT_ISOLATION ON 

                        ALTER DATABASE [" + quotedName + @"] SET PARAMETERIZATION SIMPLE 

                        ALTER DATABASE [" + quotedName + @"] SET READ_COMMITTED_SNAPSHOT ON 

                        ALTER DATABASE [" + quotedName + @"] SET HONOR_BROKER_PRIORITY OFF 

                        ALTER DATABASE [" + quotedName + @"] SET RECOVERY SIMPLE 

                        ALTER DATABASE [" + quotedName + @"] SET  MULTI_USER 

                        ALTER DATABASE [" + quotedName + @"] SET PAGE_VERIFY CHECKSUM  

                        ALTER DATABASE [" + quotedName + @"] SET DB_CHAINING OFF 


                ";

                    ExecuteNonQuery(sql2);

                    // Verification connects with a copy of this manager's details pointed at the
                    // new database, which leaves _connectionDetails unchanged.
                    int attempt = 1;

                    DatabaseConnectionSQL conn = _connectionDetails.Clone();
                    conn.Database = databaseName;

                    DirectSQLManager sqlManager = new DirectSQLManager(conn);
                    DatabaseConnectionStatusDetails databaseConnectionStatus = sqlManager.TestConnection();

                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Information("Testing db connection after creation. Status : " + databaseConnectionStatus.Status + " : " + databaseConnectionStatus.Message, System.Array.Empty<object>());

                    // Allows up to three retries with waits of 1, 2 and 3 seconds, so at most four
                    // tests and 6 seconds of sleep in all; the attempt number logged after each
                    // retry is 2, 3 or 4.
                    while (attempt <= 3 && databaseConnectionStatus.Status != DatabaseConnectionStatus.Ok)
                    {
                        Thread.Sleep(1000 * attempt);
                        attempt++;

                        databaseConnectionStatus = sqlManager.TestConnection();

                        Cydaria.HolebaseSI.Manager.Common.Logging.Log.Information("Testing db connection after creation. Attempt : " + attempt  + " Status : " + databaseConnectionStatus.Status + " : " + databaseConnectionStatus.Message, System.Array.Empty<object>());
                    }

                    // Every non-Ok status ends here, not only a missing database; the exception is
                    // caught below, logged a second time and rethrown.
                    if (databaseConnectionStatus.Status != DatabaseConnectionStatus.Ok)
                    {
                        Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Database created, but still reporting as missing. Status : " + databaseConnectionStatus.Status.ToString(), System.Array.Empty<object>());
                        throw new Common.Exceptions.HBBaseException("Database created, but still reporting as missing");
                    }
                }
                else
                {
                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Information("Not Creating database : " + databaseName + ", as database already exists", System.Array.Empty<object>());
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the verification exception above, is logged with the
                // database name and rethrown to the caller.
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Error occured creating database. Database name : " + databaseName, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Creates a new SQL Server user with access to the selected database
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public override void CreateDatabaseUser(string databaseName, string username, string password)
        {
            // Each of the three values must be non-empty; an empty string fails the same way as
            // null.
            if (string.IsNullOrEmpty(databaseName))
            {
                throw new HBPersistanceException("Null database name passed to CreateDatabaseUser");
            }

            if (string.IsNullOrEmpty(username))
            {
                throw new HBPersistanceException("Null username name passed to CreateDatabaseUser");
            }

            if (string.IsNullOrEmpty(password))
            {
                throw new HBPersistanceException("Null password name passed to CreateDatabaseUser");
            }

            try
            {
                // A login that already exists is left as it is, password included; only a new
                // login is created.
                if (!DatabaseUserExists(username))
                {
                    // The login gets the password with expiration and policy checks turned off and
                    // master as its default database, and it is mapped to no database here, which
                    // is LinkUserToDatabase's job. Names are escaped for brackets and the password
                    // for quotes.
                    string sql = @"

                        CREATE LOGIN [" + EscapeIdentifier(username) + "] WITH PASSWORD='" + EscapeLiteral(password) + @"', 
                        DEFAULT_DATABASE=[master], 
                        CHECK_EXPIRATION=OFF, CHECK_POLICY=OFF;

                        ALTER LOGIN [" + EscapeIdentifier(username) + "] WITH PASSWORD='" + EscapeLiteral(password) + @"';
                        
                    ";

                    ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Error occured creating database user. Database name : " + databaseName + ", Username : " + username, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Assoiates a database user with a database
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="username"></param>
        public override void LinkUserToDatabase(string databaseName, string username)
        {
            if (string.IsNullOrEmpty(databaseName))
            {
                throw new HBPersistanceException("Null database name passed to CreateDatabaseUser");
            }

            if (string.IsNullOrEmpty(username))
            {
                throw new HBPersistanceException("Null username name passed to CreateDatabaseUser");
            }

            try
            {
                // USE switches the session's current database, and that choice stays on this
                // manager's connection after the batch, so later commands through it run in
                // databaseName. The user is created for the login with schema dbo and added to
                // db_owner only when no user of that name exists; TestConnection checks for
                // exactly db_owner membership and the dbo default schema.
                string sql = @"
                      
                    USE [" + EscapeIdentifier(databaseName) + @"];

                    IF NOT EXISTS (select * from sys.sysusers where name = '" + EscapeLiteral(username) + @"')
				    BEGIN

                        CREATE USER [" + EscapeIdentifier(username) + @"] FOR LOGIN [" + EscapeIdentifier(username) + @"] WITH DEFAULT_SCHEMA=[dbo];
                        EXEC sp_addrolemember N'db_owner', N'" + EscapeLiteral(username) + @"';

                    END
                ";

                ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // Unlike CreateDatabase and CreateDatabaseUser, this method only logs errors, and
                // the caller gets no exception.
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Error occured linking user to database. Database name : " + databaseName + ", Username : " + username, ex);
            }
        }     

        /// <summary>
        /// Builds a connection string to use with direct sql manager
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="serverName"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string BuildConnectionString(string databaseName, string serverName, string username, string password)
        {
            string connectionString = string.Empty;

            // A null or empty username selects Windows authentication and ignores the password;
            // otherwise SQL credentials are written. Every value is trimmed, so a null database or
            // server name throws. For example, ("Sites", " host\inst ", null, null) gives
            // Trusted_Connection=True;Initial Catalog=Sites;Data Source=host\inst;...
            if(string.IsNullOrEmpty(username))
            {
                connectionString = string.Format("Trusted_Connection=True;Initial Catalog={0};Data Source={1};Type System Version=SQL Server 2012;", databaseName.Trim(), serverName.Trim());
            }
            else
            {
                connectionString = string.Format("User Id={0};password={1};Initial Catalog={2};Data Source={3};Type System Version=SQL Server 2012;", username.Trim(), password.Trim(), databaseName.Trim(), serverName.Trim());
            }

            return connectionString;
        }

        /// <summary>
        /// Tests the current database connection
        /// </summary>
        /// <returns></returns>
        public override DatabaseConnectionStatusDetails TestConnection()
        {
            // Opens a connection of its own from the connection string, separate from the
            // manager's connection, reads server and database settings, and returns a status;
            // every failure becomes a status rather than an exception.
            DatabaseConnectionStatusDetails result = null;

            try
            {
                int dbOwner = 0;
                int snapshotIsolation = 0;
                bool isReadCommittedSnapshotOn = false;
                // This open is where an unreachable server, a missing database or a failed login
                // shows up, and each of them lands in the SqlException branch below.
                SqlConnection conn = new SqlConnection(_databaseConnectionString);
                conn.Open();
                string sqlVersion = null;

                SqlCommand cmd = conn.CreateCommand();
                string sql = @"
                    SELECT 
                        SERVERPROPERTY('productversion') as verionNo, 
                        SERVERPROPERTY('productlevel') as servicePack, 
                        SERVERPROPERTY('edition') as edition, 
                        Convert(int,IS_MEMBER('DB_OWNER')) as IsDBOwner,
                        (SELECT snapshot_isolation_state FROM sys.databases WHERE name = @dbName) as snapshot_isolation_state,
                        (SELECT is_read_committed_snapshot_on FROM sys.databases WHERE name = @dbName) as is_read_committed_snapshot_on
                    ";

                cmd.CommandText = sql;
                // DatabaseName reads the manager's own connection, so this line opens that
                // connection too; if that open fails, the persistence exception lands in the
                // general catch as UnknownError.
                cmd.Parameters.Add(new SqlParameter("@dbName", DatabaseName));
                IDataReader reader = cmd.ExecuteReader();

                // One row is expected; with none, sqlVersion stays null and the version check
                // below reports that the version could not be determined.
                if (reader.Read())
                {
                    sqlVersion = reader["verionNo"].ToString();
                    dbOwner = reader.GetInt32(3);
                    // The snapshot isolation state comes back as a byte, and zero is treated as
                    // invalid below.
                    snapshotIsolation = Convert.ToInt32(reader.GetByte(4));
                    isReadCommittedSnapshotOn = reader.GetBoolean(5);
                }

                reader.Close();

                // Each check that follows overwrites result, so the last failing one wins: a
                // version problem beats the db_owner check, which beats snapshot isolation, which
                // beats read committed snapshot. Both snapshot checks are skipped for master and
                // when IsSteamPowered is set.
                if (!IOC.ServiceLocator.IsSteamPowered && !isReadCommittedSnapshotOn && !DatabaseName.Equals("master", StringComparison.OrdinalIgnoreCase))
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.InvalidReadCommittedSnapshot, "The SQL Server database does not have is_read_committed_snapshot_on enabled");
                }

                if (!IOC.ServiceLocator.IsSteamPowered && snapshotIsolation == 0 && !DatabaseName.Equals("master", StringComparison.OrdinalIgnoreCase))
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.InvalidSnapshotIsolation, "The SQL Server database does not have snapshot_isolation_state enabled");
                }

                if (dbOwner == 0)
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.NotDBOwner, "The SQL Server database does not have snapshot_isolation_state enabled");
                }

                if (sqlVersion == null)
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.IncorrectSQLVersion, "Server found, but unable to determine the version number");
                }
                else
                {
                    // The version splits on dots, so 11.0.2100.60 gives 11, 0 and 2100; with fewer
                    // than three parts the indexing throws and the general catch reports
                    // UnknownError.
                    string[] versionBreakDown = sqlVersion.Split('.');
                    int majorVersion = Convert.ToInt32(versionBreakDown[0]);
                    int minorVersion = Convert.ToInt32(versionBreakDown[1]);
                    // Accepted majors run from 10 to 14, where 10 also needs a minor of at least
                    // 50, and 11 needs a minor below 50 and a third part of at least 3000. So
                    // 10.50.1600 passes, 10.0.5500 fails, 11.0.2100 asks for a service pack and
                    // 11.0.3000 passes.
                    int servicePackNumber = Convert.ToInt32(versionBreakDown[2]);

                    //supported (10 = 2008, 11 = 2012, 12 = 2014, 13 = 2016)
                    if (majorVersion < 10 || majorVersion > 14)
                    {
                        result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.IncorrectSQLVersion, "Server found, but the version of SQL Server is not supported");
                    }
                    else if (majorVersion == 10 && minorVersion < 50)
                    {
                        result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.IncorrectSQLVersion, "Server found, but the version of SQL Server is not supported");
                    }
                    else if (majorVersion == 11 && minorVersion >= 50)
                    {
                        result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.IncorrectSQLVersion, "Server found, but the version of SQL Server is not supported");

                    }
                    else if (majorVersion == 11 && servicePackNumber < 3000)
                    {
                        result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.IncorrectSQLVersion, "Server found, but SQL Server requires a service pack to be applied before it is compatible");
                    }
                }

                // The schema query runs only when every earlier check passed; a default schema
                // other than dbo fails the test.
                if (result == null)
                {
                    cmd.CommandText = "SELECT SCHEMA_NAME()";

                    if (cmd.ExecuteScalar().ToString() != "dbo")
                    {
                        result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.IncorrectSchema, "The SQL Server user account default schema is not set to DBO");
                    }
                }

                if (result == null)
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.Ok);
                }

                conn.Close();
            }
            catch (SqlException sqlEx)
            {
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Test connection failed.", sqlEx);

                List<int> errorNumbers = new List<int>();

                // Every error number is collected, and any message containing the text error: 28
                // adds 28 as well, so the protocol case is found from the message even when the
                // error number differs.
                foreach (SqlError err in sqlEx.Errors)
                {
                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Test connection failed. Error code : " + err.Number + ", Message : " + err.Message);
                    errorNumbers.Add(err.Number);

                    if (err.Message.Contains("error: 28"))
                    {
                        errorNumbers.Add(28);
                    }
                }

                // The branches are checked in order and the first match wins, so a protocol error
                // outranks every other code in the same exception.
                if (errorNumbers.Contains(28)) //error: 2874 - VS Not found. bit part of sql error for tcp/ip disabled
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.ProtocolDisabled, "Server found, but TCP/IP protocol is disabled,Please use the 'SQL Server Configuration Manager' on the SQL Server to enable this");
                }
                else if (errorNumbers.Contains(1326)) //error: 2 - SqlException: A connection was successfully established with the server, but then an error occurred during the login process. (provider: SQL Network Interfaces, error: 26 - Error Locating Server/Instance specified).
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.MissingInstanceName, "Server found, but no default SQL instance. Please specifiy a SQL instance name eg: server\\instance");
                }
                else if (errorNumbers.Contains(-1) || errorNumbers.Contains(2) || errorNumbers.Contains(53)) //TCP Provider, error: 0 - No such host is known -1 | TCP Provider, error: 2 - The network path was not found 2|Named Pipes Provider, error: 53 - Could not open a connection to SQL Server [53]. 53
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.ServerNotFound, "Could not find database server.");
                }
                else if (errorNumbers.Contains(4060)) //SQL server reachable - database not found
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.DatabaseNotFound, "Successfully connected to database server, but could not find the database.");
                }
                else if (errorNumbers.Contains(18452) || errorNumbers.Contains(18456)) // Log in failed 18452=windows,18456=sql server username/passwords
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.IncorrectUsernamePassword, "Database username or password is incorrect.");
                }
                else if (errorNumbers.Contains(-2)) // Log in failed -2=timeout
                {
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.Timeout, "Timeout occurred connecting to database.");
                }
                else
                {
                    // Numbers that match no branch report the exception message in the status.
                    result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.UnknownError, "Unkown error connecting to database : " + sqlEx.Message);
                }
            }
            catch (Exception ex)
            {
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Test connection failed, non sql exception", ex);
                // Failures that are not SQL errors, such as a version that cannot be parsed or a
                // failure opening the manager's own connection, also become UnknownError.
                result = new DatabaseConnectionStatusDetails(DatabaseConnectionStatus.UnknownError, "Unkown error connecting to database : " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Begins a transaction on the manager's current connection. Passing it as a query's
        /// Transaction makes GetCommand build commands on that connection and enlist them, and
        /// makes the lock and retry code treat the query as transactional.
        /// </summary>
        public IDbTransaction GetTransaction()
        {
            try
            {
                // Goes through DBConnection, so the connection is opened when it does not exist
                // yet.
                return DBConnection.BeginTransaction();
            }
            catch (SqlException)
            {
                //an invalid session sql exception can occur due to problems with transactions causing the connection to become broken
                //if we get an error reconnect to the database and try again.
                // A pending transaction or open reader would have failed otherwise, so the old
                // connection is closed first.
                _dataBaseConnection.Close();
                ConnectToDatabase();
                // If this second attempt fails, its exception reaches the caller.
                return _dataBaseConnection.BeginTransaction();
            }
        }

        /// <summary>
        /// Dispose the current connection
        /// </summary>
        public override void Dispose()
        {
            // Only closes the current connection; a later DBConnection access opens a new one, so
            // the manager stays usable after Dispose.
            if (_dataBaseConnection != null)
            {
                _dataBaseConnection.Close();
                _dataBaseConnection = null;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Returns a database command for the given SQL Query.
        /// </summary>
        /// <param name="query">The SQL Query to construct a command for.</param>
        /// <returns>The constructed database command.</returns>
        private IDbCommand GetCommand(DirectSQLQuery query)
        {
            // Polls the last reader from ExecuteReader every 50 ms, and a new command is built
            // only once that reader is closed or absent. The wait runs inside the caller's lock,
            // so other callers on that connection wait as well.
            int count = 0;

            while (_currentReader != null && !_currentReader.IsClosed) // limit the while loop to be 1 minute, if the reader has not been released, something not right
            {
                count++;
                Thread.Sleep(50);

                if (count > 1200)
                {
                    throw new HBPersistanceException("Direct SQL Reader has been left open");
                }
            }

            IDbCommand command = null;

            // Without a transaction the command uses the manager's connection, which may open or
            // replace it; with one, it uses the connection the transaction was started on.
            if (query.Transaction == null)
            {
                command = DBConnection.CreateCommand();
            }
            else
            {
                command = query.Transaction.Connection.CreateCommand();
            }

            command = AddParametersToCommand(command, query);
            command.CommandTimeout = _commandTimeOut;
            command.CommandText = query.Sql;

            // Enlisting is required, because SqlClient refuses to run a command on a connection
            // with a pending transaction unless the command's Transaction is set.
            if (query.Transaction != null)
            {
                command.Transaction = query.Transaction;
            }

            return command;
        }

        /// <summary>
        /// Connect to the database
        /// </summary>
        public override void ConnectToDatabase()
        {
            // The string is empty when the parameterless constructor found no configured
            // connection name.
            if (string.IsNullOrEmpty(_databaseConnectionString))
            {
                IOC.ServiceLocator.GlobalLogger.LogError("Database connection string not is provided");
                throw new Cydaria.HolebaseSI.Manager.Common.Exceptions.HBPersistanceException("Database connection string not is provided");
            }

            try
            {
                // Connections for the three listed product codes are not logged; every other
                // product logs the database and user name.
                if (IOC.ServiceLocator.ProductCode != ProductCode.HolebaseMobileLocalAccess && 
                IOC.ServiceLocator.ProductCode != ProductCode.HolebaseMobileToolboxAccess && 
                IOC.ServiceLocator.ProductCode != ProductCode.HolebaseMobileSmartPhoneAccess)
                {
                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Information("Direct SQL Manager Connecting To Database : " + _connectionDetails.Database + " as user : " + _connectionDetails.Username, System.Array.Empty<object>());
                }

                // The connection is replaced without closing the previous one, which a transaction
                // may still be using; the retries close it first where none can be.
                _dataBaseConnection = new SqlConnection(_databaseConnectionString);
                // After a failed Open the field holds an unopened connection in the Closed state,
                // so the next DBConnection access tries again.
                _dataBaseConnection.Open();
            }
            catch (SqlException ex)
            {
                // The connection string is passed through CryptoManager.Encrypt before it is
                // logged, and the SqlException is wrapped in a persistence exception.
                IOC.ServiceLocator.GlobalLogger.LogError("Unable to connect to database using connection string : " + Common.CryptoManager.Encrypt(_databaseConnectionString), ex);
                throw new Cydaria.HolebaseSI.Manager.Common.Exceptions.HBPersistanceException("Unable to connect to database using the selected connection string ", ex);
            }
            catch (Exception ex)
            {
                IOC.ServiceLocator.GlobalLogger.LogError("Unknown error connecting to database using connection string : " + Common.CryptoManager.Encrypt(_databaseConnectionString), ex);
                // Other exceptions are logged and rethrown unchanged.
                throw ex;
            }
        }

        /// <summary>
        /// Gets the default data directory for the sql server instance
        /// </summary>
        /// <returns></returns>
        private string GetSQLDataDirectory()
        {
            // Reads the instance's DefaultData registry value; because of ISNULL and the appended
            // backslash, an unset value comes back as a lone backslash, which is the case checked
            // below.
            string sql = @"
                    declare @SmoDefaultFile nvarchar(512)

                    exec master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', 
                     N'Software\Microsoft\MSSQLServer\MSSQLServer', N'DefaultData', 
                      @SmoDefaultFile OUTPUT

                    select ISNULL(@SmoDefaultFile,N'') + '\' AS [DefaultFile]

                ";

            string defaultSQLDataDirectory = null;

            try
            {
                // Runs on the manager's own connection; an error is logged and treated as having
                // no result.
                object scalarResult = ExecuteScalar(sql);

                if (scalarResult == null)
                {
                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unable to find default sql server data directory. Null returned : " + sql);
                }
                else
                {
                    defaultSQLDataDirectory = scalarResult.ToString();
                }
            }
            catch (Exception ex1)
            {
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unknown error getting sql server data directory", ex1);
            }

            // Null, or a lone backslash, falls back to the master database's directory.
            if (defaultSQLDataDirectory == null || (defaultSQLDataDirectory != null && defaultSQLDataDirectory == "\\"))
            {
                defaultSQLDataDirectory = GetMasterDBDataDirectory();
            }

            return defaultSQLDataDirectory;
        }

        /// <summary>
        /// Gers the SQL Server master database data directory (IF the default location has not been set)
        /// </summary>
        /// <returns></returns>
        private string GetMasterDBDataDirectory()
        {
            // Takes the path of master's primary data file up to where master.mdf starts, matching
            // without regard to case, so C:\Data\MASTER.MDF gives C:\Data\ with its trailing
            // backslash, ready to join to a file name.
            string sql = @"

                  SELECT SUBSTRING(physical_name, 1, CHARINDEX(N'master.mdf', LOWER(physical_name)) - 1)
                  FROM master.sys.master_files
                  WHERE database_id = 1 AND file_id = 1

                ";


            string dbFilesLocation = null;

            try
            {
                object scalarResult = ExecuteScalar(sql);

                if (scalarResult == null)
                {
                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unable to find default sql server data directory. Null returned : " + sql);
                }
                else
                {
                    dbFilesLocation = scalarResult.ToString();
                }
            }
            catch (Exception ex1)
            {
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unknown error getting sql server data directory", ex1);
            }

            // Null when the query fails or returns nothing; CreateDatabase then builds the file
            // names from the database name alone.
            return dbFilesLocation;
        }

        /// <summary>
        /// Executes the reader internal.
        /// </summary>
        /// <param name="query">Query.</param>
        /// <returns>An IDataReader</returns>
        private IDataReader ExecuteReaderInternal(DirectSQLQuery query)
        {
            // A null behaviour means a plain ExecuteReader with the default behaviour.
            return ExecuteReaderInternal(query, null);
        }

        /// <summary>
        /// Executes the reader internal.
        /// </summary>
        /// <param name="query">Query.</param>
        /// <returns>An IDataReader</returns>
        private IDataReader ExecuteReaderInternal(DirectSQLQuery query, CommandBehavior? commandBehaviour)
        {
            try
            {
                // A null query or empty SQL is rejected before any command is built.
                if (query == null || string.IsNullOrEmpty(query.Sql))
                {
                    throw new HBPersistanceException("Null sql passed to ExecuteReader");
                }

                if (_logSQL)
                {
                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Debug(query.Sql);
                }

                IDbCommand cmd = GetCommand(query);

                // A behaviour such as CloseConnection is passed through as given.
                if (commandBehaviour.HasValue)
                {
                    return cmd.ExecuteReader(commandBehaviour.Value);
                }
                else
                {
                    return cmd.ExecuteReader();
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged with its SQL and rethrown with its type unchanged, which
                // is what lets ExecuteReader's SqlException and InvalidOperationException retries
                // see it.
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unkown error running ExecuteReader. SQL : " + query.Sql, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Executes a non query statment on the database
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        private int ExecuteNonQueryInternal(DirectSQLQuery query)
        {
            if (query == null || string.IsNullOrEmpty(query.Sql))
            {
                throw new HBPersistanceException("Null sql passed to ExecuteNonQuery");
            }

            try
            {
                if (_logSQL)
                {
                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Debug(query.Sql);
                }

                // GetCommand may wait for an open reader, or open the connection, before the
                // statement runs.
                return GetCommand(query).ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unkown error running ExecuteNonQuery. SQL : " + query.Sql, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Execute a scalar query
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        private object ExecuteScalarInternal(DirectSQLQuery query)
        {
            if (query == null || string.IsNullOrEmpty(query.Sql))
            {
                throw new HBPersistanceException("Null sql passed to Execute scalar");
            }

            try
            {
                if (_logSQL)
                {
                    Cydaria.HolebaseSI.Manager.Common.Logging.Log.Debug(query.Sql);
                }

                // Returns the first column of the first row: null when there are no rows, and
                // DBNull when that value is NULL.
                return GetCommand(query).ExecuteScalar();
            }
            catch (SqlException ex)
            {
                // Only a SqlException is logged and rethrown here; any other exception reaches the
                // caller unlogged, and ExecuteScalar retries SqlExceptions only.
                Cydaria.HolebaseSI.Manager.Common.Logging.Log.Error("Unkown error running execute scalar. SQL : " + query.Sql, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gets the corrrect lock object based on the current connection (ie the master or datase)
        /// </summary>
        private object GetConnectionLockObject(IDbTransaction transaction)
        {
            // Without a transaction the key comes from DBConnection, which may open or replace the
            // connection; after a reconnect the new connection gets a new lock object.
            int hashcode = 0;

            if (transaction == null)
            {
                hashcode = DBConnection.GetHashCode();
            }
            else
            {
                hashcode = transaction.Connection.GetHashCode();
            }

            if (!_lockObjects.ContainsKey(hashcode))
            {
                _lockObjects[hashcode] = new object();
            }

            return _lockObjects[hashcode];
        }

        /// <summary>
        /// Escapes a value for use inside a bracketed SQL identifier
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            // Doubles closing brackets, so a]b becomes a]]b, which SQL Server reads back as a]b
            // inside [...]; null passes through.
            return value == null ? value : value.Replace("]", "]]");
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes, so it's becomes it''s, which is read back as it's inside
            // '...'; null passes through.
            return value == null ? value : value.Replace("'", "''");
        }

        #endregion


        /// <summary>
        /// Reads the database, server, username and password from the details; an empty username
        /// gives a Windows-authentication string.
        /// </summary>
        public static string BuildConnectionString(DatabaseConnectionSQL connection)
        {
            return BuildConnectionString(connection.Database, connection.Server, connection.Username, connection.Password);       
        }

        /// <summary>
        /// Lists known SQL Server instances on the local machine
        /// </summary>
        /// <returns></returns>
        public static List<string> ListLocalSqlServers()
        {
            List<string> results = new List<string>();

            // SqlDataSourceEnumerator lists the SQL Server instances it finds on the local
            // network, so the result is not limited to this machine.
            foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
            {
                // A default instance has no string InstanceName and appears as the server name
                // alone; a named one appears as server and instance joined by a backslash, for
                // example HOST\SQLEXPRESS.
                if (row["InstanceName"] is string)
                    results.Add(row["ServerName"] + @"\" + row["InstanceName"]);
                else
                    results.Add(Convert.ToString(row["ServerName"]));
            }

            return results;
        }

        /// <summary>
        /// Builds one SELECT per criteria, runs them in order, and returns one list per criteria in
        /// the same order: a typed list of ReturnType when it is set, otherwise a
        /// List&lt;object[]&gt;.
        /// </summary>
        public override IList List(SQLCriteria[] sqlCriterias)
        {
            List<DirectSQLQuery> queries = new List<DirectSQLQuery>();

            foreach (SQLCriteria sqlCriteria in sqlCriterias)
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("SELECT ");

                // Projections are derived from the return type only when none were given; they are
                // added to the caller's criteria, so a later call with the same criteria reuses
                // them.
                if (sqlCriteria.Projections.Count == 0 && sqlCriteria.ReturnType != null)
                {
                    List<SQLProjection> projections = BuildProjectionsFromObject(sqlCriteria.ReturnType, sqlCriteria);
                    sqlCriteria.Projections.AddRange(projections);
                }

                // The statement is SELECT, then the select list from BuildSelectStatment, then the
                // criteria's own SQL appended directly, so that SQL has to begin with whatever
                // follows the select list.
                sb.Append(BuildSelectStatment(sqlCriteria.Projections, sqlCriteria.IsDistinct, sqlCriteria.Top));

                sb.Append(sqlCriteria.Sql);


                // Each query carries the criteria's transaction and parameters, so it runs on that
                // transaction's connection when one is set.
                DirectSQLQuery query = new DirectSQLQuery(sb.ToString(), sqlCriteria.Transaction);
                query.Parameters = sqlCriteria.Parameters;

                queries.Add(query);
            }

            // dataTables and sqlCriterias share indexes, which is how each table is paired with
            // its criteria below.
            List<IList> results = new List<IList>();
            List<DataTable> dataTables = new List<DataTable>();

            foreach(DirectSQLQuery sqlQuery in queries)
            {
                // Each result is fully loaded into a DataTable and its reader disposed before the
                // next query, which GetCommand requires, since it will not build a command while
                // the previous reader is open.
                using (IDataReader reader = ExecuteReader(sqlQuery))
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    table.TableName = Guid.NewGuid().ToString();
                    table.AcceptChanges();
                    dataTables.Add(table);
                }
            }

            for(int i = 0; i < dataTables.Count; i++)
            {
                SQLCriteria sqlCriteria = sqlCriterias[i];
                DataTable dataTable = dataTables[i];

                dataTable.TableName = Guid.NewGuid().ToString();
                dataTable.AcceptChanges();

                // Rows are mapped from the buffered table, so no server reader is open while
                // objects are built.
                using (IDataReader reader = dataTable.CreateDataReader())
                {
                    if (sqlCriteria.ReturnType != null)
                    {
                        // A List<T> of the return type is created by reflection, so the caller
                        // receives a typed list.
                        IList resultData = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(sqlCriteria.ReturnType));

                        TrimProjectionAliases(sqlCriteria);

                        Dictionary<string, PropertyInfo> propertyInfoLookUp = GetPropertyInfoByPropertyNameLookup(sqlCriteria.ReturnType);

                        // GetDataObjectFromReader is a non-public instance method looked up on the
                        // base class of the runtime type. It is made generic for the return type
                        // and invoked once per row with the reader, the criteria, the simplified
                        // type name and a property lookup built once per criteria.
                        MethodInfo methodInfo = this.GetType().BaseType.GetMethod("GetDataObjectFromReader", BindingFlags.Instance | BindingFlags.NonPublic);
                        MethodInfo generic = methodInfo.MakeGenericMethod(sqlCriteria.ReturnType);

                        while (reader.Read())
                        {
                            var newObject = generic.Invoke(this, new object[] { reader, sqlCriteria, GetSimplifiedTypeName(sqlCriteria.ReturnType), propertyInfoLookUp });

                            resultData.Add(newObject);
                        }

                        results.Add(resultData);
                    }
                    else
                    {
                        List<object[]> objectData = new List<object[]>();

                        while (reader.Read())
                        {
                            // Without a return type, each row becomes an array with one slot per
                            // projection, filled by column position with DBNull turned into null:
                            // projections Id, Name and Note with the row 5, 'x', NULL give [5,
                            // "x", null]. With no projections, every row yields an empty array.
                            object[] valueArray = new object[sqlCriteria.Projections.Count];
                            int colCount = 0;

                            if (sqlCriteria.Projections.Count > 0)
                            {
                                foreach (SQLProjection sqlProjection in sqlCriteria.Projections)
                                {
                                    object value = reader[colCount];

                                    if (value == DBNull.Value)
                                    {
                                        value = null;
                                    }

                                    valueArray[colCount] = value;
                                    colCount++;
                                }
                            }

                            objectData.Add(valueArray);
                        }

                        results.Add(objectData);
                    }
                }
            }

            return results;
        }
    }
}
