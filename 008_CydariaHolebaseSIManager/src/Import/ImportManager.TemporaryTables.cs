/*
 * Builds a temporary SQL table for one import DataTable and checks its sample rows against the
 * samples already stored. PopulateTemporaryTable creates the table and batch-inserts each row's
 * OBJECT_ID with its converted key field values. It then indexes the key columns, runs the
 * generated update SQL that marks rows matching existing data, and can prune rows that share an
 * id. The callback from PrepareSamples runs after that update on the same temporary table. For
 * sample information in formats other than CsvHorizon, HbsiSchema and Genie, it reports duplicates
 * and SampleID conflicts into the preparation result, or fills missing ids from existing samples.
 * Other helpers read the SourceId-to-Id mapping back out or copy updated values into the mapped
 * DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Manager.Import.Preparation;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;

namespace Cydaria.HolebaseSI.Manager.Import
{
    /// <summary>
    /// Provide methods for creating and populating temporary tables, validating the contents, determining 
    /// the necessity of actions for inserting, updating or deleting entities in the table, and performing these actions. 
    /// </summary>
    public partial class ImportManager
    {
        /// <summary>
        /// Resolve the correct properties on entities and insert the values from the data table into database as a 
        /// temporary table. Additionally, attempts to discern which data corresponds to preexisting data and marks 
        /// these on the temporary table in their update column.
        /// </summary>
        /// <param name="projectId">Project reference pertaining to import data</param>
        /// <param name="valueConverter">Converting between the import csv file format and the Model Types stored in the temporary table</param>
        /// <param name="table">Import dataset containing data to be performed by the import</param>
        /// <param name="keyFields">Additional key fields related to the particular import to add to the temporary table</param>
        /// <param name="tableSourceIds">A list of ids of the import data. These ids can be used for later retrieval of the inserted temporary table data</param>
        /// <param name="updateSql">A sql query to update the target table with the new data</param>
        /// <param name="query">Filter to the target table for additional internal validation. See also <see cref="AbstractImportMapping.GetTargetTableFilter"/></param>
        /// <returns>The name of the temporary table.</returns>
        public string PopulateTemporaryTable(Guid projectId, IModelValueConverter valueConverter, DataTable table, IList<PropertyDefinition> keyFields, HashSet<Guid> tableSourceIds, out string updateSql, bool deleteDuplicates, string query = null)
        {
            // These holders are reassigned for each row; each row gets a fresh innerList, so lists
            // already queued in rowInsertions are never changed.
            List<object> innerList = null;
            string innerPropertyName = null;
            object outerValue = null;
            // Each queued entry is one temporary-table row: the SourceId first, then one value per
            // key field in keyFields order, the layout the insertion query builder receives.
            List<IList<object>> rowInsertions = new List<IList<object>>();
            Guid sourceId = Guid.Empty;

            // The name gets a fresh Guid suffix, so repeated imports of the same table name never
            // collide.
            string temporaryTableName = this.GetTemporaryTableName(table.TableName);
            // The table must exist before any batch is inserted, so creation runs first.
            string creationSql = ServiceLocator.Manager.Import.GetCreateTemporaryTableSql(keyFields, temporaryTableName);
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(creationSql);

            // A non-null query is a DataTable.Select filter expression; only matching rows are
            // staged, while null stages every row.
            foreach (DataRow row in query == null ? table.Rows.Cast<DataRow>() : table.Select(query))
            {
                innerList = new List<object>();
                rowInsertions.Add(innerList);

                // OBJECT_ID must hold a Guid; unboxing DBNull or another type here throws
                // InvalidCastException.
                sourceId = (Guid)row["OBJECT_ID"];
                innerList.Add(sourceId);

                // The caller's set receives every staged SourceId as a side effect; a repeated
                // OBJECT_ID is stored once in the set but still inserted twice.
                tableSourceIds.Add(sourceId);

                foreach (PropertyDefinition propertyDef in keyFields)
                {
                    // For Dynamic properties the REFERENCE_GUID_PREFIX is stripped to find the
                    // matching DataTable column; other properties use their name as is.
                    innerPropertyName = propertyDef.Type == DataType.Dynamic ? propertyDef.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty) : propertyDef.PropertyName;
                    // A missing column, a DBNull cell or a failed conversion all store DBNull, so
                    // every row keeps exactly one value per key field.
                    if (table.Columns.Contains(innerPropertyName) && row[innerPropertyName] != DBNull.Value && valueConverter.TryConvertToModelType(propertyDef, row[innerPropertyName], out outerValue, true))
                    {
                        innerList.Add(outerValue);
                    }
                    else
                    {
                        innerList.Add(DBNull.Value);
                    }
                }

                // The batch size is computed for keyFields.Count + 1 columns, the extra one being
                // SourceId. Because the list is cleared after each flush, the count reaches the
                // size exactly; with a size of 100, rows 1 to 100 go in one insert and row 101
                // starts the next batch.
                if (rowInsertions.Count == DetermineBatchSize(keyFields.Count + 1))
                {
                    PerformInsertion(keyFields, temporaryTableName, rowInsertions);
                    rowInsertions.Clear();
                }
            }

            // Sends the final partial batch, for example the last 30 rows of 230 with a batch size
            // of 100.
            if (rowInsertions.Count > 0)
            {
                PerformInsertion(keyFields, temporaryTableName, rowInsertions);
                rowInsertions.Clear();
            }

            // The index is built only after all rows are in, over the key columns, to serve the
            // matching joins that follow.
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(GetCreateIndexSql(temporaryTableName, keyFields));

            // The update SQL is returned through the out parameter and also executed now, so rows
            // matching existing data are marked before duplicates are pruned.
            updateSql = PerformTemporaryTableUpdate(projectId, table.TableName, keyFields, temporaryTableName);
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(updateSql);

            // With deleteDuplicates, each id that occurs more than once keeps only the row whose
            // SourceId, compared as an nvarchar string, is greatest. Rows with a null id never
            // match the join on id, so they are never deleted.
            if (deleteDuplicates)
            {
                var deleteDuplicateSql = string.Format(
                @"
                    DELETE [{0}] 
                    FROM [{0}]  t
                    INNER JOIN ( 
	                    select id, MAX(Convert(nvarchar(50),SourceId)) as SourceId from [{0}] 
	                    group by id
	                    having count(id) > 1
                    ) s ON t.id = s.Id and t.SourceId != s.SourceId
            ", temporaryTableName);

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(deleteDuplicateSql);
            }


            // Callers use this name later, for example with GetSourceIdTable or the post-update
            // callback.
            return temporaryTableName;
        }

        /// <summary>
        /// Returns a post-update callback that captures preparationResult; any validation errors it
        /// finds are written into that object rather than thrown.
        /// </summary>
        private PostUpdateCallback PrepareSamples(ImportPreparationResult preparationResult)
        {
            return (tableName, temporaryTableName, updateSql, keyFields, mappedTable, format) =>
            {

                // CsvHorizon, HbsiSchema and Genie imports skip all sample matching.
                switch (format)
                {
                    case SourceFormat.CsvHorizon:
                        break;
                    case SourceFormat.HbsiSchema:
                        break;
                    case SourceFormat.Genie:
                        break;
                    default:
                        // Only the sample information table is processed; any other table passes
                        // straight through.
                        if (ModelNames.SampleInformation.EntityName.Equals(tableName))
                        {
                            // The comparison text is chosen from DepthTop's display format. "F2"
                            // parses to precision 2 and gives Round(t.DepthTop, 2) =
                            // Round(s.DepthTop, 2), so 1.004 and 1.001 compare equal. Any other
                            // format keeps exact equality.
                            var depthTopField = ServiceLocator.CPM.Model.GetProperty(ModelNames.SampleInformation.EntityName, ModelNames.SampleInformation.DepthTop);

                            var depthTopComparison = "t.DepthTop = s.DepthTop";
                            int precision;
                            if (Int32.TryParse(depthTopField.DisplayFormat.Substring(1), out precision) &&
                                depthTopField.DisplayFormat[0] == 'F')
                            {
                                depthTopComparison = string.Format("Round(t.DepthTop, {0}) = Round(s.DepthTop, {1})", precision, precision);
                            }

                            // Matching only continues when no stored sample key combination shows
                            // up more than once in the join with the temporary table.
                            var sampleToImport = GetDuplicateSamplesWithoutIdentifiers(temporaryTableName, depthTopComparison);

                            if (!sampleToImport.Any())
                            {
                                // Gives temporary rows without an Id the Id of an existing,
                                // non-deleted sample in the current project. The match needs equal
                                // depth (or both null), reference, picklist type value and
                                // location id. At least one side must have depth, reference and
                                // type all set.
                                string populateWithMissingSampleIdSql = @"
update t set t.Id = s.Id, [Updated] = 1 from [{0}] t, [COR_SampleInformation] s
inner join [COR_LocationDetails] on s.LocationDetails = [COR_LocationDetails].Id
inner join [COR_Project] on [COR_LocationDetails].Project = [COR_Project].Id
left join CPM_PickList [CPM_PickList0] on [Type] = [CPM_PickList0].Id
where t.[Id] is null and  s.[Project] = '{1}' AND s.[sysAction] != 'delete'
    AND (
        ({2}) 
            or 
        (t.[DepthTop] is null and s.[DepthTop] is null)
       ) 
    AND 
        (
            isnull(t.[SampleReference], '') = isnull(s.[SampleReference], '')

        ) 
    AND (isnull(t.[Type], '') = isnull([CPM_PickList0].Value, '')) 
    AND (isnull(t.[LocationID], '') = isnull([COR_LocationDetails].[LocationID], ''))
    AND (
            (
                t.[DepthTop] is not null and t.[SampleReference] is not null 
                    and 
                t.[Type] is not null
            ) 
        or 
            (
                s.[DepthTop] is not null 
                and s.[SampleReference] is not null 
                and s.[Type] is not null
            )
        )";

                                populateWithMissingSampleIdSql = string.Format(populateWithMissingSampleIdSql, temporaryTableName, ServiceLocator.Manager.Project.CurrentProjectID.Value.ToString(), depthTopComparison);
                                ServiceLocator.DirectSQLManager.ExecuteNonQuery(populateWithMissingSampleIdSql);

                                // Updated is first reset to 0 on every row, clearing the flags set
                                // by the update SQL and the previous statement. Then only rows
                                // with an empty SampleID that match an existing sample by key
                                // fields are flagged 1.
                                string flagMissingSampleIdSql = @"
update [{0}] set [Updated] = 0;
update t set 
  --  SampleId = [COR_SampleInformation].SampleId,
   t.[Updated] = 1 
from [{0}] t, [COR_SampleInformation] s
inner join [COR_LocationDetails] on s.LocationDetails = [COR_LocationDetails].Id
inner join [COR_Project] on [COR_LocationDetails].Project = [COR_Project].Id
left join CPM_PickList [CPM_PickList0] on [Type] = [CPM_PickList0].Id
where isnull(t.SampleID, '') = '' and s.[Project] = '{1}' AND s.[sysAction] != 'delete'
 AND (({2}) or (t.[DepthTop] is null and s.[DepthTop] is null)) AND (isnull(t.[SampleReference], '') = isnull(s.[SampleReference], '')) AND (isnull(t.[Type], '') = isnull([CPM_PickList0].Value, '')) AND (isnull(t.[LocationID], '') = isnull([COR_LocationDetails].[LocationID], ''));";

                                flagMissingSampleIdSql = string.Format(flagMissingSampleIdSql, temporaryTableName, ServiceLocator.Manager.Project.CurrentProjectID.Value.ToString(), depthTopComparison);
                                ServiceLocator.DirectSQLManager.ExecuteNonQuery(flagMissingSampleIdSql);

                                // Finds pairs where the key fields match but both sides carry
                                // different non-empty SampleIDs. Rows whose depth, reference and
                                // type are all empty are excluded on either side, as are deleted
                                // samples.
                                var conflictCheckSql = @"
select t.SampleID, s.SampleID from [COR_SampleInformation] s
inner join [COR_LocationDetails] l on S.LocationDetails = L.Id
inner join [COR_Project] on L.Project = [COR_Project].Id
left join CPM_PickList [CPM_PickList0] on [Type] = [CPM_PickList0].Id
inner join {0} t 
on (({2}) or (t.DepthTop is null and s.DepthTop is null))
and (isnull(t.SampleReference, '') = isnull(s.SampleReference, ''))
and (isnull(t.Type, '') = isnull([CPM_PickList0].Value, ''))
and ((t.LocationID = l.LocationID) or (t.LocationID is null and l.Locationid is null))
and ((isnull(t.SampleID, '') != isnull(s.SampleID, '')))
and isnull(t.SampleID, '') != '' 
and isnull(s.SampleID, '') != ''
and not (
    t.DepthTop is null          
    and isnull(t.SampleReference, '') = ''        
    and isnull(t.Type, '') = ''
)
and not (
    s.DepthTop is null    
    and isnull(s.SampleReference, '') = ''
    and isnull([CPM_PickList0].Value, '') = ''
)
and (s.sysAction != 'delete' or s.sysAction is null)
where S.[Project] = '{1}'";

                                conflictCheckSql = string.Format(conflictCheckSql, temporaryTableName, ServiceLocator.Manager.Project.CurrentProjectID.Value.ToString(), depthTopComparison);
                                var conflictingSamples = new List<Tuple<string, string>>();
                                using (var conflictDataReader = ServiceLocator.DirectSQLManager.ExecuteReader(conflictCheckSql))
                                {
                                    while (conflictDataReader.Read())
                                    {
                                        // GetString is reliable here because the query only
                                        // returns rows where both SampleIDs are non-empty.
                                        conflictingSamples.Add(Tuple.Create(conflictDataReader.GetString(0), conflictDataReader.GetString(1)));
                                    }
                                    conflictDataReader.Close();
                                }

                                // Any conflict is logged and the callback returns, so the
                                // key-field check and id population below never run.
                                if (conflictingSamples.Count > 0)
                                {
                                    var validationErrorsTable = new Dictionary<DynamicModel, ValidationErrors>();
                                    ValidationErrors sampleInformationValidationErrors = null;

                                    foreach (var t in conflictingSamples)
                                    {
                                        sampleInformationValidationErrors = new ValidationErrors();
                                        validationErrorsTable[new DynamicModel(ModelNames.SampleInformation.EntityName)] = sampleInformationValidationErrors;
                                        sampleInformationValidationErrors.Add(new ValidationError(string.Format(ValidationMessages.Import.GeneralImportResources.SampleIdConflictDetected, t.Item1, t.Item2)));
                                    }
                                    LogValidationErrors(preparationResult, validationErrorsTable);
                                    return;
                                }
                            }
                            else
                            {
                                // Duplicate stored samples stop the callback too; each duplicate
                                // key combination is reported through its ToString text.
                                var validationErrorsTable = new Dictionary<DynamicModel, ValidationErrors>();
                                ValidationErrors sampleInformationValidationErrors = null;

                                foreach (var sample in sampleToImport)
                                {
                                    sampleInformationValidationErrors = new ValidationErrors();
                                    validationErrorsTable[new DynamicModel(ModelNames.SampleInformation.EntityName)] = sampleInformationValidationErrors;
                                    sampleInformationValidationErrors.Add(new ValidationError(string.Format(ValidationMessages.Import.GeneralImportResources.SampleDuplicateFound, sample.ToString())));
                                }

                                LogValidationErrors(preparationResult, validationErrorsTable);
                                return;
                            }

                            // The reverse check: the same non-empty SampleID on both sides while
                            // the key fields differ, which means one SampleID would refer to two
                            // different samples.
                            string differentKeyFieldConflictSql = @"
select t.SampleID, s.SampleID from [COR_SampleInformation] s
inner join [COR_LocationDetails] l on S.LocationDetails = L.Id
inner join [COR_Project] on L.Project = [COR_Project].Id
left join CPM_PickList [CPM_PickList0] on [Type] = [CPM_PickList0].Id
inner join {0} t 

on not (
    (({2}) or (t.DepthTop is null and s.DepthTop is null))
    and (isnull(t.SampleReference, '') = isnull(s.SampleReference, ''))
    and (isnull(t.Type, '') = isnull([CPM_PickList0].Value, ''))
    and ((t.LocationID = l.LocationID) or (t.LocationID is null and l.Locationid is null))
)

and ((isnull(t.SampleID, '') = isnull(s.SampleID, '')))

and isnull(t.SampleID, '') != '' 
and isnull(s.SampleID, '') != ''

and not (
    t.DepthTop is null          
    and isnull(t.SampleReference, '') = ''        
    and isnull(t.Type, '') = ''
)

and not (
    s.DepthTop is null    
    and isnull(s.SampleReference, '') = ''
    and isnull([CPM_PickList0].Value, '') = ''
)

and (s.sysAction != 'delete' or s.sysAction is null)
where S.[Project] = '{1}'
";

                            differentKeyFieldConflictSql = string.Format(differentKeyFieldConflictSql, temporaryTableName, ServiceLocator.Manager.Project.CurrentProjectID.Value.ToString(), depthTopComparison);
                            using (var differentKeyFieldConflictDataReader = ServiceLocator.DirectSQLManager.ExecuteReader(differentKeyFieldConflictSql))
                            {
                                var validationErrorsTable = new Dictionary<DynamicModel, ValidationErrors>();
                                ValidationErrors sampleInformationValidationErrors = null;
                                // A single error collection is registered before reading, so every
                                // row of this query is added to the same entry.
                                sampleInformationValidationErrors = new ValidationErrors();
                                validationErrorsTable[new DynamicModel(ModelNames.SampleInformation.EntityName)] = sampleInformationValidationErrors;

                                while (differentKeyFieldConflictDataReader.Read())
                                {
                                    var sampleId1 = differentKeyFieldConflictDataReader.GetString(0);
                                    var sampleId2 = differentKeyFieldConflictDataReader.GetString(1);
                                    sampleInformationValidationErrors.Add(new ValidationError(string.Format(ValidationMessages.Import.GeneralImportResources.SampleHasDifferentKeyFields, sampleId2.ToString())));
                                }
                                // Errors are logged only when the reader returned at least one
                                // row; an empty collection leaves preparationResult untouched.
                                if (sampleInformationValidationErrors.Count() > 0)
                                {
                                    LogValidationErrors(preparationResult, validationErrorsTable);
                                    // The break leaves the switch and skips the SampleID-based id
                                    // population, which ends the callback.
                                    break;
                                }
                            }

                            // Last step: temporary rows still without an Id take the Id of an
                            // existing non-deleted sample in the project with the same non-empty
                            // SampleID, and are flagged as updated.
                            string populateWithMissingIdentifiers = @"
update [temp] set [temp].[Id] = [s].[id]
--, [temp].[DepthTop] = [s].[DepthTop]
--, [temp].[Type] = [pl].[Value]
--, [temp].[SampleReference] = [s].[SampleReference]
, [temp].[Updated] = 1
from [COR_SampleInformation] [s]
inner join [COR_LocationDetails] [l] on [s].[LocationDetails] = [l].[Id]
left outer join [CPM_PickList] [pl] on [pl].[Id] = [s].[Type]
inner join [{0}] [temp] on [temp].[SampleID] = [s].[SampleID]
where [temp].[Id] is null 
and isnull([s].[SampleID], '') != '' 
and [s].[Project] = '{1}' 
and [s].[sysAction] != 'delete';";

                            populateWithMissingIdentifiers = string.Format(populateWithMissingIdentifiers, temporaryTableName, ServiceLocator.Manager.Project.CurrentProjectID.Value.ToString().ToUpper());
                            ServiceLocator.DirectSQLManager.ExecuteNonQuery(populateWithMissingIdentifiers);
                        }
                        break;
                }
            };
        }

        /// <summary>
        /// Merges the given errors under the sample information entity key, creating the outer
        /// dictionary when needed. Entries under that key are overwritten per DynamicModel key, and
        /// other existing entries are kept.
        /// </summary>
        private static void LogValidationErrors(ImportPreparationResult preparationResult, Dictionary<DynamicModel, ValidationErrors> validationErrorsTable)
        {
            if (preparationResult.ValidationErrors == null)
            {
                preparationResult.ValidationErrors = new Dictionary<string, Dictionary<DynamicModel, ValidationErrors>>();
            }
            if (preparationResult.ValidationErrors.ContainsKey(ModelNames.SampleInformation.EntityName))
            {
                foreach (var validationErrorCollectionKey in validationErrorsTable.Keys)
                {
                    preparationResult.ValidationErrors[ModelNames.SampleInformation.EntityName][validationErrorCollectionKey] =
                        validationErrorsTable[validationErrorCollectionKey];
                }
            }
            else
            {
                preparationResult.ValidationErrors[ModelNames.SampleInformation.EntityName] = validationErrorsTable;
            }
        }

        /// <summary>
        /// Reads SourceId plus the named fields for every row flagged Updated = 1, then writes
        /// those values as strings into the mappedTable row whose OBJECT_ID equals that SourceId.
        /// </summary>
        private static void CopyUpdatedValuesIntoTable(string temporaryTableName, System.Data.DataTable mappedTable, params string[] fields)
        {
            var newFieldValues = new Dictionary<Guid, Dictionary<string, object>>();
            Dictionary<string, object> fieldValues = null;

            // SourceId is selected first, so the field values start at ordinal 1 in the loop
            // below.
            string query = string.Format("select SourceId, {1} from {0} where Updated = 1;", temporaryTableName, string.Join(HQL_UPDATE_SET_DELIMITER, fields));

            using (var data = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                while (data.Read())
                {
                    fieldValues = new Dictionary<string, object>();
                    for (int i = 1; i < data.FieldCount; i++)
                    {
                        fieldValues[data.GetName(i)] = data.GetValue(i);
                    }
                    // A repeated SourceId keeps only the values from the last row read.
                    newFieldValues[data.GetGuid(0)] = fieldValues;
                }
            }
            DataRow rowToChange = null;
            object value = null;
            foreach (var localSourceId in newFieldValues.Keys)
            {
                // First throws InvalidOperationException when no mapped row has that OBJECT_ID, so
                // every flagged SourceId must still exist in mappedTable.
                rowToChange = mappedTable.Select(string.Format("{0} = '{1}'", "OBJECT_ID", localSourceId.ToString())).First();
                foreach (var field in newFieldValues[localSourceId].Keys)
                {
                    value = newFieldValues[localSourceId][field];
                    // Null and DBNull values are skipped, leaving the mapped cell's existing
                    // content unchanged.
                    if (value != null && !Equals(DBNull.Value, value))
                    {
                        rowToChange[field] = newFieldValues[localSourceId][field].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// When no duplicate stored samples exist, copies each temporary row's SampleID onto
        /// existing samples that lack one and then reruns the update SQL. The list of duplicates is
        /// returned in both cases, and it is empty on the update path.
        /// </summary>
        private List<SimpleSample> HandleSampleIdentifierIssue(string temporaryTableName, IList<PropertyDefinition> keyFields, string updateSql, string depthTopComparison)
        {
            var sampleToImport = GetDuplicateSamplesWithoutIdentifiers(temporaryTableName, depthTopComparison);

            if (!sampleToImport.Any())
            {
                // This join uses plain equality and an inner join on the picklist. Samples with a
                // null depth, reference, type or location never receive a SampleID here.
                string populateWithMissingSampleIdSql = @"
update [COR_SampleInformation] set SampleID = [temp].[SampleID]
from [COR_SampleInformation] [s]
	inner join [COR_LocationDetails] [l] on [s].[LocationDetails] = [l].[Id]
	inner join [CPM_PickList] [pl] on [pl].[Id] = [s].[Type]
	inner join [{0}] [temp] on [temp].[DepthTop] = [s].[DepthTop] and [temp].[SampleReference] = [s].[SampleReference] and [temp].[Type] = [pl].[Value] and [temp].[LocationID] = [l].[LocationID]
where [temp].[Id] is null and [s].[SampleID] is null and [s].[Project] = '{1}' and [s].[sysAction] != 'delete'";

                populateWithMissingSampleIdSql = string.Format(populateWithMissingSampleIdSql, temporaryTableName, ServiceLocator.Manager.Project.CurrentProjectID.Value.ToString());
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(populateWithMissingSampleIdSql);

                ServiceLocator.DirectSQLManager.ExecuteNonQuery(updateSql);
                return sampleToImport;
            }

            return sampleToImport;
        }

        /// <summary>
        /// Returns the stored key combinations that appear more than once in the join with the
        /// temporary table. This happens when several existing samples, or several temporary rows,
        /// share the same depth, reference, type and location.
        /// </summary>
        private List<SimpleSample> GetDuplicateSamplesWithoutIdentifiers(string temporaryTableName, string depthTopComparison)
        {
            string query = string.Format(@"
select  [s].[DepthTop], [s].[SampleReference], [pl].[Value] 'Type', [l].[LocationID] 
from [COR_SampleInformation] [s]
inner join [COR_LocationDetails] [l] on [s].[LocationDetails] = [l].[Id]
left join [CPM_PickList] [pl] on [pl].[Id] = [s].[Type]
inner join [{0}] [t] on 
(({2}) or (s.DepthTop is null and t.DepthTop is null))
and
s.SampleReference = t.SampleReference 
and isnull(pl.Value,'') = isnull(t.Type ,'')
and t.LocationID = l.LocationID
where s.Project = '{1}' and s.sysAction != 'delete'
group by s.DepthTop, s.SampleReference, l.LocationID, [pl].[Value]
having count(*) > 1",
                temporaryTableName,
                ServiceLocator.Manager.Project.CurrentProjectID.Value.ToString(),
                depthTopComparison
            );

            var simpleSamples = new List<SimpleSample>();

            using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    // Each null column maps to default through GetUsableValue, so DepthTop becomes
                    // a null decimal? and the text fields become null.
                    simpleSamples.Add(new SimpleSample()
                    {
                        Top = GetUsableValue<decimal?>(0, reader, (index => reader.GetDecimal(index))),
                        Reference = GetUsableValue(1, reader, reader.GetString),
                        Type = GetUsableValue(2, reader, reader.GetString),
                        LocationId = GetUsableValue(3, reader, reader.GetString)
                    });
                }
            }

            return simpleSamples;
        }

        /// <summary>
        /// Returns default(T) for a DBNull column, which is null for reference and nullable types,
        /// and only calls the getter otherwise.
        /// </summary>
        private T GetUsableValue<T>(int index, IDataReader reader, Func<int, T> getValue)
        {
            return reader.IsDBNull(index) ? default(T) : getValue(index);
        }

        /// <summary>
        /// Gets a table name for an imported data table. 
        /// </summary>
        private string GetTemporaryTableName(string tableName)
        {
            // The Guid is formatted "N" as 32 hex digits without hyphens, so "Sample" becomes
            // "Sample" followed by 32 hex characters, with TEMPORARY_TABLE_PREFIX in front when
            // UseTemporaryTablePrefix is set.
            tableName = (this.UseTemporaryTablePrefix ? TEMPORARY_TABLE_PREFIX : string.Empty) + tableName + Guid.NewGuid().ToString("N");
            return tableName;
        }

        private static string GetCreateIndexSql(string tableName, IEnumerable<PropertyDefinition> keyFields)
        {
            StringBuilder indexColumns = new StringBuilder();
            // Key fields are indexed in reverse order: fields A, B, C produce the column list [C],
            // [B], [A], joined by HQL_UPDATE_SET_DELIMITER.
            var fields = keyFields.Reverse().ToList();
            for (int i = 0; i < fields.Count; i++)
            {
                // The reference prefix is stripped so the index names match the temporary table's
                // column names.
                indexColumns.Append("[" + fields[i].PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty) + "]");
                if (i < fields.Count - 1)
                {
                    indexColumns.Append(HQL_UPDATE_SET_DELIMITER);
                }
            }

            return string.Format(@"create index [ix_{0}_all] on [{0}] ({1});", tableName, indexColumns.ToString());
        }

        private static void PerformInsertion(IList<PropertyDefinition> keyFields, string temporaryTableName, List<IList<object>> rowInsertions)
        {
            Dictionary<string, object> parameters = null;
            // The insertion builder returns the SQL text and fills a parameter dictionary through
            // its out argument; every parameter is copied onto the command before it runs.
            DirectSQLQuery insertionCommand = new DirectSQLQuery(ServiceLocator.Manager.Import.GetInsertionQueries(string.Empty, keyFields, temporaryTableName, rowInsertions, out parameters));
            foreach (string parameterName in parameters.Keys)
            {
                insertionCommand.AddParameter(parameterName, parameters[parameterName]);
            }
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(insertionCommand);
        }

        /// <summary>
        /// Extract the table's Id field to the enity's SourceId attribute.
        /// </summary>
        /// <remarks>Used for later querying of the imported values.</remarks>
        public Dictionary<Guid, Guid> GetSourceIdTable(string tableName)
        {
            Dictionary<Guid, Guid> sourceIdTable = new Dictionary<Guid, Guid>();
            // Any closing bracket in the name is doubled so it stays inside the bracketed
            // identifier. Rows without an Id are skipped, so only matched or assigned rows appear
            // in the result.
            string selectSql = string.Format("select Id, SourceId from [{0}] where Id is not null;", tableName == null ? null : tableName.Replace("]", "]]"));

            using (IDataReader tableRows = ServiceLocator.DirectSQLManager.ExecuteReader(selectSql))
            {
                var sourceIdOrdinal = tableRows.GetOrdinal("sourceId");
                var idOrdinal = tableRows.GetOrdinal(TEMPORARY_TABLE_ID);

                while (tableRows.Read())
                {
                    // Maps each SourceId to its temporary-table Id; if a SourceId occurs twice,
                    // the last row read wins.
                    sourceIdTable[tableRows.GetGuid(sourceIdOrdinal)] = tableRows.GetGuid(idOrdinal);
                }

                tableRows.Close();
            }

            return sourceIdTable;
        }
    }
}
