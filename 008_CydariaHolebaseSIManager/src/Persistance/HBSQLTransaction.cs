using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using System;
using System.Data;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// A SQL transaction (and the associated SQLManager) that allows automatic disposal of the db and connection after completion.
    /// </summary>
    /// <remarks>The SQLManager/Connection should NOT be shared around the codebase between threads etc - use a singleton connection!</remarks>
    public class HBSQLTransaction : IDisposable
    {
        /// <summary>
        /// Main selects the named database connection from the manager. Map selects the global
        /// mapping connection.
        /// </summary>
        public enum DBType
        {
            Main,
            Map
        }

        #region Private Fields

        IDbTransaction _transaction;
        #endregion

        #region Properties

        /// <summary>
        /// The underlying IDbTransaction
        /// </summary>
        public System.Data.IDbTransaction Transaction
        {
            get
            {
                return _transaction;
            }
        }

        public DirectSQLManagerBase SQLManager { get; private set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Create a new transaction.
        /// </summary>
        /// <remarks>DBType.Main is assumed if the connection isn't explicitly specified</remarks>
        public HBSQLTransaction(DBType dbType = DBType.Main)
        {
            DatabaseConnection connection = null;
            switch (dbType)
            {
                case DBType.Main:
                    // The connection is looked up by the service locator's configured connection
                    // name.
                    connection = ServiceLocator.Manager.DatabaseConnection.GetDatabaseConnection(ServiceLocator.DatabaseConnectionName);
                    break;
                case DBType.Map:
                    connection = ServiceLocator.GlobalConfiguration.GetMappingConnection(null);
                    break;
            }
            // The switch covers both enum values. An out-of-range cast value would leave
            // connection null and pass it on.
            Connect(connection);
        }

        /// <summary>
        /// Create a new transaction with the given connection.
        /// </summary>
        public HBSQLTransaction(DatabaseConnection connection)
        {
            Connect(connection);
        }

        /// <summary>
        /// The transaction is begun as soon as the manager exists, so the object is always inside a
        /// transaction after construction.
        /// </summary>
        void Connect(DatabaseConnection connection)
        {
            SQLManager = DirectSQLManagerBase.GetSQLManager(connection);
            _transaction = SQLManager.DBConnection.BeginTransaction();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the SQL manager is disposed. The transaction is neither committed nor rolled back
        /// here, so callers must Commit themselves before disposal.
        /// </summary>
        public void Dispose()
        {
            if (SQLManager != null)
            {
                SQLManager.Dispose();
            }
        }

        #endregion
    }
}
