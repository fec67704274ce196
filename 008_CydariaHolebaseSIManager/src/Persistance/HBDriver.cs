/*
 * NHibernate driver that hands NHibernate one existing HBDBConnectionWeb instead of opening its
 * own, creating each command from that same connection. It uses @-prefixed named parameters in
 * both SQL text and parameter names, and declares batching through the SqlClient batching batcher
 * factory.
 */
using System;
using System.Data;
using NHibernate.AdoNet;
using NHibernate.Driver;
using NHibernate.Engine;
using IsolationLevel = System.Data.IsolationLevel;

namespace Cydaria.HolebaseSI.Manager.Persistance
{

    /// <summary>
    ///  Specialisation of <see cref="DriverBase"/> implementing <see cref="IEmbeddedBatcherFactoryProvider"/>
    /// </summary>
    public class HBDriver : DriverBase, IEmbeddedBatcherFactoryProvider
    {

        HBDBConnectionWeb _connection;

        /// <summary>
        /// The connection given here is the single instance CreateConnection returns for every
        /// request.
        /// </summary>
        public HBDriver(HBDBConnectionWeb connection)
        {
            _connection = connection;
        }
        #region Overrides of DriverBase

        /// <inheritdoc />
        public override string NamedPrefix => "@";

        /// <inheritdoc />
        public override bool UseNamedPrefixInParameter => true;

        /// <inheritdoc />
        public override bool UseNamedPrefixInSql => true;

        /// <summary>
        /// False tells NHibernate that only one data reader may be open on a connection at a time.
        /// </summary>
        public override bool SupportsMultipleOpenReaders => false;

        #endregion

        #region IEmbeddedBatcherFactoryProvider

        public Type BatcherFactoryClass => typeof(SqlClientBatchingBatcherFactory);

        #endregion

        public override IResultSetsCommand GetResultSetsCommand(ISessionImplementor session)
        {
            return new BasicResultSetsCommand(session);
        }

        public override bool SupportsMultipleQueries { get { return true; } }



        public override IDbCommand CreateCommand()
        {
            return _connection.CreateCommand();
        }

        public override IDbConnection CreateConnection()
        {
            return _connection;
        }
    }
}
