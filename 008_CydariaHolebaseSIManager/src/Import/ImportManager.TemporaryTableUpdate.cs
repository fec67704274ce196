/*
 * Builds SQL Server text that matches rows staged in an import temporary table against existing
 * records of an entity, and also manages the on-disk temporary import folder.
 * PerformTemporaryTableUpdate assembles a single batch: it clears the temp table's update flag,
 * finds the existing records whose key fields agree with each staged SourceId, and writes the
 * matched Id and match count back. AddPropertyDefinitionToSQLBuffer supplies the per-field
 * equality tests that the batch splices in. GetKeyFields walks an entity's parent chain to compose
 * select and create-table text for its key columns. The path helpers create the temporary folder
 * on demand and empty it, logging items that cannot be deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import;
using NHibernate;
using NHibernate.SqlTypes;
using NHibernate.Util;
using System.Data.OleDb;
using Cydaria.HolebaseSI.Model.Common.IO;

namespace Cydaria.HolebaseSI.Manager.Import
{
    public partial class ImportManager
    {
        /// <summary>
        /// Returns the SQL rather than running it. The temp table must have SourceId, Id and
        /// Updated columns, the flag column named by UPDATED_FLAG, and one column per key field
        /// named as the property without REFERENCE_GUID_PREFIX. Only staged rows whose Id is still
        /// null are matched, so rows that already have an Id keep it.
        /// </summary>
        public virtual string PerformTemporaryTableUpdate(Guid projectId, string entity, IEnumerable<PropertyDefinition> allKeyFields, string tempTableName)
        {
            EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(entity);

            // AddToJoinDictionary fills this. Each entry pairs an entity to join with the property
            // whose column, with REFERENCE_GUID_PREFIX stripped, holds that entity's Id.
            Dictionary<EntityDefinition, PropertyDefinition> join = new Dictionary<EntityDefinition, PropertyDefinition>();

            AddToJoinDictionary(join, entityDefinition);

            // Order matters: the target entity's key conditions are emitted first, then those of
            // each joined entity in dictionary order.
            List<EntityDefinition> keyEntityDefinitions = new List<EntityDefinition>();

            keyEntityDefinitions.Add(entityDefinition);
            keyEntityDefinitions.AddRange(join.Keys);

            StringBuilder updateTempTableSQL = new StringBuilder();

            updateTempTableSQL.AppendLine(string.Format("update [{0}] set [{1}] = 0;", tempTableName, UPDATED_FLAG));
            // The CTE groups matches per staged SourceId. cnt counts how many existing records
            // matched, and Id is converted to varchar(50) so max picks a single value when several
            // match. The temp and entity tables start as a cross join that the where clause
            // narrows.
            updateTempTableSQL.AppendLine("with t as (\r\n" +
                "                   select [" + tempTableName + "].SourceId, max(convert(varchar(50), [" + entityDefinition.TableName + "].Id)) as Id, count(1) as cnt\r\n" +
                "                   from [" + tempTableName + "], [" + entityDefinition.TableName + "]");

            foreach (KeyValuePair<EntityDefinition, PropertyDefinition> joinProperty in join)
            {
                string innerJoin = string.Format("inner join [{0}] on [{1}].[{2}] = [{0}].Id", joinProperty.Key.TableName, ServiceLocator.CPM.Model.GetTableNameForProperty(joinProperty.Value), joinProperty.Value.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty));
                updateTempTableSQL.AppendLine(innerJoin);
            }

            // custom column definitions need to be joined using the key for stree key tables
            if (!entityDefinition.IsCustom)
            {
                // A custom key column lives in a separate table that shares the entity row's Id,
                // so that table is joined one-to-one on Id.
                foreach (PropertyDefinition propertyDefinition in allKeyFields.Where(p => p.IsCustom))
                {
                    string joinToTable = entityDefinition.TableName;
                    string customTable = ServiceLocator.CPM.Model.GetTableNameForProperty(propertyDefinition);
                    string innerJoin = " inner join [" + customTable + "] on [" + customTable + "].Id = [" + joinToTable + "].Id ";
                    updateTempTableSQL.AppendLine(innerJoin);
                }
            }

            // Each hierarchical pick list key field gets its own CPM_PickList alias, such as
            // CPM_PickList0 and CPM_PickList1, so its stored Id can be compared through the pick
            // list's Value text. A left join keeps rows whose pick list column is null.
            int pickListIndex = 0;
            HashSet<PropertyDefinition> hierarchicalPickListKeyFields = GetHierarchicalPickListKeyFields(allKeyFields);
            Dictionary<PropertyDefinition, string> pickListValuesTable = new Dictionary<PropertyDefinition, string>();

            foreach (PropertyDefinition pickListField in hierarchicalPickListKeyFields)
            {
                pickListValuesTable[pickListField] = string.Format("[CPM_PickList{0}].Value", pickListIndex);
                string innerJoin = string.Format("left join CPM_PickList [CPM_PickList{0}] on [{2}].[{1}] = [CPM_PickList{0}].Id", pickListIndex++, pickListField.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty), ServiceLocator.CPM.Model.GetTableNameForProperty(pickListField));
                updateTempTableSQL.AppendLine(innerJoin);
            }

            // filter on project and unique IDs
            if ("Project" == entity)
            {
                // The Project entity is filtered on its own Id and every other entity on its
                // Project column. Rows whose sysAction is 'delete' are never matched. projectId is
                // written into the text as a quoted Guid.
                string whereClause = string.Format("where [{2}].[Id] is null and  [{0}].[Id] = '{1}' AND [{0}].[sysAction] != 'delete'", entityDefinition.TableName, projectId.ToString(), tempTableName);
                updateTempTableSQL.AppendLine(whereClause);
            }
            else
            {
                string whereClause = string.Format("where [{2}].[Id] is null and [{0}].[Project] = '{1}' AND [{0}].[sysAction] != 'delete'", entityDefinition.TableName, projectId.ToString(), tempTableName);
                updateTempTableSQL.AppendLine(whereClause);
            }

            // Each fragment ends with " AND " (five characters), and trailing ones are cut with
            // Remove(Length - 5, 5). If no key field belongs to any key entity, the final removal
            // cuts the " AND " appended here, which leaves the where clause unchanged.
            if (allKeyFields.Count() > 0)
            {
                updateTempTableSQL.Append(" AND ");

                List<PropertyDefinition> everyKeyField = new List<PropertyDefinition>(allKeyFields);

                foreach (EntityDefinition keyEntityDefinition in keyEntityDefinitions)
                {
                    // The SampleId of SampleInformation is taken out of the ordinary key fields
                    // and handled as a super key.
                    IEnumerable<PropertyDefinition> keyFields = everyKeyField.Where(p => p.EntityName == keyEntityDefinition.EntityName
                        && !(p.EntityName == ModelNames.SampleInformation.EntityName
                        && p.PropertyName == ModelNames.SampleInformation.SampleId));

                    IEnumerable<PropertyDefinition> superKeyFields = everyKeyField.Where(p => p.EntityName == keyEntityDefinition.EntityName
                        && p.EntityName == ModelNames.SampleInformation.EntityName
                        && p.PropertyName == ModelNames.SampleInformation.SampleId);

                    // With a super key, the entity's conditions take the shape ((k1 AND k2 AND
                    // (sid match OR either sid empty)) OR (sid match AND stored sid non-empty)). A
                    // staged row therefore matches on the other keys when either side lacks a
                    // SampleId, or on SampleId alone when the stored one is filled in.
                    if (superKeyFields.Count() > 0)
                    {
                        updateTempTableSQL.Append("((");
                    }

                    foreach (PropertyDefinition propertyDefinition in keyFields)
                    {
                        AddPropertyDefinitionToSQLBuffer(propertyDefinition, updateTempTableSQL, hierarchicalPickListKeyFields, pickListValuesTable, tempTableName, false);
                        updateTempTableSQL.Append(" AND ");
                    }

                    if (superKeyFields.Count() > 0)
                    {
                        foreach (PropertyDefinition propertyDefinition in superKeyFields)
                        {
                            string table = ServiceLocator.CPM.Model.GetTableNameForProperty(propertyDefinition);
                            updateTempTableSQL.Append(" ( ");
                            AddPropertyDefinitionToSQLBuffer(propertyDefinition, updateTempTableSQL, hierarchicalPickListKeyFields, pickListValuesTable, tempTableName, false);
                            updateTempTableSQL.Append(" OR ");

                            string checkForNullExpression = string.Format(@"isnull([{0}].[{1}], '') = '' OR isnull([{2}].[{1}], '') = ''", tempTableName, propertyDefinition.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty), table);
                            updateTempTableSQL.Append(checkForNullExpression);
                            updateTempTableSQL.Append(" ) ");
                            updateTempTableSQL.Append(" AND ");
                        }
                    }

                    // trim the last AND
                    if (keyFields.Count() > 0 || superKeyFields.Count() > 0)
                    {
                        updateTempTableSQL.Remove(updateTempTableSQL.Length - 5, 5);
                    }

                    if (superKeyFields.Count() > 0)
                    {
                        updateTempTableSQL.Append(") OR (");
                        foreach (PropertyDefinition propertyDefinition in superKeyFields)
                        {
                            AddPropertyDefinitionToSQLBuffer(propertyDefinition, updateTempTableSQL, hierarchicalPickListKeyFields, pickListValuesTable, tempTableName, true);
                            updateTempTableSQL.Append(" AND ");
                        }

                        updateTempTableSQL.Remove(updateTempTableSQL.Length - 5, 5);
                        updateTempTableSQL.Append("))");
                    }

                    // Joins this entity's group to the next one. An entity with no key fields adds
                    // nothing and needs no separator.
                    if (superKeyFields.Count() > 0 || keyFields.Count() > 0)
                    {
                        updateTempTableSQL.Append(" AND ");
                    }
                }

                // trim the last and 
                updateTempTableSQL.Remove(updateTempTableSQL.Length - 5, 5);
            }

            // The final update copies the matched Id and count into each staged row with the same
            // SourceId. Updated receives the count, so a value above 1 means several existing
            // records satisfied the same keys. Rows with no match are not joined to t and keep a
            // null Id.
            updateTempTableSQL.AppendLine("group by [" + tempTableName + "].SourceId");
            updateTempTableSQL.AppendLine(")");
            updateTempTableSQL.AppendLine("update [" + tempTableName + "]\r\n" +
                "                   set Id = t.Id, Updated = t.cnt\r\n" +
                "                   from [" + tempTableName + "]\r\n" +
                "                   inner join t on t.SourceId = [" + tempTableName + "].SourceId;");

            return updateTempTableSQL.ToString();
        }

        /// <summary>
        /// Appends one parenthesised condition comparing the property's column in the temp table
        /// with the same-named column in the table that stores the property. The string check comes
        /// first, so a string field is compared directly even if it is in picklistFields. A pick
        /// list field must have an entry in pickListValuesTable, or the dictionary lookup throws.
        /// </summary>
        private void AddPropertyDefinitionToSQLBuffer(PropertyDefinition propertyDefinition, StringBuilder buffer, HashSet<PropertyDefinition> picklistFields, Dictionary<PropertyDefinition, string> pickListValuesTable, string tempTableName, bool isSuperKey)
        {
            string customTable = ServiceLocator.CPM.Model.GetTableNameForProperty(propertyDefinition);

            if (propertyDefinition.Type == DataType.String)
            {
                // isnull to '' makes null and empty string equal, so a blank staged value matches
                // a blank or null stored value.
                string whereClause = @"(isnull([{0}].[{1}], '') = isnull([{2}].[{1}], ''))";
                buffer.Append(string.Format(whereClause, tempTableName, propertyDefinition.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty), customTable));
            }
            else if (picklistFields.Contains(propertyDefinition))
            {
                buffer.Append(string.Format("(isnull([{0}].[{1}], '') = isnull({2}, ''))", tempTableName, propertyDefinition.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty), pickListValuesTable[propertyDefinition]));
            }
            else if (propertyDefinition.Type == DataType.Decimal)
            {
                int decimalPlaces;
                // DisplayFormat must hold at least one character, because Substring(1) runs before
                // any check. For "F2", the text "2" parses to 2 and the leading 'F' selects
                // rounding, giving Round(x, 2) on both sides, so 1.234 and 1.231 match. Any other
                // format, such as "N2" or "F", falls back to exact equality.
                bool isValid = Int32.TryParse(propertyDefinition.DisplayFormat.Substring(1), out decimalPlaces);

                if (isValid && propertyDefinition.DisplayFormat[0] == 'F')
                {
                    // Both sides being null also counts as a match, since null = null is not true
                    // in SQL.
                    buffer.Append(string.Format("((Round([{0}].[{1}], {3}) = Round([{2}].[{1}], {3})) or ([{0}].[{1}] is null and [{2}].[{1}] is null))", tempTableName, propertyDefinition.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty), customTable, decimalPlaces));
                }
                else
                {
                    buffer.Append(string.Format("(([{0}].[{1}] = [{2}].[{1}]) or ([{0}].[{1}] is null and [{2}].[{1}] is null))", tempTableName, propertyDefinition.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty), customTable, propertyDefinition.DecimalPlaces));
                }
            }
            else
            {
                buffer.Append(string.Format("(([{0}].[{1}] = [{2}].[{1}]) or ([{0}].[{1}] is null and [{2}].[{1}] is null))", tempTableName, propertyDefinition.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty), customTable));
            }

            // In the super key branch the stored value must also be non-empty, so a record lacking
            // the field cannot match on it alone.
            if (isSuperKey)
            {
                buffer.Append(string.Format(" AND (isnull([{2}].[{1}],'') != '')", tempTableName, propertyDefinition.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty), customTable));
            }
        }

        /// <summary>
        /// Selects the Id and SourceId columns from the table named by TABLE_NAME_PARAMETER, the
        /// pair of columns that PerformTemporaryTableUpdate fills in.
        /// </summary>
        public static string GetTemporaryIdsQuery()
        {
            return string.Format("select Id, SourceId from [{0}]", TABLE_NAME_PARAMETER);
        }

        /// <summary>
        /// Builds, as local strings, text for reading an entity's key columns. The first is a
        /// select with parent joins and pick list lookups, restricted to the project. The second is
        /// a create-table statement for a staging table holding Id, SourceId and each key column.
        /// </summary>
        public static void GetKeyFields(Guid projectId, string entity)
        {
            EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(entity);
            List<EntityDefinition> tableList = new List<EntityDefinition>();
            Dictionary<EntityDefinition, PropertyDefinition> parentJoinField = new Dictionary<EntityDefinition, PropertyDefinition>();

            // First map off the path to the root
            tableList.Add(entityDefinition);

            // tableList ends up ordered from the entity itself at index 0 up to the root, which
            // GetParentForEntity reports by returning null.
            parentJoinField[entityDefinition] = ServiceLocator.CPM.Model.GetParentPropertyForEntity(entityDefinition);

            while ((entityDefinition = ServiceLocator.CPM.Model.GetParentForEntity(entityDefinition)) != null)
            {
                tableList.Add(entityDefinition);
                parentJoinField[entityDefinition] = ServiceLocator.CPM.Model.GetParentPropertyForEntity(entityDefinition);
            }

            // now construct the query
            StringBuilder query = new StringBuilder();
            query.AppendLine("select * from [" + ServiceLocator.CPM.Model.GetEntity(entity).TableName + "] ");

            EntityDefinition parent = null;
            EntityDefinition current = null;
            // Joins run from the entity up to the second-last entry of tableList, so the root at
            // the end is never joined. With entity, parent and root, only the parent is joined.
            for (int i = 1; i < tableList.Count - 1; i++)
            {
                parent = tableList[i];
                current = tableList[i - 1];
                if (parentJoinField[parent] != null)
                {
                    query.AppendLine(string.Format("inner join [{0}] on [{1}].[{2}] = [{0}].Id", parent.TableName, current.TableName, parentJoinField[current].PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty)));
                }
            }

            string queryForSequence = query.ToString();

            Dictionary<PropertyDefinition, EntityDefinition> joinDictionary = GetParentsWithProperties(entity, true);
            List<PropertyDefinition> uniqueIntersection = new List<PropertyDefinition>();
            StringBuilder temporaryKeySelectClause = new StringBuilder();

            PropertyDefinition prop = null;
            PropertyDefinition[] propertyDefinitions = joinDictionary.Keys.ToArray();
            List<PropertyDefinition> keyProperties = new List<PropertyDefinition>();
            HashSet<PropertyDefinition> listOfPickListFields = new HashSet<PropertyDefinition>();

            for (int i = 0; i < propertyDefinitions.Length; i++)
            {
                prop = propertyDefinitions[i];
                // Key properties are those flagged IsKeyColumn, excluding one named ProjectID; the
                // project is filtered separately in the where clause.
                if (!prop.PropertyName.Equals("ProjectID") && prop.IsKeyColumn)
                {
                    keyProperties.Add(prop);

                    if (prop.Type == DataType.PickList)
                        listOfPickListFields.Add(prop);
                }
            }

            List<PropertyDefinition> listOfPickListFieldsSorted = new List<PropertyDefinition>(listOfPickListFields);
            int picklistAliasFieldCounter = 0;
            Dictionary<PropertyDefinition, string> aliasFieldValueMap = new Dictionary<PropertyDefinition, string>();

            // Each pick list key gets a numbered CPM_PickList alias whose Value is selected under
            // the property's own name, so the result carries pick list text instead of the stored
            // Id.
            foreach (PropertyDefinition pickListField in listOfPickListFieldsSorted)
            {
                aliasFieldValueMap[pickListField] = string.Format("[CPM_PickList{0}].[Value] {1}", picklistAliasFieldCounter, pickListField.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty));
                query.AppendLine(string.Format("left join [CPM_PickList] [CPM_PickList{0}] on [{1}] = [CPM_PickList{0}].Id", picklistAliasFieldCounter++, pickListField.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty)));
            }

            temporaryKeySelectClause.Append("[" + tableList[0].TableName + "].Id, ");

            for (int i = 0; i < keyProperties.Count; i++)
            {
                prop = keyProperties[i];

                if (prop.IsKeyColumn)
                {
                    if (prop.Type == DataType.PickList)
                        temporaryKeySelectClause.Append(aliasFieldValueMap[prop]);
                    else
                        temporaryKeySelectClause.Append("[" + tableList[0].TableName + "].[" + prop.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty) + "]");
                }

                if (i < keyProperties.Count - 1)
                {
                    temporaryKeySelectClause.Append(HQL_UPDATE_SET_DELIMITER);
                }
            }

            StringBuilder createTemporaryTable = new StringBuilder();
            // A leading # makes SQL Server treat the table as a session-local temporary table, and
            // the tick count varies the name between calls.
            string stagingName = "#anything" + Environment.TickCount;

            Dictionary<string, string> columns = new Dictionary<string, string>();
            columns[TEMPORARY_TABLE_ID] = "GUID";
            columns[TEMPORARY_TABLE_SOURCE_ID] = "GUID";

            createTemporaryTable.Append("create table [" + stagingName + "] (");
            createTemporaryTable.Append("Id GUID, SourceId GUID, ");
            for (int i = 0; i < keyProperties.Count; i++)
            {
                prop = keyProperties[i];
                createTemporaryTable.Append("[" + prop.PropertyName + "] " + prop.SQLType);
                if (i < keyProperties.Count - 1)
                {
                    createTemporaryTable.Append(HQL_UPDATE_SET_DELIMITER);
                }
            }
            createTemporaryTable.Append(")");
            string createDdl = createTemporaryTable.ToString();

            query.AppendLine(string.Format("where [{0}].[Project] = '{1}'", tableList[0].TableName, projectId.ToString()));

            // Every "*" in the text, including the one from the initial select, is replaced by the
            // built column list: the entity Id first, then each key column or pick list Value,
            // separated by HQL_UPDATE_SET_DELIMITER.
            string idsQuery = query.ToString().Replace("*", temporaryKeySelectClause.ToString());
        }

        /// <summary>
        /// Creates the folder, along with any missing parent folders, under the user temp data
        /// directory on first use, so callers get an existing folder back.
        /// </summary>
        public static string GetTemporaryPath()
        {
            string temporaryPath = Path.Combine(ServiceLocator.UserTempDataDirectory, IMPORT_PATH, IMPORT_TEMPORARY_PATH);

            if (!Directory.Exists(temporaryPath))
            {
                Log.Debug("Creating {0}", temporaryPath);
                Directory.CreateDirectory(temporaryPath);
                Log.Debug("Created {0}", temporaryPath);
            }

            return temporaryPath;
        }

        /// <summary>
        /// Deletes each subfolder recursively, then each file. Items that fail with an IOException,
        /// such as files still in use, are logged and skipped, while other exceptions propagate to
        /// the caller.
        /// </summary>
        public static void AttemptTemporaryLocationCleanup()
        {
            string temporaryPath = GetTemporaryPath();

            PerformCleanupOperation(Directory.GetDirectories(temporaryPath), delegate (string path) { Directory.Delete(path, true); });
            PerformCleanupOperation(Directory.GetFiles(temporaryPath), delegate (string path) { File.Delete(path); });
        }

        private static void PerformCleanupOperation(IList<string> paths, Action<string> operation)
        {
            foreach (string fileOrDirectory in paths)
            {
                try
                {
                    operation(fileOrDirectory);
                }
                catch (System.IO.IOException ioException)
                {
                    Log.Error("Could not delete {0}", ioException, fileOrDirectory);
                }
            }
        }

        /// <summary>
        /// Returns true when every row has a non-null value in the field, using a DataTable filter
        /// expression. An empty table gives 0 == 0 and counts as complete.
        /// </summary>
        private static bool HasCompleteFieldUsage(DataTable dataTable, string field)
        {
            int rowCount = dataTable.Rows.Count;
            int selectedRowCount = dataTable.Select(field + " is not null").Length;

            return selectedRowCount == rowCount;
        }
    }
}
