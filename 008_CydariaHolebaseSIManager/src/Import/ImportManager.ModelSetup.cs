/*
 * Supports the import pipeline: it finds which csv rows match existing target rows, prepares AGS
 * data, and turns a merged DataSet into DynamicModel objects attached to a project. Matching
 * builds a DataTable.Select filter from each csv row's key properties and returns csv IDs paired
 * with target IDs. RemoveUnusedModelEntries takes such pairings and drops the matched target IDs
 * from the item cache. The entity-tree helpers walk parent chains and key references through
 * ServiceLocator.CPM.Model. StoreIntoModel relies on the caller having prepared the items and
 * newItems dictionaries for every table it will store. It creates relationships, assigns the
 * project and only then fills the models.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Import.Formats;
using Cydaria.HolebaseSI.Manager.Import.Formats.AGS;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.pLog;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using Cydaria.HolebaseSI.Manager.Import.Validation.CSV;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;
using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.Import
{
    public partial class ImportManager
    {
        /// <summary>
        /// Method to identify IDs of the entries to update from csv data using key properties of target data table specified.
        /// </summary>
        /// <param name="targetTable">Data table corresponding to data in the target project</param>
        /// <param name="csvTable">Data table corresponding to data in the source csv file </param>
        /// <param name="validationError">Validation errors</param>
        /// <returns>Csv IDs mapped to the IDs of the matching target entries</returns>
        public Dictionary<Guid, Guid> GetSourceTableFromTarget(DataTable csvTable, DataTable targetTable, ValidationErrors validationError)
        {
            // Works row by row: each csv row's OBJECT_ID (held in targetId) becomes the key, and
            // the OBJECT_ID of a target row with equal key values becomes the value.
            var toReturn = new Dictionary<Guid, Guid>();
            if (targetTable == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "target");
            }

            if (csvTable == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "csvTable");
            }

            // The csv table's name must name a model entity; its key properties drive the whole
            // match.
            var entity = ServiceLocator.CPM.Model.GetEntity(csvTable.TableName);
            if (entity == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "entity");
            }

            // When either table has no rows, nothing is matched and the empty dictionary is
            // returned without adding any validation errors.
            bool proceed = true;
            if (csvTable.Rows.Count == 0)
            {
                proceed = false;
            }
            if (targetTable.Rows.Count == 0)
            {
                proceed = false;
            }
            if (proceed)
            {// if there are entries in both tables proceed.

                // get list of key properties,
                IList<PropertyDefinition> keyProperties =
                ServiceLocator.CPM.Model.GetKeyPropertiesForTree(entity, true, true)
                .Where(property => !property.IsSystemProperty && !property.PropertyName.StartsWith(PLogManager.REFERENCE_PREFIX) && !property.EntityName.Equals("ConfigPack")).ToList();

                //go through each row of the csv table and build a filter from the key property values
                IModelValueConverter modelValueConverter = new CsvModelValueConverter();
                string colName = null;
                object value = null;
                foreach (DataRow curRow in csvTable.Rows)
                {
                    // Every csv row must carry a Guid in OBJECT_ID; the cast throws otherwise.
                    var targetId = (Guid)curRow["OBJECT_ID"];
                    string queryParam = string.Empty;
                    foreach (var property in keyProperties)
                    {
                        // Dynamic and pick list properties are matched against a column named
                        // without REFERENCE_PREFIX; other properties use their name as is.
                        colName = property.Type == DataType.Dynamic || property.Type == DataType.PickList
                                          ? property.PropertyName.Replace(PLogManager.REFERENCE_PREFIX, string.Empty)
                                          : property.PropertyName;

                        //if the column exists and is not null, convert the value to the correct type and add it to the queryParams
                        if (csvTable.Columns.Contains(colName) && curRow[colName] != DBNull.Value)
                        {
                            // A key column that is absent from the csv, or DBNull in this row, is
                            // left out of the filter, so the match then rests only on the keys
                            // that are present.
                            if (modelValueConverter.TryConvertToModelType(property, curRow[colName], out value, true))
                            {
                                if (value is DateTime)
                                {
                                    // Dates use the "s" sortable pattern, which does not depend on
                                    // the current culture, so the literal is the same on every
                                    // machine.
                                    queryParam += string.Format(" {0} = '{1}' AND", colName, ((DateTime)value).ToString("s"));
                                }
                                else
                                {
                                    // Single quotes are doubled, which is how a DataTable.Select
                                    // literal escapes a quote: a value BH'1 becomes 'BH''1'.
                                    queryParam += string.Format(" {0} = '{1}' AND", colName, Convert.ToString(value).Replace("'", "''"));
                                }
                            }
                            else
                            {
                                // The failing raw value is quoted in the message so the user can
                                // see which cell could not be converted.
                                string valueString = "null";
                                if (curRow[colName] != null)
                                {
                                    valueString = curRow[colName].ToString();
                                }
                                validationError.Add(new ValidationError("Unable to convert value for field : " + property.ToString() + ", Value = " + valueString, ValidationStatus.Failed, ValidationSource.Validation));
                            }
                        }
                    }

                    // HasValidationErrors looks at the whole collection, so once any error is in
                    // it, including errors present before the call, no later row is matched. A row
                    // that built no filter at all is skipped.
                    if (!validationError.HasValidationErrors && queryParam.Length > 0)
                    {
                        // Example with keys LocationID = BH1 and Depth = 2.5: the filter "
                        // LocationID = 'BH1' AND Depth = '2.5' AND" loses its last four characters
                        // and becomes " LocationID = 'BH1' AND Depth = '2.5'".
                        queryParam = queryParam.Remove(queryParam.Length - 4, 4); // remove the last ' AND'

                        var result = targetTable.Select(queryParam);
                        if (result.Count() != 0)
                        {
                            for (int i = 0; i < result.Length; i++)
                            {
                                if (result[i].Table.Columns.Contains("OBJECT_ID"))
                                {
                                    var sourceId = (Guid)result[i]["OBJECT_ID"];
                                    // When several target rows match, each one overwrites the
                                    // entry, so the last match is kept for this csv ID.
                                    toReturn[targetId] = sourceId;
                                }
                            }
                        }
                    }
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Process abbreviations for given imported data set taking into account the given formet and mappings
        /// </summary>
        /// <param name="format">Imported data format</param>
        /// <param name="data">Imported dataset</param>
        /// <param name="mappings">Data mappings used in this import process</param>
        private static void PerformAbbreviationProcessing(SourceFormat format, DataSet data, Mappings mappings)
        {
            // Both null checks run before the format is looked at, so a null argument throws even
            // for formats that need no processing.
            if (data == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "data");
            }

            if (mappings == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "mappings");
            }

            // Only AGS 3.1 and AGS 4 are handled; any other format leaves the data unchanged.
            // Abbreviations are expanded with the mappings first, then codes and then units.
            switch (format)
            {
                case SourceFormat.AGS31:
                case SourceFormat.AGS4:
                    {
                        AgsSpecificImportUtilities.PerformAbbreviationProcessing(format, data, mappings);
                        AgsSpecificImportUtilities.PerformCodeProcessing(format, data);
                        AgsSpecificImportUtilities.PerformUnitProcessing(format, data);
                        break;
                    }
            }
        }

        /// <summary>
        /// Get the list of reference properties in other entities pointing to this entity
        /// Includes references which use the Key properties in the related entity to create the relationship rather than the ID property.
        /// </summary>
        /// <param name="table">Parent table</param>
        /// <returns>Reference properties from other entities</returns>
        public static List<PropertyDefinition> GetReferenceParents(string table)
        {
            // For each reference property on the entity, the entity it points to is found through
            // its NHibernateType, and that entity's key properties over its tree are collected.
            var entity = ServiceLocator.CPM.Model.GetEntity(table);
            var referenceParents = new List<PropertyDefinition>();

            foreach (var referenceProperty in ServiceLocator.CPM.Model.GetReferencePropertiesForEntity(entity))
            {
                var parentReferenceEntity = ServiceLocator.CPM.Model.GetEntity(referenceProperty.NHibernateType);
                var referenceParentKeyProperties = ServiceLocator.CPM.Model.GetKeyPropertiesForTree(parentReferenceEntity, false, false);

                // Key properties that belong to the queried table itself are excluded. Nothing is
                // de-duplicated, so an entity referenced twice contributes its keys twice.
                referenceParents.AddRange(referenceParentKeyProperties.ToList().Where(p => p.EntityName != table).ToList());
            }
            return referenceParents;
        }

        /// <summary>
        /// Collects the entity, its chain of parents and, optionally, the entities reached through
        /// key references together with their parents. It then maps every property of those
        /// entities to the entity that supplied it. A null or unknown source throws.
        /// </summary>
        private static Dictionary<PropertyDefinition, EntityDefinition> GetParentsWithProperties(string source, bool includeReferences = true)
        {
            if (source == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "source");
            }
            var originalEntity = ServiceLocator.CPM.Model.GetEntity(source);
            if (originalEntity == null)
            {
                throw new ImportException(ImportException.Type.ArgumentOutOfRange, "Unrecognised entity: " + source);
            }

            var groups = new List<EntityDefinition>();
            var currentEntity = originalEntity;

            // Start from the bottom of the tree and work up
            groups.Add(originalEntity);
            // GetParentForEntity returns null at the root, which ends the upward walk.
            while ((currentEntity = ServiceLocator.CPM.Model.GetParentForEntity(currentEntity)) != null)
            {
                groups.Add(currentEntity);
            }

            // If required, add any additional references
            if (includeReferences)
            {
                // The loop runs over a snapshot because groups grows inside it. As a result, only
                // references from the original parent chain are followed, not references of
                // entities added here.
                foreach (var g in groups.ToList())
                {
                    var references = ServiceLocator.CPM.Model.GetReferencePropertiesForEntity(g);
                    foreach (var r in references)
                    {
                        // Only references used as key columns pull their target entity and its
                        // parents into the set; Contains checks keep each entity once.
                        if (r != null && r.IsKeyColumn)
                        {
                            currentEntity = ServiceLocator.CPM.Model.GetEntity(r.NHibernateType);
                            if (!groups.Contains(currentEntity))
                            {
                                groups.Add(currentEntity);
                            }

                            while ((currentEntity = ServiceLocator.CPM.Model.GetParentForEntity(currentEntity)) != null)
                            {
                                if (!groups.Contains(currentEntity))
                                {
                                    groups.Add(currentEntity);
                                }
                            }
                        }
                    }
                }
            }

            var groupsWithProperties = new Dictionary<PropertyDefinition, EntityDefinition>();
            ServiceLocator.GlobalConfiguration.GetConfiguration("REFERENCE_COL_PREFIX");
            // Each property is mapped to the entity that supplied it. If the same definition came
            // back for two entities, the one later in groups wins.
            foreach (var g in groups)
            {
                foreach (var p in ServiceLocator.CPM.Model.GetPropertiesForEntity(g))
                {
                    groupsWithProperties[p] = g;
                }
            }
            return groupsWithProperties;
        }
        /// <summary>
        /// Re-keys the property-to-entity map by property name only. If two entities share a
        /// property name, whichever entry is enumerated last decides the entity.
        /// </summary>
        private static Dictionary<string, EntityDefinition> GetSimplePropertyLookupTable(Dictionary<PropertyDefinition, EntityDefinition> groupsWithProperties)
        {
            if (groupsWithProperties == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "groupsWithProperties");
            }

            var simpleProperties = new Dictionary<string, EntityDefinition>();
            foreach (var p in groupsWithProperties.Keys)
            {
                simpleProperties[p.PropertyName] = groupsWithProperties[p];
            }

            return simpleProperties;
        }

        /// <summary>
        /// Builds and runs a search on targetEntity that returns only targetProperty for the
        /// entries matching every given key value.
        /// </summary>
        private static CriteriaResult PerformEntryLookup(string targetEntity, string targetProperty, Dictionary<string, Dictionary<string, object>> keyFields)
        {
            var searchDefinition = new SearchDefinition(ServiceLocator.CPM.Model.GetEntity(targetEntity));
            // The filter group is AND-ed, so each entity/property/value triple in keyFields must
            // hold at once.
            searchDefinition.FilterGroup = new FilterGroup(){And = true};
            
            // With null keyFields no filter is added, and the search covers every entry of the
            // entity.
            if (keyFields != null)
            {
                foreach (var entity in keyFields.Keys)
                {
                    foreach (var property in keyFields[entity].Keys)
                    {
                        Filter filter = new Filter(ServiceLocator.CPM.Model.GetProperty(entity, property), Operator.Equals, keyFields[entity][property]);
                        searchDefinition.FilterGroup.Filters.Add(filter);
                    }
                }
            }

            var propertyDefinition = ServiceLocator.CPM.Model.GetProperty(targetEntity, targetProperty);
            Criteria criteria = new Criteria(searchDefinition);
            // Data and the filtered count are requested, but not the total count. Pick list values
            // come back as IDs rather than display values.
            criteria.IncludeDataCriteria = true;
            criteria.IncludeFilteredCountCriteria = true;
            criteria.IncludeTotalCountCriteria = false;
            criteria.Projections.Add(new Projection(propertyDefinition));
            criteria.TreatPickListAs = TreatPickListAs.Id;
            return ServiceLocator.Manager.Model.Build(criteria);
        }

        /// <summary>
        /// Runs the queries in groups of batchSize through ServiceLocator.Persistance.List, one
        /// call per group. It returns one result list per query, gathered batch after batch.
        /// </summary>
        private static IList<IList<T>> PerformQueryBatch<T>(int batchSize, params DetachedCriteria[] queries)
        {
            // A batch size of zero or less could not split the queries, so it is rejected up
            // front.
            if (batchSize < 1)
            {
                throw new ImportException(ImportException.Type.ArgumentOutOfRange, "batchSize");
            }

            var batches = ImportUtilities.Split(queries, batchSize);
            var allResults = new List<IList<T>>();

            foreach (var batch in batches)
            {
                // Every query in the batch is paired with typeof(T), so all of them must project
                // rows of that type for the Cast below to succeed.
                var results = ServiceLocator.Persistance.List(batch.Select(query => Tuple.Create(typeof(T), query)).ToArray());
                allResults.AddRange(results.Cast<IList<T>>());
            }

            return allResults;
        }

        private static IList<T> CombineLists<T>(IList<IList<T>> lists)
        {
            if (lists == null)
            {
                throw new ArgumentNullException("lists");
            }

            // The nested lists are flattened, in order, into one new list; a null inner list would
            // throw during the flattening.
            return new List<T>(lists.SelectMany(list => list));
        }

        /// <summary>
        /// Merges datasets table by table into the first non-null dataset, which is changed in
        /// place and returned. Null entries are skipped, and when there is no non-null dataset the
        /// result is null.
        /// </summary>
        private static DataSet MergeDatasets(IEnumerable<DataSet> datasets)
        {
            DataSet toReturn = null;
            foreach (var data in datasets)
            {
                if (data != null)
                {
                    if (toReturn == null)
                    {
                        // The first dataset is reused rather than copied, so the caller's object
                        // receives every later table and row.
                        toReturn = data;
                    }
                    else
                    {
                        foreach (DataTable newTable in data.Tables)
                        {
                            if (toReturn.Tables.Contains(newTable.TableName) && newTable.Rows.Count > 0)
                            {
                                if (toReturn.Tables[newTable.TableName].Rows.Count > 0)
                                {
                                    // Both sides hold rows, so DataTable.Merge combines them,
                                    // using its own rules for primary keys and extra columns.
                                    toReturn.Tables[newTable.TableName].Merge(newTable);
                                }
                                else
                                {
                                    // Rows copied into an empty existing table are matched by
                                    // column position through ItemArray, so equal column counts
                                    // are required and the column order is assumed to match.
                                    if (toReturn.Tables[newTable.TableName].Columns.Count == newTable.Columns.Count)
                                    {
                                        foreach (DataRow r in newTable.Rows)
                                        {
                                            toReturn.Tables[newTable.TableName].Rows.Add(r.ItemArray);
                                        }
                                    }
                                    else
                                    {
                                        // On a mismatch the incoming rows for that table are
                                        // dropped; only the log records it.
                                        Log.Error("Column count mismatch for {0}", newTable.TableName);
                                    }
                                }
                            }
                            else
                            {
                                // A table that is new, or an empty incoming table, is added when
                                // its name is not yet present, and then merged.
                                if (!toReturn.Tables.Contains(newTable.TableName))
                                {
                                    toReturn.Tables.Add(newTable.TableName);
                                }
                                toReturn.Tables[newTable.TableName].Merge(newTable);
                            }
                        }
                    }
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Returns false for null, empty or whitespace paths as well as for paths with no existing
        /// file.
        /// </summary>
        private static bool IsPathValid(string path)
        {
            return !string.IsNullOrWhiteSpace(path) && File.Exists(path);
        }

        //populate the datamodels using the data in the dataset
        //processProject to identify if while storing if the projects needs to be processed. 
        //Scenario that need to be processed are when merging they do not. When creating a new project they do.
        private ModelSetupResult StoreIntoModel(DataSet target, Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> items, Mappings mappings, Guid projectId, Dictionary<string, HashSet<Guid>> itemsToFilter, IModelValueConverter modelValueConverter, Dictionary<string, HashSet<Guid>> newItems, bool processProject)
        {
            // items must already hold an entry for every table stored below, and newItems one for
            // every table other than Project; the lookups below throw otherwise.
            if (target == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "target");
            }

            if (items == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "items");
            }

            if (mappings == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "mappings");
            }

            if (modelValueConverter == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "modelValueConverter");
            }

            Log.Debug("Storing into project {0}", projectId);
            Log.Debug("Target dataset table count {0}", target.Tables.Count);
            Log.Debug("Mappings input count: {0}", mappings.Tables.Count);

            DynamicModel model = null;
            Guid id = Guid.Empty;

            var propertiesPerEntity = new Dictionary<string, Dictionary<string, PropertyDefinition>>();
            var properties = new Dictionary<string, PropertyDefinition>();
            // Records which update-and-go properties StoreValue has handled per entity, shared
            // across all tables of this call.
            var updateAndGoPropertyVisited = new Dictionary<string, HashSet<string>>(); // e.g. Project->UpdateOrInsertLocationExist
            var entityLookup = new Dictionary<string, EntityDefinition>();

            var visited = new HashSet<string>();

            Log.Debug("Creating relationships between entities.");

            // Relationships are created before models are built, so the ID columns read below
            // already point at the related entities.
            CreateRelationships(target, items, mappings, modelValueConverter);

            // Now we know that the relations we want definitely exist, we can associate all
            // entities to project
            Log.Debug("Linking to specified project {0}", projectId);
            AssignProject(target, projectId);

            var modelSetupResult = new ModelSetupResult();

            Dictionary<string, HashSet<string>> missingPicklistValues = null;
            Dictionary<string, Dictionary<string, ValidationErrors>> pickListValidationErrors = null;

            List<DynamicModel> createdDynamicModels = new List<DynamicModel>();

            //Update the model with the content in the dataset
            foreach (DataTable table in target.Tables)
            {
                if(table.TableName.Equals("Project"))
                {
                    // The Project table does not create a model; it reuses the existing project's
                    // model, so imported values overwrite that project's fields.
                    model = ServiceLocator.Manager.Project.GetProject(projectId);
                }
                else if (table.TableName.Equals(FILES_TABLE))
                {
                    continue; // we don't want to import project files!!!!
                }
                else
                {
                    // Placeholder only; for rows with OBJECT_ID, a fresh model is created per row
                    // below.
                    model = new DynamicModel(table.TableName);
                }
                properties = new Dictionary<string, PropertyDefinition>();
                entityLookup[table.TableName] = ServiceLocator.CPM.Model.GetEntity(table.TableName);
                visited.Clear();
                foreach (PropertyDefinition property in ServiceLocator.CPM.Model.GetPropertiesForEntity(entityLookup[table.TableName]))
                {
                    // When the entity reports a property name twice, the first definition is kept.
                    if (!properties.ContainsKey(property.PropertyName))
                    {
                        properties.Add(property.PropertyName, property);
                    }
                    // Pick list property names are gathered here so PopulatePickListFields knows
                    // which columns to resolve for this table.
                    if (property.Type == DataType.PickList)
                    {
                        visited.Add(property.PropertyName);
                    }
                }

                // Pick list problems do not stop the import; they are reported in the result per
                // table name.
                PickListPopulationErrors pickListPopulationErrors = PopulatePickListFields(table, visited, false);
                missingPicklistValues = pickListPopulationErrors.MissingPicklists;
                pickListValidationErrors = pickListPopulationErrors.PickListValidationErrors;
                if (pickListValidationErrors.Count > 0)
                {
                    modelSetupResult.PickListValidationErrors[table.TableName] = pickListValidationErrors;
                }
                if (missingPicklistValues.Keys.Count > 0)
                {
                    modelSetupResult.MissingPicklists.Add(table.TableName, missingPicklistValues);
                }

                //store the property collection for this table/entity
                propertiesPerEntity[table.TableName] = properties;

                object value = null;
                foreach (DataRow row in table.Rows)
                {
                    // Rows can only become models when the table has an OBJECT_ID column; tables
                    // without one produce no models at all.
                    if (row.Table.Columns.Contains("OBJECT_ID"))
                    {
                        id = (Guid)row["OBJECT_ID"];

                        //store the dynamic models related to this id
                        if (!items[table.TableName].ContainsKey(id))
                        {
                            items[table.TableName][id] = new List<DynamicModel>();
                        }

                        if (!table.TableName.Equals("Project"))
                        {
                            // Each non-project row gets its own model carrying the row's OBJECT_ID
                            // as its ID.
                            model = new DynamicModel(table.TableName, id);

                            // For any items that are new, we want to set the sysdate in the past because otherwise the Model
                            // Builder will miss this new item when building a page using entities.sysDate > VERSIONID
                            if (newItems[table.TableName].Contains(id))
                            {
                                model.sysDate = null;
                            }
                            else
                            {
                                model.sysDate = DateTime.Now;
                            }
                        }

                        // The list per ID can hold several models. For the Project table, each row
                        // adds the same project model again.
                        items[table.TableName][id].Add(model);

                        // Events stay off while the values are filled and are re-enabled only
                        // after every table is done, at the end of the method.
                        model.DisableEvents();
                        model.sysActionDesc = IMPORT_ACTION_DESCRIPTION;


                        if (items.ContainsKey(table.TableName))
                        {
                            if (items[table.TableName].ContainsKey(id))
                            {
                                // Every stored model is tied to the target project, including
                                // models for rows that already existed.
                                model[COMMON_PROJECT_ID] = projectId;

                                foreach (DataColumn column in table.Columns)
                                {
                                    value = row[column.ColumnName];

                                    if (properties.ContainsKey(column.ColumnName))
                                    {
                                        if (value != null && value != DBNull.Value)
                                        {
                                            // Values for known properties go through StoreValue
                                            // with the converter; null and DBNull values are
                                            // skipped, so the model keeps its current value.
                                            StoreValue(properties, column, value, model, updateAndGoPropertyVisited, table.TableName, modelValueConverter);
                                        }
                                    }
                                    else
                                    {
                                        // Columns with no matching property are copied raw, DBNull
                                        // included, under their column name.
                                        model[column.ColumnName] = value;
                                    }
                                }
                            }
                        }

                        // The Location centroid pass and the shared in-memory source below both
                        // work from this list.
                        createdDynamicModels.Add(model);
                    }
                } //next row


                //Need to link new project to an existing office
                if (table.TableName == "Project" /*is project*/ && table.Rows.Count > 0 /*there is actually some data*/ && processProject /*we should process project*/)
                {
                    // if this is a project table then we need to ensure that we import the office details as well
                    // attempt to retrieve account associated to this project.
                    try
                    {
                        // Office linking needs a current project; CurrentProjectID.Value throws
                        // when it is null, and the generic catch below logs that.
                        DynamicModel accountMap = ServiceLocator.Manager.Office.GetOfficeForProject(ServiceLocator.Manager.Project.CurrentProjectID.Value);
                        // The office name is read from the first Project row only; a missing
                        // column throws ArgumentException, caught and logged below.
                        object officeNameValue = table.Rows[0][ModelNames.Office.EntityName];

                        if (officeNameValue != DBNull.Value)
                        {
                            string oName = officeNameValue as string;
                            //ensure that the there's a meaningful office
                            if (!String.IsNullOrWhiteSpace(oName))
                            {
                                DynamicModel toMap = ServiceLocator.Manager.Office.GetOfficeFromName(oName);
                                // if the there is no office mapping for the currently selected project and office exists
                                if (accountMap == null)
                                {
                                    // If no office with that name exists, a new one holding only
                                    // the name is inserted directly before linking.
                                    if (toMap == null)
                                    {
                                        //this environment does not have the office needed, create empty entry
                                        toMap = new DynamicModel(ModelNames.Office.EntityName);
                                        toMap.Set<string>("Name", oName);
                                        ServiceLocator.DirectSQLManager.Insert(toMap);
                                    }

                                    // The link is set only when the current project has no office
                                    // yet. Here model is the project model taken from the last row
                                    // processed.
                                    model.Set<Guid>("uui_Office", toMap.Id);
                                }
                            }
                        }
                        else
                        {
                            Log.Information("Unable to import Office data into Project as Column: " + ModelNames.Office.EntityName + " does not exist in import data.");
                        }
                    }
                    catch (ArgumentException ae)
                    {
                        // Office problems are logged and never stop the import of the remaining
                        // tables.
                        Log.Information($"Unable to import Office data into Project as Column: {ModelNames.Office.EntityName} does not exist in import data.", ae);
                    }
                    catch (Exception ex)
                    {
                        Log.Information("Unable to import Office data into Project.", ex);
                    }
                }
            }
            // Location centroids are updated only after every table is stored, so related values
            // from other tables are already in place.
            foreach (var locationModel in createdDynamicModels.Where(d => d.Type == ModelNames.Location.EntityName))
            {
                ServiceLocator.Manager.Map.UpdateLocationDetailsCentroid(locationModel);
            }

            //set the dynamicModels InMemoryDataSource to be all models created at this stage
            foreach (DynamicModel d in createdDynamicModels)
            {
                // Every created model shares one list as its in-memory source, so models can
                // resolve one another before anything is persisted.
                d.InMemoryDataSource = createdDynamicModels;
                d.EnableEvents();
            }

            return modelSetupResult;
        }

        /// <summary>
        /// For each table in items, removes the cached entries whose ID appears as a value in
        /// toUpdate for that table. In other words, it removes the target IDs that csv rows were
        /// matched to.
        /// </summary>
        private static void RemoveUnusedModelEntries(Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> items, Dictionary<string, Dictionary<Guid, Guid>> toUpdate)
        {
            if (items == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "items");
            }

            //should store the ID and the list of applicable models to store
            Dictionary<Guid, IList<DynamicModel>> models = null;

            //go through the items and remove those that are no longer needed
            List<Guid> toRemove = new List<Guid>();
            foreach (var table in items.Keys)
            {
                models = items[table];
                toRemove.Clear();
                // toUpdate must have an entry for every table in items. ContainsValue scans all
                // values, so each key check is linear in the number of matches.
                toRemove.AddRange(models.Keys.Where(key => toUpdate[table].ContainsValue(key)));

                // The IDs are collected first and removed afterwards, because removing from a
                // dictionary while enumerating its Keys throws.
                foreach (Guid rem in toRemove)
                {
                    models.Remove(rem);
                }
            }
        }
    }
}
