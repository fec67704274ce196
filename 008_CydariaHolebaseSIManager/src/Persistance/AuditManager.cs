/*
 * Installs SQL Server audit triggers that stamp each row's sys columns and append rows to
 * SYS_AuditLog, then reads that log back to report what changed. ApplyTriggers reads the catalog
 * for user tables that lack triggers and builds each table's trigger SQL from the templates. It
 * runs each one, then reruns the same check and throws if any table is still missing triggers. On
 * the read side, BuildAuditWhereSQL filters SYS_AuditLog by the current project and a timestamp:
 * it both returns the clause text and registers the parameters on the query it is given.
 * GetChanges folds the matching rows into an AuditReport with overlapping ids pruned, and
 * GetEffectedLocations turns that report into Location ids. All database access goes through
 * ServiceLocator.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using System.Data;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using NHibernate.Criterion;
using System.Globalization;
using Cydaria.HolebaseSI.Manager.Import;
using Cydaria.HolebaseSI.Model.Security;
using Cydaria.HolebaseSI.Model.Common.Searching;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// Holds no state besides the trigger switch. Every other value is read from the database
    /// through ServiceLocator on each call, so calls do not depend on each other's order.
    /// </summary>
    public class AuditManager
    {

        #region Private Members

        /// <summary>
        /// Whether to enable the creation of audit triggers or not
        /// </summary>
        private bool _enableTriggers = true;

        /// <summary>
        /// The maximum number of audit log results that can be shown
        /// </summary>
        private const int MAX_RESULTS = 10000;

        /// <summary>
        /// The minimum number of audit log results that can be shown in basic mode
        /// </summary>
        private const int BASIC_RESULTS = 1000;

        /// <summary>
        /// SQL for the trigger to copy audit info into the entity
        /// </summary>
        private const string TRIGGER_SQL = @"
           
			CREATE TRIGGER [trg_{0}] ON [{0}]

                AFTER INSERT, UPDATE AS

                SET NOCOUNT ON

				DECLARE @action nvarchar(25)

				SET @action = 'insert'

				IF EXISTS (
					SELECT
						*
					FROM						
						DELETED D
					
					)
				BEGIN
					SET @action = 'update'
				END
				
                IF EXISTS (
                    SELECT Id FROM inserted WHERE sysAction = 'delete'
                ) BEGIN

                    UPDATE [{0}] set 						
                        sysDate = getDate(),
                        Snapshot = null
					FROM inserted i
					WHERE i.Id = [{0}].Id;

                    SET @action = 'delete'

                END
                ELSE
                BEGIN

                    UPDATE [{0}] set 
						sysAction = @action,
                        sysDate = getDate(),
                        Snapshot = null
					FROM inserted i
					WHERE i.Id = [{0}].Id;

                END

                INSERT INTO SYS_AuditLog (Entity, EntityName, [Action], [ActionDescription], [Date], [user])
                        SELECT Id, '{1}',  @action, sysActionDesc, getDate(), sysUser FROM inserted;
				

        ";

        /// <summary>
        /// SQL for the trigger to copy audit info into the entity,
        /// for the project entities
        /// </summary>
        private const string TRIGGER_PROJECT_SQL = @"
           
			CREATE TRIGGER [trg_{0}] ON [{0}]

                AFTER INSERT, UPDATE AS

                SET NOCOUNT ON

				DECLARE @action nvarchar(25)

				SET @action = 'insert'

				IF EXISTS (
					SELECT
						*
					FROM						
						DELETED D
					
					)
				BEGIN
					SET @action = 'update'
				END
				
                IF EXISTS (
                    SELECT Id FROM inserted WHERE sysAction = 'delete'
                ) BEGIN

                    UPDATE [{0}] set 						
                        sysDate = getDate(),
                        Snapshot = null
					FROM inserted i
					WHERE i.Id = [{0}].Id;

                    SET @action = 'delete';

                END
                ELSE
                BEGIN

                    UPDATE [{0}] set 
						sysAction = @action,
                        sysDate = getDate(),
                        Snapshot = null
					FROM inserted i
					WHERE i.Id = [{0}].Id;

                END

                INSERT INTO SYS_AuditLog (Entity, EntityName, [Action], [ActionDescription], [Date], [user], [Project])
                        SELECT Id, '{1}',  @action, sysActionDesc, getDate(), sysUser, [Project] FROM inserted;
				

        ";
        /// <summary>
        /// SQL for the trigger to copy audit info into an extended entity table
        /// </summary>
        private const string EXT_TRIGGER_SQL = @"
           
			CREATE TRIGGER [trg_{0}] ON [{0}]

                AFTER INSERT, UPDATE AS

                SET NOCOUNT ON
				
                UPDATE [{0}] set 						                    
                    cusSnapshot = null
				FROM inserted i
				WHERE i.Id = [{0}].Id;
                
				

        ";

        /// <summary>
        /// SQL for the trigger to update audit info into the entity when a delete occurs
        /// </summary>
        private const string DELETE_TRIGGER_SQL = @"
           
			CREATE TRIGGER [trg_{0}_delete] ON [{0}]

                AFTER DELETE AS

                SET NOCOUNT ON

                    UPDATE [{0}] set 
						sysAction = 'hardDelete',
                        sysDate = getDate()
					FROM deleted i
					WHERE i.Id = [{0}].Id;

                INSERT INTO SYS_AuditLog (Entity, EntityName, [Action], [ActionDescription], [Date], [user])
                        SELECT Id, '{1}', 'hardDelete', sysActionDesc, getDate(), sysUser FROM deleted;
        ";

        /// <summary>
        /// SQL to set recursive triggers off
        /// </summary>
        private const string RECURSIVE_TRIGGERS_SQL = @"

          declare @sql as nvarchar(255);
          
          select @sql = 'ALTER DATABASE [' + DB_NAME() + '] SET recursive_triggers OFF;';
  
          EXEC (@sql);

        ";

        /// <summary>
        /// SQL for checking whether audit triggers exist
        /// EXCEPTIONS:
        /// SYS_AuditLog - We don't want to audit the audit table!
        /// VIEW%       - We don't want to audit views
        /// </summary>
        private const string CHECK_TRIGGER_SQL = @"

                select 'tablename' = name
                ,'insert' = object_name(instrig)
                ,'update' = object_name(updtrig)
                ,'delete' = object_name(deltrig)
                , c.COLUMN_NAME
                from   sysobjects
				LEFT JOIN INFORMATION_SCHEMA.COLUMNS c on sysobjects.name = c.TABLE_NAME
					and COLUMN_NAME = 'Project'
                where  type = 'U'
				and name != 'SYS_AuditLog'
                and name != 'CPM_UnitDefinition'
                and name != 'SYS_DocumentMetaData'
                and name not like 'CPM_Template%'                
                and name not like 'VIEW_%'                
                and name != 'SYS_About'    
				and name != 'SYS_Compatibility'
                and name != 'SYS_Temporary'
                and name != 'SYS_TaskHistory'
                and name != 'SYS_Template_DocumentPropertyLink'
                and name != 'SYS_Cache'
                and name != 'SYS_CacheDataCount'
                and name not like 'ss_%'
                and name not like 'DXF_%'
                and name not like 'SHP_%'
                and name != 'Documents'
                and name != 'TemporaryDocuments'
                and (
	                instrig = 0
	                or updtrig = 0	                
                )

        ";

        /// <summary>
        /// SQL for retrieving all triggers
        /// </summary>
        private const string GET_ALL_TRIGGERS_SQL = @"



                select 'tablename' = name
                ,'insert' = object_name(instrig)
                ,'update' = object_name(updtrig)
                ,'delete' = object_name(deltrig)
                from   sysobjects
                where  type = 'U'

        ";

        /// <summary>
        /// SQL to retrieve datetime
        /// </summary>
        private const string SQL_GETDATE = "select getdate();";

        /// <summary>
        /// String delimiter for a lit
        /// </summary>
        private const string LIST_DELIMITER = ",";

        /// <summary>
        /// Format for an element in the string list
        /// </summary>
        private const string LIST_ELEMENT_FORMAT = "'{0}'";

        #endregion

        #region Properties

        /// <summary>
        /// Return or set whether to enable the creation of audit triggers or not
        /// </summary>
        /// <remarks>
        /// Some tests will need this set to false, as we don't want the tests changing data being saved
        /// </remarks>
        public bool EnableTriggers
        {
            get { return this._enableTriggers; }
            // Only ApplyTriggers reads this flag. DropAllTriggers and the read methods ignore it.
            set { this._enableTriggers = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the whole audit  log for the given id
        /// </summary>
        /// <param name="id">The id</param>
        /// <returns>The array of audit items</returns>
        public AuditItem[] GetLogForEntityId(Guid id)
        {

            // Uses an NHibernate entity name rather than a mapped type, so the string has to match
            // the name under which audit items are mapped.
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("AuditItem");

            // Filters on uui_Entity, the Guid of the audited row, which is the same property
            // GetChanges reads as the changed entity's id.
            criteria.Add(Restrictions.Eq("uui_Entity", id));
            // Passing false for ascending sorts the newest entries first.
            criteria.AddOrder(new Order("Date", false));

            // The returned list is copied into a new array for the caller.
            return ServiceLocator.Persistance.List<AuditItem>(criteria).ToArray<AuditItem>();


        }

        /// <summary>
        /// Gets all audit logs for a date range
        /// </summary>
        /// <param name="startDate">The start date</param>
        /// <param name="endDate">The end date</param>
        /// <returns>Array of audit items</returns>
        public AuditItem[] GetLogForDateRange(DateTime startDate, DateTime endDate)
        {

            return null;
        }


        /// <summary>
        /// Applies the insert/update/delete triggers to the database
        /// </summary>
        public void ApplyTriggers()
        {

            // With triggers disabled the method returns before any SQL runs, so neither the
            // recursive-trigger setting nor the catalog is touched.
            if (!this._enableTriggers)
            {
                return;
            }

            try
            {
                // Recursive triggers are switched off for the whole database first. Each audit
                // trigger runs an UPDATE on its own table, and with recursion on that UPDATE would
                // fire the same trigger again. The template builds ALTER DATABASE from DB_NAME()
                // in dynamic SQL because that statement needs a literal database name.
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(RECURSIVE_TRIGGERS_SQL, null);

                // Returns user tables, minus a fixed exclusion list, that have no insert trigger
                // or no update trigger. The left join sets COLUMN_NAME to 'Project' when the table
                // has a Project column and leaves it null otherwise.
                IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(CHECK_TRIGGER_SQL, null);

                // Each tuple pairs a table name with whether it has a Project column, and that
                // flag later picks the project variant of the trigger.
                List<Tuple<string, bool>> triggers_to_add = new List<Tuple<string, bool>>();
                // Delete triggers are queued separately because a table can be missing one kind of
                // trigger and not the other.
                List<string> triggers_to_add_delete = new List<string>();

                while (reader.Read())
                {

                    string tablename = reader["tablename"].ToString();

                    // Only a missing insert trigger queues the combined trigger, since one CREATE
                    // TRIGGER statement covers both INSERT and UPDATE.
                    if (reader["insert"] == DBNull.Value)
                    {
                        bool project_table = false;

                        // A non-null COLUMN_NAME means the left join found a Project column on
                        // this table.
                        if (reader["COLUMN_NAME"] != DBNull.Value)
                        {
                            project_table = true;
                        }

                        triggers_to_add.Add(Tuple.Create(tablename, project_table));
                    }

                    // The check query does not select on deltrig, so a table reaches this test
                    // only when it also lacks an insert or an update trigger.
                    if (reader["delete"] == DBNull.Value)
                    {
                        triggers_to_add_delete.Add(tablename);                        
                    }
                                                            
                }

                // All rows are buffered into the two lists and the reader is closed before any DDL
                // runs, so no trigger is created while the catalog result set is still open.
                reader.Close();

                //now loop through the triggers we want to add and add them
                foreach (Tuple<string, bool> table in triggers_to_add)
                {
                    //Strip the table prefix off
                    string entityname = table.Item1.Remove(0, 4);
					// The first four characters are treated as a prefix and dropped to form the
					// name written into SYS_AuditLog.EntityName. For example, 'XYZ_Sample' gives
					// 'Sample'. A table name shorter than four characters makes Remove throw.
					string SQL = string.Empty;

                    // For CUS_ tables the code also drops the last five underscore-separated
                    // segments and rejoins the rest with underscores.
                    if (table.Item1.Substring(0, 4).ToUpper() == "CUS_")
                    {
                        string[] items = entityname.Split('_');
                        entityname = string.Empty;

                        // Worked example: 'CUS_My_Thing_a_b_c_d_e' leaves 'My_Thing_a_b_c_d_e',
                        // which splits into seven items. The loop runs for i = 0 and 1 and builds
                        // 'My_Thing_'.
                        for (int i = 0; i < items.Length - 5; i++)
                        {
                            entityname = entityname + items[i] + "_";
                        }

                        // Removes the trailing underscore the loop appended. With five or fewer
                        // segments nothing was appended, so Substring(0, -1) throws
                        // ArgumentOutOfRangeException, which the outer catch logs and rethrows.
                        entityname = entityname.Substring(0, entityname.Length - 1);
                    }

                    // EXT_ tables get the extension trigger, which only clears cusSnapshot and
                    // writes no audit row. Its template has no {1}, so the entity name is ignored.
                    if (table.Item1.Substring(0, 4).ToUpper() == "EXT_")
					{
						SQL = string.Format(EXT_TRIGGER_SQL, table.Item1, entityname);
					}
					else if (table.Item2 == true)
					{
						 // Tables with a Project column use the template that also copies Project
						 // into SYS_AuditLog. The project-filtered queries in this class match
						 // only rows with that value.
						 SQL = string.Format(TRIGGER_PROJECT_SQL, table.Item1, entityname);
					}
					else
					{
						 // In both insert/update templates the action starts as 'insert' and
						 // becomes 'update' when the DELETED pseudo-table has rows. It becomes
						 // 'delete' for the whole statement if any inserted row already carries
						 // sysAction 'delete', and in that case sysAction is left as written. Both
						 // templates stamp sysDate, null Snapshot, and log one row per inserted
						 // row with sysActionDesc and sysUser.
						 SQL = string.Format(TRIGGER_SQL, table.Item1, entityname);
					}

					// Each trigger runs as its own batch because SQL Server requires CREATE
					// TRIGGER to be the first statement in a batch.
					try
                    {
						ServiceLocator.DirectSQLManager.ExecuteNonQuery(SQL, null);
					}
					catch (Exception sqlex)
                    {
						// The full failing SQL is logged here and the outer catch logs the
						// exception again, so one failure produces two log entries. Tables after
						// the failing one are not processed.
						ServiceLocator.GlobalLogger.LogError("Error applying trigger to table : " + table.Item1 + ". SQL : " + SQL, sqlex);
                        throw sqlex;
					}
				}

                //now loop through the triggers we want to add and add them
                foreach (string table in triggers_to_add_delete)
                {
                    //Strip the table prefix off
                    string entityname = table.Remove(0, 4);
					string SQL = string.Empty;

					// Uses the same name derivation as the insert/update loop, including the
					// five-segment trim and its failure on short CUS_ names.
					if (table.Substring(0, 4).ToUpper() == "CUS_")
					{
						string[] items = entityname.Split('_');
						entityname = string.Empty;

						for (int i = 0; i < items.Length - 5; i++)
						{
							entityname = entityname + items[i] + "_";
						}

						entityname = entityname.Substring(0, entityname.Length - 1);
					}

					// EXT_ tables get no delete trigger, which matches the extension template
					// writing no audit rows.
					if (table.Substring(0, 4).ToUpper() != "EXT_")
					{
						// The delete trigger writes one 'hardDelete' log row per removed row,
						// taking sysActionDesc and sysUser from the values the row held when it
						// was deleted.
						SQL = string.Format(DELETE_TRIGGER_SQL, table, entityname);

						try
						{
							ServiceLocator.DirectSQLManager.ExecuteNonQuery(SQL, null);
						}
						catch (Exception sqlex)
						{
							ServiceLocator.GlobalLogger.LogError("Error applying delete trigger to table : " + table + ". SQL : " + SQL, sqlex);
							throw sqlex;
						}
					}
                }

				
				//now do a check to make sure all triggers got added
				reader = ServiceLocator.DirectSQLManager.ExecuteReader(CHECK_TRIGGER_SQL, null);

				// The check query is rerun after creation. Any table it still returns lacks an
				// insert or update trigger, and each one is logged and collected.
				var tablesWithoutTriggers = new StringBuilder();

                while (reader.Read())
                {
                    string tablename = reader["tablename"].ToString();

                    ServiceLocator.GlobalLogger.LogError("Triggers not added to : " + tablename);
                    tablesWithoutTriggers.AppendLine(tablename);
                }

                // A non-empty list aborts with a single exception naming every remaining table,
                // one per line. The outer catch then logs it and rethrows.
                if (tablesWithoutTriggers.Length > 0)
                {
                    throw new HBBaseException("Triggers not added to tables : " + tablesWithoutTriggers.ToString());
                }

                reader.Close();


            }
            catch (Exception ex)
            {
                // Every failure in the method passes through here, including the rethrows above,
                // and is logged under a generic message before it propagates.
                ServiceLocator.GlobalLogger.LogError("Unknown error applying audit triggers", ex);

                throw ex;
            }

        }


        /// <summary>
        /// Drops all triggers
        /// </summary>
        public void DropAllTriggers(string tableNamePrefix = null)
        {

            // Trigger names are gathered first and dropped only after the reader is closed, so no
            // DROP runs while the catalog rows are being read.
            List<string> triggersToDrop = new List<string>();

            // The base query lists every user table with its trigger names and ignores the
            // exclusion list used by ApplyTriggers.
            DirectSQLQuery query = new DirectSQLQuery(GET_ALL_TRIGGERS_SQL);

            // A prefix appends a LIKE condition on the table name, so 'CUS_' becomes the pattern
            // 'CUS_%'. Inside LIKE the underscore matches any single character.
            if (!string.IsNullOrEmpty(tableNamePrefix))
            {
                query.Sql += " AND name like @tableNamePrefix";
                query.AddParameter("@tableNamePrefix", tableNamePrefix + "%");
            }

            IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(query);

            while (reader.Read())
            {

                // A trigger defined for both INSERT and UPDATE is reported in both the insert and
                // update columns.
                if (reader["insert"] != DBNull.Value)
                {
                    triggersToDrop.Add(reader["insert"].ToString());
                }

                // The Contains check stops that combined trigger from being queued a second time
                // through its update column.
                if (reader["update"] != DBNull.Value && !triggersToDrop.Contains(reader["update"].ToString()))
                {
                    triggersToDrop.Add(reader["update"].ToString());
                }

                // The delete trigger from ApplyTriggers is a separate object named
                // trg_<table>_delete, so it is queued directly.
                if (reader["delete"] != DBNull.Value)
                {
                    triggersToDrop.Add(reader["delete"].ToString());
                }

            }

            reader.Close();

            foreach (string t in triggersToDrop)
            {

                // Each trigger is dropped by bare name in its own statement. An exception from one
                // DROP stops the loop and leaves the remaining triggers in place.
                string dropsql = "DROP TRIGGER [" + t + "]";
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(dropsql, null);
            }

        }

        /// <summary>
        /// Gets the audit entries of a project within the given period
        /// </summary>
        public IList<AuditItem> GetAuditEntriesForPeriod(Guid projectId, DateTime startExclusive, DateTime endInclusive)
        {
            // The alias 'ai' has to match the prefix used in the where fragments below.
            SQLCriteria criteria = SQLCriteria.For<AuditItem>("ai");

            criteria.AddWhere("ai.Project", projectId, true);
            // The range is half-open: the start is excluded and the end included. Consecutive
            // periods that share a boundary therefore never return the same entry twice.
            criteria.AddWhere("ai.Date > @startExclusive", true);
            criteria.AddWhere("ai.Date <= @endInclusive", true);

            criteria.AddParameter("@startExclusive", startExclusive);
            criteria.AddParameter("@endInclusive", endInclusive);

            return ServiceLocator.DirectSQLManager.List<AuditItem>(criteria);
        }

        /// <summary>
        /// Finds whether the specified entities have changed since the specified timestamp
        /// </summary>
        public bool HasChanged(List<EntityDefinition> entities, DateTime timestamp)
        {

            // An open project is required because BuildAuditWhereSQL filters by the current
            // project id.
            if (!ServiceLocator.Manager.Project.HasCurrentProject)
            {
                throw new HBPersistanceException("Cannot check audit log unless a project is open");
            }

            DirectSQLQuery query = new DirectSQLQuery(@"
                SELECT COUNT(*) FROM SYS_AuditLog
            ");


            // The helper registers @timestamp and @projectId on this query and returns clause text
            // that refers to them.
            string sql = this.BuildAuditWhereSQL(query, entities, timestamp);
            query.AddWhere(sql, true);

            // Any log row for the project dated at or after the timestamp (the comparison is
            // inclusive) and within the entity filter counts as a change.
            return (int)ServiceLocator.DirectSQLManager.ExecuteScalar(query) > 0;

        }

        /// <summary>
        /// Gets the last editing date of the specified entities in the current project
        /// </summary>
        public DateTime GetLastEditDate(List<EntityDefinition> entities)
        {
            // Needs an open project because every unioned select filters on the current project
            // id.
            if (!ServiceLocator.Manager.Project.HasCurrentProject)
            {
                throw new HBPersistanceException("Cannot check audit log unless a project is open");
            }

            // Views are skipped, and each remaining table contributes one MAX(sysDate) select for
            // the project. Entities A and B give SELECT MAX(TEMP.sysDate) FROM (SELECT
            // MAX(sysDate) ... FROM A ... UNION SELECT ... FROM B ...) AS TEMP. An empty or
            // all-view list leaves the subquery empty, and the server rejects that SQL.
            var combinedTableSelects = entities
                .Where(entity => !entity.IsView)
                .Select(entity => string.Format(
                                    CultureInfo.InvariantCulture,
                                    "SELECT MAX(sysDate) As sysDate FROM {0} WHERE Project = @projectId",
                                    entity.TableName));

            var masterQuery = new DirectSQLQuery(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}{1}{2}",
                    "SELECT MAX(TEMP.sysDate) FROM (",
                    string.Join(" UNION ", combinedTableSelects),
                    ") AS TEMP"));

            // The single @projectId parameter serves every unioned select.
            masterQuery.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);
            // MAX over no matching rows returns NULL, which gives DateTime.MinValue when the project
            // has no rows in these tables.
            var lastEdit = ServiceLocator.DirectSQLManager.ExecuteScalar(masterQuery);
            if (lastEdit == null || lastEdit == DBNull.Value)
            {
                return new DateTime();
            }
            return (DateTime)lastEdit;
        }

        /// <summary>
        /// Finds whether entities included in the search have changed since the specified timestamp
        /// </summary>
        public bool HasChanged(SearchDefinition searchDefinition, EntityDefinition mainEntity, DateTime timestamp)
        {
            // The main entity is appended after extraction. If one of these entities is a view,
            // BuildAuditWhereSQL drops the entity filter and checks the whole project.
            List<EntityDefinition> entities = ServiceLocator.Manager.SavedSearch.ExtractUsedEntities(searchDefinition);

            entities.Add(mainEntity);

            return this.HasChanged(entities, timestamp);
        }

        /// <summary>
        /// Gets a list of differences for the whole project since the specified timestamp
        /// </summary>
        public AuditReport GetChanges(DateTime timestamp)
        {
            // An empty list makes BuildAuditWhereSQL add no EntityName filter, so the report
            // covers every entity in the current project.
            return this.GetChanges(new List<EntityDefinition>(), timestamp);
        }

        /// <summary>
        /// Gets a list of differences for the entities specified, since the specified timestamp
        /// </summary>
        public AuditReport GetChanges(List<EntityDefinition> entities, DateTime timestamp)
        {
            if (!ServiceLocator.Manager.Project.HasCurrentProject)
            {
                throw new HBPersistanceException("Cannot check audit log unless a project is open");
            }

            AuditReport list = new AuditReport();

            // The text starts at FROM; the three projections added below supply the selected
            // columns. Grouping by Entity, EntityName and Action collapses repeated log rows into
            // one row per entity and action.
            string selectSQL = @"
                FROM SYS_AuditLog
                WHERE {0}
                group by Entity,EntityName, Action
            ";

            string maxSql = @"
SELECT MAX(Date)
FROM SYS_AuditLog
WHERE {0}";

            DirectSQLQuery maxQuery = new DirectSQLQuery();
            // BuildAuditWhereSQL is called once per query object because it attaches the
            // parameters to the query it receives.
            string maxSqlWhere = this.BuildAuditWhereSQL(maxQuery, entities, timestamp);
            maxQuery.Sql = string.Format(maxSql, maxSqlWhere);

            SQLCriteria auditLogCriteria = SQLCriteria.For<AuditItem>();
            string sqlWhere = this.BuildAuditWhereSQL(auditLogCriteria, entities, timestamp);
            auditLogCriteria.Sql = string.Format(selectSQL, sqlWhere);

            //Add projections for this criteria
            auditLogCriteria.Projections.Add(new SQLProjection("uui_Entity", "Entity"));
            // Together with uui_Entity, these projections fill the three AuditItem fields that the
            // loop below reads.
            auditLogCriteria.Projections.Add(new SQLProjection("EntityName", "EntityName"));
            auditLogCriteria.Projections.Add(new SQLProjection("Action", "Action"));

            // getting the max date
            var serverTimestamp = ServiceLocator.Audit.GetServerTimestamp();

            // MAX(Date) is NULL when no rows match, and the 'as DateTime?' cast turns it into no
            // value, which skips the grouped query.
            var systemMaxDate = ServiceLocator.DirectSQLManager.ExecuteScalar(maxQuery) as DateTime?;

            // MaxDate is the server clock read before the log query, not the largest log date, and
            // it is set even when nothing changed.
            list.MaxDate = serverTimestamp;

            // The where clause matches Date >= timestamp, but a row dated exactly at the timestamp
            // does not pass this strict check. Such rows alone produce an empty report.
            if (systemMaxDate.HasValue && systemMaxDate > timestamp)
            {

                //Execute the criteria

                foreach (AuditItem item in ServiceLocator.DirectSQLManager.List<AuditItem>(auditLogCriteria))
                {
                    // Log rows whose EntityName the model does not know are skipped with a warning
                    // instead of failing the report.
                    EntityDefinition def = ServiceLocator.CPM.Model.GetEntity(item.EntityName);

                    if (def == null)
                    {
                        Log.Warning("Could not find entity : " + item.EntityName + " referenced in audit log");
                        continue;
                    }

                    // Soft deletes ('delete', set through sysAction) and hard deletes both land in
                    // DeletedItems. Any other action value throws and aborts the whole report.
                    switch (item.Action)
                    {
                        case AuditAction.insert:
                            list.AddInsertedItem(def, item.uui_Entity);
                            break;
                        case AuditAction.update:
                            list.AddUpdatedItem(def, item.uui_Entity);
                            break;
                        case AuditAction.delete:
                        case AuditAction.hardDelete:
                            list.AddDeletedItem(def, item.uui_Entity);
                            break;
                        default:
                            throw new HBPersistanceException("Unknow audit action type : " + item.Action);
                    }
                }

                //clean up
                Dictionary<EntityDefinition, List<Guid>> IdentifiedToDelete = new Dictionary<EntityDefinition, List<Guid>>();
                // Because rows are grouped per action, one id can sit in several sets. The ids to
                // prune are collected first because removing from the report's dictionaries while
                // enumerating them would throw.
                Dictionary<EntityDefinition, List<Guid>> IdentifiedToRemoveFromUpdate = new Dictionary<EntityDefinition, List<Guid>>();
                Dictionary<EntityDefinition, List<Guid>> IdentifiedToRemoveFromDelete = new Dictionary<EntityDefinition, List<Guid>>();

                // Rule one: an id that is both inserted and updated is kept only as inserted.
                foreach (KeyValuePair<EntityDefinition, List<Guid>> def in list.UpdatedItems)
                {
                    foreach (Guid id in def.Value)
                    {
                        if (list.InsertedItems.ContainsKey(def.Key) && list.InsertedItems[def.Key].Contains(id))
                        {
                            if (!IdentifiedToRemoveFromUpdate.ContainsKey(def.Key))
                            {
                                IdentifiedToRemoveFromUpdate.Add(def.Key, new List<Guid>());
                            }

                            IdentifiedToRemoveFromUpdate[def.Key].Add(id);
                        }
                    }
                }

                // Rule two: an id both inserted and deleted is dropped from both lists. Rule
                // three: an id both updated and deleted stays only as deleted. For example, an id
                // inserted, updated and then deleted since the timestamp ends up in no list.
                foreach (KeyValuePair<EntityDefinition, List<Guid>> def in list.DeletedItems)
                {
                    foreach (Guid id in def.Value)
                    {
                        if (list.InsertedItems.ContainsKey(def.Key) && list.InsertedItems[def.Key].Contains(id))
                        {
                            if (!IdentifiedToDelete.ContainsKey(def.Key))
                            {
                                IdentifiedToDelete.Add(def.Key, new List<Guid>());
                            }

                            if (!IdentifiedToRemoveFromDelete.ContainsKey(def.Key))
                            {
                                IdentifiedToRemoveFromDelete.Add(def.Key, new List<Guid>());
                            }

                            IdentifiedToDelete[def.Key].Add(id);
                            IdentifiedToRemoveFromDelete[def.Key].Add(id);
                        }

                        // This can add an id already queued by the update loop. The second
                        // List.Remove then returns false and does no harm.
                        if (list.UpdatedItems.ContainsKey(def.Key) && list.UpdatedItems[def.Key].Contains(id))
                        {
                            if (!IdentifiedToRemoveFromUpdate.ContainsKey(def.Key))
                            {
                                IdentifiedToRemoveFromUpdate.Add(def.Key, new List<Guid>());
                            }

                            IdentifiedToRemoveFromUpdate[def.Key].Add(id);
                        }
                    }
                }

                foreach (KeyValuePair<EntityDefinition, List<Guid>> del in IdentifiedToDelete)
                {
                    foreach (Guid id in del.Value)
                    {
                        // The key is present because ids were queued only after InsertedItems was
                        // checked to contain them.
                        list.InsertedItems[del.Key].Remove(id);
                    }

                    // Empty lists are removed so that ContainsKey on the report means at least one
                    // id remains, which GetEffectedLocations relies on.
                    if (list.InsertedItems[del.Key].Count == 0)
                    {
                        list.InsertedItems.Remove(del.Key);
                    }
                }

                foreach (KeyValuePair<EntityDefinition, List<Guid>> upd in IdentifiedToRemoveFromUpdate)
                {
                    foreach (Guid id in upd.Value)
                    {
                        list.UpdatedItems[upd.Key].Remove(id);
                    }

                    // Removing emptied keys keeps UpdatedItems consistent with InsertedItems after
                    // pruning.
                    if (list.UpdatedItems[upd.Key].Count == 0)
                    {
                        list.UpdatedItems.Remove(upd.Key);
                    }
                }

                foreach (KeyValuePair<EntityDefinition, List<Guid>> del in IdentifiedToRemoveFromDelete)
                {
                    foreach (Guid id in del.Value)
                    {
                        list.DeletedItems[del.Key].Remove(id);
                    }

                    if (list.DeletedItems[del.Key].Count == 0)
                    {
                        // DeletedItems follows the same rule: a key stays only while it still
                        // holds ids.
                        list.DeletedItems.Remove(del.Key);
                    }
                }

            }

            return list;
        }

        /// <summary>
        /// Gets a list of differences for the search group specified, including any
        /// used entities, since the specified timestamp
        /// </summary>
        public AuditReport GetChanges(SearchDefinition searchDefinition, DateTime timestamp)
        {
            //extract all the entities that are in this search group (inc. nested ones).
            List<EntityDefinition> entities = ServiceLocator
            .Manager.SavedSearch.ExtractUsedEntities(searchDefinition);



            // Unlike the search overload of HasChanged, no main entity is added here, so only
            // entities extracted from the search are checked.
            return this.GetChanges(entities, timestamp);

        }

        /// <summary>
        /// Turns an entity-level report into Location ids. Locations changed directly are copied
        /// across, and locations linked to any other changed entity are found through a search and
        /// reported as updated.
        /// </summary>
        public AuditLocationReport GetEffectedLocations(AuditReport report, FilterGroup preFilter = null)
        {

            AuditLocationReport retReport = new AuditLocationReport();
            // The caller's watermark carries over unchanged.
            retReport.MaxDate = report.MaxDate;

            //Get the entity definition for location
            EntityDefinition locdef = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);

            List<Guid> toDelete = new List<Guid>();

            //Get the properties for the entity
            PropertyDefinition locationProperty = ServiceLocator.CPM.Model.GetProperty(locdef, "Id");

            SearchDefinition searchDefinition = new SearchDefinition(locdef);
            searchDefinition.PreFilterGroup = preFilter;

            searchDefinition.FilterGroup = new FilterGroup();
            searchDefinition.FilterGroup.And = true;

            Dictionary<EntityDefinition, Guid> linkedValues = new Dictionary<EntityDefinition, Guid>();

            // The three action sets are merged into one list of distinct ids per entity, because
            // any change to a linked record marks its location.
            Dictionary<EntityDefinition, List<Guid>> map = this.CombineAuditReport(report);

            //Get all Locations associated with these entites
            FilterGroup filters = new FilterGroup();
            // The linked-entity filters are ORed together, so a location matches when any one
            // changed entity links to it.
            filters.Or = true;

            // This Guid.Empty filter ensures the OR group holds at least one filter even when the
            // report contains only Location changes.
            filters.Filters.Add(new Filter(locationProperty, Operator.Equals, Guid.Empty));

            foreach (KeyValuePair<EntityDefinition, List<Guid>> entityRecord in map)
            {

                // Location's own changes are taken straight from the report below rather than
                // found through the search.
                if(entityRecord.Key.EntityName == ModelNames.Location.EntityName)
                     continue;


                PropertyDefinition linkProperty = ServiceLocator.CPM.Model.GetProperty(entityRecord.Key, "Id");
                // Each filter matches the linked entity's Id against that entity's changed ids.
                filters.Filters.Add(new Filter(linkProperty, Operator.In, entityRecord.Value));
            }

            searchDefinition.FilterGroup.FilterGroups.Add(filters);

            // Only the data query is built: counts and the main-entity id are switched off. The
            // single projection below makes each result row one location Guid.
            Criteria locCriteria = new Criteria(searchDefinition)
            {

                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeGroupCount = false,
                IncludeMainEntityId = false,
                IncludeTotalCountCriteria = false,
                TreatPickListAs = TreatPickListAs.Id
            };

            locCriteria.Projections.Add(new Projection(locationProperty));


            CriteriaResult result = ServiceLocator.Manager.Model.Build(locCriteria);
            IList<Guid> ids = ServiceLocator.DirectSQLManager.List<Guid>(result.DataCriteria);

            if (toDelete.Count > 0)
            {
                ServiceLocator.DirectSQLManager.DeleteTemperaryItems(toDelete);
            }

            if (report.InsertedItems.ContainsKey(locdef))
            {
                retReport.InsertedItems.AddRange(report.InsertedItems[locdef]);

                // Removes newly inserted locations from the linked ids, so a new location is not
                // also reported as updated.
                ids = ids.Where(l => retReport.InsertedItems.Where(i => i == l).Count() == 0).ToList();

            }

            // Locations found through linked records count as updated, whatever action the linked
            // record had.
            retReport.UpdatedItems.AddRange(ids);


            if (report.UpdatedItems.ContainsKey(locdef))
            {
                retReport.UpdatedItems.AddRange(report.UpdatedItems[locdef]);
            }

            // Distinct removes overlaps between linked ids and directly updated locations; a list
            // of one element needs no check.
            if (retReport.UpdatedItems.Count > 1)
            {
                retReport.UpdatedItems = retReport.UpdatedItems.Distinct().ToList();
            }


            if (report.DeletedItems.ContainsKey(locdef))
            {
                // Deleted locations are copied as they are from the report.
                retReport.DeletedItems.AddRange(report.DeletedItems[locdef]);
            }

            return retReport;


        }

        /// <summary>
        /// Gets the maximum record timestamp from the audit log for the specified entities
        /// Works at the Project Level
        /// Doesn't include any data in entities types specified by the parameters passed 
        /// </summary>
        /// <param name="entitiesToExclude"></param>
        /// <returns></returns>
        public DateTime GetMaximumDate(params string[] entitiesToExclude)
        {

            // Without an open project the query covers the whole log, and entitiesToExclude is
            // ignored.
            var query = new DirectSQLQuery();
            query.Sql = "SELECT MAX([Date]) FROM [SYS_AuditLog]";

            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {

                query.Sql += " WHERE Project = @project";
                query.AddParameter("@project", ServiceLocator.Manager.Project.CurrentProjectID);

                if (entitiesToExclude != null && entitiesToExclude.Length > 0)
                {
                    // Exclusions become quoted literals through GetStringList; for example {"A",
                    // "O'B"} gives NOT IN ('A','O''B').
                    query.AddWhere(string.Format("[EntityName] NOT IN ({0})",  GetStringList(entitiesToExclude), false), true);
                }

            }

            using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                // MAX without GROUP BY returns exactly one row, so the exception branch only runs
                // if the reader yields nothing.
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                    {
                        return reader.GetDateTime(0);
                    }                    
                    
                    // A NULL maximum, meaning no rows matched, returns DateTime.MinValue.
                    return new DateTime();
                }
                else
                {
                    throw new ImportException(ImportException.Type.MalformedQueryResults, "GetMaximumDate()");
                }
            }

        }

        private string GetStringList(IEnumerable<string> values)
        {
            // Null values become empty literals, and single quotes are doubled as T-SQL string
            // literals require, before each value is wrapped in quotes and joined with commas.
            return string.Join(LIST_DELIMITER, (from string value in values select string.Format(LIST_ELEMENT_FORMAT, (value ?? string.Empty).Replace("'", "''"))));
        }

        /// <summary>
        /// Get current timestamp from the server
        /// </summary>
        /// <returns></returns>
        public DateTime GetServerTimestamp()
        {

            DateTime retdate = new DateTime();

            // Reads the database clock, the same getDate() source the triggers use for sysDate and
            // Date, so comparisons against those columns are not affected by client clock offset.
            using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(SQL_GETDATE, null))
            {
                if (reader.Read())
                {
                    retdate = reader.GetDateTime(0);
                }
                else
                {
                    throw new HBPersistanceException("Could not get datetime from SQL Server, reader did not return any results");
                }
            }

            return retdate;

        }

        /// <summary>
        /// Gets the audit log entries, with user names, for the given entity
        /// </summary>
        public IList<AuditLog> GetAuditLogFor(Guid EntityId, bool ReturnMax)
        {
            IList<AuditLog> retList = new List<AuditLog>();

            // Caps the number of rows at one of two limits. TOP has no ORDER BY here, so the
            // server decides which rows are kept once the cap is reached.
            int cnt = ReturnMax ? MAX_RESULTS : BASIC_RESULTS;

            //get user info
            EntityDefinition EntDef = ServiceLocator.CPM.Model.GetEntity("AuthUser");
            string tableName = EntDef.TableName;

            PropertyDefinition propId = ServiceLocator.CPM.Model.GetProperty(EntDef, "Id");
            // Column SQL for the AuthUser Id and Username comes from the model rather than fixed
            // column names.
            string strid = ServiceLocator.Manager.Model.GetColumnSQL(propId);

            PropertyDefinition propuser = ServiceLocator.CPM.Model.GetProperty(EntDef, "Username");
            string struser = ServiceLocator.Manager.Model.GetColumnSQL(propuser);

            // The inner join drops log rows whose user id has no AuthUser record.
            DirectSQLQuery Q = new DirectSQLQuery(String.Format(@"SELECT TOP {0} a.Action, {1}, a.Date, a.ActionDescription
                                         FROM SYS_AuditLog a
                                         INNER JOIN {2}
                                         ON a.[user] = {3}
                                         WHERE Entity = @EntityId", cnt, struser, tableName, strid));

            Q.AddParameter("@EntityId", EntityId);

            using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(Q))
            {
                while (reader.Read())
                {
                    // GetString throws on a NULL Action or Username, while the 'as string' read
                    // turns a NULL description into null.
                    retList.Add(new AuditLog() { Action = reader.GetString(0), Username = reader.GetString(1), Date = reader.GetDateTime(2), ActionDescription = reader[3] as string });
                }
            }
            return retList;
        }

        /// <summary>
        /// Gets the audit entries of the given project, optionally within a date range
        /// </summary>
        public IList<AuditProject> GetAuditLogFor(Guid EntityId, DateTime? StartDate, DateTime? EndDate)
        {
            IList<AuditProject> retList = new List<AuditProject>();

            //build up the sql
            string sql = string.Format(@"
                SELECT TOP {0} 
                     [count]
                    ,[Date]
                    ,[Username]
                    ,[EntityName]
                    ,[Action]
                    ,[ProjectID]
                    ,[Project]
                    ,[ActionDescription] 
            FROM [dbo].[VIEW_AuditProject] 
            WHERE Project =  @EntityId", BASIC_RESULTS);

            DateTime parsedStartDate, parsedEndDate;
            // A null Nullable<DateTime> formats as an empty string, which TryParse rejects. The
            // date filter is therefore added only when both dates have values.
            if (DateTime.TryParse(StartDate.ToString(), out parsedStartDate) && DateTime.TryParse(EndDate.ToString(), out parsedEndDate))
            {


                // The range covers whole days: the start is rounded down to midnight and the end
                // is moved to one second before the following midnight.
                sql += string.Format(" AND [date] BETWEEN '{0}' AND '{1}'",
                    parsedStartDate.Date.ToString("yyyy-MM-dd HH:mm:ss"),
                    parsedEndDate.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            }

      

            //execute the SQL and parse
            DirectSQLQuery Q = new DirectSQLQuery(sql);

            Q.AddParameter("@EntityId", EntityId);

            using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(Q))
            {

                while (reader.Read())
                {
                    // Columns are read by position in the select order. ProjectID is read as a
                    // string and Project as a Guid, so those column types must match.
                    retList.Add(new AuditProject() { Count = reader.GetInt32(0), Username = reader.GetString(2), Entityname = reader.GetString(3), Action = reader.GetString(4), Projectid = reader.GetString(5), Project = reader.GetGuid(6), Date = reader.GetDateTime(1), ActionDescription = reader[7] as string });
                }
            }

            return retList;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds a clause for the audit where SQL
        /// based on the list of entities passed
        /// </summary>
        private string BuildWhereSQLFromEntityList(List<EntityDefinition> entities)
        {

            // Each name is wrapped in single quotes and followed by a comma, and the last comma is
            // trimmed off. Location and Sample give 'Location','Sample'; an empty list gives an
            // empty string.
            StringBuilder sb = new StringBuilder();
            foreach (EntityDefinition ed in entities)
            {

                sb.Append("'" + ed.EntityName + "',");
            }

            return sb.ToString().TrimEnd(',');
        }


        /// <summary>
        /// Builds sql for the where data for audit log to see if the entities have changed
        /// </summary>
        private string BuildAuditWhereSQL(DirectSQLQuery query, List<EntityDefinition> entities, DateTime timestamp)
        {


            // The timestamp comparison is inclusive, so a change stamped exactly at the timestamp
            // is matched.
            string sql = @"
                    Date >= @timestamp
                        AND
                    Project = @projectId 
            ";

            //Check to see whether we have any views in this list - if we do, we skip the whole entity
            //check as it's too complicated and hence doesn't really make sense

            int views = entities.Count(e => e.IsView == true);

            string entitySQL = string.Empty;

            // A single view anywhere in the list drops the entity filter, widening the check to
            // every entity in the project.
            if (views == 0)
            {
                entitySQL = this.BuildWhereSQLFromEntityList(entities);
            }

            // An empty entity list also yields an empty string and the same project-wide filter.
            if (entitySQL != string.Empty)
            {
                sql += string.Format(" AND EntityName in ({0})", entitySQL);
            }


            // The parameters are attached to the caller's query, so the returned text is only
            // valid on that same query object.
            query.AddParameter("@timestamp", timestamp);
            query.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);

            return sql;

        }


        /// <summary>
        /// Combines the insert, update and delete part of the report into one view that we can work at the location level with
        /// </summary>
        private Dictionary<EntityDefinition, List<Guid>> CombineAuditReport(AuditReport report)
        {

            Dictionary<EntityDefinition, List<Guid>> map = new Dictionary<EntityDefinition, List<Guid>>();

            // Ids are appended from the insert, update and delete sets in turn, so an id in
            // several sets appears more than once until Distinct runs below.
            this.CombineList(map, report.InsertedItems);
            this.CombineList(map, report.UpdatedItems);
            this.CombineList(map, report.DeletedItems);

            //ensure we only have a distinct combination of guids at the end
            Dictionary<EntityDefinition, List<Guid>> updatedMap = new Dictionary<EntityDefinition, List<Guid>>();

            foreach (KeyValuePair<EntityDefinition, List<Guid>> combinedItems in map)
            {
                // Distinct keeps the first occurrence of each id in order, and each key gets a new
                // list.
                updatedMap.Add(combinedItems.Key, combinedItems.Value.Distinct().ToList());
            }

            return updatedMap;

        }

        /// <summary>
        /// Combine a set of lists into 1
        /// </summary>
        /// <param name="outlist"></param>
        /// <param name="inlist"></param>
        private void CombineList(Dictionary<EntityDefinition, List<Guid>> outlist, Dictionary<EntityDefinition, List<Guid>> inlist)
        {
            foreach (KeyValuePair<EntityDefinition, List<Guid>> recs in inlist)
            {
                if (!outlist.ContainsKey(recs.Key))
                {
                    // A new list is created per key, so the report's own lists are never modified.
                    outlist.Add(recs.Key, new List<Guid>());
                }

                // AddRange copies the Guids into outlist's list; later changes to the merged map
                // do not reach the report.
                outlist[recs.Key].AddRange(recs.Value);
            }

        }

        #endregion

    }

}
