/*
 * Checks a batch of dynamic models, each mapped to its own error list, for parent references that
 * point nowhere and for key-field values that collide, either within the batch, against rows
 * already stored in the database, or both, and then runs further rule classes. Validate first runs
 * the in-memory checks with hash sets grouped by entity type, and queues per type the models those
 * checks leave open (or every model, when no local checks are enabled) for the database checks.
 * Each database check packs the queued values into parameterized batches through
 * BuildDataTSQLStringAndExecute, loads them into a temp table and reads back the Ids that fail.
 * Failing models get errors appended through RecordValidationError; afterwards fixed rule classes
 * run, followed by rule classes located by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Reflection;
using Cydaria.HolebaseSI.Model.Common.Validation;
using System.Data;
using Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules;


namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators
{
    /// <summary>
    /// Instances come only from the three static factories, since the constructor is private; which
    /// checks run is fixed by the two Validations flag sets chosen there.
    /// </summary>
    public sealed class DefaultValidator : Validator
    {
        /// <summary>
        /// Creates #KEYS with the same column types as the entity table's Id and key columns by
        /// selecting one row INTO it, then empties it. {1} is the ", [Col]" list of key columns and
        /// {2} the joins to extension tables, so key columns stored outside the main table also get
        /// a typed column.
        /// </summary>
        private static readonly string TSQL_CREATE_KEYS_TEMP_TABLE_TEMPLATE =
@"
SELECT TOP 1
[{0}].Id{1}
INTO #KEYS
FROM [{0}]
{2}
;

TRUNCATE TABLE #KEYS;
";

        private static readonly string TSQL_INSERT_INTO_KEYS_TEMP_TABLE =
@"
INSERT INTO #KEYS
(Id{1})
VALUES
{0};
";

        /// <summary>
        /// Returns the Id of each incoming #KEYS row whose key columns match at least one stored
        /// row with a different Id. {1} holds the per-column match conditions, {2} and {3} the
        /// SysAction column and the parameter it must differ from, {4} the optional project
        /// condition, {5} and {6} the key columns and extension joins, and {7} an extra
        /// ",[Project]" column that {4} needs when Project is not already a key column.
        /// </summary>
        private static readonly string TSQL_SELECT_KEYS_RESULT =
@"
SELECT K.Id
FROM #KEYS AS K
LEFT OUTER JOIN 
(
    SELECT [{0}].Id {5}, [sysAction] {7}
    FROM [{0}]
    {6}
) A ON NOT K.Id = A.Id
{1}
WHERE A.[{2}] != {3}
{4}
GROUP BY K.Id
HAVING COUNT(A.Id) > 0;
";

        /// <summary>
        /// Match condition for non-string key columns: equal values match, and two NULLs also count
        /// as a match.
        /// </summary>
        private static readonly string TSQL_SELECT_KEYS_RESULT_CONDITION_FORMAT_STRING_NOT_STRING =
@"AND (K.[{0}] = A.[{0}] OR (K.[{0}] IS NULL AND A.[{0}] IS NULL)) ";

        /// <summary>
        /// Match condition for string key columns: NULLIF turns '' into NULL, so an empty string
        /// and NULL count as the same key, in line with CreateKey mapping null to an empty string.
        /// </summary>
        private static readonly string TSQL_SELECT_KEYS_RESULT_CONDITION_FORMAT_STRING_STRING =
@"AND (K.[{0}] = A.[{0}] OR (NULLIF(K.[{0}], '') IS NULL AND NULLIF(A.[{0}], '') IS NULL)) ";

        /// <summary>
        /// Holds one row per queued child model: its own Id (primary key, so duplicate Ids in one
        /// batch fail the insert) and the parent Id it refers to.
        /// </summary>
        private static readonly string TSQL_CREATE_IDS_TEMP_TABLE =
@"
CREATE TABLE #IDS
(
    Id uniqueidentifier primary key,
    ParentId uniqueIdentifier,
);
";

        private static readonly string TSQL_INSERT_INTO_IDS_TEMP_TABLE =
@"
INSERT INTO #IDS
(Id, ParentId)
VALUES
{0};
";

        /// <summary>
        /// Returns each #IDS row for which no row in the parent table {0} has that Id while also
        /// passing the SysAction filter ({1} != {2}) and the optional project condition {3}. A NULL
        /// ParentId never joins, so such rows are returned as well.
        /// </summary>
        private static readonly string TSQL_SELECT_IDS_RESULT =
@"
SELECT I.Id
FROM #IDS AS I
LEFT OUTER JOIN [{0}] AS A
ON I.ParentId = A.Id
AND A.[{1}] != {2}
{3}
WHERE A.Id IS NULL;
";

        /// <summary>
        /// Limits rows to the current project: {1} is the parameter carrying the current project
        /// id, and when that parameter is NULL only rows whose Project column is also NULL match.
        /// </summary>
        private static readonly string TSQL_AND_PROJECT_CONDITION = "AND (A.[{0}] = {1} OR ({1} IS NULL AND A.[{0}] IS NULL))";


        /// <summary>
        /// Resolves, for one entity type, its entity definition and key properties at construction,
        /// and the Id property, parent property and parent entity on first access, caching each
        /// one. A null lookup result is not cached, so it is looked up again on every access.
        /// </summary>
        private sealed class DynamicMetadata
        {
            private PropertyDefinition _idPropertyDefinition;
            private PropertyDefinition _parentPropertyDefinition;
            private EntityDefinition _parentEntityDefinition;

            /// <summary>
            /// Delegates to the type-name constructor using the model's Type.
            /// </summary>
            public DynamicMetadata(DynamicModel dynamicModel)
                : this(dynamicModel.Type)
            {
            }

            public DynamicMetadata(string dynamicModelType)
            {
                EntityDefinition = ServiceLocator.CPM.Model.GetEntity(dynamicModelType);
                KeyPropertyDefinitions = ServiceLocator.CPM.Model.GetKeyPropertiesForEntity(EntityDefinition);
            }

            public EntityDefinition EntityDefinition { get; private set; }

            /// <summary>
            /// Comes from the entity's hierarchy rather than from the entity definition itself.
            /// </summary>
            public PropertyDefinition IdPropertyDefinition
            {
                get
                {
                    return _idPropertyDefinition ?? (_idPropertyDefinition = ServiceLocator.CPM.Model
                                                                                  .GetHierarchy(EntityDefinition)
                                                                                  .IdPropertyDefinition);
                }
            }

            public PropertyDefinition[] KeyPropertyDefinitions { get; private set; }

            public PropertyDefinition ParentPropertyDefinition
            {
                get
                {
                    return _parentPropertyDefinition
                           ??
                           (_parentPropertyDefinition = ServiceLocator.CPM.Model
                                                              .GetParentPropertyForEntity(EntityDefinition));
                }
            }

            /// <summary>
            /// Null for entities with no parent; both Validate and the parent database check use
            /// that to skip the parent check.
            /// </summary>
            public EntityDefinition ParentEntityDefinition
            {
                get
                {
                    return _parentEntityDefinition
                           ?? (_parentEntityDefinition = ServiceLocator.CPM.Model
                                                                 .GetParentForEntity(EntityDefinition));
                }
            }
        }

        /// <summary>
        /// Flag sets choosing which checks run against the database and which run in memory over
        /// the batch.
        /// </summary>
        private readonly Validations _databaseValidations;
        private readonly Validations _localValidations;

        private DefaultValidator(Validations databaseValidations, Validations localValidations)
        {
            // Rejects a validator that would run neither kind of check.
            if (databaseValidations == Validations.None && localValidations == Validations.None)
            {
                throw new ArgumentException("Crazy to create one of these and not do any validation");
            }

            _databaseValidations = databaseValidations;
            _localValidations = localValidations;
        }

        /// <summary>
        /// Both parameters default to the combined parent and key-field flag value.
        /// </summary>
        public static DefaultValidator DatabaseAndLocal(
            Validations databaseValidations = Validations.ParentIdAndKeyField,
            Validations localValidations = Validations.ParentIdAndKeyField)
        {
            return new DefaultValidator(databaseValidations, localValidations);
        }

        public static DefaultValidator DatabaseOnly(Validations databaseValidations = Validations.ParentIdAndKeyField)
        {
            return new DefaultValidator(databaseValidations, Validations.None);
        }

        public static DefaultValidator LocalOnly(Validations localValidations = Validations.ParentIdAndKeyField)
        {
            return new DefaultValidator(Validations.None, localValidations);
        }

        /// <summary>
        /// Runs the enabled local checks, then the database key check, then the database parent
        /// check, then the fixed rules and the user-defined rules, all writing into the
        /// ValidationErrors lists held as the dictionary's values.
        /// </summary>
        public override void Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
        {
            // Number of distinct entity types, used only as the starting capacity of the per-type
            // dictionaries.
            int numberOfTypes = dynamicModels.GroupBy(x => x.Key.Type).Count();

            // Stays null unless the database parent check is enabled; it is only read under that
            // same flag.
            Dictionary<string, HashSet<DynamicModel>> databaseParentChecksByType = null;
            if (_databaseValidations.HasFlag(Validations.ParentId))
            {
                databaseParentChecksByType = new Dictionary<string, HashSet<DynamicModel>>(numberOfTypes);
            }

            Dictionary<string, HashSet<DynamicModel>> databaseKeyChecksByType = null;
            if (_databaseValidations.HasFlag(Validations.KeyField))
            {
                databaseKeyChecksByType = new Dictionary<string, HashSet<DynamicModel>>(numberOfTypes);
            }

            // Adds a model to its type's set in the given dictionary, creating the set on first
            // use; because the sets are HashSets, the same model queued twice is kept once. The
            // delegate stays null unless at least one database flag is set, and every call sits
            // under such a flag.
            Action<Dictionary<string, HashSet<DynamicModel>>, DynamicModel> databaseActionsIfSet = null;
            if (_databaseValidations.HasFlag(Validations.ParentId) || _databaseValidations.HasFlag(Validations.KeyField))
            {
                databaseActionsIfSet =
                    (databaseChecksByType,
                     dynamicModel) =>
                        {
                            HashSet<DynamicModel> dynamicModelsWithType;
                            if (!databaseChecksByType.TryGetValue(dynamicModel.Type, out dynamicModelsWithType))
                            {
                                databaseChecksByType[dynamicModel.Type] = dynamicModelsWithType
                                                                              =
                                                                              new HashSet<DynamicModel>
                                                                                  ();
                            }
                            dynamicModelsWithType.Add(dynamicModel);
                        };
            }

            // Local branch. Two passes are needed: the first gathers every Id and key per type,
            // since a model whose key is duplicated later in the batch is only known to be a
            // duplicate once the whole batch has been seen.
            if (_localValidations.HasFlag(Validations.KeyField) || _localValidations.HasFlag(Validations.ParentId))
            {
                Dictionary<string, HashSet<string>> entityKeysByType = null;
                Dictionary<string, HashSet<string>> duplicateEntityKeysByType = null;
                Dictionary<string, HashSet<Guid>> entityIdsByType = null;

                if (_localValidations.HasFlag(Validations.ParentId))
                {
                    // Ids of the batch's models per type, used to find parents inside the batch
                    // itself.
                    entityIdsByType = new Dictionary<string, HashSet<Guid>>(numberOfTypes);
                }

                if (_localValidations.HasFlag(Validations.KeyField))
                {
                    // Keys seen so far per type; duplicateEntityKeysByType collects the keys that
                    // turned up more than once.
                    entityKeysByType = new Dictionary<string, HashSet<string>>();
                    duplicateEntityKeysByType = new Dictionary<string, HashSet<string>>(numberOfTypes);
                }
                
                foreach (DynamicModel dynamicModel in dynamicModels.Keys)
                {
                    // Built per model; each construction queries the CPM model for the entity and
                    // its key properties.
                    DynamicMetadata dynamicMetadata = new DynamicMetadata(dynamicModel);

                    if (_localValidations.HasFlag(Validations.ParentId))
                    {
                        HashSet<Guid> entityIds;
                        if (!entityIdsByType.TryGetValue(dynamicModel.Type, out entityIds))
                        {
                            entityIdsByType[dynamicModel.Type] = entityIds = new HashSet<Guid>();
                        }
                        entityIds.Add(dynamicModel.Id);
                    }

                    if (_localValidations.HasFlag(Validations.KeyField))
                    {
                        HashSet<string> entityKeys;
                        if (!entityKeysByType.TryGetValue(dynamicModel.Type, out entityKeys))
                        {
                            entityKeysByType[dynamicModel.Type] = entityKeys = new HashSet<string>();
                        }

                        string key = CreateKey(dynamicModel, dynamicMetadata);

                        // HashSet.Add returns false on a repeat. For three models of one type with
                        // keys "A", "B", "A", the third Add fails and "A" is stored as a duplicate
                        // key.
                        if (!entityKeys.Add(key))
                        {
                            HashSet<string> duplicateKeys;
                            if (!duplicateEntityKeysByType.TryGetValue(dynamicModel.Type, out duplicateKeys))
                            {
                                duplicateEntityKeysByType[dynamicModel.Type] = duplicateKeys = new HashSet<string>();
                            }
                            duplicateKeys.Add(key);
                        }
                    }
                }
                
                // Second pass, which flags models from what the first pass collected.
                foreach (DynamicModel dynamicModel in dynamicModels.Keys)
                {
                    DynamicMetadata dynamicMetadata = new DynamicMetadata(dynamicModel);

                    // if this dynamic model had a parent, check that they exist in the local run
                    if (_localValidations.HasFlag(Validations.ParentId) && dynamicMetadata.ParentEntityDefinition != null)
                    {
                        // Reads the parent reference; "as Guid?" yields null when the value is not
                        // a Guid, and in that case no parent check runs for this model.
                        Guid? parentId = ServiceLocator.Manager.Model.GetValue(dynamicMetadata.ParentPropertyDefinition, dynamicModel) as Guid?;
                        if (parentId.HasValue)
                        {
                            HashSet<Guid> localParentIds;
                            // The parent counts as found locally when the batch holds a model of
                            // the parent entity type with that Id; such models are not checked
                            // against the database.
                            if (!entityIdsByType.TryGetValue(dynamicMetadata.ParentEntityDefinition.EntityName, out localParentIds) 
                                || !localParentIds.Contains(parentId.Value))
                            {
                                // An unresolved parent is passed to the database check when it is
                                // enabled, since the parent may already be stored; otherwise the
                                // error is recorded immediately.
                                if (_databaseValidations.HasFlag(Validations.ParentId))
                                {
                                    databaseActionsIfSet(databaseParentChecksByType, dynamicModel);    
                                }
                                else
                                {
                                    RecordValidationError(dynamicModels, dynamicModel, Validations.ParentId);    
                                }
                            }
                        }
                    }

                    if (_localValidations.HasFlag(Validations.KeyField))
                    {
                        string key = CreateKey(dynamicModel, dynamicMetadata);

                        HashSet<string> duplicateKeys;
                        // Every model whose key is in the duplicate set is flagged, the first
                        // occurrence included; with keys "A", "B", "A", models one and three get
                        // errors. Only models with keys unique in the batch go on to the database
                        // key check.
                        if (duplicateEntityKeysByType.TryGetValue(dynamicModel.Type, out duplicateKeys) && duplicateKeys.Contains(key))
                        {
                            RecordValidationError(dynamicModels, dynamicModel, Validations.KeyField);
                        }
                        else if (_databaseValidations.HasFlag(Validations.KeyField))
                        {
                            databaseActionsIfSet(databaseKeyChecksByType, dynamicModel);
                        }
                    }
                }
            }
            else
            {
                // No local checks: every model is queued for each enabled database check.
                foreach (DynamicModel dynamicModel in dynamicModels.Keys)
                {
                    if (_databaseValidations.HasFlag(Validations.ParentId))
                    {
                        databaseActionsIfSet(databaseParentChecksByType, dynamicModel);
                    }

                    if (_databaseValidations.HasFlag(Validations.KeyField))
                    {
                        databaseActionsIfSet(databaseKeyChecksByType, dynamicModel);
                    }

                }
            }

            if (_databaseValidations.HasFlag(Validations.KeyField)) // do database key check
            {
                // One or more batched queries per entity type with queued models.
                foreach (string type in databaseKeyChecksByType.Keys)
                {
                    // Maps returned Ids back to models; it is filled by the callback in
                    // BuildDataTSQLStringAndExecute as each model is added to a batch.
                    // Dictionary.Add throws if two queued models of one type share an Id.
                    Dictionary<Guid, DynamicModel> dynamicModelsById = new Dictionary<Guid, DynamicModel>(databaseKeyChecksByType[type].Count);

                    DynamicMetadata dynamicMetadata = new DynamicMetadata(type);
                    // Entities without key properties have nothing to compare, so their queued
                    // models pass.
                    if (dynamicMetadata.KeyPropertyDefinitions.Length == 0)
                    {
                        continue;
                    }

                    StringBuilder columnsExcludingId = new StringBuilder();
                    StringBuilder joinConditions = new StringBuilder();
                    StringBuilder extTableJoins = new StringBuilder();
                    bool columnsIncludeProject = false;
                    foreach (PropertyDefinition propertyDefinition in dynamicMetadata.KeyPropertyDefinitions)
                    {
                        // Column name derived from the property name through
                        // ModelCPM.RemoveIdPrefixFromPropertyName.
                        string propertyColumnName = ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName);

                        string tableNameForProperty = ServiceLocator.CPM.Model.GetTableNameForProperty(propertyDefinition);

                        columnsExcludingId.Append(", [" + propertyColumnName + "]");
                        // Tracks whether Project is already selected, so the result query does not
                        // add a second [Project] column.
                        columnsIncludeProject |= propertyColumnName == "Project";

                        if (propertyDefinition.Type == DataType.String)
                        {
                            joinConditions.AppendFormat(TSQL_SELECT_KEYS_RESULT_CONDITION_FORMAT_STRING_STRING,
                                propertyColumnName, tableNameForProperty);
                        }
                        else
                        {
                            joinConditions.AppendFormat(TSQL_SELECT_KEYS_RESULT_CONDITION_FORMAT_STRING_NOT_STRING,
                                propertyColumnName, tableNameForProperty);
                        }

                        // A custom property on a non-custom entity is stored in a separate table,
                        // so that table is joined on Id for both the temp-table creation and the
                        // result query.
                        if (!dynamicMetadata.EntityDefinition.IsCustom && propertyDefinition.IsCustom)
                        {
                            extTableJoins.Append("INNER JOIN [" + tableNameForProperty + "] ON [" + tableNameForProperty + "].Id = [" +
                                                 dynamicMetadata.EntityDefinition.TableName + "].Id");
                        }
                    }

                    StringBuilder data = new StringBuilder();
                    LinkedList<Guid> guids = new LinkedList<Guid>();

                    // Runs once for each filled batch and once more at the end. With parameters
                    // present, it appends the SysAction and project parameters after the batch's
                    // value parameters, so a batch using @p0 to @p5 gets @p6 for SysAction and @p7
                    // for the project.
                    Action<DirectSQLQuery> executeAndReset = query =>
                                                                 {
                                                                     if (query.Parameters.Count > 0)
                                                                     {
                                                                         string sysActionParam = "@p" + query.Parameters.Count;
                                                                         query.Parameters.Add(sysActionParam, SysAction.insert.ToString());

                                                                         string reducedRunAcitivityProject = "@p" + query.Parameters.Count;
                                                                         query.Parameters.Add(reducedRunAcitivityProject, ServiceLocator.Manager.Project.CurrentProjectID);

                                                                         string extraProjectJoin = null;
                                                                         // The Project entity itself has no Project column to
                                                                         // filter on, so the project condition is left out
                                                                         // for it.
                                                                         if (dynamicMetadata.EntityDefinition.EntityName != "Project")
                                                                         {
                                                                             extraProjectJoin = string.Format(TSQL_AND_PROJECT_CONDITION, "Project", reducedRunAcitivityProject);
                                                                         }

                                                                         // The whole script (create #KEYS, insert the batch,
                                                                         // select clashing Ids) is sent as one command; #KEYS
                                                                         // is built fresh in each script.
                                                                         query.Sql =
                                                                             string.Format(TSQL_CREATE_KEYS_TEMP_TABLE_TEMPLATE, dynamicMetadata.EntityDefinition.TableName, columnsExcludingId, extTableJoins) +
                                                                             string.Format(TSQL_INSERT_INTO_KEYS_TEMP_TABLE, data, columnsExcludingId) +
                                                                             string.Format(TSQL_SELECT_KEYS_RESULT,
                                                                                 dynamicMetadata.EntityDefinition.TableName, joinConditions, ModelNames.Audit.SysAction,
                                                                                 sysActionParam, extraProjectJoin, columnsExcludingId, extTableJoins, extraProjectJoin == null || columnsIncludeProject ? string.Empty : ",[Project]");

                                                                         // select the invalid model guids for this query
                                                                         using (
                                                                             IDataReader dataReader =
                                                                                 ServiceLocator.DirectSQLManager.ExecuteReader(query))
                                                                         {
                                                                             while (dataReader.Read())
                                                                             {
                                                                                 // Column 0 is K.Id, the Id of an incoming model
                                                                                 // whose key clashes with a stored row.
                                                                                 guids.AddLast(dataReader.GetGuid(0));
                                                                             }
                                                                         }

                                                                         // rejoin table to the filter descriptors to identify which models were invalid
                                                                         RecordValidationErrors(dynamicModels, guids, dynamicModelsById,
                                                                             Validations.KeyField);

                                                                         // Clearing the parameters restarts numbering at @p0
                                                                         // for the next batch; data and guids are cleared
                                                                         // even when nothing ran, so an empty final flush
                                                                         // just resets them.
                                                                         query.Parameters.Clear();
                                                                     }
                                                                     data.Clear();
                                                                     guids.Clear();
                                                                 };

                        // Id first, then the key properties, matching the Id{1} column order of
                        // #KEYS.
                        PropertyDefinition[] concated =
                            new[] { dynamicMetadata.IdPropertyDefinition }.Concat(dynamicMetadata.KeyPropertyDefinitions).ToArray();

                    BuildDataTSQLStringAndExecute(databaseKeyChecksByType[type], concated,
                        dynamicModel => dynamicModelsById.Add(dynamicModel.Id, dynamicModel), data,
                        executeAndReset);
                }
            }

            if (_databaseValidations.HasFlag(Validations.ParentId))
            {
                // do database parent check
                foreach (string type in databaseParentChecksByType.Keys)
                {
                    Dictionary<Guid, DynamicModel> dynamicModelsById = new Dictionary<Guid, DynamicModel>(databaseParentChecksByType[type].Count);

                    DynamicMetadata dynamicMetadata = new DynamicMetadata(type);
                    // Entities with no parent, and Project as the root entity, are not checked for
                    // parents.
                    if (dynamicMetadata.ParentEntityDefinition != null
                        // dont enforce on root objects
                        && !dynamicMetadata.EntityDefinition.EntityName.Equals("Project"))
                    {
                        StringBuilder data = new StringBuilder();
                        LinkedList<Guid> guids = new LinkedList<Guid>();

                        Action<DirectSQLQuery> executeAndReset = query =>
                                                                     {
                                                                         if (query.Parameters.Count > 0)
                                                                         {
                                                                             string sysActionParam = "@p" + query.Parameters.Count;
                                                                             query.Parameters.Add(sysActionParam, SysAction.insert.ToString());

                                                                             string extraProjectJoin = null;
                                                                             // A parent of type Project is matched by Id alone,
                                                                             // so the project condition and its parameter are
                                                                             // added only for other parent types.
                                                                             if (!dynamicMetadata.ParentEntityDefinition.EntityName.Equals("Project"))
                                                                             {
                                                                                 string reducedRunAcitivityProject = "@p" + query.Parameters.Count;
                                                                                 query.Parameters.Add(reducedRunAcitivityProject, ServiceLocator.Manager.Project.CurrentProjectID);
                                                                                 extraProjectJoin = string.Format(TSQL_AND_PROJECT_CONDITION, "Project", reducedRunAcitivityProject);
                                                                             }

                                                                             // Script order matters: #IDS has to exist before the
                                                                             // insert, and the select reads Ids whose parent
                                                                             // could not be found.
                                                                             query.Sql =
                                                                                 TSQL_CREATE_IDS_TEMP_TABLE +
                                                                                 string.Format(TSQL_INSERT_INTO_IDS_TEMP_TABLE, data) +
                                                                                 string.Format(TSQL_SELECT_IDS_RESULT,
                                                                                     dynamicMetadata.ParentEntityDefinition.TableName, ModelNames.Audit.SysAction, sysActionParam, extraProjectJoin);

                                                                             // select the invalid model guids for this query
                                                                             using (
                                                                                 IDataReader dataReader =
                                                                                     ServiceLocator.DirectSQLManager.ExecuteReader(query))
                                                                             {
                                                                                 while (dataReader.Read())
                                                                                 {
                                                                                     guids.AddLast(dataReader.GetGuid(0));
                                                                                 }
                                                                             }

                                                                             // rejoin table to the filter descriptors to identify which models were invalid
                                                                             RecordValidationErrors(dynamicModels, guids, dynamicModelsById,
                                                                                 Validations.ParentId);

                                                                             query.Parameters.Clear();
                                                                         }
                                                                         data.Clear();
                                                                         guids.Clear();
                                                                     };

                            // Two columns per row, Id then parent Id, matching the (Id, ParentId)
                            // column list of #IDS.
                            PropertyDefinition[] concated =
                                new[] { dynamicMetadata.IdPropertyDefinition, dynamicMetadata.ParentPropertyDefinition };

                        BuildDataTSQLStringAndExecute(databaseParentChecksByType[type], concated,
                            dynamicModel =>dynamicModelsById.Add(dynamicModel.Id, dynamicModel), data,
                            executeAndReset);
                    }
                }
            }

            // The first two rules are expected to change the dictionary's error lists in place;
            // their return values are not used.
            AuthUserRules authUserRules = new AuthUserRules();
            authUserRules.Validate(dynamicModels);

            LocationDetailsGeometryRule locationDetailsGeometryRule = new LocationDetailsGeometryRule();
            locationDetailsGeometryRule.Validate(dynamicModels);
            
            var ProjectIdDistinctRules = new ProjectIDDistinctRule();
            // Reassigning dynamicModels changes only this method's reference, so each later rule
            // receives the dictionary returned by the previous one.
            dynamicModels = ProjectIdDistinctRules.Validate(dynamicModels);

            var ValidProjectLongitudeLatitudeRule = new ValidProjectLongitudeLatitudeRule();
            dynamicModels = ValidProjectLongitudeLatitudeRule.Validate(dynamicModels);

            // run additional user-defined validation rules
            List<ValidationDefinition> rules = ServiceLocator.CPM.Validation.GetValidationRules(true);
            // Each rule is found by class name in the Rules namespace of the
            // Cydaria.HolebaseSI.Manager assembly, created with its parameterless constructor, and
            // its Validate method is called through reflection; the result is cast back to the
            // dictionary type.
            foreach (var userDefinedRule in rules)
            {
                string ruleName = userDefinedRule.ClassName;
                try
                {
                    string nameSpaceAndRuleName = "Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules." + ruleName;
                    Type calledType = Assembly.Load("Cydaria.HolebaseSI.Manager").GetType(nameSpaceAndRuleName);
                    object instancedUserDefinedRule = Activator.CreateInstance(calledType);
                    MethodInfo methodInfo = calledType.GetMethod("Validate");
                    dynamicModels = (Dictionary<DynamicModel, ValidationErrors>)methodInfo.Invoke(instancedUserDefinedRule, new[] { dynamicModels });
                }
                catch (Exception ex)
                {
                    // Any failure, including a class that cannot be found, is logged with the
                    // rule's name and rethrown, so the rules after it do not run.
                    Log.Error("Error running Validation rules: " + userDefinedRule.Name);
                    throw ex;
                }
            }


        }

        private static void BuildDataTSQLStringAndExecute(IEnumerable<DynamicModel> dynamicModels, IEnumerable<PropertyDefinition> propertyDefinitions, Action<DynamicModel> extraActionsMegaCheat, StringBuilder data, Action<DirectSQLQuery> executeAndReset)
        {
            DirectSQLQuery query = new DirectSQLQuery();
            foreach (DynamicModel dynamicModel in dynamicModels)
            {
                if (query.Parameters.Count >= ServiceLocator.DirectSQLManager.MaxQueryParameters)
                {
                    executeAndReset(query);
                }

                // A comma is placed only between rows, since data is empty at the start of each
                // batch after a flush.
                if (data.Length > 0)
                {
                    data.AppendLine(",");
                }

                data.Append("(");

                bool add = false;
                foreach (PropertyDefinition propertyDefinition in
                    propertyDefinitions
                    )
                {
                    string paramName = "@p" + query.Parameters.Count;
                    if (add)
                    {
                        data.Append(", ");
                    }
                    add = true;

                    data.Append(paramName);

                    query.Parameters.Add(paramName, ServiceLocator.Manager.Model.GetValue(propertyDefinition, dynamicModel));
                }

                data.Append(")");

                // Lets the caller register the model (its Id map) once its row is in the current
                // batch, before the batch can run.
                extraActionsMegaCheat(dynamicModel);
            }

            // Flushes the last, partly filled batch; with no models at all it only clears the
            // buffers.
            executeAndReset(query);
        }

        /// <summary>
        /// Builds the in-memory comparison key by joining the text of each key property value, each
        /// followed by a newline, so the values stay apart. Null becomes an empty string and so
        /// matches "", in line with the SQL string condition.
        /// </summary>
        private static string CreateKey(DynamicModel dynamicModel, DynamicMetadata dynamicMetadata)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dynamicMetadata.KeyPropertyDefinitions.Length; i++)
            {
                object keyValue = ServiceLocator.Manager.Model.GetValue(dynamicMetadata.KeyPropertyDefinitions[i], dynamicModel);
                if (keyValue is decimal)
                {
                    // Dividing by one with 28 decimal places strips trailing zeros, so 1.50m and
                    // 1.5m give the same text and the same key.
                    keyValue = (decimal)keyValue / 1.0000000000000000000000000000m;
                }
                sb.AppendLine((keyValue ?? string.Empty).ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Maps the Ids returned by a query to their models and records the given error on each.
        /// </summary>
        private static void RecordValidationErrors(
            Dictionary<DynamicModel, ValidationErrors> dynamicModels,
            IEnumerable<Guid> guids, 
            Dictionary<Guid, DynamicModel> dynamicModelsById,
            Validations validation)
        {
            foreach (Guid guid in guids)
            {
                DynamicModel dynamicModel = null;
                if (dynamicModelsById.TryGetValue(guid, out dynamicModel))
                {
                    RecordValidationError(dynamicModels, dynamicModel, validation);
                }
                else
                {
                    // Each returned Id was inserted from one of the queued models, so every Id is
                    // expected to be found in the map; otherwise an ApplicationException is
                    // thrown.
                    throw new ApplicationException("This shouldn't happen");
                }
            }
        }

        /// <summary>
        /// Appends to the model's existing error list through the dictionary indexer, so the model
        /// has to be a key of dynamicModels. Other Validations values add nothing.
        /// </summary>
        private static void RecordValidationError(
            Dictionary<DynamicModel, ValidationErrors> dynamicModels,
            DynamicModel dynamicModel, 
            Validations validation)
        {
            switch (validation){
                case Validations.ParentId:
                {
                    // A single error with no property name, since the failure concerns the whole
                    // parent reference.
                    dynamicModels[dynamicModel].Add(
                        new ValidationError(
                            null,
                            "Parent reference validation failed - parent entity could not be found",
                            ModelCPM.ToKeyFieldsString(dynamicModel)));
                    break;
                }
                case Validations.KeyField:
                {
                    // One error per key property of the entity, each naming that property, so
                    // every key field shows the duplicate.
                    PropertyDefinition[] keyFields = ServiceLocator.CPM.Model.GetKeyPropertiesForEntity(dynamicModel);
                    for (int i = 0; i < keyFields.Length; i++)
                    {
                        dynamicModels[dynamicModel].Add(
                            new ValidationError(
                                keyFields[i].PropertyName,
                                "Key field validation failed - duplicate key fields found",
                                ModelCPM.ToKeyFieldsString(dynamicModel))
                            );
                    }
                    break;
                }
            }
        }
    }
}
