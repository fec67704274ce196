/*
 * Implements IDbTransaction over an HBDBConnectionWeb by sending each transaction step to the
 * remote API as a DirectSQLAPIQuery for the connection's database. The constructor begins the
 * transaction, so creating the object already issues a web request. Commit and Rollback each send
 * one further request.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System.Data;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    internal class HBTransaction : IDbTransaction
    {
        #region Private Fields

        HBDBConnectionWeb _connection;

        #endregion Private Fields

        #region Constructors

        public HBTransaction(HBDBConnectionWeb connection)
        {
            if (connection == null)
            {
                // Checked before the begin request is built, because the query needs the
                // connection's details.
                throw new HBPersistanceException("Cannot create a transaction with a null connection");
            }
            _connection = connection;
            var query = new DirectSQLAPIQuery(Operation.GetTransaction, _connection.ConnectionDetails.Database);
            _connection.SendWebRequest(query);
        }

        #endregion Constructors

        #region Properties

        public IDbConnection Connection
        {
            get
            {
                return _connection;
            }
        }

        public IsolationLevel IsolationLevel { get; private set; }

        #endregion Properties

        #region Public Methods

        public void Commit()
        {
            var query = new DirectSQLAPIQuery(Operation.CommitTransaction, _connection.ConnectionDetails.Database);
            _connection.SendWebRequest(query);
        }

        public void Dispose()
        {
            // Disposing the transaction also disposes the connection it was created with, not just
            // the transaction state.
            _connection.Dispose();
        }

        public void Rollback()
        {
            var query = new DirectSQLAPIQuery(Operation.RollbackTransaction, _connection.ConnectionDetails.Database);
            _connection.SendWebRequest(query);
        }

        #endregion Public Methods
    }
}
