using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using System.Data.SqlClient;
using LZ4Sharp;
using System.Collections;
using System.Reflection;
using System.Text;
using Cydaria.HolebaseSI.Manager.Common.Serialization;
using Cydaria.HoleBASESI.Web.SDK.Common.Exceptions;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using Newtonsoft.Json;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    using Model = Cydaria.HolebaseSI.Model;
    public class DirectSocketSQLManager : DirectSQLManagerBase
    {
        //values to influence when to reindex

        private const int FRAGMENTATION_PERCENTAGE_THRESHHOLD = 40;
        private const int INDEX_FILL_FACTOR = 95;

        HBDBConnectionWeb _dataBaseConnection;
        bool _logSQL;

        HolebaseSI.Model.SystemConfiguration.DatabaseConnectionWeb _connectionDetails;
        IDataReader _currentReader;

        public override bool HasConnection
        {
            get
            {
                return _dataBaseConnection != null && _dataBaseConnection.State == ConnectionState.Open;
            }
        }

        public override IDbConnection DBConnection
        {
            get
            {
                if (_dataBaseConnection == null)
                {
                    ConnectToDatabase();
                }
                return _dataBaseConnection;
            }
        }

        public override string DatabaseName
        {
            get
            {
                if (_dataBaseConnection != null && _dataBaseConnection.State == ConnectionState.Open)
                {
                    return _dataBaseConnection.Database;
                }
                return null;
            }
        }

        public override HolebaseSI.Model.SystemConfiguration.DatabaseConnection DatabaseConnection
        {
            get
            {
                return _connectionDetails;
            }
        }

        int _commandTimeOut = Int32.MaxValue;


        /// <summary>
        /// Creates a query manager based on the config file setting, if not set defaults to the socket connection from IOC
        /// </summary>
        public DirectSocketSQLManager() : base()
        {
            //this is also done by factory later but might as well be consistant... ewww
            if (!string.IsNullOrWhiteSpace(ServiceLocator.DatabaseConnectionName))
            {
                HolebaseSI.Model.SystemConfiguration.DatabaseConnection conn = ServiceLocator.Manager.DatabaseConnection.GetDatabaseConnection(ServiceLocator.DatabaseConnectionName);
                SetConnection(conn);
            }
        }

        /// <summary>
        /// Creates a new direct socket query manager
        /// </summary>
        /// <param name="connectionDetails"></param>
        public DirectSocketSQLManager(HolebaseSI.Model.SystemConfiguration.DatabaseConnection connectionDetails)
        {
            SetConnection(connectionDetails);
        }

        void SetConnection(DatabaseConnection connectionDetails)
        {
            if (!(connectionDetails is HolebaseSI.Model.SystemConfiguration.DatabaseConnectionWeb))
            {
                throw new HBPersistanceException(connectionDetails.GetType().ToString() + " is incorrect type for Socket Manager");
            }

            _connectionDetails = connectionDetails as HolebaseSI.Model.SystemConfiguration.DatabaseConnectionWeb;

            if (_dataBaseConnection != null)
            {
                if (_dataBaseConnection.State == ConnectionState.Open)
                {
                    _dataBaseConnection.Close();
                }
                _dataBaseConnection = null;
            }
        }


        /// <summary>
        /// returns empty for now, the socket service should actually do a lot of the work required to set up a database
        /// </summary>
        /// <returns></returns>
        public override DirectSQLManager GetMasterDatabase(string username = null, string password = null)
        {
            throw new NotImplementedException("Cannot connect to master database via socket connection");
        }

        /// <summary>
        /// Executes a bulk copy command through the webservice, use the direct sql query manager in HBSIDataWeb to do bulk copies of data.
        /// This shouldn't be needed in normal operation, it's here for transparancy
        /// </summary>
        /// <param name="directSqlBulkCopy"></param>
        /// <param name="transaction"></param>
        public override void ExecuteBulkCopy(DirectSqlBulkCopy directSqlBulkCopy, IDbTransaction transaction)
        {
            ((WebAPIDbCommand)transaction.Connection.CreateCommand()).ExecuteBulkCopy(directSqlBulkCopy.IDataReader, directSqlBulkCopy.TableName);
        }

        /// <summary>
        /// Creates a new database through sql calls, i.e. No backup is required to create it.
        /// </summary>
        /// <param name="databaseName"></param>
        public override void CreateDatabase(string databaseName)
        {
            throw new NotImplementedException("Cannot create database via socket connection");
        }

        /// <summary>
        /// Creates a database owner user.
        /// Creates a SQL Login on the sql server instance and a SQL user on the specified database.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="databaseName"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public override void CreateDatabaseUser(string databaseName, string username, string password)
        {
            throw new NotImplementedException("Cannot create database via socket connection");
        }

        /// <summary>
        /// links an existing sql login to a database on a sql server instance, this user will have db_datareader and db_datawriter access
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="username"></param>
        public override void LinkUserToDatabase(string databaseName, string username)
        {
            throw new NotImplementedException("Cannot create database via socket connection");
        }


        /// <summary>
        /// Lightwieght check to see if a sqlconnection can be established,
        /// </summary>
        /// <returns></returns>
        public override HolebaseSI.Model.Persistance.DatabaseConnectionStatusDetails TestConnection()
        {

            Model.Persistance.DatabaseConnectionStatusDetails dbstatus = new Model.Persistance.DatabaseConnectionStatusDetails(Model.Persistance.DatabaseConnectionStatus.Ok);

            try
            {
                using (HBDBConnectionWeb conn = new HBDBConnectionWeb(_connectionDetails))
                {
                    conn.Open();
                }

            }
            catch (HBSocketException ex)
            {
                if (ex.ExceptionType == HBSocketException.SocketExceptionType.RevieveFailed)
                {
                    dbstatus = new Model.Persistance.DatabaseConnectionStatusDetails(Model.Persistance.DatabaseConnectionStatus.UnknownError, "Server found but responded with an error");
                }
                else
                {
                    dbstatus = new Model.Persistance.DatabaseConnectionStatusDetails(Model.Persistance.DatabaseConnectionStatus.ServerNotFound, "Check the server address / port are correct");
                }
            }
            catch (Exception ex)
            {
                // The purpose of catching all here is to catch any odd errors
                // so the users knows exactly what is happening.

                Log.Error("Unknown error connecting to sql socket", ex);
                dbstatus = new Model.Persistance.DatabaseConnectionStatusDetails(Model.Persistance.DatabaseConnectionStatus.UnknownError, "Unknown error, please contact support");
            }

            return dbstatus;
        }

        /// <summary>
        /// returns an IDataReader, this should be disposed of after use including the query that created it
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override IDataReader ExecuteReader(DirectSQLQuery query, CommandBehavior? commandBehaviour)
        {
            //the commandbehaviour isn't required when we are returning a datatable
            return GetCommand(query).ExecuteReader();
        }

        /// <summary>
        /// returns the number of rows affected
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override int ExecuteNonQuery(DirectSQLQuery query)
        {
            return GetCommand(query).ExecuteNonQuery();
        }


        /// <summary>
        /// Executes a collection of non queries using the same transaction
        /// </summary>
        /// <param name="queries"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        protected override int ExecuteNonQueries(DirectSQLQuery[] queries)
        {
            if (queries == null || queries.Length == 0)
            {
                return 0;
            }

            var transaction = queries[0].Transaction;
            if (queries.All(q => q.Transaction == transaction) == false)
            {
                throw new ArgumentException("Not all queries are using the same transaction");
            }

            if (!(GetCommand(queries[0]) is WebAPIDbCommand cmd))
            {
                throw new HBPersistanceException("Unable to get WebAPIDbCommand from connection : " + DBConnection.GetType().Name);
            }

            return cmd.ExecuteBulkNonQuery(queries);
        }
        /// <summary>
        /// Returns the output of a scalar sql command, i.e the first value in the first row
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public override object ExecuteScalar(DirectSQLQuery query)
        {
            return GetCommand(query).ExecuteScalar();
        }

        /// <summary>
        /// A convenience method to load objects if possible orders them into an consistant order
        /// with an Dictionary of criteria, key = property name, value = expected value.
        /// Can return partial results of properties from simple objects. 
        /// </summary>
        /// <param name="detachedCriterias"></param>
        /// <returns></returns>
        public override IList List(SQLCriteria[] detachedCriterias)
        {
            //construct the SQL
            List<DirectSQLQuery> directQueries = new List<DirectSQLQuery>();
            foreach (SQLCriteria criteria in detachedCriterias)
            {
                //Build the SQL
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT ");

                if (criteria.Projections.Count == 0 && criteria.ReturnType != null)
                {
                    //this criteria does not specify any projections to return so we need to add them
                    List<SQLProjection> projections = BuildProjectionsFromObject(criteria.ReturnType, criteria);
                    criteria.Projections.AddRange(projections);
                }

                sb.Append(BuildSelectStatment(criteria.Projections, criteria.IsDistinct, criteria.Top));
                sb.Append(criteria.Sql);

                DirectSQLQuery dq = new DirectSQLQuery(sb.ToString(), criteria.Transaction);
                dq.Parameters = criteria.Parameters;
                directQueries.Add(dq);
            }

            WebAPIDbCommand cmd = DBConnection.CreateCommand() as WebAPIDbCommand;

            if (!(cmd is WebAPIDbCommand))
            {
                throw new HBPersistanceException("Unable to get WebAPIDbCommand from connection : " + DBConnection.GetType().Name);
            }

            List<DataTable> results = cmd.ExecuteBulkQuery(directQueries.ToArray());

            List<IList> allResults = new List<IList>();
            for (int i = 0; i < results.Count; i++)
            {
                SQLCriteria criteria = detachedCriterias[i];
                DataTable results_sub = results[i];
                results_sub.TableName = Guid.NewGuid().ToString();
                results_sub.AcceptChanges();


                using (IDataReader rdr = results_sub.CreateDataReader())
                {
                    if (criteria.ReturnType != null)
                    {
                        //we are searching for full dataobjects
                        IList returnObjects = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(criteria.ReturnType));

                        TrimProjectionAliases(criteria);
                        Dictionary<String, PropertyInfo> propertyInfoLookup = GetPropertyInfoByPropertyNameLookup(criteria.ReturnType);

                        //get the base method
                        var method = GetType().BaseType.GetMethod("GetDataObjectFromReader", System.Reflection.BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(criteria.ReturnType);
                        while (rdr.Read())
                        {
                            //invoke it with the type
                            object newInstance = method.Invoke(this, new object[] { rdr, criteria, GetSimplifiedTypeName(criteria.ReturnType), propertyInfoLookup });
                            returnObjects.Add(newInstance);
                        }

                        allResults.Add(returnObjects);
                        continue;
                    }
                    else
                    {
                        //we are only requesting partial objects
                        List<Object[]> returnObjects = new List<object[]>();
                        while (rdr.Read())
                        {
                            Object[] vals = new object[criteria.Projections.Count];
                            int ctr = 0;
                            if (criteria.Projections.Count > 0)
                            {
                                foreach (SQLProjection projection in criteria.Projections)
                                {
                                    object val = rdr[ctr];
                                    if (val == System.DBNull.Value)
                                    {
                                        val = null;
                                    }
                                    vals[ctr] = val;
                                    ctr++;
                                }
                            }

                            returnObjects.Add(vals);
                        }
                        allResults.Add(returnObjects);
                    }
                }
            }

            return allResults;
        }

        public override void Dispose()
        {
            if (_dataBaseConnection != null)
            {
                _dataBaseConnection.Close();
                _dataBaseConnection = null;
            }
        }


        #region Private Methods


        //this will be used prolifically so just flag it as private so it's not confused when looking at the methods provided
        private IDbCommand GetCommand(DirectSQLQuery query)
        {
            IDbCommand cmd = null;
            if (query.Transaction == null)
            {
                cmd = DBConnection.CreateCommand();
            }
            else
            {
                cmd = query.Transaction.Connection.CreateCommand();
            }

            cmd = AddParametersToCommand(cmd, query);
            cmd.CommandTimeout = _commandTimeOut;
            cmd.CommandText = query.Sql;

            if (query.Transaction != null)
            {
                cmd.Transaction = query.Transaction;
            }


            return cmd;
        }

        ///<inheritdoc/>
        public override void ConnectToDatabase()
        {
            try
            {
                Log.Information("Direct SQL Manager Connecting To Socket : " + _connectionDetails.ToString());

                _dataBaseConnection = new HBDBConnectionWeb(_connectionDetails);

                _dataBaseConnection.Open();

            }
            catch (Exception ex)
            {
                // The purpose of catching all here is to catch any odd errors
                // so the users knows exactly what is happening.

                IOC.ServiceLocator.GlobalLogger.LogError("Unknown error connecting to socket : " + _connectionDetails.ToString(), ex);
                throw ex;
            }
        }


        #endregion
    }

}
