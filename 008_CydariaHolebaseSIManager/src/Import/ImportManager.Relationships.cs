/*
 * Fills the parent and reference id columns of imported rows in a mapped DataSet, and supplies
 * helpers for temporary table SQL, multi-row inserts and hierarchy key fields. For each parent or
 * reference property, RelationshipLookup first matches key values against the parent table held in
 * the same DataSet, then queues unmatched rows for a database lookup. PerformDatabaseLookup groups
 * rows under a key string built from their converted key values, PerformParentQueries runs queued
 * queries in batches and records found ids, and PerformPendingDatabaseQueries runs the rest and
 * writes ids into the waiting rows. Rows queued for the database receive their ids only at that
 * final flush.
 */
using LumenWorks.Framework.IO.Csv;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Import.Documents;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Cydaria.HolebaseSI.Model.Documents;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Model.Common.Searching;

namespace Cydaria.HolebaseSI.Manager.Import
{
    /// <summary>
    /// Provides facilities to allow data to be imported
    /// into the application.
    /// </summary>
    public partial class ImportManager
    {
        /// <summary>
        /// Creates result hierarchical relationships.
        /// </summary>
        /// <param name="mappedDataSet">Instance of a <see cref="DataSet"/> to add lookup
        /// columns to. Must not be null.</param>
        /// <param name="items"></param>
        /// <param name="mappings">Instance of a <see cref="Mappings"/> that defines how
        /// to map the mappedDataSet to the database schema. Must not be null.</param>
        /// <param name="valueConverter"></param>
        /// <exception cref="ImportException">
        /// <list type="table">
        /// <listheader>
        /// <term>Condition</term>
        /// <description>Reason</description>
        /// </listheader>
        /// <item><description><paramref name="mappedDataSet"/> is null.</description></item>
        /// <item><description><paramref name="mappings"/> is null.</description></item>
        /// </list>
        /// </exception>
        private void CreateRelationships(DataSet mappedDataSet,
            Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> items,
            Mappings mappings,
            IModelValueConverter valueConverter)
        {
            // Arguments are checked in declaration order, so the first null one is the one named
            // in the ImportException.
            if (mappedDataSet == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "mappedDataSet");
            }
            else if (items == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "items");
            }
            else if (mappings == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "mappings");
            }
            else if (valueConverter == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "valueConverter");
            }

            PropertyDefinition parentProperty = null;
            EntityDefinition parentEntity = null;
            EntityDefinition currentEntity = null;

            HierarchyEntityDefinition hierarchyDefinition = null;
            DataTable table = null;

            var keyColumns = new HashSet<string>() { "SampleID" };
            // Tables are handled in DataSet order, so a parent table is matched with whatever its
            // rows hold at that point. A table with no rows still reports progress, but a table
            // whose name matches no entity skips the progress report through the continue below.
            for (int i = 0; i < mappedDataSet.Tables.Count; i++)
            {
                table = mappedDataSet.Tables[i];

                if (table.Rows.Count > 0)
                {
                    currentEntity = ServiceLocator.CPM.Model.GetEntity(table.TableName);
                    if (currentEntity == null)
                        continue;

                    // Only a hierarchy with a parent entity leads to any lookups; entities at the
                    // top of a hierarchy get neither parent nor reference columns filled here.
                    hierarchyDefinition = ServiceLocator.CPM.Model.GetHierarchy(currentEntity);

                    Log.Debug("currentEntity {0}", currentEntity.EntityName);
                    Log.Debug("hierarchicalDefinition {0}", hierarchyDefinition.Entity.EntityName);

                    if (hierarchyDefinition.ParentEntity != null)
                    {
                        Log.Debug("Parent entity exists.");

                        parentEntity = ServiceLocator.CPM.Model.GetParentForEntity(currentEntity);
                        parentProperty = ServiceLocator.CPM.Model.GetParentPropertyForEntity(currentEntity);

                        // The parent column is filled before any reference column, each through
                        // its own RelationshipLookup call with its own set of pending queries.
                        RelationshipLookup(mappedDataSet, mappings, table, parentEntity, parentProperty, valueConverter);

                        // Null entries in the reference list are skipped, and each reference
                        // property's NHibernateType names the entity it points to, which is then
                        // treated as the parent for that lookup.
                        foreach (var referenceProperty in ServiceLocator.CPM.Model.GetReferencePropertiesForEntity(currentEntity))
                        {
                            if (referenceProperty != null)
                            {
                                var referenceEntity = ServiceLocator.CPM.Model.GetEntity(referenceProperty.NHibernateType);
                                RelationshipLookup(mappedDataSet, mappings, table, referenceEntity, referenceProperty, valueConverter);
                            }
                        }
                    }
                }

                // Progress is reported as step i+1 of Tables.Count+1, so with 3 tables the reports
                // are 1/4, 2/4 and 3/4 and this loop never reports the final step itself.
                ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_CREATE_RELATIONSHIPS,INITIAL_FINAL_STEP,(long)(i+1),(long)(mappedDataSet.Tables.Count + 1)));
            }
        }

        /// <summary>
        /// Fills one foreign-key column of every row in table. Nothing happens unless the parent
        /// entity's table is in the DataSet, the child table has a column named after the property,
        /// and the mappings hold an output group for the parent; a row whose parent exists only in
        /// the database is therefore left untouched when the parent table is absent.
        /// </summary>
        private void RelationshipLookup(DataSet mappedDataSet, Mappings mappings, DataTable table, EntityDefinition parentEntity, PropertyDefinition parentProperty, IModelValueConverter valueConverter)
        {
            DataTable parentTable = null;
            OutputGroup parentOutputGroup = null;
            Guid parentObjectId = Guid.Empty;
            DataRowView[] parentViews = null;

            // queryTable maps a criteria key to SQL not yet run, parentIdTable maps a criteria key
            // to the id found for it, and keyToEntryRowTable maps a criteria key to every row and
            // column name waiting for that id.
            var queryTable = new Dictionary<string, SQLCriteria>();
            var parentIdTable = new Dictionary<string, Guid>();
            var keyToEntryRowTable = new Dictionary<string, List<Tuple<DataRow, string>>>();

            if (mappedDataSet.Tables.Contains(parentEntity.EntityName) &&
                table.Columns.Contains(parentProperty.PropertyName))
            {
                Log.Debug("Determine the parent entity.");
                parentTable = mappedDataSet.Tables[parentEntity.EntityName];

                parentOutputGroup = GetOutputGroup(mappings, parentEntity.EntityName);
                if (parentOutputGroup != null)
                {
                    // The Destination names of the parent's key fields are the column names both
                    // tables must share for an in-memory match.
                    IEnumerable<string> parentColumnNames =
                        parentOutputGroup.GetKeyFields().Select(o => o.Destination);

                    if (HasAllColumns(parentTable, parentColumnNames) &&
                        HasAllColumns(table, parentColumnNames))
                    {
                        Log.Debug("Found match.");

                        // The sort string joins the key column names with commas, e.g. HoleId and
                        // Depth give "HoleId,Depth". FindRows needs this sort and takes one value
                        // per sort column, in the same order, which GetPossibleParentQueries
                        // keeps.
                        DataView filterView = new DataView(parentTable);
                        string filterCriteria = string.Empty;
                        foreach (string name in parentColumnNames)
                        {
                            if (filterCriteria.Length > 0)
                            {
                                filterCriteria += ",";
                            }
                            filterCriteria += name;
                        }

                        filterView.Sort = filterCriteria;

                        foreach (DataRow row in table.Rows)
                        {
                            object[] queryCriteria = null;

                            // Most entities will have default / null strings instead of DBNulls (e.g. Strata). Pass in the 
                            // same query several times, altering the parameters. However, we must have a default string 
                            // and a DBNull as final possibilities or strings will never be matched against.
                            foreach (object[] queryCriteriaToCheck in GetPossibleParentQueries(row, parentColumnNames, new object[] { "", System.DBNull.Value }))
                            {
                                if (queryCriteria == null)
                                    queryCriteria = queryCriteriaToCheck;

                                // An empty candidate only comes from an empty key field list; it
                                // cannot be searched, so it is passed over.
                                if (queryCriteriaToCheck == null || queryCriteriaToCheck.Length == 0)
                                    continue;

                                // FindRows returns every parent row whose sorted key columns equal
                                // the candidate; the first candidate with any match ends the
                                // search for this row.
                                parentViews = filterView.FindRows(queryCriteriaToCheck);

                                if (parentViews.Length != 0)
                                {
                                    break;
                                }
                            }

                            if (parentViews != null && parentViews.Length > 0)
                            {
                                // When several parent rows match, the first one in sort order
                                // supplies the OBJECT_ID written into the child's parent column.
                                parentObjectId = (Guid)parentViews[0]["OBJECT_ID"];
                                row[parentProperty.PropertyName] = parentObjectId;
                            }
                            else
                            {
                                // Unmatched rows are not written now; they are queued under a
                                // criteria key and filled when the pending queries are flushed.
                                PerformDatabaseLookup(parentEntity, parentProperty, row, queryTable, parentIdTable, keyToEntryRowTable, valueConverter);
                            }
                        }

                        // Clean up anything that wasn't picked up on the loop.
                        PerformPendingDatabaseQueries(queryTable, parentIdTable, keyToEntryRowTable);
                    }
                    else
                    {
                        // Without the key columns in both tables no in-memory match is possible,
                        // so every row is sent to the database lookup.
                        foreach (DataRow row in table.Rows)
                        {
                            PerformDatabaseLookup(parentEntity, parentProperty, row, queryTable, parentIdTable, keyToEntryRowTable, valueConverter);
                        }
                        PerformPendingDatabaseQueries(queryTable, parentIdTable, keyToEntryRowTable);
                    }
                }
            }
        }

        /// <summary>
        /// Runs any queries still queued, then writes each found id into every row waiting on that
        /// criteria key. Keys that found no parent leave their rows' columns as they were. Both
        /// tables are emptied afterwards; queryTable is emptied by PerformParentQueries.
        /// </summary>
        private static void PerformPendingDatabaseQueries(Dictionary<string, SQLCriteria> databaseQueryTable, Dictionary<string, Guid> parentIdTable, Dictionary<string, List<Tuple<DataRow, string>>> keyToEntryRowTable)
        {
            if (databaseQueryTable.Keys.Count > 0)
            {
                PerformParentQueries(databaseQueryTable, parentIdTable);
            }

            Guid parentObjectId = Guid.Empty;

            // parentIdTable holds ids from every batch run during this lookup, not only the last,
            // so rows queued before an earlier batch flush are still filled here.
            foreach (var parentKey in keyToEntryRowTable.Keys)
            {
                if (parentIdTable.ContainsKey(parentKey))
                {
                    parentObjectId = parentIdTable[parentKey];
                    foreach (var dataRowToIdProperty in keyToEntryRowTable[parentKey])
                    {
                        dataRowToIdProperty.Item1[dataRowToIdProperty.Item2] = parentObjectId;
                    }
                }
            }

            parentIdTable.Clear();
            keyToEntryRowTable.Clear();
        }

        /// <summary>
        /// Builds an AND search on the parent entity from the row's hierarchical key values and
        /// queues it under a key made from those values, so rows with equal values share one query.
        /// Nothing is queued when any value fails to convert, leaving the row's column unchanged.
        /// </summary>
        private static void PerformDatabaseLookup(EntityDefinition parentEntity,
            PropertyDefinition parentProperty,
            DataRow row,
            Dictionary<string, SQLCriteria> queryTable,
            Dictionary<string, Guid> parentIdTable,
            Dictionary<string, List<Tuple<DataRow, string>>> keyToEntryRowTable,
            IModelValueConverter valueConverter)
        {
            // Create a query based upon the parent key fields. Create a property to
            // value link. Add to a database search criteria. Store a reference to row
            // based upon the key given (e.g. 8 integer fields, 8 guid's)
            SearchDefinition definition = new SearchDefinition(parentEntity);
            // Key fields exclude parent and reference columns, so the search uses only the
            // parent's own key values read from the child row.
            HashSet<PropertyDefinition> pertinentFields = GetHierarchicalKeyFields(parentEntity.EntityName);
            definition.FilterGroup = new FilterGroup() { And = true };

            // - db search criteria
            object modelValue = null;
            // result stays false when there are no key fields, so such a parent never queues a
            // query.
            bool result = false;
            string criteriaKey = string.Empty;
            // Enumeration stops at the first field of the Project entity; filters gathered before
            // it still form the query, but if it comes first, result is still false and nothing is
            // queued.
            foreach (PropertyDefinition pd in pertinentFields)
            {
                // Don't actually try and search for project, else there won't be a match as the entity will be a new one
                // with no id.
                if (pd.EntityName == ModelNames.Project.EntityName)
                {
                    // Ugly hack.
                    break;
                }

                // The row's column is named by the property name with REFERENCE_GUID_PREFIX
                // removed, which is how pick list and dynamic columns are named in the temporary
                // table as well.
                if (!(result = valueConverter.TryConvertToModelType(pd, row[pd.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty)], out modelValue, true)))
                {
                    // if we cannot convert we can't perform a lookup and we need to create the reference, so break;
                    break;
                }
                definition.FilterGroup.Filters.Add(new Filter(pd, Operator.Equals, modelValue));
                // Each value adds a "|" segment, e.g. converted values 12 and "BH1" give
                // "|12|BH1"; a null value gives an empty segment, so "|" alone stands for one null
                // field.
                criteriaKey = criteriaKey + "|" + (modelValue != null ? modelValue.ToString() : string.Empty);
            }

            if (result)
            {
                // The SQL is built once per distinct key, however many rows share it.
                if (!queryTable.ContainsKey(criteriaKey))
                {
                    Criteria dbCriteria = new Criteria(definition);
                    dbCriteria.IncludeMainEntityId = true;
                    dbCriteria.IncludeTotalCountCriteria = false;
                    dbCriteria.IncludeDataCriteria = true;
                    dbCriteria.IncludeFilteredCountCriteria = false;
                    // Only the main entity id and data are requested, no counts, and pick list
                    // values are compared by id.
                    dbCriteria.TreatPickListAs = TreatPickListAs.Id;

                    CriteriaResult dynamicCriteriaResult = ServiceLocator.Manager.Model.Build(dbCriteria);
                    queryTable[criteriaKey] = dynamicCriteriaResult.DataCriteria;
                }

                if (!keyToEntryRowTable.ContainsKey(criteriaKey))
                {
                    keyToEntryRowTable[criteriaKey] = new List<Tuple<DataRow, string>>();
                }

                // The row and the column to write are remembered, so the id can be set once the
                // query has run.
                keyToEntryRowTable[criteriaKey].Add(Tuple.Create(row, parentProperty.PropertyName));

                // Equality suffices because each new key adds exactly one entry and each batch run
                // empties queryTable, so the count passes through PARENT_BATCH_SIZE one step at a
                // time.
                if (queryTable.Keys.Count == PARENT_BATCH_SIZE)
                {
                    PerformParentQueries(queryTable, parentIdTable);
                }
            }
        }

        /// <summary>
        /// Runs every queued query in one call and stores, per criteria key, the Guid from the
        /// first column of its first result row. Keys whose query returned nothing get no entry.
        /// queryTable is emptied; parentIdTable keeps its earlier entries.
        /// </summary>
        private static void PerformParentQueries(Dictionary<string, SQLCriteria> queryTable, Dictionary<string, Guid> parentIdTable)
        {
            if (queryTable == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "queryTable");
            }
            else if (parentIdTable == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "parentIdTable");
            }

            var sqlCriteria = new List<SQLCriteria>();

            var criteriaKeys = new List<string>();

            // The two lists are filled in the same order, so the i-th result from the call is
            // paired with the i-th key.
            foreach (var key in queryTable.Keys)
            {
                sqlCriteria.Add(queryTable[key]);
                criteriaKeys.Add(key);
            }

            IList ids = ServiceLocator.DirectSQLManager.List(sqlCriteria.ToArray());

            for (int i = 0; i < ids.Count; i++)
            {
                // An empty or non-list result records nothing, so rows under that key keep their
                // current value.
                if (ids[i] is IList && ((IList)ids[i]).Count > 0)
                {
                    if (((Object[])((IList)ids[i])[0])[0] is Guid)
                    {
                        Guid parentObjectId = (Guid)((Object[])((IList)ids[i])[0])[0];
                        parentIdTable[criteriaKeys[i]] = parentObjectId;
                    }
                    else
                    {
                        // A first column that is not a Guid aborts the whole import step rather
                        // than filling the column with another type.
                        throw new ImportException(ImportException.Type.ArgumentOutOfRange, ((IList)ids[i])[0].ToString() + " cannot be converted to a GUID");
                    }
                }
            }

            queryTable.Clear();
        }

        /// <summary>
        /// Builds the candidate key arrays tried against the sorted parent view. With substitutes
        /// "" and DBNull, a row holding (5, DBNull) gives [5, ""] then [5, DBNull], while a row
        /// with no DBNull gives only its own values once, since every further candidate would be
        /// identical.
        /// </summary>
        private static List<object[]> GetPossibleParentQueries(DataRow childRow, IEnumerable<string> keyFields, IEnumerable<object> nullSearchValues = null)
        {
            var queryCriteria = new List<object[]>();

            if (nullSearchValues == null)
            {
                queryCriteria.Add(GetParametersQueryForParent(childRow, keyFields, null));
            }
            else
            {
                bool isNullFound = false;
                foreach (object nullSearchValue in nullSearchValues)
                {
                    queryCriteria.Add(GetParametersQueryForParent(childRow, keyFields, nullSearchValue, out isNullFound));

                    // This avoids the need to always double our query items for every null check. If 
                    // there are no nulls found, we don't need to fill in the same data again.
                    if (!isNullFound)
                    {
                        break;
                    }
                }
            }

            return queryCriteria;
        }

        /// <summary>
        /// Same as the four-argument overload, with the null flag discarded.
        /// </summary>
        private static object[] GetParametersQueryForParent(DataRow childRow, IEnumerable<string> keyFields, object defaultNullValue)
        {
            bool dummy = false;
            return GetParametersQueryForParent(childRow, keyFields, defaultNullValue, out dummy);
        }

        /// <summary>
        /// Looks up parent entities that related to a given source entity.
        /// </summary>
        /// <param name="childRow">The information to get a parent entity.</param>
        /// <param name="keyFields"></param>
        /// <param name="defaultNullValue"></param>
        /// <param name="nullFound"></param>
        /// <returns></returns>
        private static object[] GetParametersQueryForParent(DataRow childRow, IEnumerable<string> keyFields, object defaultNullValue, out bool nullFound)
        {
            // Values are taken in key field order to suit the sort order of the parent view. A
            // DBNull is swapped for the default only when a default is given, and nullFound
            // reports whether any swap happened.
            var parameters = new List<object>();
            nullFound = false;
            object columnValue = null;
            foreach (string name in keyFields)
            {
                columnValue = childRow[name];
                if(defaultNullValue != null && columnValue is System.DBNull)
                {
                    nullFound = true;
                    columnValue = defaultNullValue;
                }
                parameters.Add(columnValue);
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Determines if the contents of a specified set of fields exist as
        /// column names of a table.
        /// </summary>
        /// <param name="table">The table to check against. Must not be null.</param>
        /// <param name="fields">The fields that are to form the candidate key. Must not be null.</param>
        /// <returns>True if all fields are present. False otherwise.</returns>
        private static bool HasAllColumns(DataTable table, IEnumerable<string> fields)
        {
            if (table == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "table");
            }
            else if (fields == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "fields");
            }

            // An empty field list yields true, since no field is missing.
            bool hasAllColumns = true;
            foreach (string field in fields)
            {
                if (!table.Columns.Contains(field))
                {
                    Log.Debug("Loop. Mismatch found.");
                    hasAllColumns = false;
                    break;
                }
            }

            Log.Debug("Returning {0}", hasAllColumns);

            return hasAllColumns;
        }

        /// <summary>
        /// Returns the first output group, across every table list in the mappings, whose Group
        /// equals the name exactly and case-sensitively, or null when none does.
        /// </summary>
        private static OutputGroup GetOutputGroup(Mappings mappings, string group)
        {
            if (mappings == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "mappings");
            }
            else if (String.IsNullOrWhiteSpace(group))
            {
                // Empty and whitespace-only names raise ArgumentException rather than
                // ImportException.
                throw new ArgumentException("group");
            }

            foreach (var outputGroupList in mappings.Tables.Values)
            {
                foreach (OutputGroup outputGroup in outputGroupList)
                {
                    Log.Debug("OutputGroup {0}", outputGroup.Group);

                    if (outputGroup.Group.Equals(group))
                    {
                        Log.Debug("Match found. Returning.");
                        return outputGroup;
                    }
                }
            }

            Log.Debug("No matches found.");

            return null;
        }

        /// <summary>
        /// Records column under table in columnTable, creating the set on first use; repeats of the
        /// same column collapse in the HashSet.
        /// </summary>
        private static void LogInvalidField(Dictionary<string, HashSet<string>> columnTable, string table, string column)
        {
            if (columnTable == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "columnTable");
            }
            else if (table == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "table");
            }
            else if (column == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "column");
            }

            if (!columnTable.ContainsKey(table))
            {
                columnTable.Add(table, new HashSet<string>());
            }

            Log.Debug("Adding {0} to {1}", table, column);
            columnTable[table].Add(column);
        }

        /// <summary>
        /// Returns the path of a development mapping file under Import\Mapping\Development\Mappings
        /// beside the executing assembly. Only AGS4 and CSV are accepted; any other format throws
        /// ImportException.
        /// </summary>
        public static string DevGetMappingPath(SourceFormat format)
        {
            Document document = null;
            var mappingDirectory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Import\\Mapping\\Development\\Mappings");

            switch (format)
            {
                case SourceFormat.AGS4:
                    mappingDirectory = Path.Combine(mappingDirectory, MAPPING_AGS_40);
                    document = new Document()
                    {
                        FileName = MAPPING_AGS_40,
                        Description = "AGS v4.0 Mapping",
                        Version = 1
                    };
                    break;
                case SourceFormat.CSV:
                    mappingDirectory = Path.Combine(mappingDirectory, MAPPING_CSV_TEST);
                    document = new Document()
                    {
                        FileName = MAPPING_CSV_TEST,
                        Description = "CSV Test Mapping",
                        Version = 1
                    };
                    break;
                default:
                    throw new ImportException(ImportException.Type.UnrecognisedFormat, "Unknown format specified: " + format.ToString());
            }

            return mappingDirectory;
        }

        /// <summary>
        /// The batch size is 2099 divided by the field count, rounded down and capped at 100: 30
        /// fields give 69 rows, 10 fields give 209, which is capped to 100.
        /// </summary>
        private static int DetermineBatchSize(int fieldCount)
        {
            return Math.Min(100, (int)Math.Floor(2099d / fieldCount));
        }

        /// <summary>
        /// Determines whether there are zero rows in the specified table.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="entity">The enity (table) to run this criteria against.</param>
        /// <returns></returns>
        private static bool IsTableEmpty(Guid projectId, string entity)
        {
            // Counts the entity's rows belonging to one project and returns true when the count is
            // zero.
            var criteria = DetachedCriteria.ForEntityName(entity).SetProjection(Projections.RowCount());

            switch (entity)
            {
                case ModelNames.Project.EntityName:
                    // Project rows are filtered on the TEMPORARY_TABLE_ID property; every other
                    // entity on the project id property.
                    criteria.Add(Restrictions.Eq(TEMPORARY_TABLE_ID, projectId));
                    break;
                default:
                    criteria.Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, projectId));
                    break;
            }

            var returnObject =
                ServiceLocator.Persistance.List<int>(criteria);

            // A row count projection yields a single value, read from the first element.
            return returnObject[0] == 0;
        }


        /// <summary>
        /// Returns the hierarchy key fields.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>The hierarchy key property definitions.</returns>
        public static HashSet<PropertyDefinition> GetHierarchicalKeyFields(string entity, bool includeReferences = true)
        {
            // Remove key columns that are parents as they bring in new fields and lead to ambiguity
            return new HashSet<PropertyDefinition>(
                GetParentsWithProperties(entity, includeReferences).Keys.Where(propertyDefinition => propertyDefinition.IsKeyColumn && !(propertyDefinition.IsParent || propertyDefinition.IsReference)));
        }

        /// <summary>
        /// Keeps only the pick list fields from the given key fields.
        /// </summary>
        public static HashSet<PropertyDefinition> GetHierarchicalPickListKeyFields(IEnumerable<PropertyDefinition> allParentKeyFields)
        {
            return new HashSet<PropertyDefinition>(allParentKeyFields.Where(property => property.Type == DataType.PickList));
        }

        /// <summary>
        /// Builds a create table statement with id, source id and updated flag columns followed by
        /// one column per key field, in list order.
        /// </summary>
        public string GetCreateTemporaryTableSql(IList<PropertyDefinition> keyFields, string temporaryTableName)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(string.Format("create table [{0}] ([{1}] UniqueIdentifier, [{2}] UniqueIdentifier, [{3}] int, ",
                temporaryTableName, TEMPORARY_TABLE_ID, TEMPORARY_TABLE_SOURCE_ID, UPDATED_FLAG));

            PropertyDefinition property = null;

            for (int i = 0; i < keyFields.Count; i++)
            {
                property = keyFields[i];

                // Pick list fields become nvarchar(255) columns named without
                // REFERENCE_GUID_PREFIX, so they hold text rather than an identifier.
                if (property.Type == DataType.PickList)
                {
                    builder.Append("[" + property.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty) + "] nvarchar(255)");
                }
                else if (property.Type == DataType.Dynamic)
                {
                    // Dynamic fields also drop the prefix and use their SQL type with no length or
                    // precision appended.
                    builder.Append("[" + property.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty) + "] " + property.SQLType);
                }
                else
                {
                    builder.Append("[" + property.PropertyName + "] " + property.SQLType);
                    // Only Nvarchar and Decimal get a size: a Length of 50 appends "(50)", and a
                    // Size of 10 with 2 DecimalPlaces appends "(10, 2)".
                    if (property.SQLType == SQLDataType.Nvarchar)
                    {
                        builder.Append(string.Format("({0})", property.Length));
                    }
                    else if (property.SQLType == SQLDataType.Decimal)
                    {
                        builder.Append(string.Format("({0}, {1})", property.Size, property.DecimalPlaces));
                    }
                }

                // The delimiter goes between key columns only, so the last one is followed
                // directly by the closing parenthesis.
                if (i < keyFields.Count - 1)
                {
                    builder.Append(HQL_UPDATE_SET_DELIMITER);
                }
            }

            builder.Append(")");

            return builder.ToString();
        }

        /// <summary>
        /// Builds one multi-row parameterised insert and returns its values through parameters.
        /// Each value row must hold one value per listed column, SourceId first, followed by the
        /// key fields in the same order.
        /// </summary>
        public virtual string GetInsertionQueries(string sourceIdField, IList<PropertyDefinition> keyFields, string tableName, IList<IList<object>> values, out Dictionary<string, object> parameters)
        {
            List<string> queries = new List<string>();
            StringBuilder builder = new StringBuilder();

            builder.Append(string.Format("insert into [{0}] (", tableName));

            PropertyDefinition key = null;

            // The first column is always SourceId.
            builder.Append("SourceId, ");

            for (int i = 0; i < keyFields.Count; i++)
            {
                key = keyFields[i];

                // Pick list and dynamic columns are named without REFERENCE_GUID_PREFIX, matching
                // the names given by GetCreateTemporaryTableSql.
                if (key.Type == DataType.PickList || key.Type == DataType.Dynamic)
                {
                    builder.Append("[" + key.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty) + "]");
                }
                else
                {
                    builder.Append("[" + key.PropertyName + "]");
                }

                if (i < keyFields.Count - 1)
                {
                    builder.Append(HQL_UPDATE_SET_DELIMITER);
                }
            }

            builder.Append(") VALUES ");

            IList<object> executableRow = null;
            parameters = new Dictionary<string, object>();

            string parameterKey = null;
            int parameterCounter = 0;
            
            // Parameter numbers run on across rows: two rows of three values give @p0 to @p2 for
            // the first row and @p3 to @p5 for the second.
            for (int j = 0; j < values.Count; j++)
            {
                executableRow = values[j];

                builder.Append("(");
                for (int i = 0; i < executableRow.Count; i++)
                {
                    parameterKey = string.Format("@p{0}", parameterCounter++);
                    builder.Append(parameterKey);

                    parameters[parameterKey] = executableRow[i];

                    if (i < executableRow.Count - 1)
                    {
                        builder.Append(HQL_UPDATE_SET_DELIMITER);
                    }
                }
                builder.Append(")");

                if (j < values.Count - 1)
                {
                    builder.Append(HQL_UPDATE_SET_DELIMITER);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// This is a function that traverses the given entity hierarchy and all
        /// entities that can then either be reached either from the entity hierarchy
        /// or from any entity that has been reached from the entity hierarchy. The
        /// output is a <c>Dictionary</c> containing entities with a foreign key
        /// constraint used in that relationship. The foreign key is guaranteed to
        /// be unique in that an entity can only be resolved once in the dictionary.
        /// For example, if Strata is resolved with ProjectId, a later relationship
        /// with Project using another property will be ignored due to Project
        /// already having been resolved.
        /// 
        /// The use of this function in the import process is to allow entities to be
        /// created in advance of the main core entity in the hierarchy. For example, it
        /// is possible for a specific Project to already exist, while the name provided
        /// for the Project is different. In order to ensure that the Project referred
        /// to by the upcoming insertions into the database tables are valid, the Project 
        /// is resolved before attempting to push back the new fields to the SQL queries.
        /// </summary>
        /// <param name="joinDictionary"></param>
        /// <param name="entityDefinition"></param>
        private void AddToJoinDictionary(Dictionary<EntityDefinition, PropertyDefinition> joinDictionary, EntityDefinition entityDefinition)
        {
            // The parent chain is followed before the references, so an entity reachable both ways
            // is recorded with its parent property.
            PropertyDefinition parentProperty = ServiceLocator.CPM.Model.GetParentPropertyForEntity(entityDefinition);
            if(parentProperty != null)
            {
                EntityDefinition parentEntity = ServiceLocator.CPM.Model.GetEntity(parentProperty.NHibernateType);
                // Project and ConfigPack are never added, and ContainsKey stops the recursion at
                // an entity already recorded, which also ends any cycle.
                if (parentEntity.EntityName != ModelNames.Project.EntityName && parentEntity.EntityName != "ConfigPack" &&
                    !joinDictionary.ContainsKey(parentEntity))
                {
                    joinDictionary.Add(parentEntity, parentProperty);
                    AddToJoinDictionary(joinDictionary, parentEntity);
                }
            }

            foreach (PropertyDefinition property in ServiceLocator.CPM.Model.GetReferencePropertiesForEntity(entityDefinition))
            {
                // Only reference properties that are key columns are followed; each leads on
                // recursively to its own parents and references.
                if (property != null && property.IsKeyColumn)
                {
                    EntityDefinition referenceEntity = ServiceLocator.CPM.Model.GetEntity(property.NHibernateType);
                    if (referenceEntity.EntityName != ModelNames.Project.EntityName && referenceEntity.EntityName != "ConfigPack" &&
                        !joinDictionary.ContainsKey(referenceEntity))
                    {
                        joinDictionary.Add(referenceEntity, property);
                        AddToJoinDictionary(joinDictionary, referenceEntity);
                    }
                }
            }
        }
    }
}
