using System.Collections.Generic;
using System.Data;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using NHibernate.Connection;
using NHibernate.Driver;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// HBSI custom NHibernate connection provider
    /// HBSI will always have 1 DB connection
    /// </summary>
    public class HBSIConnectionProvider : IConnectionProvider
    {
        /// <summary>
        /// Static, so every provider instance shares one connection.
        /// </summary>
        private static HBDBConnectionWeb _connection;
        private IDictionary<string, string> _settings;
       
        public IDriver Driver
        {
            get
            {
                // A new driver is created on every read, but each one wraps the shared static
                // connection. That connection may still be null if GetConnection has not run.
                return new HBDriver(_connection);
            }
        }

        /// <summary>
        /// The single shared connection must stay open for reuse, so it is closed only in Dispose.
        /// </summary>
        public void CloseConnection(IDbConnection conn)
        {
            // Don't close connection here because there is only 1 connection and we need to use it again
        }

        public void Configure(IDictionary<string, string> settings)
        {
            // We just save the settings here as we already have the connection info in the HBSI SystemConfiguration
            _settings = settings;
        }

        /// <summary>
        /// Clearing the field does not close or dispose the old connection. The next GetConnection
        /// builds a new one.
        /// </summary>
        public static void Reset()
        {
            _connection = null;
        }

        /// <summary>
        /// Close the connection manually because it's not done automatically any more
        /// </summary>
        public void Dispose()
        {
            // The static field is not cleared. After Dispose, GetConnection sees a non-open state
            // and replaces the connection.
            if(_connection != null)
            {
                _connection.Close();
                _connection.Dispose();
            }
        }

        public IDbConnection GetConnection()
        {
            // A new connection is built when none exists or the current one is in any state other
            // than Open.
            if (_connection == null || _connection.State != System.Data.ConnectionState.Open)
            {
                if (ServiceLocator.DirectSQLManager.DatabaseConnection is DatabaseConnectionWeb)
                {
                    DatabaseConnectionWeb webConnection = (DatabaseConnectionWeb)ServiceLocator.DirectSQLManager.DatabaseConnection;
                    _connection = new HBDBConnectionWeb(webConnection);
                }
                else
                {
                    // Only the web-service connection type can back the ORM connection. Any other
                    // configured type fails here.
                    throw new HBPersistanceException("Construct HBDBConnection using " + ServiceLocator.DirectSQLManager.DatabaseConnection.GetType().Name.ToString() + ". Only DatabaseConnectionWeb is supported");
                }
            }

            return _connection;
        }
    }
}
