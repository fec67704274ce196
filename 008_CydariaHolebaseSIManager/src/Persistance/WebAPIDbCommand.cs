/*
 * Implements IDbCommand by sending work to a remote service instead of a database. Each execute
 * copies the collected parameters into the held DirectSQLQuery and wraps it, with an operation
 * code and the connection's database name, in a DirectSQLAPIQuery. It sends this through
 * HBDBConnectionWeb.SendWebRequest and binary-deserializes the reply into an int, a scalar, a
 * DataTable or a list of tables. The command text, transaction and parameters all live on that one
 * query object, so every execute on the instance shares them. Socket failures are handled per
 * method: a failed connection is rethrown, a failed send is retried once, and each operation
 * treats a failed receive in its own way.
 */
using System;
using System.Data;
using Cydaria.HolebaseSI.Manager.Common.Serialization;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Net.Sockets;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Data.SqlClient;
using System.Data.Common;
using Cydaria.HolebaseSI.Manager.Map.DataReaders;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// An implementation of a data base command for holebase using sockets instead of directly communicating with the data base
    /// This class should implement all the methods that we need in this application
    /// will be nessesery to send queries and return values unless it implements the actual iteractor in SQL...
    /// </summary>
    class WebAPIDbCommand : IDbCommand
    {
        #region Local Variables        

        /// <summary>
        /// Parameters added through IDbCommand.Parameters collect here and reach _query only when
        /// PopulateParameters runs during an execute.
        /// </summary>
        private HBParameterCollection _paramCollection = new HBParameterCollection(); //For adding the parameters        
        /// <summary>
        /// Holds the SQL text, parameters and transaction that are sent to the server. The
        /// single-argument constructor starts with an empty query, and the other uses the caller's
        /// query as given.
        /// </summary>
        private DirectSQLQuery _query = new DirectSQLQuery();
        private HBDBConnectionWeb _connection;
        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the HBDBCommand which is what the connection source will return when it creates and sql command
        /// </summary>
        /// <param name="connection">The real database connection</param>
        internal WebAPIDbCommand(HBDBConnectionWeb connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Creates a new instance of the HBDBCommand which is what the connection source will return when it creates and sql command
        /// </summary>
        /// <param name="connection">The real database connection</param>
        internal WebAPIDbCommand(HBDBConnectionWeb connection, DirectSQLQuery query)
        {
            _query = query;
            _connection = connection;
        }

        #endregion


        #region IDbCommand Members

        /// <summary>
        /// Reads and writes the query's Sql directly, so setting it replaces the SQL of a query
        /// passed to the second constructor.
        /// </summary>
        public string CommandText
        {
            get { return _query.Sql; }
            set { _query.Sql = value; }
        }

        public int CommandTimeout
        {
            get { return 0; } //Not implemented over the socket
            set { return; } //Not Used
        }

        public CommandType CommandType
        {
            get { return CommandType.TableDirect; } //All queries will be text queries, we should only need table for holebase
            set { return; }
        }

        public IDbConnection Connection
        {
            get { return _connection; }
            set { return; } //We do not want to change the connection, it is used to hook into the socket layer
        }

        public IDataParameterCollection Parameters
        {
            get { return _paramCollection; }
        }

        public IDbTransaction Transaction
        {
            // The transaction is stored on the query object, so it travels with the QueryData that
            // is sent.
            get { return _query.Transaction; }
            set { _query.Transaction = value; }
        }

        public void Cancel()
        {
            return; //Not implemented as yet           
        }

        /// <summary>
        /// A new parameter to add an argument to the query
        /// </summary>
        /// <returns></returns>
        public IDbDataParameter CreateParameter()
        {
            // A SqlParameter is returned because PopulateParameters casts every collected
            // parameter to SqlParameter; a parameter of any other type would fail that cast.
            return new SqlParameter();
        }

        /// <summary>
        /// Dispose the query and resets the command ready for re-use        
        /// </summary>
        public void Dispose()
        {
            // Only the query reference is dropped; the parameter collection and the connection
            // stay referenced.
            _query = null;
        }

        /// <summary>
        /// This will dispatch the socket connection to run an insert query using the main socket
        /// </summary>
        /// <returns></returns>
        public int ExecuteNonQuery()
        {
            // Parameters are copied into the query first so their values go to the server together
            // with the SQL.
            PopulateParameters();

            if (_query == null || String.IsNullOrEmpty(_query.Sql))
            {
                throw new HBPersistanceException("Null sql passed to ExecuteNonQuery");
            }

            try
            {
                return ExecuteNonQueryInternal();
            }
            catch (HBSocketException e)
            {
                //Error communicating with socket
                Log.Error("Unkown error running ExecuteNonQuery. SQL : " + _query.Sql);
                // Only the first failure is handled: the retry calls below sit outside the try, so
                // a second socket error propagates to the caller.
                switch (e.ExceptionType)
                {
                    case HBSocketException.SocketExceptionType.ConnectionFailed:
                        //If the conenciton failed to get to the socket, means we cant re to try or else it will get out of sync when we reopen the connection
                        throw;
                    case HBSocketException.SocketExceptionType.SendFailed:
                        {
                            //The send failed so re-try
                            Log.Error("Socket connection failed to send, retrying");
                            return ExecuteNonQueryInternal();
                        }
                    case HBSocketException.SocketExceptionType.RevieveFailed:
                        {
                            Log.Error("Socket error while reciveing result of NonQuery : " + _query.ToString() + ". Assuming result was sucessfull");
                            // The statement is not resent, since the server may already have run
                            // it, and 1 is returned without any row count having been received.
                            return 1;
                        }
                    default:
                        {
                            // Any socket failure kind not listed here surfaces as a
                            // NotImplementedException that names the kind.
                            throw new NotImplementedException("Unknown socket execption type : " + e.ExceptionType);
                        }
                }

            }
        }

        private int ExecuteNonQueryInternal()
        {
            // The whole query, including its parameters and transaction, goes as QueryData. The
            // reply must deserialize to a boxed int, or the unboxing cast throws.
            DirectSQLAPIQuery dApiSql = new DirectSQLAPIQuery(Operation.ExecuteNonQuery, _connection.ConnectionDetails.Database)
            {
                QueryData = _query
            };

            return (int)Cydaria.HolebaseSI.Manager.Common.Serialization.Serialize.BinaryDeSerialze(_connection.SendWebRequest(dApiSql));
        }

        /// <summary>
        /// This will dispatch the socket connection to run an query using the main socket
        /// </summary>
        /// <returns></returns>
        public IDataReader ExecuteReader()
        {
            PopulateParameters();

            try
            {
                return ExecuteReaderInternal();
            }
            catch (HBSocketException e)
            {
                //Error communicating with socket
                Log.Error("Unkown error running ExecuteReader. SQL : " + _query.Sql);
                // A failed send and a failed receive both resend the query once, unlike
                // ExecuteNonQuery, which does not resend after a failed receive.
                switch (e.ExceptionType)
                {
                    case HBSocketException.SocketExceptionType.ConnectionFailed:
                        //If the conenciton failed to get to the socket, means we cant re to try or else it will get out of sync when we reopen the connection
                        throw;
                    case HBSocketException.SocketExceptionType.SendFailed:
                        {
                            //The send failed so re-try
                            Log.Error("Socket connection ExecuteReader failed to send, retrying");
                            return ExecuteReaderInternal();
                        }
                    case HBSocketException.SocketExceptionType.RevieveFailed:
                        {
                            Log.Error("Socket connection ExecuteReader failed to Revieve result, retrying");
                            return ExecuteReaderInternal();
                        }
                    default:
                        {
                            throw new NotImplementedException("Unknown socket execption type : " + e.ExceptionType);
                        }
                }
            }
        }

        private IDataReader ExecuteReaderInternal()
        {
            // The empty-SQL check sits inside the retried path, so it runs on every attempt.
            if (_query == null || String.IsNullOrEmpty(_query.Sql))
            {
                throw new HBPersistanceException("Null sql passed to ExecuteReader");
            }

            DirectSQLAPIQuery dApiSql = new DirectSQLAPIQuery(Operation.ExecuteReader, _connection.ConnectionDetails.Database)
            {
                QueryData = _query
            };

            var retBytes = _connection.SendWebRequest(dApiSql);

            // The server returns the whole result as one serialized DataTable, so all rows are in
            // memory before the reader exists.
            var rec = (DataTable)Cydaria.HolebaseSI.Manager.Common.Serialization.Serialize.BinaryDeSerialze(retBytes);
            // Each table gets a fresh GUID name, and AcceptChanges marks the loaded rows as
            // unchanged before CreateDataReader wraps the table in a DataTableReader.
            rec.TableName = Guid.NewGuid().ToString();
            rec.AcceptChanges();
            return rec.CreateDataReader();
        }


        /// <summary>
        /// Sends several queries in one request and returns the deserialized list of tables;
        /// neither CommandText nor the collected parameters are used. A failed send or receive
        /// resends the whole batch once.
        /// </summary>
        public List<DataTable> ExecuteBulkQuery(DirectSQLQuery[] detachedCriterias)
        {
            try
            {
                return ExecuteBulkQueryInternal(detachedCriterias);
            }
            catch (HBSocketException e)
            {
                //Error communicating with socket
                Log.Error("Unkown error running ExecuteBulkQuery.");
                switch (e.ExceptionType)
                {
                    case HBSocketException.SocketExceptionType.ConnectionFailed:
                        //If the conenciton failed to get to the socket, means we cant re to try or else it will get out of sync when we reopen the connection
                        throw;
                    case HBSocketException.SocketExceptionType.SendFailed:
                        {
                            //The send failed so re-try
                            Log.Error("Socket connection ExecuteReader failed to send, retrying");
                            return ExecuteBulkQueryInternal(detachedCriterias);
                        }
                    case HBSocketException.SocketExceptionType.RevieveFailed:
                        {
                            Log.Error("Socket connection ExecuteReader failed to Revieve result, retrying");
                            return ExecuteBulkQueryInternal(detachedCriterias);
                        }
                    default:
                        {
                            throw new NotImplementedException("Unknown socket execption type : " + e.ExceptionType);
                        }
                }
            }
        }


        public List<DataTable> ExecuteBulkQueryInternal(DirectSQLQuery[] detachedCriterias)
        {
            // The queries travel as AdditionalData rather than QueryData, and the reply must
            // deserialize to List<DataTable>.
            DirectSQLAPIQuery dApiSql = new DirectSQLAPIQuery(Operation.ExecuteBulkQuery, _connection.ConnectionDetails.Database)
            {
                AdditionalData = detachedCriterias
            };

            var retBytes = _connection.SendWebRequest(dApiSql);

            return (List<DataTable>)Cydaria.HolebaseSI.Manager.Common.Serialization.Serialize.BinaryDeSerialze(retBytes);
        }

        /// <summary>
        /// This will dispatch the socket connection to run a custom querying using the main socket
        /// </summary>
        /// <returns></returns>
        public int ExecuteBulkNonQuery(DirectSQLQuery[] directSqlQueries)
        {
            try
            {
                // Returns the single int the server sends back for the whole batch.
                return ExecuteBulkNonQueryInternal(directSqlQueries);
            }
            catch (HBSocketException e)
            {
                //Error communicating with socket
                Log.Error("Unkown error running ExecuteBulkNonQuery.");
                switch (e.ExceptionType)
                {
                    case HBSocketException.SocketExceptionType.ConnectionFailed:
                        //If the conenciton failed to get to the socket, means we cant re to try or else it will get out of sync when we reopen the connection
                        throw;
                    case HBSocketException.SocketExceptionType.SendFailed:
                        {
                            //The send failed so re-try
                            Log.Error("Socket connection ExecuteReader failed to send, retrying");
                            return ExecuteBulkNonQueryInternal(directSqlQueries);
                        }
                    case HBSocketException.SocketExceptionType.RevieveFailed:
                        {
                            //The server may already have run the statements, so do not send them again
                            Log.Error("Socket connection ExecuteBulkNonQuery failed to Revieve result");
                            throw;
                        }
                    default:
                        {
                            throw new NotImplementedException("Unknown socket execption type : " + e.ExceptionType);
                        }
                }
            }
        }

        private int ExecuteBulkNonQueryInternal(DirectSQLQuery[] directSqlQueries)
        {
            // As in ExecuteBulkQuery, the batch goes as AdditionalData, and the reply is unboxed
            // to int.
            DirectSQLAPIQuery dApiSql = new DirectSQLAPIQuery(Operation.ExecuteBulkNonQuery, _connection.ConnectionDetails.Database)
            {
                AdditionalData = directSqlQueries
            };

            return (int)Cydaria.HolebaseSI.Manager.Common.Serialization.Serialize.BinaryDeSerialze(_connection.SendWebRequest(dApiSql));
        }

        /// <summary>
        /// Parameters are copied here and again inside ExecuteReader; because PopulateParameters
        /// clears the list first, only one copy of each remains.
        /// </summary>
        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            PopulateParameters();
            return ExecuteReader();
        }

        /// <summary>
        /// This can be used to return the index 0 index 0 as an object from any query, however this can be used to run a scalar on a group by query, so returns the 
        /// first entry in the result set
        /// </summary>
        /// <returns></returns>
        public object ExecuteScalar()
        {

            // The SQL check is done once before the try, so the retries below resend the same
            // query without checking it again.
            PopulateParameters();
            if (_query == null || String.IsNullOrEmpty(_query.Sql))
            {
                throw new HBPersistanceException("Null sql passed to Execute scalar");
            }

            try
            {
                return ExecuteScalarInternal();
            }
            catch (HBSocketException e)
            {
                //Error communicating with socket
                Log.Error("Unkown error running execute scalar. SQL : " + _query.Sql);
                // A failed send and a failed receive both resend the query once; only a failed
                // connection is rethrown unchanged.
                switch (e.ExceptionType)
                {
                    case HBSocketException.SocketExceptionType.ConnectionFailed:
                        {
                            throw;
                        }
                    case HBSocketException.SocketExceptionType.SendFailed:
                        {
                            //The send failed so re-try
                            Log.Error("Socket connection failed to send, retrying");
                            return ExecuteScalarInternal();
                        }
                    case HBSocketException.SocketExceptionType.RevieveFailed:
                        {
                            //Retry the command
                            return ExecuteScalarInternal();
                        }
                    default:
                        {
                            throw new NotImplementedException("Unknown socket execption type : " + e.ExceptionType);
                        }
                }
            }


        }

        /// <summary>
        /// Copies the rows into a DataTable named after the target table and sends that table in a
        /// single ExecuteBulkCopy request. The reply is not read and no socket retry is attempted.
        /// The rows are read from the _iDataReader field of the reader cast to
        /// CoordinateConversionDataReader, not through the reader's own methods.
        /// </summary>
        public void ExecuteBulkCopy(IDataReader reader, string tableName)
        {
            DataTable table = new DataTable();
            var schemaTable = reader.GetSchemaTable();

            table.TableName = tableName;

            CoordinateConversionDataReader r = reader as CoordinateConversionDataReader;

            //THIS IS VERY BAD PRACTICE - MAKE IT HAPPEN
            table.Load(r._iDataReader);

            //Making sure no weirdness on reading data types
            table.TableName = tableName;
            // AcceptChanges marks the loaded rows as unchanged before the table is serialized into
            // the request.
            table.AcceptChanges();

            DirectSQLAPIQuery dApiSql = new DirectSQLAPIQuery(Operation.ExecuteBulkCopy, _connection.ConnectionDetails.Database)
            {
                AdditionalData = table
            };
            _connection.SendWebRequest(dApiSql);
        }

        private object ExecuteScalarInternal()
        {

            // The deserialized reply is returned as it is, with no cast, so its type depends on
            // what the server sends.
            DirectSQLAPIQuery dApiSql = new DirectSQLAPIQuery(Operation.ExecuteScaler, _connection.ConnectionDetails.Database)
            {
                QueryData = _query
            };

            var retBytes = _connection.SendWebRequest(dApiSql);

            return Cydaria.HolebaseSI.Manager.Common.Serialization.Serialize.BinaryDeSerialze(retBytes);
        }

        /// <summary>
        /// Used to populate the params list with the correct names prefixed with @, will put them into teh main sql expression    
        /// </summary>
        private void PopulateParameters()
        {
            // Clearing first means that repeated executes on the same command, and the double call
            // through ExecuteReader(CommandBehavior), send each parameter only once. Names and
            // values are copied as given, and any entry that is not a SqlParameter fails the cast
            // in the foreach.
            _query.Parameters.Clear();
            foreach (SqlParameter param in _paramCollection.GetEnumerable())
            {
                _query.AddParameter(param.ParameterName, param.Value);
            }
        }

        public void Prepare()
        {
            return; //This is not implemented as it will not be efficiant for a socket operation
        }

        #endregion

        /// <summary>
        /// Only stored; no code in this class reads it.
        /// </summary>
        public UpdateRowSource UpdatedRowSource { get; set; }
    }
}
