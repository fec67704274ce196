/*
 * Gives the application a SQL Server data layer built on a few abstract execution primitives:
 * ExecuteNonQuery, ExecuteNonQueries, ExecuteReader and ExecuteScalar. A concrete subclass, picked
 * by GetSQLManager from the connection type, supplies them. On top of them it creates and alters
 * tables, columns, indexes and views from config-pack entity and property definitions. It builds
 * SELECT statements from projections and maps each result row into a scalar, a reflected model
 * object or a DynamicModel. Inserts, updates and deletes become batched, parameterised multi-row
 * statements: updates copy new values into a session temporary table and then run one UPDATE ...
 * JOIN per target table, while deletes stage ids in SYS_Temporary under a session Guid and mark
 * the rows with sysAction = 'delete'. Mapping data and schema services come from ServiceLocator,
 * and several methods run their SQL through ServiceLocator.DirectSQLManager rather than this
 * instance.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model;
using System.Data;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Persistance;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Microsoft.SqlServer.Types;
using System.Text;
using Cydaria.HolebaseSI.Model.Dynamic;
using System.Linq;
using System.Reflection;
using System.Collections;
using Cydaria.HolebaseSI.Manager.Extensions;


namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// Provides direct access through an DirectSQLQuery to the Database
    /// </summary>
    public abstract class DirectSQLManagerBase
    {
        /// <summary>
        /// Occurs when function <see cref="ExecuteScript"/> is called multiple scripts are passed as input
        /// </summary>
        public event ProcessFeedbackHandler ExecuteScriptProgress;

        /// <summary>
        /// Raised by RebuildIndexes while it walks the list of indexes to rebuild, and only when a
        /// handler is attached; the argument carries a percentage of that list.
        /// </summary>
        public event ProcessFeedbackHandler IndexRebuildProgress;

        /// <summary>
        /// The level of index fragmentation at which rebuilding will be performed
        /// </summary>
        private const int FRAGMENTATION_PERCENTAGE_THRESHHOLD = 40;

        /// <summary>
        /// Substituted into every ALTER INDEX ... REBUILD WITH (FILLFACTOR = {2}) that
        /// RebuildIndexes issues, so rebuilt leaf pages are filled to 95 percent and keep 5 percent
        /// free for later inserts.
        /// </summary>
        private const int INDEX_FILL_FACTOR = 95;

        public abstract IDbConnection DBConnection { get; }

        public abstract bool HasConnection { get; }

        public abstract string DatabaseName { get; }

        public bool LogSQL { get; set; }

        /// <summary>
        /// Fixed at 1000. The batching code below (Delete, Insert, Update, CreateTemporaryTable,
        /// CreateTemporarySession) works from its own literal limits and never reads this property,
        /// so changing this value alone does not change any batch size.
        /// </summary>
        public int MaxQueryParameters
        {
            get
            {
                return 1000;
            }
        }

        public abstract DatabaseConnection DatabaseConnection { get; }

        public abstract void Dispose();

        /// <summary>
        /// Bulk copy takes its transaction as a separate argument; every other primitive gets the
        /// transaction from the DirectSQLQuery it is given.
        /// </summary>
        public abstract void ExecuteBulkCopy(DirectSqlBulkCopy directSqlBulkCopy, IDbTransaction transaction);

        /// <summary>
        /// Single-statement primitive. Every ExecuteNonQuery(string, transaction) call and every
        /// schema helper in this class ends here, either on this instance or on
        /// ServiceLocator.DirectSQLManager.
        /// </summary>
        public abstract int ExecuteNonQuery(DirectSQLQuery query);

        /// <summary>
        /// Runs a prepared list of queries. The batched Insert, Update and Delete methods build the
        /// array in the order the statements must run: for example, the temp table is created
        /// before rows are copied into it and is dropped only after the UPDATE statements that read
        /// it.
        /// </summary>
        protected abstract int ExecuteNonQueries(DirectSQLQuery[] queries);

        /// <summary>
        /// The nullable behaviour lets ExecuteReader(DirectSQLQuery) pass null when the caller
        /// wants no particular CommandBehavior. The methods in this class close each reader they
        /// get from here, either with using or with Close.
        /// </summary>
        public abstract IDataReader ExecuteReader(DirectSQLQuery query, CommandBehavior? commandBehaviour);

        public abstract object ExecuteScalar(DirectSQLQuery query);

        /// <summary>
        /// DropAllTables calls this to check for and create the configured database from the master
        /// database before it touches the current one.
        /// </summary>
        public abstract DirectSQLManager GetMasterDatabase(string username = null, string password = null);

        public abstract void LinkUserToDatabase(string databaseName, string username);

        public abstract IList List(SQLCriteria[] detachedCriterias);

        public abstract DatabaseConnectionStatusDetails TestConnection();

        #region Public Methods

        /// <summary>
        /// Adds one config-pack property as a column. The table comes from the model and the column
        /// name is the property name with its Id prefix removed. If the property lives outside its
        /// entity's table, the extension table is made first. An existing column is left untouched,
        /// so calling this again is a no-op. Otherwise the method runs ALTER TABLE ADD with the SQL
        /// type and size suffix, then adds an IX_ index when the property is indexed. Any failure
        /// is rethrown as a ModelCPMException that includes the last SQL attempted.
        /// </summary>
        public void AddColumnToDatabase(PropertyDefinition property)
        {
            string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(property);
            string propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName);

            EntityDefinition realEntity = ServiceLocator.CPM.Model.GetEntity(property);
            // && binds tighter than ||, so the test reads: different config pack, or (custom
            // property on a non-custom entity). A custom property on a custom entity from the same
            // pack stays in the entity's own table.
            if (property.uui_ConfigPack != realEntity.uui_ConfigPack || property.IsCustom && !realEntity.IsCustom)
            {
                //entity and property are from different config packs create and extention table
                AddExtensionTableToDatabase(realEntity, property);
            }

            // The check runs after the extension table step, so that table exists before its
            // column is tested. An existing column returns early even when IsIndexed is set, so no
            // index is added to a column that is already there.
            if (DoesExistInDatabase(tableName, propertyName))
                return;

            string sql = string.Empty;
            try
            {
                string strSql = "alter table [{0}] ADD [{1}] {2}{3}";
                // GetFieldSizeSql supplies the bracketed size. For example, a String property with
                // Size 50 and SQLType nvarchar gives "alter table [T] ADD [Name] nvarchar(50)";
                // types without a size case get an empty suffix.
                string fieldSizeSql = GetFieldSizeSql(property);
                sql = string.Format(strSql, tableName, ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName), property.SQLType, fieldSizeSql);
                ExecuteNonQuery(sql);

                if (property.IsIndexed)
                {
                    // Index name pattern IX_{table}_{column}, the same one ResizeColumn uses.
                    // RemoveIndexFromDatabase finds indexes through the catalog by column, not by
                    // this name, so both paths drop indexes named this way.
                    sql = string.Format("CREATE INDEX [IX_{0}_{1}] ON [{0}] ([{1}])", tableName, propertyName);
                    ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {

                throw new ModelCPMException(ModelCPMException.ErrorType.DatabaseError, "Unknown error adding column : " + property.PropertyName + " from table : " + tableName + ". SQL : " + sql, ex);
            }
        }

        /// <summary>
        /// Makes sure the extension table that holds a property from another config pack exists.
        /// When missing, the table is created with an Id primary key and an indexed cusSnapshot
        /// column. Audit triggers are then reapplied and missing Id rows are backfilled from the
        /// core table. Every step after the existence check runs on each call, even when the table
        /// was already there. Errors are wrapped in a ModelCPMException carrying the CREATE SQL,
        /// which is empty when no table had to be created.
        /// </summary>
        public void AddExtensionTableToDatabase(EntityDefinition entity, PropertyDefinition property)
        {
            string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(property);
            string sql = string.Empty;
            try
            {
                if (!ServiceLocator.DirectSQLManager.DoesExistInDatabase(tableName))
                {
                    sql = @"
        
                        CREATE TABLE [{0}](
	                        [Id] [uniqueidentifier] NOT NULL,
	                        [cusSnapshot] [uniqueidentifier] NULL                    
                        PRIMARY KEY CLUSTERED
                        (
	                        [Id] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY];

                        CREATE NONCLUSTERED INDEX [IX_{0}_cusSnapshot] ON [dbo].[{0}]
                        (
	                        [cusSnapshot] ASC
                        );
                       
                    ".FormatWith(tableName);

                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(sql);
                }
                ServiceLocator.Audit.ApplyTriggers();
                // Backfills an Id row for each core row that has none. The UPDATE ... INNER JOIN
                // in Update(DynamicModel) only touches extension rows that exist, so core rows
                // created before the extension table would otherwise never get extension values.
                SyncExtensionTablesIds(entity.TableName, tableName);
            }
            catch (Exception ex)
            {

                throw new ModelCPMException(ModelCPMException.ErrorType.DatabaseError, "Unknown error creating extension table : " + tableName + ". SQL : " + sql, ex);
            }
        }

        /// <summary>
        /// Creates an entity's base table when absent: an Id primary key, the audit columns
        /// sysUser, sysDate, sysAction, sysActionDesc, Snapshot and Project, and nonclustered
        /// indexes on sysAction, Project, Snapshot and sysDate. Property columns are added later,
        /// one at a time, by AddColumnToDatabase. Triggers are applied only when the table was just
        /// created, unlike AddExtensionTableToDatabase, which reapplies them on every call.
        /// </summary>
        public void AddTableToDatabase(EntityDefinition entity)
        {
            string sql = string.Empty;
            try
            {
                if (!ServiceLocator.DirectSQLManager.DoesExistInDatabase(entity.TableName))
                {
                    sql = @"
        
                        CREATE TABLE [{0}](
	                        [Id] [uniqueidentifier] NOT NULL,	                        
	                        [sysUser] [uniqueidentifier] NULL,
	                        [sysDate] [datetime] NULL,
	                        [sysAction] [nvarchar](255) NULL,
	                        [sysActionDesc] [nvarchar](255) NULL,
	                        [Snapshot] [uniqueidentifier] NULL,
	                        [Project] [uniqueidentifier] NULL	                        
                        PRIMARY KEY CLUSTERED
                        (
	                        [Id] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY];

                     
                        CREATE NONCLUSTERED INDEX [IX_{0}_sysAction] ON [dbo].[{0}]
                        (
	                        [sysAction] ASC
                        );
                        CREATE NONCLUSTERED INDEX [IX_{0}_Project] ON [dbo].[{0}]
                        (
	                        [Project] ASC
                        );
                        CREATE NONCLUSTERED INDEX [IX_{0}_Snapshot] ON [dbo].[{0}]
                        (
	                        [Snapshot] ASC
                        );
                        CREATE NONCLUSTERED INDEX [IX_{0}_sysDate] ON [dbo].[{0}]
                        (
	                        [sysDate] ASC
                        );

                    ".FormatWith(entity.TableName);

                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(sql);
                    ServiceLocator.Audit.ApplyTriggers();
                }
            }
            catch (Exception ex)
            {

                throw new ModelCPMException(ModelCPMException.ErrorType.DatabaseError, "Unknown error creating table : " + entity.TableName + ". SQL : " + sql, ex);
            }
        }

        /// <summary>
        /// Creates the basic parts of a select statement without joins
        /// </summary>
        /// <returns></returns>
        public List<SQLProjection> BuildProjectionsFromObject(Type objType, SQLCriteria criteria)
        {
            return BuildProjectionsFromObject(objType, criteria.EntitiyName, criteria.TableAlias);
        }

        /// <summary>
        /// Works like BuildProjectionsFromObject, except that columns mapped to the type's
        /// superclass table are qualified separately. Without an alias they use the superclass
        /// table name. With an alias they use alias + "Super". For example, with alias t, a column
        /// stored in the superclass table becomes [tSuper].[Column], so the caller's SQL must join
        /// the superclass table under that alias.
        /// </summary>
        public List<SQLProjection> BuildSuperClassProjectionsFromObject(Type objType, string entityName, string tableAlias)
        {
            string tableName = tableAlias;
            string superTable = null;
            string superTableName = ServiceLocator.Persistance.GetMappedSuperClassTableNameForType(objType);

            if (tableAlias == null)
            {
                if (objType.Equals(typeof(DynamicModel)))
                {
                    tableName = ServiceLocator.Persistance.GetMappedTableNameForType(entityName);
                }
                else
                {
                    tableName = ServiceLocator.Persistance.GetMappedTableNameForType(objType);
                }
            }
            if (superTableName != null)
            {
                if (tableAlias == null)
                {
                    superTable = superTableName;
                }
                else
                {
                    superTable = tableAlias + "Super";
                }
            }


            IEnumerable<SQLColumnDetail> propertyDefinitions = null;
            if (objType.Equals(typeof(DynamicModel)))
            {
                propertyDefinitions = GetMappedPropertiesForType(entityName);
            }
            else
            {
                propertyDefinitions = ServiceLocator.Persistance.GetMappedPropertiesForType(objType);
            }

            List<SQLProjection> projections = new List<SQLProjection>();
            foreach (var prop in propertyDefinitions)
            {


                string thisTable = tableName;
                // Columns stored in a table whose name starts with EXT keep their real table name
                // as qualifier even when an alias is given, so the caller's FROM clause must name
                // extension tables directly. A mapped table name shorter than three characters
                // makes Substring throw.
                if (prop.TableName.Substring(0, 3) == "EXT")
                {
                    thisTable = prop.TableName;
                }

                // Checked after the EXT rule, so a column in the superclass table takes the
                // superclass qualifier in every case. When the type has no superclass table,
                // superTableName is null and this branch never matches.
                if (prop.TableName == superTableName)
                {
                    thisTable = superTable;
                }
                SQLProjection proj = new SQLProjection("[" + prop.PropertyName + "]", "[" + thisTable + "].[" + prop.ColumnName + "]");
                projections.Add(proj);
            }
            return projections;
        }


        /// <summary>
        /// Creates the basic parts of a select statement without joins
        /// </summary>
        /// <returns></returns>
        public List<SQLProjection> BuildProjectionsFromObject(Type objType, string entityName, string tableAlias)
        {
            string tableName = tableAlias;
            if (tableAlias == null)
            {
                if (objType.Equals(typeof(DynamicModel)))
                {
                    tableName = ServiceLocator.Persistance.GetMappedTableNameForType(entityName);
                }
                else
                {
                    tableName = ServiceLocator.Persistance.GetMappedTableNameForType(objType);
                }
            }


            IEnumerable<SQLColumnDetail> propertyDefinitions = null;
            if (objType.Equals(typeof(DynamicModel)))
            {
                propertyDefinitions = GetMappedPropertiesForType(entityName);
            }
            else
            {
                propertyDefinitions = ServiceLocator.Persistance.GetMappedPropertiesForType(objType);
            }

            List<SQLProjection> projections = new List<SQLProjection>();
            foreach (var prop in propertyDefinitions)
            {
                string thisTable = tableName;
                if (prop.TableName.Substring(0, 3) == "EXT")
                {
                    thisTable = prop.TableName;
                }

                // The alias is the property name while the SQL uses the column name, so row
                // mapping later finds values by property name. TrimProjectionAliases strips the
                // brackets from the alias before that lookup.
                SQLProjection proj = new SQLProjection("[" + prop.PropertyName + "]", "[" + thisTable + "].[" + prop.ColumnName + "]");
                projections.Add(proj);
            }
            return projections;
        }

        /// <summary>
        /// Builds the first part of a select statement without add any table names from, join etc.
        /// </summary>
        public string BuildSelectStatment(List<SQLProjection> projections, bool isDistinct, int top)
        {
            StringBuilder sb = new StringBuilder();
            if (isDistinct)
            {
                sb.Append("DISTINCT ");
            }
            if (top > 0)
            {
                sb.Append("TOP ").Append(top.ToString()).Append(" ");
            }
            if (projections.Count > 0)
            {
                foreach (SQLProjection proj in projections)
                {
                    sb.Append(proj.SQL);
                    sb.Append(" AS ");
                    sb.Append(proj.Alias);
                    sb.Append(", ");
                }
                // Drops the ", " left after the last projection.
                sb.Remove(sb.Length - 2, 2);
            }
            else
            {
                sb.Append("*");

            }
            sb.Append(" ");
            return sb.ToString();
        }

        /// <summary>
        /// Counts sys.databases rows with a matching name, using a parameter rather than string
        /// concatenation. TryParse leaves the count at 0 if the scalar cannot be parsed. Errors,
        /// including a null scalar reaching ToString, are logged with the database name and
        /// rethrown. DropAllTables calls this on the master database manager.
        /// </summary>
        public bool DatabaseExists(string databaseName)
        {
            int associatedDatabaseName = 0;

            var query = new DirectSQLQuery(@"

                    select count(*) as dbCount from sys.databases where name = @DatabaseName

                ");
            query.AddParameter("@DatabaseName", databaseName);
            try
            {
                int.TryParse(ExecuteScalar(query).ToString(), out associatedDatabaseName);
            }
            catch (Exception ex)
            {
                Log.Error("Error checking if database exists : " + databaseName, ex);
                throw ex;
            }

            return associatedDatabaseName > 0 ? true : false;
        }

        public abstract void ConnectToDatabase();

        public abstract void CreateDatabase(string databaseName);

        public abstract void CreateDatabaseUser(string databaseName, string username, string password);

        /// <summary>
        /// Checks sys.syslogins, which lists server-level logins rather than the users of a single
        /// database, so it answers whether the login name exists on the server.
        /// </summary>
        public bool DatabaseUserExists(string username)
        {
            int associatedCount = 0;
            var query = new DirectSQLQuery(@"

                    select count(*) as dbCount from sys.syslogins where name = @UserName

                ");
            query.AddParameter("@UserName", username);
            try
            {
                int.TryParse(ExecuteScalar(query).ToString(), out associatedCount);
            }
            catch (Exception ex)
            {
                Log.Error("Error checking if database user exists : " + username, ex);
                throw ex;
            }

            return associatedCount > 0 ? true : false;
        }

        /// <summary>
        /// Deletes all <paramref name="entites"/>, against the audit trail this request unambigiously deletes the records passed
        /// </summary>        
        public void Delete(params DynamicModel[] entites)
        {
            Delete(null, entites);
        }

        /// <summary>
        /// Deletes all <paramref name="entites"/> against the passed <paramref name="transaction"/>, against the audit trail this request unambigiously deletes the records passed
        /// </summary>
        
        public void Delete(IDbTransaction transaction, params DynamicModel[] entites)
        {
            Dictionary<string, List<DynamicModel>> sysActionLocking = DynamicModelArraytoDictionary(entites);

            List<DirectSQLQuery> queries = new List<DirectSQLQuery>();
            foreach (var keyPair in sysActionLocking)
            {
                string entityDefn = keyPair.Key;
                EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(entityDefn);


                DirectSQLQuery query = new DirectSQLQuery(transaction);


                string sql = @"
INSERT INTO SYS_Temporary ([Id],[key],[session]) VALUES {0};
UPDATE [{1}] set sysAction = 'delete' WHERE Id in (SELECT [key] FROM SYS_Temporary WHERE [session] = @session);
DELETE FROM SYS_Temporary WHERE [session] = @session;";

                List<string> idList = new List<string>();
                // One session Guid serves all batches of a group. Each batch inserts its own ids
                // and deletes the whole session from SYS_Temporary in the same statement, so the
                // session holds only the current batch's rows while it runs. For example, 2500 ids
                // give batches of 1000, 1000 and 500.
                Guid sessionGuid = Guid.NewGuid();
                query.AddParameter("@session", sessionGuid);

                int index = 0;
                // A VALUES list in one INSERT is limited to 1000 rows in SQL Server, and each
                // batch carries 1000 id parameters plus @session, which stays below the server's
                // parameter limit.
                int max_items = 1000;

                foreach (DynamicModel thisEntity in keyPair.Value)
                {
                    index++;
                    string paramateterName = "@id_" + index.ToString();
                    idList.Add("(newid()," + paramateterName + ",@session)");
                    query.AddParameter(paramateterName, thisEntity.Id);

                    // Parameters belong to a query, so the fresh query adds @session again. The
                    // index restarts, so every batch numbers its ids from @id_1.
                    if (index == max_items)
                    {
                        query.Sql = string.Format(sql, string.Join(",", idList), entity.TableName);
                        queries.Add(query);

                        query = new DirectSQLQuery(transaction);
                        query.AddParameter("@session", sessionGuid);
                        idList.Clear();
                        index = 0;
                    }
                }

                // Flushes the partial last batch; a group whose size is an exact multiple of 1000
                // leaves nothing here.
                if (idList.Count > 0)
                {
                    query.Sql = string.Format(sql, string.Join(",", idList), entity.TableName);
                    queries.Add(query);
                }


            }
            // An empty entity array produces no groups, so no SQL is run at all.
            if (queries.Count > 0)
            {
                ExecuteNonQueries(queries.ToArray());
            }
        }

        /// <summary>
        /// Deletes all <paramref name="entities"/>, against the audit trail this request unambigiously deletes the records passed
        /// </summary>        
        public void Delete<T>(params T[] entities) where T : Entity
        {
            Delete<T>(null, entities);
        }

        /// <summary>
        /// Deletes all <paramref name="entities"/> against the passed <paramref name="transaction"/>, against the audit trail this request unambigiously deletes the records passed
        /// </summary>
        public void Delete<T>(IDbTransaction transaction, params T[] entities) where T : Entity
        {
            // Only the Ids are used, so other state on the entities does not affect the delete.
            var ids = entities.Select(x => x.Id).ToArray();
            Delete<T>(transaction, ids);
        }

        /// <summary>
        /// Deletes all Entities of type <typeparamref name="T"/> with an (Id) identifier inside <paramref name="entityIDs"/>, against the audit trail this request unambigiously deletes the records passed
        /// </summary>        
        public void Delete<T>(params Guid[] entityIDs)
        {
            Delete<T>(null, entityIDs);
        }

        /// <summary>
        /// Deletes all Entities of type <typeparamref name="T"/> with an (Id) identifier inside <paramref name="entityIDs"/> against the passed <paramref name="transaction"/>, 
        /// against the audit trail this request unambigiously deletes the records passed
        /// </summary>        
        public void Delete<T>(IDbTransaction transaction, params Guid[] entityIDs)
        {
            if (entityIDs.Length == 0)
            {
                Log.Debug("Empty array of entities was passed to Delete");
                return;
            }

            var session = CreateTemporarySession(entityIDs);
            var tableName = ServiceLocator.Persistance.GetMappedTableNameForType(typeof(T));
            var query = new DirectSQLQuery(transaction);
            // AddParameter(value) returns the generated parameter name, which is spliced into both
            // statements, so the UPDATE and the cleanup DELETE refer to the same session value.
            var sessionParam = query.AddParameter(session);
            query.Sql = @"UPDATE [{0}] set sysAction = 'delete' WHERE Id in (SELECT [key] FROM SYS_Temporary WHERE [session] = {1});
                                DELETE FROM SYS_Temporary WHERE [session] = {1};".FormatWith(tableName, sessionParam);
            ExecuteNonQuery(query);
        }

        /// <summary>
        /// Deletes diagram tables created using the VS visualiser designer that accompanies the db
        /// </summary>
        public void DeleteDiagramTables()
        {

            try
            {
                string sql = @"
                if exists (select * from sys.tables where name = 'sysdiagrams')
                BEGIN
	                drop table sysdiagrams
                END


                if exists (select * from sys.tables where name = 'dtproperties')
                BEGIN
	                drop table dtproperties
                END
                ";

                ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {

                Log.Error("Error deleting diagram tables", ex);
            }


        }

        /// <summary>
        /// Drops <paramref name="tables"/> from the database if they exist
        /// </summary>
        public void DeleteTable(params string[] tables)
        {
            DeleteTable(null, tables);
        }

        /// <summary>
        /// Drops <paramref name="tables"/> from the database if they exist using <paramref name="transaction"/>
        /// </summary>
        public void DeleteTable(IDbTransaction transaction, params string[] tables)
        {
            foreach (var table in tables)
            {
                if (DoesExistInDatabase(table, transaction))
                {

                    ServiceLocator.DirectSQLManager.ExecuteNonQuery("drop table [" + table + "];", transaction);
                }
            }
        }

        /// <summary>
        /// Deletes all rows of the SYS_Temporary that have <paramref name="sessionIds"/>
        /// </summary>        
        /// <param name="sessionIds"></param>
        public void DeleteTemperaryItems(Guid sessionIds)
        {
            // Wraps the single session so both overloads share one delete statement.
            DeleteTemperaryItems(new List<Guid>() { sessionIds });
        }

        /// <summary>
        /// Deletes all rows of the SYS_Temporary that have <paramref name="sessionIds"/>
        /// </summary>        
        /// <param name="sessionIds"></param>
        public void DeleteTemperaryItems(List<Guid> sessionIds)
        {
            string sql = "DELETE FROM SYS_Temporary WHERE Session in ({0})";
            string session = string.Empty;
            foreach (var id in sessionIds)
            {
                session += "'" + id.ToString() + "'" + ",";
            }
            session = session.TrimEnd(',');

            var query = new DirectSQLQuery();
            query.Sql = string.Format(sql, session);
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }

        public void DeleteView(string viewName)
        {
            // DoesExistInDatabase looks in INFORMATION_SCHEMA.COLUMNS, which lists view columns as
            // well as table columns, so the same check works for views.
            if (DoesExistInDatabase(viewName))
            {
                ServiceLocator.DirectSQLManager.ExecuteNonQuery("drop view [" + viewName + "];");
            }
        }

        /// <summary>
        /// Builds one batch with "ALTER TABLE x DISABLE TRIGGER ALL; " per table and runs it as a
        /// single statement on the optional transaction. Table names go in without brackets, so
        /// each entry must already be valid SQL as written. On error the SQL is logged and the
        /// exception is rethrown.
        /// </summary>
        public void DisableTriggers(List<string> tableList, IDbTransaction transaction = null)
        {
            string dropTrigger = "ALTER TABLE {0} DISABLE TRIGGER ALL; ";

            StringBuilder sql = new StringBuilder();
            foreach (var table in tableList)
            {
                sql.Append(string.Format(dropTrigger, table));
            }

            try
            {
                var query = new DirectSQLQuery(sql.ToString(), transaction);
                ExecuteNonQuery(query);

            }
            catch (Exception ex)
            {
                Log.Error("Error enabling triggers : SQL " + sql.ToString(), ex);
                throw ex;
            }


        }

        public bool DoesExistInDatabase(string tableName, IDbTransaction transaction = null)
        {
            // A null column name turns the column query into a table-or-view existence test.
            return DoesExistInDatabase(tableName, null, transaction);
        }

        /// <summary>
        /// Checks does column exist in a table, table catalog and Table Schema are not checked
        /// </summary>
        /// <param name="columnName">If it is left as null it just checks if the table exists</param>
        /// <returns>Results of is column in DB query</returns>
        public bool DoesExistInDatabase(string tableName, string columnName, IDbTransaction transaction = null)
        {
            try
            {
                string sql = @"

                Select count(*) from INFORMATION_SCHEMA.COLUMNS
                where TABLE_NAME = @TableName
                
                 ";
                if (columnName != null)
                {
                    sql += " and COLUMN_NAME = @ColumnName";
                }

                var query = new DirectSQLQuery(sql, transaction);
                query.AddParameter("@TableName", tableName);
                query.AddParameter("@ColumnName", columnName);

                var result = ExecuteScalar(query);
                if (result == null)
                {
                    throw new ModelCPMException(ModelCPMException.ErrorType.DatabaseError, "Null return when testing is Column : " + columnName + ", table : " + tableName);
                }

                return int.Parse(result.ToString()) == 0 ? false : true;
            }
            catch (Exception ex)
            {
                Log.Error("Error checking is column : " + columnName + " exists in table : " + tableName);
                throw ex;
            }
        }

        /// <summary>
        /// The LEFT JOIN returns one row per index on the view, or a single row with a NULL index
        /// name when the view has no indexes. Any row means the view exists, and non-null names are
        /// collected. For example, an unindexed view gives true with an empty list, and a missing
        /// view gives false with an empty list. The out list is created before the query, so it is
        /// never null on a normal return.
        /// </summary>
        public bool DoesViewExistInDatabase(string viewName, out List<string> indexes)
        {
            try
            {
                bool exists = false;
                indexes = new List<string>();

                var query = new DirectSQLQuery(@"

                    select v.object_Id, i.name from sys.views v
                    Left JOIN sys.indexes i on v.object_Id = i.object_id
                    where v.name = @ViewName
                
                 ");
                query.AddParameter("@ViewName", viewName);

                using (IDataReader reader = ExecuteReader(query))
                {
                    while (reader.Read())
                    {
                        exists = true;
                        if (reader[1] != DBNull.Value)
                        {
                            indexes.Add(reader[1].ToString());
                        }
                    }
                }

                return exists;

            }
            catch (Exception ex)
            {
                Log.Error("Error checking indexes on a view : " + viewName);
                throw ex;
            }
        }

        public void DropAllTables()
        {
            // Views are dropped before tables.
            DropAllTables(DropElement.Views);
            // SQL Server will not drop a table that a schema-bound view references, so the views
            // are removed before the tables.
            DropAllTables(DropElement.Tables);
        }

        /// <summary>
        /// Drops all tables or all views from the database, depending on <paramref name="element"/>
        /// </summary>
        public void DropAllTables(DropElement element)
        {
            try
            {
                string newDatabaseName = ServiceLocator.GlobalConfiguration.GetEncrytedConfiguration("DATABASE_NAME");
                if (!GetMasterDatabase().DatabaseExists(newDatabaseName))
                {
                    GetMasterDatabase().CreateDatabase(newDatabaseName);
                    return;
                }

                List<string> existingTables = new List<string>();
                IDataReader reader = ExecuteReader(GetDropSql(element));
                while (reader.Read())
                {
                    existingTables.Add(reader.GetString(0));
                }

                // All names are buffered and the reader is closed before any DROP runs, so no
                // command is issued while the reader is still open.
                reader.Close();

                string typeName = null;
                // Maps the enum to the keyword used in DROP; GetDropSql uses the same enum,
                // lowercased, to pick sys.tables or sys.views.
                switch (element)
                {
                    case DropElement.Tables:
                        typeName = "TABLE";
                        break;
                    case DropElement.Views:
                        typeName = "VIEW";
                        break;
                    default:
                        throw new ArgumentException("Unrecognised DropElement: " + element.ToString());
                }

                foreach (var existingObject in existingTables)
                {
                    try
                    {
                        ExecuteNonQuery("DROP " + typeName + " " + existingObject);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Error dropping " + typeName + ": " + existingObject, ex);
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error dropping all " + element.ToString(), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Mirror of DisableTriggers: one "ALTER TABLE x ENABLE TRIGGER ALL; " per table in a
        /// single statement, names unbracketed, errors logged and rethrown.
        /// </summary>
        public void EnableTriggers(List<string> tableList, IDbTransaction transaction = null)
        {
            string dropTrigger = "ALTER TABLE {0} ENABLE TRIGGER ALL; ";

            StringBuilder sql = new StringBuilder();
            foreach (var table in tableList)
            {
                sql.Append(string.Format(dropTrigger, table));
            }

            try
            {
                var query = new DirectSQLQuery(sql.ToString(), transaction);
                ExecuteNonQuery(query);

            }
            catch (Exception ex)
            {
                Log.Error("Error enabling triggers : SQL " + sql.ToString(), ex);
                throw ex;
            }


        }

        /// <summary>
        /// Executes Non Query based on <paramref name="sql"/>
        /// </summary>        
        public int ExecuteNonQuery(string sql, IDbTransaction transaction = null)
        {
            var query = new DirectSQLQuery(sql, transaction);
            return ExecuteNonQuery(query);
        }

        /// <summary>
        /// Executes the passed <paramref name="query"/> and returns an IDataReader to read the output
        /// </summary>
        /// <param name="query"></param>        
        /// <returns></returns>
        public IDataReader ExecuteReader(DirectSQLQuery query)
        {
            // Passes null for the behaviour, so the subclass runs the reader with its default
            // CommandBehavior.
            return ExecuteReader(query, null);
        }

        /// <summary>
        /// Executes the passed <paramref name="sql"/> against the passed <paramref name="transaction"/> if supplied and returns an IDataReader to read the output
        /// </summary>        
        /// <returns></returns>
        public IDataReader ExecuteReader(string sql, IDbTransaction transaction = null)
        {
            var query = new DirectSQLQuery(sql, transaction);
            return ExecuteReader(query);
        }

        /// <summary>
        /// Executes the passed <paramref name="sql"/> against the passed <paramref name="transaction"/> if supplied and returns the scalar result
        /// </summary>        
        /// <returns></returns>
        public object ExecuteScalar(string sql, IDbTransaction transaction = null)
        {
            var query = new DirectSQLQuery(sql, transaction);
            return ExecuteScalar(query);
        }

        /// <summary>
        ///  Executes the provided sql script, separates the query using GO/r/n as the delimiter.
        /// </summary>
        /// <param name="sql">The contents of the sql script</param>
        /// <param name="transaction">Transaction to use when executing the script</param>
        public void ExecuteScript(string sql, IDbTransaction transaction = null)
        {
            var queries = sql.Split(new string[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            int count = 0;
            int total = queries.Length;

            foreach (var query in queries)
            {
                count++;
                ExecuteNonQuery(query, transaction);
                if (ExecuteScriptProgress != null)
                {
                    // The percentage is reported after each batch finishes. For example, three
                    // batches report Convert.ToInt32 of 33.3, 66.7 and 100, which gives 33, 67 and
                    // 100.
                    double percentage = 100d / total * count;
                    ExecuteScriptProgress.Invoke(this, new PrcoessEventArgs("Running script", Convert.ToInt32(percentage)));
                }
            }
        }

        public List<string> GetIndexedViewsWhichReferenceProperty(EntityDefinition entity)
        {
            string tableName = entity.TableName;
            return GetIndexedViewsWhichReferenceProperty(tableName);
        }

        /// <summary>
        /// Uses the same table and column naming as AddColumnToDatabase, so the lookup matches the
        /// column that method created.
        /// </summary>
        public List<string> GetIndexedViewsWhichReferenceProperty(PropertyDefinition property)
        {
            string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(property);
            string columnName = ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName);
            return GetIndexedViewsWhichReferenceProperty(tableName, columnName);
        }

        /// <summary>
        /// Finds views that SQL Server records as depending on the table, or on the given column
        /// when one is supplied, through sys.sql_expression_dependencies. Only views named with the
        /// GridView_ pattern are returned. In LIKE the underscore matches any single character, so
        /// "GridView" followed by any character matches. The query does not look at whether a view
        /// has an index. DISTINCT keeps one row per view.
        /// </summary>
        public List<string> GetIndexedViewsWhichReferenceProperty(string tablename, string columnName = null)
        {
            List<string> views = new List<string>();

            string sql = @"
                    SELECT DISTINCT                        
                       referencing_object_name = o.name                        
                    FROM sys.sql_expression_dependencies sed 
                        INNER JOIN sys.columns c  ON sed.referenced_id = c.object_id
                        INNER JOIN sys.tables t on c.object_id = t.object_id
                        INNER JOIN sys.objects o ON sed.referencing_id = o.[object_id] 
                        LEFT OUTER JOIN sys.objects o1 ON sed.referenced_id = o1.[object_id] 
                    WHERE t.name = @TableName                        
                        and o.Name like 'GridView_%'
                        and o.type_desc = 'VIEW'
                ";
            if (columnName != null)
                sql += "and c.Name = @ColumnName";

            var query = new DirectSQLQuery(sql);

            query.AddParameter("@TableName", tablename);
            if (columnName != null)
            {
                query.AddParameter("@ColumnName", columnName);
            }


            using (IDataReader reader = ExecuteReader(query))
            {
                while (reader.Read())
                {
                    string viewName = reader.GetString(0);
                    views.Add(viewName);
                }
            }

            return views;
        }

        /// <summary>
        /// Reads the stored precision and scale of a Decimal property's column from sys.columns,
        /// for example 18 and 4 for decimal(18,4). For non-Decimal properties, or when no such
        /// column exists, both outputs stay 0, so a 0 precision means nothing was found.
        /// </summary>
        public void GetDecimalDatabaseColumnSize(PropertyDefinition property, out int precision, out int scale, IDbTransaction transaction = null)
        {
            precision = 0;
            scale = 0;
            if (property.Type == DataType.Decimal)
            {
                string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(property);
                string columnName = ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName);

                var query = new DirectSQLQuery(@"
                        select Convert(int,c.precision), Convert(int,c.scale) from sys.columns c
                        INNER JOIN sys.tables t ON t.object_id = c.object_id
                        where t.name = @tableName AND c.name = @feildName;
                    ", transaction);

                query.AddParameter("@tableName", tableName);
                query.AddParameter("@feildName", columnName);


                using (IDataReader reader = ExecuteReader(query))
                {
                    if (reader.Read())
                    {
                        precision = reader.GetInt32(0);
                        scale = reader.GetInt32(1);
                    }
                }
            }
        }

        /// <summary>
        /// sp_helptext returns a view definition as several text rows, which are joined before
        /// trimming. When the text contains ");", everything between the first '(' and the last ')'
        /// is returned, so "CREATE VIEW V AS (SELECT a FROM t);" gives "SELECT a FROM t". Otherwise
        /// everything after the first " AS " is returned, so "CREATE VIEW V AS SELECT a FROM t"
        /// also gives "SELECT a FROM t".
        /// </summary>
        public string GetViewSQL(EntityDefinition viewEntity)
        {
            DirectSQLQuery query = new DirectSQLQuery();
            query.Sql = string.Format("sp_helptext [{0}]", viewEntity.TableName);

            StringBuilder rawSQLBuilder = new StringBuilder();
            var reader = ExecuteReader(query);
            while (reader.Read())
            {
                string line = reader.GetString(0);
                rawSQLBuilder.Append(line);
            }
            reader.Close();

            var rawSQL = rawSQLBuilder.ToString();
            var cleanedSQLView = String.Empty;
            //formatted view if any joins or filter wheres
            if (rawSQL.Contains(");"))
            {
                int indx = rawSQL.IndexOf('(');
                int indxLast = rawSQL.LastIndexOf(')');
                cleanedSQLView = rawSQL.Substring(indx + 1, indxLast - indx - 1);
            }
            //raw unformmatted simple view
            else
            {
                int indx = rawSQL.IndexOf(" AS ", StringComparison.InvariantCulture);
                cleanedSQLView = rawSQL.Substring(indx + 4);
            }

            return cleanedSQLView;
        }

        /// <summary>
        /// Inserts all <paramref name="entites"/> into the database, unless the passed instance has an sysUser, sysDate, sysActiondependencies contained in its <see cref="DynamicModel.LinkedData"/> these all gets updated during insert.
        /// </summary>
        public void Insert(params DynamicModel[] entites)
        {
            Insert(null, entites);
        }

        /// <summary>
        /// Inserts all <paramref name="entites"/> into the database against the passed <paramref name="transaction"/>, unless the passed instance has an sysUser, sysDate, sysActiondependencies contained in its <see cref="DynamicModel.LinkedData"/> these all gets updated during insert.
        /// </summary>
        public void Insert(IDbTransaction transaction, params DynamicModel[] entites)
        {
            Dictionary<string, List<DynamicModel>> classReference = DynamicModelArraytoDictionary(entites);

            List<DirectSQLQuery> queries = new List<DirectSQLQuery>();
            foreach (var keyPair in classReference)
            {
                Dictionary<string, StringBuilder> allPropertyUpdateSQLLookups = new Dictionary<string, StringBuilder>(); //different properties can go into different tables (technical accounts)

                EntityDefinition entityDefintion = ServiceLocator.CPM.Model.GetEntity(keyPair.Key);

                PropertyDefinition[] allEntityProperties = ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDefintion);
                // For a custom entity, every property goes to its own table, collections included.
                // For other entities, only non-custom, non-collection properties do. Custom
                // properties on a non-custom entity are routed to extension tables by the next
                // filter.
                var notExtensionPropertiesForEntity = allEntityProperties.Where(p => entityDefintion.IsCustom || !p.IsCustom && !p.IsCollection);
                var extensionPropertiesFromDiffConfigPack = allEntityProperties.Where(p => !entityDefintion.IsCustom && p.IsCustom);

                //if user a interfaced object there is technical objects of which should be inserted into the tables for it
                Dictionary<string, List<PropertyDefinition>> technicalPropertiesLookup = new Dictionary<string, List<PropertyDefinition>>();
                // Groups those extension properties by the table GetTableNameForProperty maps them
                // to, so one entity can write to several extension tables.
                foreach (PropertyDefinition prop in extensionPropertiesFromDiffConfigPack)
                {
                    string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(prop);
                    if (!technicalPropertiesLookup.ContainsKey(tableName))
                    {
                        technicalPropertiesLookup.Add(tableName, new List<PropertyDefinition>());
                    }
                    technicalPropertiesLookup[tableName].Add(prop);
                }

                List<string> columnNames = new List<string>();
                foreach (var prop in notExtensionPropertiesForEntity)
                {
                    columnNames.Add("[" + ModelCPM.RemoveIdPrefixFromPropertyName(prop.PropertyName) + "]");
                }

                //we are going to just add the all properties to all property lookups, so we can just null values to them
                Dictionary<string, List<string>> allExtensionTechnicalPolpertiesLookup = new Dictionary<string, List<string>>();
                Dictionary<string, List<string>> allExtensionTechPropertyNames = new Dictionary<string, List<string>>();
                // The loop variable holds an extension table name; each table gets its column
                // list, a scratch list of parameter names for the current row, and a VALUES
                // builder.
                foreach (var extColumnName in technicalPropertiesLookup.Keys)
                {
                    allExtensionTechnicalPolpertiesLookup.Add(extColumnName, new List<string>());
                    foreach (PropertyDefinition prop in technicalPropertiesLookup[extColumnName])
                    {
                        allExtensionTechnicalPolpertiesLookup[extColumnName].Add("[" + ModelCPM.RemoveIdPrefixFromPropertyName(prop.PropertyName) + "]");
                    }

                    allExtensionTechPropertyNames.Add(extColumnName, new List<string>());
                    allPropertyUpdateSQLLookups.Add(extColumnName, new StringBuilder());
                }

                // Id is appended last, so each row's value list must also end with the Id
                // parameter, as it does further down.
                columnNames.Add("[Id]");
                // This is a cap on distinct parameters, checked after each row has been added. For
                // example, 9 main columns plus Id and 2 extension properties give 2000 - 12 =
                // 1988. A batch is flushed once more than 1988 are used, and since one row adds at
                // most 12, plus a shared null parameter, a query stays near 2000 and below the
                // server's limit.
                int maxEntitiesPerInsert = 2000 - (columnNames.Count + extensionPropertiesFromDiffConfigPack.Count()); //max number of SQL Server parameters is 2100, 2000 is an even number to go under that
                var query = new DirectSQLQuery(transaction);
                Dictionary<object, string> parameterLookup = new Dictionary<object, string>();
                StringBuilder realTableSQLBuilder = new StringBuilder();
                int allColumnCount = 1 + technicalPropertiesLookup.Count;
                // One entity adds a row to the main INSERT and to each extension INSERT. Dividing
                // 1000 by the number of tables keeps the batch small; for example, two extension
                // tables give 1000 / 3 = 333 entities per batch.
                int maxLinesPerInsert = 1000 / allColumnCount;
                int currentIndex_maxLinesPerInsert = 0;

                // One shared null parameter per query, created on first use by GetParameterName;
                // it is reset with each new query because parameters do not carry over between
                // queries.
                string nullParameter = null;

                string realTableInsertClause = string.Format("INSERT INTO [{0}] ({1}) VALUES ", entityDefintion.TableName, string.Join(",", columnNames));
                Dictionary<string, string> technicalTableInsertClauses = new Dictionary<string, string>();
                foreach (var tableName in technicalPropertiesLookup.Keys)
                {
                    // Id goes last in each extension column list too, matching the Id value
                    // appended after each extension row's values.
                    allExtensionTechnicalPolpertiesLookup[tableName].Add("[Id]");
                    technicalTableInsertClauses[tableName] = string.Format("INSERT INTO [{0}] ({1}) VALUES ", tableName, string.Join(",", allExtensionTechnicalPolpertiesLookup[tableName]));
                }

                foreach (var entity in keyPair.Value)
                {
                    // Sets sysUser and sysAction on the model and immediately runs Update for
                    // linked data that has a sysDate. That update runs as its own call on the same
                    // transaction, not inside this batch.
                    ApplyBusinessLogic(transaction, entity, SysAction.insert);

                    // Rows after the first in a batch need a leading comma in the main builder and
                    // in every extension builder.
                    if (currentIndex_maxLinesPerInsert != 0)
                    {
                        realTableSQLBuilder.Append(",");
                        foreach (var tableSQLBuilder in allPropertyUpdateSQLLookups.Values)
                        {
                            tableSQLBuilder.Append(",");
                        }
                    }
                    currentIndex_maxLinesPerInsert++;

                    List<string> realTableValues = new List<string>();

                    foreach (var property in notExtensionPropertiesForEntity)
                    {
                        // GetParameterName reuses an existing parameter when the same non-null
                        // value was already added to this query. For example, ten entities in one
                        // project share a single project Guid parameter.
                        string name = GetParameterName(entity[property.PropertyName], parameterLookup, query, property.CLRType, ref nullParameter);
                        realTableValues.Add(name);
                    }

                    foreach (string tableName in technicalPropertiesLookup.Keys)
                    {
                        foreach (var property in technicalPropertiesLookup[tableName])
                        {
                            string name = GetParameterName(entity[property.PropertyName], parameterLookup, query, property.CLRType, ref nullParameter);
                            allExtensionTechPropertyNames[tableName].Add(name);
                        }
                    }

                    // Looked up once and used for the main table row and every extension row, so
                    // all of the entity's rows get the same Id parameter.
                    string valueId = GetParameterName(entity.Id, parameterLookup, query, entity.GetType(), ref nullParameter);

                    realTableValues.Add(valueId);

                    realTableSQLBuilder.Append(string.Format("({0})", string.Join(",", realTableValues)));
                    realTableValues.Clear();

                    foreach (var tableName in technicalPropertiesLookup.Keys)
                    {
                        allExtensionTechPropertyNames[tableName].Add(valueId);
                        allPropertyUpdateSQLLookups[tableName].Append(string.Format("({0})", string.Join(",", allExtensionTechPropertyNames[tableName])));
                        allExtensionTechPropertyNames[tableName].Clear();
                    }

                    // check if the are too many parameters, if so create a new query
                    if (parameterLookup.Count > maxEntitiesPerInsert || currentIndex_maxLinesPerInsert == maxLinesPerInsert)
                    {
                        query.Sql = realTableInsertClause + realTableSQLBuilder.ToString() + ";";
                        foreach (var tableName in technicalTableInsertClauses.Keys)
                        {
                            query.Sql += technicalTableInsertClauses[tableName] + allPropertyUpdateSQLLookups[tableName].ToString() + ";";
                            allPropertyUpdateSQLLookups[tableName].Clear();
                        }
                        queries.Add(query);

                        query = new DirectSQLQuery(transaction);
                        parameterLookup.Clear();
                        realTableSQLBuilder.Clear();

                        currentIndex_maxLinesPerInsert = 0;
                        nullParameter = null;
                    }
                }

                // Flushes what remains of the last batch. The extension builders are not cleared
                // here because nothing reads them afterwards.
                if (realTableSQLBuilder.Length > 0)
                {
                    query.Sql = realTableInsertClause + realTableSQLBuilder.ToString() + ";";
                    foreach (var tableName in technicalTableInsertClauses.Keys)
                    {
                        query.Sql += technicalTableInsertClauses[tableName] + allPropertyUpdateSQLLookups[tableName].ToString() + ";";
                    }

                    queries.Add(query);
                }
            }
            if (queries.Count > 0)
            {
                ExecuteNonQueries(queries.ToArray());
            }
        }

        /// <summary>
        /// Inserts all <paramref name="entities"/> into the database, unless the passed instance has an sysUser, sysDate, sysActiondependencies contained in its <see cref="DynamicModel.LinkedData"/> these all gets updated during insert.
        /// </summary>
        
        public void Insert(params Entity[] entities)
        {
            Insert(entities, null);
        }

        /// <summary>
        /// Inserts all <paramref name="entities"/> into the database against the passed <paramref name="propertyNames"/>, unless the passed instance has an sysUser, sysDate, sysActiondependencies contained in its <see cref="DynamicModel.LinkedData"/> these all gets updated during insert.
        /// </summary>        
        public void Insert(Entity[] entities, IEnumerable<string> propertyNames = null)
        {
            Insert(null, entities, propertyNames);
        }

        /// <summary>
        /// Inserts all <paramref name="entities"/> only against the passed <paramref name="propertyNames"/> into the database using <paramref name="transaction"/>
        /// unless the passed instance has an sysUser, sysDate, sysActiondependencies contained in its <see cref="DynamicModel.LinkedData"/> these all gets updated during insert.
        /// </summary>        
        public void Insert(IDbTransaction transaction, Entity[] entities, IEnumerable<string> propertyNames = null)
        {
            if (entities.Length == 0)
            {
                return;
            }
            bool createdTransaction = false;
            HBSQLTransaction hbTransaction = null;

            if (transaction == null)
            {
                hbTransaction = new HBSQLTransaction(HBSQLTransaction.DBType.Main);
                transaction = hbTransaction.Transaction;
                createdTransaction = true;
            }

            try
            {
                List<DirectSQLQuery> queries = new List<DirectSQLQuery>();

                // Grouping by runtime type means each subclass gets its own mapping and its own
                // INSERT statements.
                Dictionary<Type, List<Entity>> classReferences = GetEntitiesPartitionedByType(entities);

                foreach (var referenceType in classReferences.Keys)
                {
                    List<Entity> entitiesByClass = classReferences[referenceType];
                    queries.AddRange(GetInsertQueriesForEntities(transaction, referenceType, entitiesByClass, propertyNames));
                }

                ExecuteNonQueries(queries.ToArray());

                if (createdTransaction)
                {
                    transaction.Commit();
                }
            }
            catch (Exception)
            {
                if (createdTransaction)
                {
                    transaction.Rollback();
                }
                throw;
            }
            finally
            {
                if (createdTransaction)
                {
                    hbTransaction.Dispose();
                }
            }
        }

        /// <summary>
        /// Detects if the current record from which this Class connects to the database has super administrator privlages at the database server level.
        /// </summary>
        
        public bool IsLoggedInAsSA()
        {
            // fn_my_permissions lists the current login's server permissions. The count reaches 4
            // only when all four listed permissions are held, so any one missing gives false. Any
            // error, including a failed query, is logged and reported as false rather than thrown.
            try
            {
                string sql = @"select count(*) FROM fn_my_permissions(NULL, 'SERVER')
                                 where permission_name = 'CREATE ANY DATABASE'
                                 OR permission_name = 'ALTER ANY LOGIN'
                                 OR permission_name = 'ALTER ANY CREDENTIAL'
                                 OR permission_name = 'ALTER ANY DATABASE'";
                if ((int)ExecuteScalar(sql) == 4)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                Log.Error("Error testing for SA user");
                return false;
            }
        }

        /// <summary>
        /// Loads rows keyed by an arbitrary SQL expression. If the criteria has no projections,
        /// they are built from TData and kept on the criteria. The key is added as the final
        /// projection only while the SELECT text is built and then removed, so row mapping sees
        /// only data projections. Each row's key is read back by its alias; a missing or null key,
        /// or one of another type, throws. A duplicate key overwrites the earlier row.
        /// </summary>
        public Dictionary<TKey, TData> Dictionary<TKey, TData>(SQLCriteria criteria, string keySql)
        {
            var sql = new StringBuilder();
            sql.Append("SELECT ");
            if (criteria.Projections.Count == 0)
            {
                var objectProjections = BuildProjectionsFromObject(typeof(TData), criteria);
                criteria.Projections.AddRange(objectProjections);
            }

            // The Guid text contains hyphens, which is why the alias is bracketed. ProcessValue
            // matches reader column names without regard to case, so the key column is found by
            // the bare Guid string.
            var alias = Guid.NewGuid().ToString(); // We are introducing this key with a random alias because putting it in 
                                                   // the middle seems to throw off the property mapping
            var keyProjection = new SQLProjection("[" + alias + "]", keySql);
            criteria.Projections.Add(keyProjection);

            sql.Append(BuildSelectStatment(criteria.Projections, criteria.IsDistinct, criteria.Top));
            criteria.Projections.RemoveAt(criteria.Projections.Count - 1);

            sql.Append(criteria.Sql);

            var query = new DirectSQLQuery(sql.ToString(), criteria.Transaction);
            query.Parameters = criteria.Parameters;

            var result = new Dictionary<TKey, TData>();
            var dataType = typeof(TData);

            var propertyInfoLookup = GetPropertyInfoByPropertyNameLookup(dataType);
            var typeName = GetSimplifiedTypeName(dataType);

            // Strips the brackets from the aliases left on the criteria, because the reader
            // reports bare column names and the property lookups use bare names. The change stays
            // on the criteria, so a reused criteria emits unbracketed aliases in its next SELECT.
            TrimProjectionAliases(criteria);

            using (IDataReader reader = ExecuteReader(query))
            {
                while (reader.Read())
                {
                    var key = ProcessValue(alias, typeof(TKey), reader);
                    if (!(key is TKey))
                    {
                        throw new HBPersistanceException("Could not load data from database, Key datatype does not match the type of the returned data");
                    }

                    var dataObj = GetDataObjectFromReader<TData>(reader, criteria, typeName, propertyInfoLookup);

                    result[(TKey)key] = dataObj;
                }
            }

            return result;
        }

        /// <summary>
        /// retrieves a list of IList in result from the sql, projecting them against the select statement provided.
        /// </summary>
        /// <typeparam name="T">Is the class to instaciate from the projections sent</typeparam>        
        public IList<T> List<T>(SQLCriteria criteria)
        {
            var sql = new StringBuilder();
            sql.Append("SELECT ");
            if (criteria.Projections.Count == 0)
            {
                var objectProjections = BuildProjectionsFromObject(typeof(T), criteria);
                criteria.Projections.AddRange(objectProjections);

            }

            sql.Append(BuildSelectStatment(criteria.Projections, criteria.IsDistinct, criteria.Top));

            sql.Append(criteria.Sql);



            var query = new DirectSQLQuery(sql.ToString(), criteria.Transaction);
            query.Parameters = criteria.Parameters;
            List<T> list = new List<T>();

            var dataType = typeof(T);

            var propertyInfoLookup = GetPropertyInfoByPropertyNameLookup(dataType);
            var typeName = GetSimplifiedTypeName(dataType);

            TrimProjectionAliases(criteria);

            using (IDataReader reader = ExecuteReader(query))
            {
                while (reader.Read())
                {
                    var tObj = GetDataObjectFromReader<T>(reader, criteria, typeName, propertyInfoLookup);
                    list.Add(tObj);
                }
            }

            return list;
        }
        /// <summary>
        /// retrieves a list of IList in result from the sql, projecting them against the all properties for the target type.
        /// </summary>
        /// <typeparam name="T">Is the class to instaciate from the projections sent</typeparam>        
        public IList<T> List<T>()
        {
            string schema = string.Empty;
            if (typeof(T) == typeof(DynamicModel))
            {
                throw new HBPersistanceException("This cannot work for dynamic model objects, unknown table");
            }
            else if (typeof(T).IsSubclassOf(typeof(CPMEntity)))
            {
                schema = "CPM_";
            }
            else if (typeof(T).IsSubclassOf(typeof(Entity)))
            {
                schema = "SYS_";
            }
            else
            {
                throw new HBPersistanceException("Unregonised type : " + typeof(T).Name);
            }

            SQLCriteria criteria = SQLCriteria.For<T>();
            criteria.Sql = "FROM [" + schema + typeof(T).Name + "]";

            return List<T>(criteria);
        }

        /// <summary>
        /// retrieves a list of IList in result from the sql, projecting them against the all properties for the target type.
        /// </summary>        
        public IList List(SQLCriteria criteria)
        {
            var sql = new StringBuilder();
            sql.Append("SELECT ");
            if (criteria.Projections.Count == 0 && criteria.ReturnType != null)
            {
                var objectProjections = BuildProjectionsFromObject(criteria.ReturnType, criteria);
                criteria.Projections.AddRange(objectProjections);
            }
            else if (criteria.Projections.Count == 0)
            {
                throw new HBPersistanceException("Must specify projections if not passing type to List method");
            }

            sql.Append(BuildSelectStatment(criteria.Projections, criteria.IsDistinct, criteria.Top));

            sql.Append(criteria.Sql);
            var query = new DirectSQLQuery(sql.ToString(), criteria.Transaction);
            query.Parameters = criteria.Parameters;

            IDataReader reader = ExecuteReader(query);

            List<object[]> list = new List<object[]>();
            while (reader.Read())
            {
                object[] array = new object[criteria.Projections.Count];
                int count = 0;
                if (criteria.Projections.Count > 0)
                {
                    foreach (var proj in criteria.Projections)
                    {
                        object data = reader[count];
                        if (data == DBNull.Value)
                        {
                            data = null;
                        }
                        array[count] = data;
                        count++;
                    }
                }

                list.Add(array);
            }
            reader.Close();
            return list;
        }

        /// <summary>
        /// retrieves a DynamicModel instance of <paramref name="entityname"/> with <paramref name="id"/> based on IEntityDefinition.
        /// </summary>
        /// <param name="iEnteryDefinition"></param>
        /// <param name="id"></param>
        /// <returns>A <see cref="DynamicModel"/> dependent on the passed sql criteria and config pack self.Id Property.</returns>
        public DynamicModel Load(IEntityDefinition iEnteryDefinition, Guid id)
        {
            var criteria = new Criteria(iEnteryDefinition);

            PropertyDefinition idKey = ServiceLocator.CPM.Model.GetProperty(iEnteryDefinition, "Id");
            criteria.SearchDefinition.FilterGroup.Filters.Add(new Filter(idKey, Operator.Equals, id));

            var result = ServiceLocator.Manager.Model.Build(criteria);

            return ServiceLocator.DirectSQLManager.Load<DynamicModel>(result.DataCriteria);

        }

        
        /// <summary>
        /// Loads a single instance of <typeparamref name="T"/> with the identifier <paramref name="id"/>
        /// </summary>        
        public T Load<T>(Guid id)
        {
            SQLCriteria criteria = SQLCriteria.For<T>();
            // The where clause uses the bare column Id, which fits the unaliased FROM that
            // SQLCriteria.For<T> is paired with here.
            criteria.AddWhere("Id", id);

            return Load<T>(criteria);
        }

        /// <summary>
        /// Loads a single instance of a <see cref="DynamicModel"/> that represents <paramref name="entityName"/> against the id <paramref name="id"/> based on the client side configuration metadata
        /// </summary>
        
        public DynamicModel Load(string entityName, Guid id)
        {
            ServiceLocator.CPM.Model.GetEntity(entityName); //ensure that entity exists (for error messaging if it doesn't)

            //this is just a convenient way of constructing a criteria.
            SQLCriteria criteria = SQLCriteria.ForEntity(entityName, "t");
            criteria.AddWhere("t.Id", id);
            return Load<DynamicModel>(criteria);


        }

        /// <summary>
        /// Loads a single instance of <typeparamref name="T"/> contain the sql from the matching <paramref name="criteria"/>
        /// </summary>
        
        public T Load<T>(SQLCriteria criteria)
        {
            IList<T> list = List<T>(criteria);
            if (list.Count == 1)
            {
                return list[0];
            }
            return default(T);
        }

        /// <summary>
        /// Loads an instance from a class from the db with a list projected based on the return type of <paramref name="criteria"/> that has to return 
        /// </summary>        
        public object Load(SQLCriteria criteria)
        {
            IList list = List(criteria);

            if (list.Count == 1)
            {
                return list[0];
            }

            return null;
        }
        
        /// <summary>
        /// Rebuilds all indexes in the current database
        /// </summary>
        public void RebuildAllIndexes()
        {
            // A threshold of 1 still selects only indexes fragmented by more than 1 percent on
            // tables larger than 8 pages, since GetIndexesRequiringRebuild filters with a strict
            // greater-than and a page floor.
            List<Tuple<string, string>> indexes = GetIndexesRequiringRebuild(1);
            RebuildIndexes(indexes);
        }

        /// <summary>
        /// Rebuilds any indexes with a fragmentation level over the pre configured threshold specified by <see cref="FRAGMENTATION_PERCENTAGE_THRESHHOLD"/>
        /// </summary>
        public void RebuildIndexesOverThreshHold()
        {
            // Selects indexes whose fragmentation is strictly above 40 percent.
            List<Tuple<string, string>> indexes = GetIndexesRequiringRebuild(FRAGMENTATION_PERCENTAGE_THRESHHOLD);
            RebuildIndexes(indexes);
        }

        /// <summary>
        /// Drops <paramref name="property"/> from the database in the database it is defined by and optionally using <paramref name="transaction"/>
        /// </summary>        
        public void RemoveColumnFromDatabase(PropertyDefinition property, IDbTransaction transaction = null)
        {
            string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(property);
            string propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName);

            RemoveColumnFromDatabase(tableName, propertyName, transaction);
        }

        public void RemoveIndexFromDatabase(PropertyDefinition property, IDbTransaction transaction = null)
        {
            string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(property);
            string propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName);

            RemoveIndexFromDatabase(tableName, propertyName, transaction);
        }

        /// <summary>
        /// Drops every ordinary index that includes the column. Primary keys, unique indexes and
        /// unique constraints are left alone by the query's filters. Each matching index gives one
        /// DROP INDEX, and all of them run as one batch on the same query object and transaction.
        /// The reader is closed before that batch runs. A missing column returns at once, and
        /// failures are wrapped in a ModelCPMException.
        /// </summary>
        public void RemoveIndexFromDatabase(string tablename, string columnname, IDbTransaction transaction = null)
        {
            if (!DoesExistInDatabase(tablename, columnname, transaction))
                return;

            DirectSQLQuery query = new DirectSQLQuery(transaction);
            try
            {
                string sql = @"

                    SELECT 
                         ind.name as IndexName
                        ,ind.index_id 
                        ,ic.index_column_id 
                        ,col.name 
                        ,ind.* 
                        ,ic.* 
                        ,col.* 
                    FROM sys.indexes ind 

                    INNER JOIN sys.index_columns ic 
                        ON  ind.object_id = ic.object_id and ind.index_id = ic.index_id 

                    INNER JOIN sys.columns col 
                        ON ic.object_id = col.object_id and ic.column_id = col.column_id 

                    INNER JOIN sys.tables t 
                        ON ind.object_id = t.object_id 

                    WHERE (1=1) 
                        AND ind.is_primary_key = 0 
                        AND ind.is_unique = 0 
                        AND ind.is_unique_constraint = 0 
                        AND t.is_ms_shipped = 0 
	                    and col.name = @colName
	                    and t.name = @tableName

                ";

                query.Sql = sql;
                query.AddParameter("@colName", columnname);
                query.AddParameter("@tableName", tablename);

                IDataReader reader = ExecuteReader(query);
                string dropSQL = string.Empty;
                while (reader.Read())
                {
                    string indexName = reader.GetString(0);
                    string thisDropSql = "drop index [{0}] on [{1}]; ";
                    dropSQL += string.Format(thisDropSql, indexName, tablename);
                }
                reader.Close();
                if (dropSQL.Length > 0)
                {
                    query.Sql = dropSQL;
                    ExecuteNonQuery(query);
                }
            }
            catch (Exception ex)
            {

                throw new ModelCPMException(ModelCPMException.ErrorType.DatabaseError, "Unknown error dropping index on column : " + columnname + " from table : " + tablename, ex);
            }
        }

        /// <summary>
        /// Drops <paramref name="columnname"/> from the database in the database it is defined by and optionally using <paramref name="transaction"/>
        /// </summary>        
        public void RemoveColumnFromDatabase(string tablename, string columnname, IDbTransaction transaction = null)
        {
            if (!DoesExistInDatabase(tablename, columnname, transaction))
                return;

            DirectSQLQuery query = new DirectSQLQuery(transaction);
            try
            {
                RemoveIndexFromDatabase(tablename, columnname, transaction);

                string sql = "alter table [{0}] DROP COLUMN [{1}]";
                query.Sql = string.Format(sql, tablename, columnname);
                ExecuteNonQuery(query);
            }
            catch (Exception ex)
            {

                throw new ModelCPMException(ModelCPMException.ErrorType.DatabaseError, "Unknown error dropping column : " + columnname + " from table : " + tablename, ex);
            }
        }

        /// <summary>
        /// Drops the entity's object as a VIEW or a TABLE according to IsView, only after an
        /// existence check, and wraps any failure in a ModelCPMException.
        /// </summary>
        public void RemoveTableFromDatabase(EntityDefinition entity)
        {
            try
            {

                if (DoesExistInDatabase(entity.TableName))
                {

                    string query = string.Empty;
                    if (entity.IsView)
                    {
                        query = "DROP VIEW [" + entity.TableName + "]";
                    }
                    else
                    {
                        query = "DROP TABLE [" + entity.TableName + "]";
                    }

                    ExecuteNonQuery(query);
                }
            }
            catch (Exception ex)
            {
                throw new ModelCPMException(ModelCPMException.ErrorType.DatabaseError, "Unknown error dropping table : " + entity.TableName, ex);
            }
        }

        /// <summary>
        /// Changes a column's type and size to match the property. Indexes on the column are
        /// dropped first because ALTER COLUMN is refused while an index uses the column, and the
        /// IX_ index is recreated only when the property is indexed. A missing column is skipped,
        /// not added. Errors here, such as existing data too long for a smaller size, are not
        /// wrapped and reach the caller as thrown.
        /// </summary>
        public void ResizeColumn(PropertyDefinition property, IDbTransaction transaction = null)
        {
            string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(property);
            string columnName = ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName);

            if (DoesExistInDatabase(tableName, columnName, transaction)) //should always do this check never assume things are correct!
            {
                RemoveIndexFromDatabase(tableName, columnName, transaction);

                string sql = "ALTER TABLE [{0}] ALTER COLUMN [{1}] {2}{3}";
                var fieldSize = GetFieldSizeSql(property);
                var thisSQL = string.Format(sql, tableName, ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName), property.SQLType, fieldSize);
                ExecuteNonQuery(thisSQL, transaction);

                if (property.IsIndexed)
                {
                    thisSQL = string.Format("CREATE INDEX [IX_{0}_{1}] ON [{0}] ([{1}])", tableName, columnName);
                    ExecuteNonQuery(thisSQL, transaction);
                }
            }
        }

        
        /// <summary>
        /// Sets up the database in the current globally linked database from the current config pack model
        /// </summary>
        public void SetupDatabaseForConfigPack()
        {
            int count = 0;
            int total = ServiceLocator.CPM.Model.Entities.Length;
            foreach (HierarchyEntityDefinition entity in ServiceLocator.CPM.Model.Entities)
            {
                count++;
                ServiceLocator.DirectSQLManager.AddTableToDatabase(entity.Entity);


                ServiceLocator.DirectSQLManager.AddColumnToDatabase(entity.ParentProperty); //adding Id and parent prop can fail so must ensure happends before the other properties

                foreach (var property in entity._properties)
                {
                    ServiceLocator.DirectSQLManager.AddColumnToDatabase(property);
                }

                if (ExecuteScriptProgress != null)
                {
                    double percentage = 100d / total * count;
                    ExecuteScriptProgress.Invoke(this, new PrcoessEventArgs("Creating tables", Convert.ToInt32(percentage)));
                }
            }
        }

        /// <summary>
        /// Update all <paramref name="entites"/>, against the audit trail this request commits multiple objects of a specified changeset, in line with a request.
        /// </summary>        
        public void Update(params DynamicModel[] entites)
        {
            Update(null, entites);
        }

        /// <summary>
        /// Update all <paramref name="entities"/>, against the audit trail this request commits multiple objects of a specified changeset, in line with a request.
        /// </summary>  
        public void Update(IDbTransaction transaction, params DynamicModel[] entities)
        {
            var classReferences = DynamicModelArraytoDictionary(entities);
            bool createdTransaction = false;
            HBSQLTransaction hbTransaction = null;
            if (transaction == null)
            {
                hbTransaction = new HBSQLTransaction(HBSQLTransaction.DBType.Main);
                transaction = hbTransaction.Transaction;
                createdTransaction = true;
            }
            try
            {
                List<DirectSQLQuery> queries = new List<DirectSQLQuery>();
                foreach (var entityType in classReferences.Keys)
                {
                    EntityDefinition entityDef = ServiceLocator.CPM.Model.GetEntity(entityType);

                    PropertyDefinition[] allEntityProperties = ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDef);
                    var notExtensionPropertiesForEntity = allEntityProperties.Where(p => entityDef.IsCustom || !p.IsCustom && !p.IsCollection);
                    var extensionPropertiesFromDiffConfigPack = allEntityProperties.Where(p => !entityDef.IsCustom && p.IsCustom);

                    var allProperties = notExtensionPropertiesForEntity.Concat(extensionPropertiesFromDiffConfigPack);
                    // The # prefix makes a session-local temporary table; the Guid keeps the name
                    // unique per call. The create, insert, update and drop queries share the
                    // transaction so that they all see it.
                    string tempTableName = "[#" + Guid.NewGuid().ToString().Replace('-', '_') + "]";
                    DirectSQLQuery createTempTableQuery = GetCreateTempTableQuery(transaction, tempTableName, allProperties);
                    queries.Add(createTempTableQuery);
                    List<DirectSQLQuery> batchInsertQueries = GetBatchQueriesForTempTableInsert(transaction, tempTableName, allProperties, classReferences[entityType]);
                    queries.AddRange(batchInsertQueries);

                    // Columns are grouped by the table they live in, so the main table and each
                    // extension table get their own UPDATE. Target rows without a matching Id,
                    // such as missing extension rows, are not updated.
                    foreach (var nameColumnPair in GetColumnNamesByTableNameLookup(allProperties))
                    {
                        string tableName = nameColumnPair.Key;
                        List<string> columns = nameColumnPair.Value;

                        string sql = @"UPDATE {0}
                                                     SET {1}
                                                     FROM {0} t1
                                                     INNER JOIN {2} t2
                                                             ON t2.[Id] = t1.[Id]";

                        // For example, columns [A] and [B] become "[A] = t2.[A],[B] = t2.[B]",
                        // copying from the temp table row with the same Id.
                        IEnumerable<string> setColumns = columns.Select(col => "{0} = t2.{0}".FormatWith(col));
                        DirectSQLQuery finalUpdateQuery = new DirectSQLQuery(string.Format(sql, tableName, string.Join(",", setColumns), tempTableName), transaction);
                        queries.Add(finalUpdateQuery);
                    }
                    DirectSQLQuery dropTempTableQuery = new DirectSQLQuery("DROP TABLE " + tempTableName, transaction);
                    queries.Add(dropTempTableQuery);
                }
                if (queries.Count > 0)
                {
                    ExecuteNonQueries(queries.ToArray());
                }

                if (createdTransaction)
                {
                    transaction.Commit();
                }
            }
            catch (Exception)
            {
                if (createdTransaction)
                {
                    transaction.Rollback();
                }
                throw;
            }
            finally
            {
                if (createdTransaction)
                {
                    hbTransaction.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a temporary Table
        /// </summary>        
        public string CreateTemporaryTable(IEnumerable<string> values, IDbTransaction transaction)
        {
            var tmpTableName = "#Tmp" + Guid.NewGuid().ToString();

            string sql = @"
                    create table [{0}]
                    (
                                    Value nvarchar(max)
                    );
                ".FormatWith(tmpTableName);

            ExecuteNonQuery(new DirectSQLQuery(sql, transaction));

            var count = 0;
            var insertClause = "INSERT INTO [{0}] ([Value]) VALUES ".FormatWith(tmpTableName);
            var sb = new StringBuilder(insertClause);
            var insertTemplate = "(@{0}Key),";
            var query = new DirectSQLQuery();
            query.Transaction = transaction;

            foreach (var value in values)
            {
                count++;
                query.AddParameter("@{0}Key".FormatWith(count), value);
                sb.Append(insertTemplate.FormatWith(count));
                if (count == 1000)
                {
                    // Turns the trailing comma after the last row into the statement's semicolon.
                    sb[sb.Length - 1] = ';';
                    query.Sql = sb.ToString();
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
                    sb.Clear();
                    sb.Append(insertClause);
                    // Parameters are cleared and the counter restarts, so every batch reuses the
                    // names @1Key upward; without clearing, the names would collide with the
                    // previous batch's parameters.
                    query.Parameters.Clear();
                    count = 0;
                }
            }

            if (count > 0)
            {
                sb[sb.Length - 1] = ';';
                query.Sql = sb.ToString();
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
            }

            return tmpTableName;
        }

        /// <summary>
        /// Creates a temporary Table
        /// </summary>        
        public string CreateTemporaryTable<T>(IEnumerable<KeyValuePair<Guid, T>> values, IDbTransaction transaction)
        {
            string dbType = null;
            var typeName = typeof(T).Name;
            switch (typeName)
            {
                case "string":
                case "String":
                    dbType = "nvarchar(max)";
                    break;
                case "decimal":
                case "Decimal":
                    dbType = "decimal(28, 9)";
                    break;
                default:
                    throw new HBPersistanceException("Unsupported data type: " + typeName);
            }


            var tmpTableName = "#Tmp" + Guid.NewGuid().ToString();

            var sql = @"
                    create table [" + tmpTableName + @"]
                    (
                        Id uniqueidentifier DEFAULT (newsequentialid()),
                        [Key] uniqueidentifier,
                        Value " + dbType + @"
                    );";

            ExecuteNonQuery(new DirectSQLQuery(sql, transaction));

            var count = 0;
            var insertClause = "INSERT INTO [{0}] ([Key],[Value]) VALUES ".FormatWith(tmpTableName);
            var sb = new StringBuilder(insertClause);
            var insertTemplate = "(@{0}Key, @{0}Value),";
            var query = new DirectSQLQuery();
            query.Transaction = transaction;

            foreach (var value in values)
            {
                count++;
                query.AddParameter("@{0}Key".FormatWith(count), value.Key);
                query.AddParameter("@{0}Value".FormatWith(count), value.Value);
                sb.Append(insertTemplate.FormatWith(count));
                if (count == 1000)
                {
                    sb[sb.Length - 1] = ';';
                    query.Sql = sb.ToString();
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
                    sb.Clear();
                    sb.Append(insertClause);
                    query.Parameters.Clear();
                    count = 0;
                }
            }

            if (count > 0)
            {
                sb[sb.Length - 1] = ';';
                query.Sql = sb.ToString();
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
            }

            return tmpTableName;
        }
        
        /// <summary>
        /// Update all entities in <paramref name="entities"/>, against the audit trail this request commits multiple objects of a specified changeset, in line with a request
        /// </summary>          
        public void Update(params Entity[] entities)
        {
            Update(null, entities);
        }

        /// <summary>
        /// Update all entities in <paramref name="entities"/>, against the audit trail this request commits multiple objects of a specified changeset, in line with a request
        /// </summary>  
        /// <param name="transaction"></param>
        /// <param name="entities"></param>
        public void Update(IDbTransaction transaction, params Entity[] entities)
        {
            if (entities.Length == 0)
            {
                return;
            }
            bool createdTransaction = false;
            HBSQLTransaction hbTransaction = null;
            if (transaction == null)
            {
                hbTransaction = new HBSQLTransaction(HBSQLTransaction.DBType.Main);
                transaction = hbTransaction.Transaction;
                createdTransaction = true;
            }
            try
            {
                List<DirectSQLQuery> queries = new List<DirectSQLQuery>();

                Dictionary<Type, List<Entity>> classReferences = GetEntitiesPartitionedByType(entities);

                foreach (Type classReference in classReferences.Keys)
                {
                    List<Entity> entitiesByClass = classReferences[classReference];
                    queries.AddRange(GetUpdateQueriesForEntities(transaction, classReference, entitiesByClass));
                }

                ExecuteNonQueries(queries.ToArray());

                if (createdTransaction)
                {
                    transaction.Commit();
                }
            }
            catch (Exception)
            {
                if (createdTransaction)
                {
                    transaction.Rollback();
                }
                throw;
            }
            finally
            {
                if (createdTransaction)
                {
                    hbTransaction.Dispose();
                }
            }
        }
        public Guid CreateTemporarySession(IEnumerable<Guid> ids)
        {
            Guid session = Guid.NewGuid();
            if (ids.Count() > 0)
            {
                int count = 0;
                string insertClause = @"INSERT INTO [dbo].[SYS_Temporary] ([Id], [Key], [Session]) VALUES ";
                StringBuilder sb = new StringBuilder(insertClause);
                string insertTemplate = @"(newid(),@{0}Key,@Session),";
                DirectSQLQuery query = new DirectSQLQuery();
                query.AddParameter("@Session", session);
                List<DirectSQLQuery> queries = new List<DirectSQLQuery>();

                foreach (Guid id in ids)
                {
                    count++;
                    query.AddParameter("@{0}Key".FormatWith(count), id);
                    sb.Append(insertTemplate.FormatWith(count));

                    if (count == 1000)
                    {
                        sb[sb.Length - 1] = ';';
                        query.Sql = sb.ToString();
                        queries.Add(query);

                        sb.Clear();
                        sb.Append(insertClause);
                        query = new DirectSQLQuery();
                        // Each query needs its own @Session parameter, because the batch's
                        // parameters are not shared across queries.
                        query.AddParameter("@Session", session);
                        count = 0;
                    }
                }

                if (count > 0)
                {
                    sb[sb.Length - 1] = ';';
                    query.Sql = sb.ToString();
                    queries.Add(query);
                }

                ExecuteNonQueries(queries.ToArray());
            }

            return session;
        }

        /// <summary>
        /// Creates the SQL manager matching the type of <paramref name="databaseConnection"/>
        /// </summary>
        public static DirectSQLManagerBase GetSQLManager(DatabaseConnection databaseConnection)
        {
            DirectSQLManagerBase sqlManager;
            if (databaseConnection is DatabaseConnectionSQL)
            {
                sqlManager = new DirectSQLManager(databaseConnection);
            }
            else if (databaseConnection is DatabaseConnectionWeb)
            {
                sqlManager = new DirectSocketSQLManager(databaseConnection);
            }
            else
            {
                throw new HBBaseException("Unknown connection type : " + databaseConnection.GetType());
            }
            return sqlManager;
        }

        /// <summary>
        /// Apply business logic setting sysuser, sysaction, etc and also update any linked data
        /// </summary>        
        private void ApplyBusinessLogic(IDbTransaction transaction, DynamicModel entity, SysAction sysAction)
        {
            entity.sysUser = ServiceLocator.Manager.Auth.CurrentUserId;
            entity.sysAction = sysAction;
            if (entity.LinkedData.Count > 0)
            {
                Update(transaction, entity.LinkedData.Where(d => d.sysDate != null).ToArray());
            }
        }

        /// <summary>
        /// Apply business logic setting sysuser, sysaction, etc and also reset the config pack id
        /// </summary>        
        internal static void ApplyBusinessLogic(Entity entity, SysAction sysAction)
        {
            entity.sysUser = ServiceLocator.Manager.Auth.CurrentUserId;
            entity.sysAction = sysAction;
            ICPMEntity cpmEntity = entity as ICPMEntity;
            if (cpmEntity != null && !cpmEntity.DisableConfigPackIdReset)
            {
                ServiceLocator.CPM.Manager.SetConfigPackId(cpmEntity);
            }
        }

        /// <summary>
        /// Reads one column for a property. The column is first looked up by the exact name,
        /// ignoring case, and then by the name with its Id prefix removed. A missing column or
        /// DBNull gives null. For enum properties, including nullable enums, the stored text is
        /// parsed ignoring case, and Enum.Parse also accepts numeric text. Other values are
        /// returned as the reader gives them, without conversion, so the property type must already
        /// match the column type.
        /// </summary>
        private object ProcessValue(string propertyName, Type propertyType, IDataReader reader)
        {

            string name = propertyName;
            bool foundColumn = false;
            object retval = null;
            if (HasColumn(reader, name))
            {
                foundColumn = true;
            }

            if (!foundColumn)
            {
                //clean Id_
                name = ModelCPM.RemoveIdPrefixFromPropertyName(propertyName);
                if (HasColumn(reader, name))
                {
                    foundColumn = true;
                }
            }



            if (foundColumn)
            {
                if (reader[name] == DBNull.Value)
                {
                    retval = null;
                }
                else
                {
                    Type type = null;
                    type = Nullable.GetUnderlyingType(propertyType);
                    if (type == null)
                    {
                        type = propertyType;
                    }

                    if (type.IsEnum)
                    {
                        retval = Enum.Parse(type, reader[name].ToString(), true);

                    }
                    else
                    {
                        retval = reader[name];
                    }
                }





            }
            return retval;
        }

        /// <summary>
        /// A linear scan over the reader's fields, with an ignore-case invariant-culture
        /// comparison; the reader's own indexer is used only after this confirms the name.
        /// </summary>
        private bool HasColumn(IDataRecord dr, string columnName)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Groups models by their Type string, so every entity type is handled with one entity
        /// definition and one set of statements.
        /// </summary>
        private Dictionary<string, List<DynamicModel>> DynamicModelArraytoDictionary(params DynamicModel[] entities)
        {
            var classReference = new Dictionary<string, List<DynamicModel>>();
            List<string> entityTypes = new List<string>();

            foreach (var entity in entities)
            {
                entityTypes.Add(entity.Type);
            }

            foreach (string entityType in entityTypes.Distinct())
            {
                classReference.Add(entityType, new List<DynamicModel>());
            }

            foreach (var entity in entities)
            {
                classReference[entity.Type].Add(entity);
            }

            return classReference;
        }

        private void SyncExtensionTablesIds(string corTableName, string extentionTableName)
        {
            string sql = @"
                    INSERT INTO {0} (Id) 
                    SELECT cor.Id FROM {1} cor
                    LEFT JOIN {0} ext on ext.Id = cor.Id
                    WHERE ext.Id is null                   
                ";

            if (ServiceLocator.Manager.Project.HasCurrentProject && corTableName.ToLower() != "cor_project")
            {
                sql += " AND cor.Project = @ProjectID";
            }

            var query = new DirectSQLQuery(string.Format(sql, extentionTableName, corTableName));
            query.Parameters.Add("@ProjectID", ServiceLocator.Manager.Project.CurrentProjectID);
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Returns the size suffix for column DDL. String needs Size, so 255 gives "(255)". Decimal
        /// needs Size and DecimalPlaces, so 18 and 4 give "(18,4)". Image gives "(max)". A required
        /// value that is missing throws an HBPersistanceException naming entity and property. Other
        /// types get an empty suffix.
        /// </summary>
        private string GetFieldSizeSql(PropertyDefinition property)
        {
            var fieldSizeSql = string.Empty;

            switch (property.Type)
            {
                case DataType.String:
                    if (property.Size == null)
                    {
                        throw new HBPersistanceException(string.Format("Size not specified for string property '{0}.{1}'", property.EntityName, property.PropertyName));
                    }
                    fieldSizeSql = "(" + property.Size + ")";
                    break;

                case DataType.Decimal:
                    {
                        if (property.Size == null)
                        {
                            throw new HBPersistanceException(
                                string.Format("Size not specified for decimal property '{0}.{1}'", property.EntityName, property.PropertyName));
                        }
                        if (property.DecimalPlaces == null)
                        {
                            throw new HBPersistanceException(
                                string.Format("DecimalPlaces not specified for decimal property '{0}.{1}'", property.EntityName, property.PropertyName));
                        }
                        fieldSizeSql = "(" + property.Size.ToString() + "," + property.DecimalPlaces + ")";
                        break;
                    }
                case DataType.Image:
                    fieldSizeSql = "(max)";
                    break;
            }

            return fieldSizeSql;
        }

        /// <summary>
        /// Runs one ALTER INDEX ... REBUILD per index, reusing one query object. A failure logs the
        /// SQL of the failing index and rethrows; indexes rebuilt before it stay rebuilt.
        /// </summary>
        private void RebuildIndexes(List<Tuple<string, string>> indexes)
        {
            DirectSQLQuery query = new DirectSQLQuery();
            try
            {
                string sql = "ALTER INDEX [{0}] ON [{1}] REBUILD WITH (FILLFACTOR = {2});";
                int count = 0;
                foreach (Tuple<string, string> index in indexes)
                {
                    query.Sql = string.Format(sql, index.Item1, index.Item2, INDEX_FILL_FACTOR);
                    ExecuteNonQuery(query);

                    if (IndexRebuildProgress != null)
                    {

                        double percentage = 100d / indexes.Count() * count;
                        IndexRebuildProgress.Invoke(this, new PrcoessEventArgs("Rebuilding Indexes", Convert.ToInt32(percentage)));
                        count++;
                    }

                }
            }
            catch (Exception ex)
            {

                Log.Error("Error rebuilding index : " + query.Sql, ex);
                throw ex;
            }
        }
        
        /// <summary>
        /// Reads sys.dm_db_index_physical_stats for the current database and keeps clustered and
        /// nonclustered indexes on user tables with more than 8 pages and fragmentation strictly
        /// above the threshold. The most fragmented come first. Each result pairs the index name
        /// with the table name; the schema is not returned, so the rebuild names the table without
        /// one.
        /// </summary>
        private List<Tuple<string, string>> GetIndexesRequiringRebuild(int threshholdPercentage)
        {
            List<Tuple<string, string>> indexes = new List<Tuple<string, string>>();
            try
            {
                var query = new DirectSQLQuery(@"

                        SELECT 
                            --DB_NAME(PS.database_id) AS dbName,
                            --S.name  AS SchemaName,
                            b.name AS IndexName,
                            O.name AS TableName                            
                            --ps.avg_fragmentation_in_percent
                        FROM sys.dm_db_index_physical_stats (DB_ID(), NULL, NULL, NULL, NULL) AS ps
                            INNER JOIN sys.indexes AS b ON ps.OBJECT_ID = b.OBJECT_ID AND ps.index_id = b.index_id
                            INNER JOIN sys.objects O  ON PS.object_id = O.object_id
                            INNER JOIN sys.schemas S ON S.schema_id = O.schema_id 
                        WHERE ps.avg_fragmentation_in_percent >= 0 -- Indexes having Fragmentation >=20
                            AND PS.index_type_desc IN ('CLUSTERED INDEX','NONCLUSTERED INDEX') -- Only get clustered and nonclustered indexes
                            AND b.is_hypothetical = 0 -- Only real indexes
                            AND O.type_desc = 'USER_TABLE' -- Restrict to user tables
                            AND PS.page_count > 8 --- ignore tables less tha 64K                            
                            AND ps.avg_fragmentation_in_percent > @FragmentationThreshhold
                        ORDER BY ps.avg_fragmentation_in_percent DESC
                ");

                query.Parameters.Add("@FragmentationThreshhold", threshholdPercentage);


                IDataReader reader = ExecuteReader(query);
                while (reader.Read())
                {
                    indexes.Add(new Tuple<string, string>(reader.GetString(0), reader.GetString(1)));
                }
                reader.Close();
            }
            catch (Exception ex)
            {

                Log.Error("Error checking index fragmentation", ex);
                throw ex;
            }

            return indexes;
        }

        /// <summary>
        /// The lowercased enum name picks the catalog view, Tables giving sys.tables and Views
        /// giving sys.views, and each name comes back as [schema].[name] ready for DROP.
        /// </summary>
        private string GetDropSql(DropElement element)
        {
            return @"

                SELECT
                FullName = '[' + s.name + '].[' + t.name + ']'
                FROM sys.{0} t
                JOIN sys.schemas s
                ON s.schema_id = t.schema_id
                ORDER BY s.name, t.name

            ".FormatWith(element.ToString().ToLower());
        }

        /// <summary>
        /// Rebuilds the command's parameters from the query. Null becomes DBNull.Value, and
        /// SqlGeometry values are sent as the geometry UDT, which SqlParameter cannot infer by
        /// itself. SqlParameter is created here directly, so the command must belong to the SQL
        /// Server client.
        /// </summary>
        protected IDbCommand AddParametersToCommand(IDbCommand command, DirectSQLQuery query)
        {
            command.Parameters.Clear();
            foreach (var item in query.Parameters)
            {
                object data = item.Value ?? DBNull.Value;

                var param = new SqlParameter(item.Key, data);

                if (data is SqlGeometry)
                {
                    param.SqlDbType = SqlDbType.Udt;
                    param.UdtTypeName = "geometry";
                }
                command.Parameters.Add(param);
            }
            return command;
        }

        protected void TrimProjectionAliases(SQLCriteria criteria)
        {
            foreach (var projection in criteria.Projections)
            {
                // "[Name]" becomes "Name"; running it on already trimmed aliases leaves them
                // unchanged.
                projection.Alias = projection.Alias.TrimStart('[').TrimEnd(']');
            }
        }

        /// <summary>
        /// Maps public property names to PropertyInfo. ToDictionary throws on duplicate names,
        /// which happens when a type hides an inherited property with new and both are public.
        /// </summary>
        protected Dictionary<string, PropertyInfo> GetPropertyInfoByPropertyNameLookup(Type type)
        {
            return type
                    .GetProperties()
                    .ToDictionary(p => p.Name, p => p);
        }

        /// <summary>
        /// Unwraps Nullable, so both int and int? give "Int32" and select the scalar branch in
        /// GetDataObjectFromReader.
        /// </summary>
        protected string GetSimplifiedTypeName(Type type)
        {

            string typeName = string.Empty;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                typeName = Nullable.GetUnderlyingType(type).Name;
            }
            else
            {
                typeName = type.Name;
            }

            return typeName;
        }


        /// <summary>
        /// Turns the current row into a TData. Int32, Guid, Boolean and String, nullable forms
        /// included, return column 0 as it is. DynamicModel is built from its Id and then filled
        /// from the projections that resolve to entity properties. Any other type is created
        /// through its parameterless constructor, non-public allowed, and each projection whose
        /// alias names a public property is set. Null values leave the default value in place.
        /// </summary>
        private TData GetDataObjectFromReader<TData>(IDataReader reader, SQLCriteria criteria, string typeName, Dictionary<string, PropertyInfo> propertyInfoLookup)
        {
            TData tObj;
            tObj = default(TData);

            switch (typeName)
            {
                case "Int32":
                case "Guid":
                case "Boolean":
                case "String":

                    //first property is the value we return
                    if (reader[0] == DBNull.Value)
                    {
                        // default(TData) is null for strings and nullable value types, so those
                        // return null for a DBNull row, while int, Guid and bool throw instead of
                        // inventing a value.
                        if (tObj == null)
                        {
                            return tObj;
                        }
                        else
                        {
                            throw new HBPersistanceException("Query returned null result for non-nullable type " + typeName + ". Query: " + criteria.ToString());
                        }
                    }
                    tObj = (TData)reader[0];

                    break;
                case "DynamicModel":


                    // Get Id first as it is used to create the model object
                    var idValue = ProcessValue("Id", typeof(Guid), reader);
                    if (idValue == null)
                    {
                        var idDefinition = ServiceLocator.CPM.Model.GetProperty(criteria.EntitiyName, "Id");
                        var idAlias = ServiceLocator.Manager.Model.GetAlias(idDefinition);
                        idValue = ProcessValue(idAlias, typeof(Guid), reader);
                    }

                    if (idValue == null)
                    {
                        throw new HBPersistanceException("Could not load dynamic model from database, Id projection not included.");
                    }

                    Guid id = (Guid)idValue;
                    DynamicModel model = new DynamicModel(criteria.EntitiyName, id);
                    model.IsLoading = true;
                    if (criteria.Projections.Count > 0)
                    {
                        foreach (var projection in criteria.Projections)
                        {
                            // Projection aliases are resolved as property names of the entity.
                            // Aliases that match no property are skipped, and Id is skipped
                            // because the constructor already set it.
                            var definition = ServiceLocator.CPM.Model.GetProperty(criteria.EntitiyName, projection.Alias);
                            if (definition != null && definition.PropertyName != "Id")
                            {
                                var value = ProcessValue(definition.PropertyName, definition.CLRType, reader);
                                if (value == DBNull.Value)
                                {
                                    value = null;
                                }
                                if (value != null)
                                {
                                    model[definition.PropertyName] = value;
                                }
                            }

                        }
                    }
                    model.IsLoading = false;
                    tObj = (TData)(object)model;
                    break;

                default:

                    //standard model objects

                    tObj = (TData)Activator.CreateInstance(typeof(TData), true);
                    if (criteria.Projections.Count > 0)
                    {
                        foreach (var projection in criteria.Projections)
                        {
                            PropertyInfo propInfo = null;
                            propertyInfoLookup.TryGetValue(projection.Alias, out propInfo);
                            if (propInfo != null)
                            {

                                var value = ProcessValue(propInfo.Name, propInfo.PropertyType, reader);
                                if (value == DBNull.Value)
                                {
                                    value = null;
                                }
                                if (value != null)
                                {
                                    propInfo.SetValue(tObj, value, null);
                                }

                            }
                        }
                    }

                    break;
            }

            return tObj;
        }



        /// <summary>
        /// Returns the parameter name to splice into VALUES. Non-null values are deduplicated per
        /// query through equality on the boxed value: equal Guids or strings share one parameter,
        /// while an int 1 and a decimal 1 do not. Null byte-array values get a fresh SqlBinary.Null
        /// parameter each time, so the column keeps a binary type. Every other null shares the
        /// query's single null parameter, created on first use.
        /// </summary>
        private string GetParameterName(object parameterValue, Dictionary<object, string> parameterLookup, DirectSQLQuery query, Type type, ref string nullParameterName)
        {
            string name = string.Empty;
            if (parameterValue == null)
            {

                string typeName = type.Name;
                switch (typeName)
                {
                    case "Byte[]":
                        parameterValue = SqlBinary.Null;
                        name = query.AddParameter(parameterValue);
                        break;
                }

                // The shared null parameter is not counted in parameterLookup, so the batch caps
                // measure only distinct non-null values plus what their headroom allows.
                if (nullParameterName == null && string.IsNullOrEmpty(name))
                {
                    nullParameterName = query.AddParameter(parameterValue);

                }


                if (string.IsNullOrEmpty(name))
                {
                    name = nullParameterName;
                }
            }
            else
            {

                if (parameterLookup.ContainsKey(parameterValue))
                {
                    name = parameterLookup[parameterValue];
                }
                else
                {
                    name = query.AddParameter(parameterValue);
                    parameterLookup[parameterValue] = name;
                }
            }

            return name;
        }

        /// <summary>
        /// Builds the temp table by SELECT TOP 0 ... INTO from the real tables, so the columns copy
        /// their types with no rows, and then adds a clustered primary key on Id. The first table
        /// is t1 and the others are inner-joined on Id. Id is removed from each table's list, which
        /// changes the caller's lists, because t1.[Id] is already selected. For example, tables
        /// A(X) and B(Y) give "select top 0 t1.[Id],t1.[X],t2.[Y] into #tmp from [A] as t1 inner
        /// join [B] as t2 on t1.[Id] = t2.[Id]". Column names must differ across tables, or SELECT
        /// INTO fails.
        /// </summary>
        private DirectSQLQuery GetCreateTempTableQuery(IDbTransaction transaction, string tempTableName, Dictionary<string, List<SQLColumnDetail>> columnsByTableLookup)
        {
            int tableNameCounter = 1;
            List<string> columns = new List<string>();
            columns.Add("t1.[Id]");
            StringBuilder joinSQLBuilder = new StringBuilder();
            foreach (var tableName in columnsByTableLookup.Keys)
            {
                //just want to order Id to the top
                int idIndex = columnsByTableLookup[tableName].FindIndex(x => x.ColumnName == "Id");
                if (idIndex != -1)
                {
                    columnsByTableLookup[tableName].RemoveAt(idIndex);
                }

                var alias = "t" + tableNameCounter++;
                if (joinSQLBuilder.Length == 0)
                {
                    joinSQLBuilder.Append(" from [" + tableName + "] as " + alias);
                }
                else
                {
                    joinSQLBuilder.Append(" inner join [" + tableName + "] as " + alias + " on t1.[Id] = " + alias + ".[Id]");
                }

                foreach (var colDetail in columnsByTableLookup[tableName])
                {
                    columns.Add(alias + ".[" + colDetail.ColumnName + "]");
                }
            }

            return new DirectSQLQuery(@"select top 0 " + string.Join(",", columns) + @"
                            into " + tempTableName + @"
                            " + joinSQLBuilder.ToString() + @";

                            alter table " + tempTableName + @"
                            add primary key clustered ([Id] asc);",
                transaction);
        }

        /// <summary>
        /// Builds the temp table from property definitions instead: Id as a non-null
        /// uniqueidentifier primary key, and each property as a column with its SQL type and size.
        /// No nullability is given, so those columns accept NULL.
        /// </summary>
        private DirectSQLQuery GetCreateTempTableQuery(IDbTransaction transaction, string tempTableName, IEnumerable<PropertyDefinition> properties)
        {
            //because there are no constraints (apart from PK) on CPM entities we can just redefine the property definition base on the database types themselves, there is no need to be too specific

            string stmt = "CREATE TABLE {0} ([Id] [uniqueidentifier] NOT NULL, {1} PRIMARY KEY CLUSTERED ([Id] ASC))";
            List<string> columnDefinitions = new List<string>();
            foreach (var property in properties)
            {
                string fieldSizeSql = GetFieldSizeSql(property);
                columnDefinitions.Add(string.Format("[{0}] {1}{2}", ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName), property.SQLType, fieldSizeSql));
            }

            return new DirectSQLQuery(string.Format(stmt, tempTableName, string.Join(",", columnDefinitions)), transaction);
        }

        /// <summary>
        /// Fills the temp table in batches. Each INSERT names its columns, Id first, so the values
        /// line up by name no matter how the temp table orders its columns. The caps are checked
        /// before each entity is added: the batch flushes when the distinct-parameter count passes
        /// 2000 minus the column count or when it reaches 1000 rows, the row limit of one VALUES
        /// list. Each entity is stamped with sysAction update and the current user before its
        /// values are read.
        /// </summary>
        private List<DirectSQLQuery> GetBatchQueriesForTempTableInsert<T>(IDbTransaction transaction, string tempTableName, List<SQLColumnDetail> allColumns, IEnumerable<T> entities, Dictionary<string, PropertyInfo> propertyInfoLookup) where T : Entity
        {
            List<DirectSQLQuery> queries = new List<DirectSQLQuery>();

            //INSERT INTO temptable (Id, col1, col2) 
            //VALUES (@p1, @p2, @p3),(@p4, @p5, @p6),(@p7, @p8,@p9);
            //thena query is made up of many inserts for each table type conataining properties required for that instance
            List<string> columnNames = new List<string>();
            columnNames.Add("[Id]");
            for (int i = 0; i < allColumns.Count; i++)
            {
                columnNames.Add("[" + allColumns[i].ColumnName + "]");
            }
            var insertClause = string.Format("INSERT INTO {0} ({1}) VALUES ", tempTableName, string.Join(",", columnNames));
            var maxEntitiesPerInsert = 2000 - columnNames.Count; //max number of SQL Server parameters is 2100, 2000 is an even number to go under that
            var maxLinesPerInsert = 1000;
            var currentLines = 0;
            var query = new DirectSQLQuery(transaction);
            var parameterLookup = new Dictionary<object, string>();
            var sb = new StringBuilder(insertClause);
            string nullParameter = null;
            foreach (var entity in entities)
            {
                if (parameterLookup.Count > maxEntitiesPerInsert || currentLines == maxLinesPerInsert)
                {
                    //remove trailing comma from last line
                    sb.Remove(sb.Length - 1, 1);
                    query.Sql = sb.ToString();
                    queries.Add(query);

                    query = new DirectSQLQuery(transaction);
                    parameterLookup.Clear();
                    sb = new StringBuilder(insertClause);
                    currentLines = 0;
                    nullParameter = null;
                }

                ApplyBusinessLogic(entity, SysAction.update);

                var values = new List<string>();
                var valueId = GetParameterName(entity.Id, parameterLookup, query, entity.GetType(), ref nullParameter);

                //must add ID so we can work out what the pk is when inserting actual table
                values.Add(valueId);
                for (int i = 0; i < allColumns.Count; ++i)
                {
                    string propertyName = allColumns[i].PropertyName;

                    // The mapped property name must exist on T, or the lookup throws
                    // KeyNotFoundException.
                    PropertyInfo info = propertyInfoLookup[propertyName];
                    var value = info.GetValue(entity);
                    var name = GetParameterName(value, parameterLookup, query, info.PropertyType, ref nullParameter);
                    values.Add(name);
                }

                sb.Append("(" + string.Join(",", values) + "),");
                ++currentLines;
            }

            sb.Remove(sb.Length - 1, 1);
            query.Sql = sb.ToString();
            queries.Add(query);

            return queries;
        }

        /// <summary>
        /// DynamicModel counterpart with the same batching. Values come from the model's indexer by
        /// property name, and ApplyBusinessLogic takes the transaction because it may update linked
        /// data.
        /// </summary>
        private List<DirectSQLQuery> GetBatchQueriesForTempTableInsert(IDbTransaction transaction, string tempTableName, IEnumerable<PropertyDefinition> properties, IEnumerable<DynamicModel> entities)
        {
            List<DirectSQLQuery> queries = new List<DirectSQLQuery>();

            //INSERT INTO temptable (Id, col1, col2) 
            //VALUES (@p1, @p2, @p3),(@p4, @p5, @p6),(@p7, @p8,@p9);
            //thena query is made up of many inserts for each table type conataining properties required for that instance
            List<string> columnNames = new List<string>();
            columnNames.Add("[Id]");
            foreach (var prop in properties)
            {
                columnNames.Add("[" + ModelCPM.RemoveIdPrefixFromPropertyName(prop.PropertyName) + "]");
            }
            var insertClause = string.Format("INSERT INTO {0} ({1}) VALUES ", tempTableName, string.Join(",", columnNames));
            var maxEntitiesPerInsert = 2000 - columnNames.Count; //max number of SQL Server parameters is 2100, 2000 is an even number to go under that
            var maxLinesPerInsert = 1000;
            var currentLines = 0;
            var query = new DirectSQLQuery(transaction);
            var parameterLookup = new Dictionary<object, string>();
            var sb = new StringBuilder(insertClause);
            string nullParameter = null;
            foreach (var entity in entities)
            {
                if (parameterLookup.Count > maxEntitiesPerInsert || currentLines == maxLinesPerInsert)
                {
                    //remove trailing comma from last line
                    sb.Remove(sb.Length - 1, 1);
                    query.Sql = sb.ToString();
                    queries.Add(query);

                    query = new DirectSQLQuery(transaction);
                    parameterLookup.Clear();
                    sb = new StringBuilder(insertClause);
                    currentLines = 0;
                    nullParameter = null;
                }

                ApplyBusinessLogic(transaction, entity, SysAction.update);

                var values = new List<string>();
                var valueId = GetParameterName(entity.Id, parameterLookup, query, entity.GetType(), ref nullParameter);
                values.Add(valueId);

                foreach (var prop in properties)
                {
                    var name = GetParameterName(entity[prop.PropertyName], parameterLookup, query, prop.CLRType, ref nullParameter);
                    values.Add(name);
                }

                sb.Append("(" + string.Join(",", values) + "),");
                ++currentLines;
            }
            sb.Remove(sb.Length - 1, 1);
            query.Sql = sb.ToString();
            queries.Add(query);

            return queries;
        }

        /// <summary>
        /// Keys are bracketed table names and values are bracketed column names, ready to drop into
        /// the UPDATE text without further quoting.
        /// </summary>
        private Dictionary<string, List<string>> GetColumnNamesByTableNameLookup(IEnumerable<PropertyDefinition> properties)
        {
            Dictionary<string, List<string>> columnNamesByTableName = new Dictionary<string, List<string>>();
            foreach (var prop in properties)
            {
                string tableName = "[" + ServiceLocator.CPM.Model.GetTableNameForProperty(prop) + "]";
                if (!columnNamesByTableName.ContainsKey(tableName))
                {
                    columnNamesByTableName[tableName] = new List<string>();
                }
                columnNamesByTableName[tableName].Add("[" + ModelCPM.RemoveIdPrefixFromPropertyName(prop.PropertyName) + "]");
            }
            return columnNamesByTableName;
        }

        /// <summary>
        /// Groups columns by their table. The lists hold the same SQLColumnDetail objects as the
        /// input, so a change to one shows in both.
        /// </summary>
        private Dictionary<string, List<SQLColumnDetail>> GetTablePartitionedColumnLists(List<SQLColumnDetail> allColumns)
        {
            Dictionary<string, List<SQLColumnDetail>> tablePartitionedColumnLists = new Dictionary<string, List<SQLColumnDetail>>();
            foreach (var column in allColumns)
            {
                if (!tablePartitionedColumnLists.ContainsKey(column.TableName))
                {
                    tablePartitionedColumnLists[column.TableName] = new List<SQLColumnDetail>();
                }
                tablePartitionedColumnLists[column.TableName].Add(column);
            }
            return tablePartitionedColumnLists;
        }

        /// <summary>
        /// Groups entities by exact runtime type, so a subclass and its base class end up in
        /// separate groups with separate mappings.
        /// </summary>
        private Dictionary<Type, List<Entity>> GetEntitiesPartitionedByType(Entity[] entities)
        {
            Dictionary<Type, List<Entity>> classReferences = new Dictionary<Type, List<Entity>>();
            for (int index = 0; index < entities.Length; index++)
            {
                Type type = entities[index].GetType();
                if (!classReferences.ContainsKey(type))
                {
                    classReferences[type] = new List<Entity>();
                }

                classReferences[type].Add(entities[index]);
            }
            return classReferences;
        }

        /// <summary>
        /// Builds batched INSERT queries for one entity type. Named properties are checked against
        /// the type first and the mapped columns are limited to them. Columns are grouped by table,
        /// each table's list gets Id moved or added at position 0, and the discriminator column,
        /// when the type has one, is appended to the INSERT of its table. Each batch is one query
        /// holding one multi-row INSERT per table, with the batch flushed at a parameter or entity
        /// cap.
        /// </summary>
        private IEnumerable<DirectSQLQuery> GetInsertQueriesForEntities(IDbTransaction transaction, Type type, IEnumerable<Entity> entities, IEnumerable<string> propertyNames = null)
        {
            Dictionary<string, PropertyInfo> propertyInfoLookup = GetPropertyInfoByPropertyNameLookup(type);

            if ((propertyNames != null) && !propertyNames.All(s => propertyInfoLookup.ContainsKey(s)))
            {
                throw new System.ArgumentException("Invalid list of property names provided");
            }

            List<SQLColumnDetail> allColumnsAndTableNames = ServiceLocator.Persistance.GetMappedPropertiesForSavingType(type).ToList();
            if (propertyNames != null)
            {
                allColumnsAndTableNames = ServiceLocator.Persistance
                        .GetMappedPropertiesForSavingType(type)
                        .Where(x => propertyNames.Contains(x.PropertyName))
                        .ToList();
            }

            string discriminatorTableName;
            string discriminatorColumn;
            string discriminatorValue;
            var isDiscriminated = ServiceLocator.Persistance.TryGetDiscriminatorColumnAndValue(type, out discriminatorTableName, out discriminatorColumn, out discriminatorValue);

            foreach (var columnDetail in allColumnsAndTableNames)
            {
                // The brackets are trimmed so the comparisons with "Id", the discriminator column
                // and the discriminator table work on bare names. These SQLColumnDetail objects
                // are modified in place.
                columnDetail.ColumnName = columnDetail.ColumnName.TrimStart('[').TrimEnd(']');
                columnDetail.TableName = columnDetail.TableName.TrimStart('[').TrimEnd(']');
            }

            Dictionary<string, List<SQLColumnDetail>> columnsByTableLookup = GetTablePartitionedColumnLists(allColumnsAndTableNames);

            Dictionary<string, string> insertClausesByTableName = new Dictionary<string, string>();
            foreach (var tableName in columnsByTableLookup.Keys)
            {
                List<SQLColumnDetail> columnsForTable = columnsByTableLookup[tableName]; // note that the same list is returned every time, not an IReadOnlyCollection

                // ensure that the id property is the first in the insert statement for this table to simplify later processing
                var idIndex = columnsForTable.FindIndex(x => x.ColumnName == "Id");
                SQLColumnDetail propInColumnsForTable = null;
                if (idIndex == -1)
                {
                    propInColumnsForTable = new SQLColumnDetail(tableName, "Id", "Id");
                    // Inserting Id into the shared list also changes what the row loop reads, so
                    // the first value of each row is always the Id parameter, matching the first
                    // column of the INSERT.
                    columnsForTable.Insert(0, propInColumnsForTable);
                }
                else if (idIndex > 0)
                {
                    propInColumnsForTable = columnsForTable[idIndex];
                    columnsForTable.RemoveAt(idIndex);
                    columnsForTable.Insert(0, propInColumnsForTable);
                }

                var columnNames = new List<string>();

                for (var y = 0; y < columnsForTable.Count; ++y)
                {
                    columnNames.Add("[" + columnsForTable[y].ColumnName + "]");
                }

                // if this is the table that has the discriminator column unique to the object type then add it in now
                if (isDiscriminated)
                {
                   if (discriminatorTableName == tableName)
                    {
                        columnNames.Add("[" + discriminatorColumn + "]");
                    }
                }

                var insertClause = string.Format("INSERT INTO [{0}] ({1}) VALUES ", tableName, string.Join(",", columnNames));
                insertClausesByTableName[tableName] = insertClause;
            }

            var sqlBuilderLookup = insertClausesByTableName.ToDictionary(kvp => kvp.Key, kvp => new StringBuilder(kvp.Value));

            var insertQueries = new List<DirectSQLQuery>();

            // The cap on distinct parameters is 2000 minus one full row across all tables minus
            // one. Because the check runs before an entity is added, one more row can be added
            // without passing 2000.
            int maxParametersPerQuery = 2000 - (columnsByTableLookup.Sum(kvp => kvp.Value.Count) + 1);
            var currentQuery = new DirectSQLQuery(transaction);
            Dictionary<object, string> parameterLookup = new Dictionary<object, string>();

            int numberOfColumnGroups = columnsByTableLookup.Count;

            // Each entity adds a row to every table's INSERT, and the number of entities per batch
            // is 1000 divided by the number of tables; for example, three tables give 333 entities
            // per batch.
            int maxEntitiesPerInsert = 1000 / numberOfColumnGroups; //1000 is the maximum batch insert on sql server
            var currentIndex_maxEntitesPerInsert = 0;

            string nullParameter = null;
            // The lambda captures the variables currentQuery and sqlBuilderLookup themselves, so
            // after they are replaced it works on the new ones. It strips each builder's trailing
            // comma and joins the INSERTs with ";" and a newline into one query.
            Action addCurrentQueryToListAction = () =>
            {
                foreach (var sqlBuilder in sqlBuilderLookup.Values)
                {
                    sqlBuilder.Remove(sqlBuilder.Length - 1, 1);
                    currentQuery.Sql += sqlBuilder.ToString() + ";" + System.Environment.NewLine;
                }
                insertQueries.Add(currentQuery);
            };

            foreach (var entityCustom in entities)
            {
                // The check runs before the entity is added, so a batch never holds more than the
                // entity limit and the final batch is flushed after the loop.
                if (parameterLookup.Count > maxParametersPerQuery || currentIndex_maxEntitesPerInsert == maxEntitiesPerInsert)
                {
                    // this allows us to either insert a single record into the base table or a discriminator column into an extension table as well
                    // wioth a single 'Insert' for each table and a single query per batch
                    addCurrentQueryToListAction();

                    currentQuery = new DirectSQLQuery(transaction);
                    parameterLookup.Clear();
                    sqlBuilderLookup = insertClausesByTableName.ToDictionary(kvp => kvp.Key, kvp => new StringBuilder(kvp.Value));

                    currentIndex_maxEntitesPerInsert = 0;
                    nullParameter = null;
                }

                ApplyBusinessLogic(entityCustom, SysAction.insert);

                foreach (var tableName in columnsByTableLookup.Keys)
                {
                    List<SQLColumnDetail> columnsForTable = columnsByTableLookup[tableName];

                    var values = new List<string>();
                    for (var i = 0; i < columnsForTable.Count; i++)
                    {
                        string propertyName = columnsForTable[i].PropertyName;

                        PropertyInfo info = propertyInfoLookup[propertyName];
                        var value = info.GetValue(entityCustom);
                        var parameterName = GetParameterName(value, parameterLookup, currentQuery, info.PropertyType, ref nullParameter);
                        values.Add(parameterName);
                    }

                    // Two things in this statement
                    // First half adds the discriminator column
                    // Second half allows for the inclusion of queries with extension tables that don't have an Id or discriminator column
                    if (isDiscriminated && discriminatorTableName == tableName)
                    {
                        SQLColumnDetail discriminatorDetail = columnsForTable.First(col => col.ColumnName == discriminatorColumn);
                        Type colType = null;
                        if (discriminatorDetail != null)
                        {
                            colType = propertyInfoLookup[discriminatorDetail.PropertyName].GetType();
                        }
                        var name = GetParameterName(discriminatorValue, parameterLookup, currentQuery, colType, ref nullParameter);
                        values.Add(name);
                    }

                    sqlBuilderLookup[tableName].Append("(" + string.Join(",", values) + "),");
                }

                ++currentIndex_maxEntitesPerInsert;
            }

            addCurrentQueryToListAction();
            return insertQueries;
        }

        /// <summary>
        /// Builds the update for one entity type as create temp table, batch inserts, one UPDATE
        /// ... JOIN per table, then drop. Both Id and the first sysDate column, matched ignoring
        /// case, are removed from the columns. Id is the join key that the temp table and inserts
        /// already carry, and sysDate is left out, so stored sysDate values are never overwritten
        /// by this path.
        /// </summary>
        private IEnumerable<DirectSQLQuery> GetUpdateQueriesForEntities(IDbTransaction transaction, Type type, IEnumerable<Entity> entities)
        {
            Dictionary<string, PropertyInfo> propertyInfoLookup = GetPropertyInfoByPropertyNameLookup(type);
            List<SQLColumnDetail> allColumns = ServiceLocator.Persistance.GetMappedPropertiesForSavingType(type).ToList();
            foreach (var columnDetail in allColumns)
            {
                columnDetail.ColumnName = columnDetail.ColumnName.TrimStart('[').TrimEnd(']');
                columnDetail.TableName = columnDetail.TableName.TrimStart('[').TrimEnd(']');
            }
            allColumns.RemoveAll(x => x.ColumnName == "Id");
            int sysDateIndex = allColumns.FindIndex(x => x.ColumnName.ToUpper() == "SYSDATE");
            if (sysDateIndex != -1)
            {
                allColumns.RemoveAt(sysDateIndex);
            }
            Dictionary<string, List<SQLColumnDetail>> columnsByTableLookup = GetTablePartitionedColumnLists(allColumns);
            string tempTableName = "[#" + Guid.NewGuid().ToString().Replace('-', '_') + "]";
            List<DirectSQLQuery> queries = new List<DirectSQLQuery>();

            //create a temp table
            DirectSQLQuery createTempTableQuery = GetCreateTempTableQuery(transaction, tempTableName, columnsByTableLookup);
            queries.Add(createTempTableQuery);
            List<DirectSQLQuery> batchInsertQueries = GetBatchQueriesForTempTableInsert(transaction, tempTableName, allColumns, entities, propertyInfoLookup);
            queries.AddRange(batchInsertQueries);

            foreach (string tableName in columnsByTableLookup.Keys)
            {
                IEnumerable<string> setClauseColumns = columnsByTableLookup[tableName].Select(col => string.Format("[{0}] = t2.[{0}]", col.ColumnName));
                DirectSQLQuery finalUpdateQuery = new DirectSQLQuery(@"UPDATE [" + tableName + @"]
                           SET " + String.Join(",", setClauseColumns) + @"
                           FROM [" + tableName + @"] t1
                           INNER JOIN " + tempTableName + @" t2
                                   ON t2.[Id] = t1.[Id]", transaction);
                queries.Add(finalUpdateQuery);
            }
            DirectSQLQuery dropTempTableQuery = new DirectSQLQuery(@"DROP TABLE " + tempTableName, transaction);
            queries.Add(dropTempTableQuery);
            return queries;
        }

        /// <summary>
        /// Builds column details for a config-pack entity: Id against the entity's table first,
        /// then each property against its own table, which may be an extension table, with the Id
        /// prefix removed from the column name. An unknown entity gives null, not an empty list.
        /// </summary>
        private IEnumerable<SQLColumnDetail> GetMappedPropertiesForType(string entityName)
        {
            List<SQLColumnDetail> projections = null;
            EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(entityName);
            if (entity != null)
            {
                projections = new List<SQLColumnDetail>();
                projections.Add(new SQLColumnDetail(entity.TableName, "Id", "Id"));
                foreach (var prop in ServiceLocator.CPM.Model.GetPropertiesForEntity(entity))
                {
                    string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(prop);
                    string columnName = ModelCPM.RemoveIdPrefixFromPropertyName(prop.PropertyName);
                    projections.Add(new SQLColumnDetail(tableName, prop.PropertyName, columnName));
                }
            }
            return projections;
        }


        #endregion

        /// <summary>
        /// GetDropSql lowercases these names to choose sys.tables or sys.views, so renaming a
        /// member changes which catalog view is queried.
        /// </summary>
        public enum DropElement
        {
            Tables,
            Views
        }
    }
}
