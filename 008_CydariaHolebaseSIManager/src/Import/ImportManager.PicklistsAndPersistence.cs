using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map;

using NHibernate.Mapping;


namespace Cydaria.HolebaseSI.Manager.Import
{
    /// <summary>
    /// Import manager.
    /// </summary>
    public partial class ImportManager
    {
        #region Public Methods

        #region Converters

        /// <summary>
        /// Populate all picklists fields.
        /// </summary>
        /// <param name="tempTable">Datatable containing all data items to be imported.</param>
        /// <param name="groupToPickListFieldsTable">HashSets of field names to use for each picklist group.</param>
        /// <param name="forcePicklistCreation">Force creation of picklist entries, regardless of the project setting.</param>
        /// <returns>Missing picklist items to be added once user has been confirmed mappings.</returns>
        public PickListPopulationErrors PopulatePickListFields(DataTable tempTable, HashSet<string> groupToPickListFieldsTable, bool forcePicklistCreation = false)
        {
            // This maps a field name, with its reference prefix, to a case-insensitive lookup from
            // picklist value or alias to its Id. Rows are resolved against this cache instead of
            // the database. Newly created entries are added to it so that later rows reuse them.
            Dictionary<string, Dictionary<string, Guid>> pickListGuidTable = new Dictionary<string, Dictionary<string, Guid>>();
            string fieldValue = null;
            string plainFieldName = null;
            string modelType = tempTable.TableName;
            PickList newPicklist = null;

            Dictionary<string, HashSet<string>> missingPicklistItems = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, Dictionary<string, ValidationErrors>> picklistValidationErrors = new Dictionary<string, Dictionary<string, ValidationErrors>>();

            // Load picklist details.
            tempTable.BeginLoadData();

            if(tempTable.Rows.Count>0)
            {
                foreach(string fieldName in groupToPickListFieldsTable)
                {
                    // The column is checked under the plain name, with the prefix removed. The
                    // lookup, however, is keyed by the full prefixed name, and the resolved Id is
                    // written to that prefixed column.
                    if(tempTable.Columns.Contains(fieldName.Replace(REFERENCE_GUID_PREFIX, string.Empty)))
                    {
                        if(!pickListGuidTable.ContainsKey(fieldName))
                            pickListGuidTable.Add(fieldName, new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase));

                        foreach(PickListValue pl in ServiceLocator.CPM.PickList.GetPickListsWithAliases(modelType, fieldName))
                            pickListGuidTable[fieldName][pl.Value] = pl.Id;
                    }
                }

                if(pickListGuidTable.Count>0)
                {
                    foreach(DataRow tempEntity in tempTable.Rows)
                    {
                        foreach(string fieldName in pickListGuidTable.Keys)
                        {
                            plainFieldName=fieldName.Replace(REFERENCE_GUID_PREFIX, string.Empty);

                            Guid? projectId = null;
                            if (ServiceLocator.Manager.Project.HasCurrentProject)
                                projectId = ServiceLocator.Manager.Project.CurrentProjectID;

                            if(tempEntity[plainFieldName]!=DBNull.Value)
                            {
                                // The value is trimmed before lookup and before any new entry is
                                // created. Cells that are DBNull, empty or whitespace are left
                                // untouched.
                                if(!string.IsNullOrWhiteSpace(fieldValue=tempEntity[plainFieldName].ToString().Trim()))
                                {
                                    if(pickListGuidTable[fieldName].ContainsKey(fieldValue))
                                    {
                                        // Picklist already in DB.
                                        tempEntity[fieldName]=pickListGuidTable[fieldName][fieldValue];
                                    }
                                    else if((ServiceLocator.Manager.Project.HasCurrentProject && (bool)ServiceLocator.Manager.Project.CurrentProject["AutomaticallyCreateUndefinedPicklistEntries"])
                                            || forcePicklistCreation)
                                    {
                                        EntityDefinition modelTypeDefinition = ServiceLocator.CPM.Model.GetEntity(modelType);
                                        PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(modelTypeDefinition, plainFieldName);
                                        PickListGroupDefinition groupDefinition = null;

                                        // Picklist does not exist in DB.
                                        // Create picklist.
                                        if (ServiceLocator.CPM.PickList.ExistsFor(propertyDefinition))
                                        {
                                            // Group found from property information.
                                            groupDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(propertyDefinition);
                                        }
                                        else
                                        {
                                            // Create new group and picklist.
                                            groupDefinition = new PickListGroupDefinition("Auto added by importer for : " + propertyDefinition.DisplayNameShort, projectId);

                                            PickListDefinition pickListDefinition = new PickListDefinition(propertyDefinition.EntityName, propertyDefinition.PropertyName, groupDefinition, projectId);

                                            ServiceLocator.CPM.PickList.AddPickListGroup(groupDefinition);
                                            ServiceLocator.CPM.PickList.AddPickListDefinition(pickListDefinition);
                                        }

                                        // New picklist row to be inserted.
                                        newPicklist = new PickList(fieldValue, "Undefined", groupDefinition, projectId);
                                        
                                        //validate if the new picklist do not contain duplicate record
                                        ValidationErrors validationResult = ServiceLocator.CPM.PickList.ValidatePickListForInsert(newPicklist);
                                        
                                        if (validationResult.HasValidationErrors) 
                                        {
                                            //the new picklist contain duplicate record
                                            AddToPicklistsValidationErrors(picklistValidationErrors, plainFieldName, fieldValue, validationResult);
                                            Log.ValidationError("Cannot add picklist", validationResult);
                                            continue;
                                        }
                                        else
                                        {
                                            ServiceLocator.CPM.PickList.AddPickList(newPicklist);
                                        }

                                        // Other picklist fields of this entity that share the same
                                        // group are given the new value too. Later rows with this
                                        // value in any of those fields then resolve through the
                                        // cache instead of creating another entry.
                                        LinkToPropertiesWithSamePicklistGroup(pickListGuidTable, fieldValue, newPicklist, modelTypeDefinition, groupDefinition);

                                        tempEntity[fieldName]=((PickList)newPicklist).Id;
                                    }
                                    else
                                    {
                                        Log.Debug("Missing " + tempTable.TableName + " -> " + plainFieldName + " -> " + fieldValue);
                                        // Missing values are collected per field and returned to
                                        // the caller for confirmation. The row's Id column stays
                                        // unset.
                                        AddToMissingPicklists(missingPicklistItems, plainFieldName, fieldValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            tempTable.EndLoadData();

            var pickListPopulationErrors = new PickListPopulationErrors()
                                               {
                                                   MissingPicklists = missingPicklistItems,
                                                   PickListValidationErrors = picklistValidationErrors,
                                               };

            return pickListPopulationErrors;
        }

        private static void AddToMissingPicklists(Dictionary<string, HashSet<string>> missingPicklistItems, string plainFieldName, string fieldValue)
        {
            // Field names are matched case-insensitively, but values within a field are
            // case-sensitive, so "Clay" and "clay" are recorded separately.
            if (!missingPicklistItems.ContainsKey(plainFieldName))
            {
                missingPicklistItems.Add(plainFieldName, new HashSet<string>());
            }

            missingPicklistItems[plainFieldName].Add(fieldValue);
        }

        private static void AddToPicklistsValidationErrors(Dictionary<string, Dictionary<string, ValidationErrors>> picklistValidationErrors, string plainFieldName, string fieldValue, ValidationErrors validationErrors)
        {
            if (!picklistValidationErrors.ContainsKey(plainFieldName)) 
            {
                picklistValidationErrors[plainFieldName] = new Dictionary<string, ValidationErrors>();                
            }

            // When a value fails validation more than once, the last result overwrites the earlier
            // ones.
            picklistValidationErrors[plainFieldName][fieldValue] = validationErrors;
        }

        private static void LinkToPropertiesWithSamePicklistGroup(Dictionary<string, Dictionary<string, Guid>> pickListGuidTable, string fieldValue, PickList newPicklist, EntityDefinition entity, PickListGroupDefinition group)
        {
            foreach (PropertyDefinition pd in
                ServiceLocator.CPM.Model.GetPropertiesForEntity(entity))
            {
                // A property qualifies only if it is a picklist in the same group, is being
                // imported, and does not already map this value. An existing mapping is never
                // replaced. A property with no group yet is passed over.
                if (pd.Type == DataType.PickList && group.Equals(ServiceLocator.CPM.PickList.GetGroupDefinition(pd)) && pickListGuidTable.ContainsKey(pd.PropertyName) &&
                    !pickListGuidTable[pd.PropertyName].ContainsKey(fieldValue))
                {
                    pickListGuidTable[pd.PropertyName].Add(fieldValue, newPicklist.Id);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method handles the type checking and definition lookup on a data import.
        /// </summary>
        /// <param name="definitions">The set of import definitions.</param>
        /// <param name="column">The column containing the incoming value.</param>
        /// <param name="currentValue">The value to be recorded (unconverted).</param>
        /// <param name="tempItem">The model type being populated with the data.</param>
        /// <param name="valueTypeMismatches">A register of any value type mismatches.</param>
        /// <param name="tableName">The name of the model table being populated.</param>
        /// <param name="modelValueConverter">The instance of IModelValueConvert to use for the conversion</param>
        public void StoreValue(Dictionary<string, PropertyDefinition> definitions, DataColumn column, object currentValue, DynamicModel tempItem, Dictionary<string, HashSet<string>> valueTypeMismatches, string tableName, IModelValueConverter modelValueConverter)
        {
            if (definitions == null)
            {
                throw new ArgumentNullException("definitions");
            }
            if (column == null)
            {
                throw new ArgumentNullException("column");
            }
            if (currentValue == null)
            {
                throw new ArgumentNullException("currentValue");
            }
            if (tempItem == null)
            {
                throw new ArgumentNullException("tempItem");
            }
            if (valueTypeMismatches == null)
            {
                throw new ArgumentNullException("valueTypeMismatches");
            }
            if (tableName == null)
            {
                throw new ArgumentNullException("tableName");
            }
            if (modelValueConverter == null)
            {
                throw new ArgumentNullException("modelValueConverter");
            }

            string valueToStore = currentValue.ToString();

            Log.Debug("Column {0}", column.ColumnName);
            Log.Debug("Value {0}", currentValue==null?"null":currentValue);
            Log.Debug("Target temp item {0}", tempItem.Id);

            object modelValue = null;

            // The column name must exist in definitions, otherwise the indexer throws. Conversion
            // is tried with the final flag set to false.
            bool converted = modelValueConverter.TryConvertToModelType(definitions[column.ColumnName], currentValue, out modelValue, false);


            // When conversion succeeds but yields null or DBNull, nothing is written, and the item
            // keeps its previous value.
            if (converted && modelValue != null && modelValue != DBNull.Value)
            {
                tempItem[column.ColumnName] = modelValue;
            }
            
            // When a value cannot be converted, the column is registered as a type mismatch for
            // this table. The raw value is still stored unless it is blank, so the caller can
            // report or correct it.
            if (!converted)
            {
                Log.Debug("Not a valid field.");
                LogInvalidField(valueTypeMismatches, tableName, column.ColumnName);

                //Default action
                if (currentValue != null && !string.IsNullOrWhiteSpace(currentValue.ToString()))
                {
                    tempItem[column.ColumnName] = currentValue;
                }
            }
        }

        /// <summary>
        /// Assign a project to a given dataset.
        /// </summary>
        /// <param name="data">Dataset to allocate project to all items.</param>
        /// <param name="projectObjectId">Project to which to assign to.</param>
        /// <exception cref="ImportException">Thrown when data is null.</exception>
        private static void AssignProject(DataSet data, Guid projectObjectId)
        {
            if(data==null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "data");
            }

            Log.Debug("Assigning project {0} to all items in dataset", projectObjectId);

            foreach(DataTable t in data.Tables)
            {
                // Tables without a project column are skipped. In every other table, each row is
                // stamped with the same project Id.
                if(t.Columns.Contains(ModelNames.PROJECT_ID_PROPERTY_NAME))
                {
                    foreach(DataRow row in t.Rows)
                    {
                        row[ModelNames.PROJECT_ID_PROPERTY_NAME]=projectObjectId;
                    }
                }
            }
        }

        /// <summary>
        /// Synchronise new and existing data.
        /// </summary>
        /// <param name="modelTable">Dictionary of all items to be updated.</param>
        /// <param name="ToUpdateItems">Mapping of the items being imported to existing items in the databases</param>
        /// <param name="sourceHeaders">The intial source headers</param>
        /// <param name="overwriteWithBlanks">Flag indicating whether blanks or ignored values should overwrite existing data</param>
        private Dictionary<string, List<Guid>> SynchroniseData(Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> modelTable, Dictionary<string, Dictionary<Guid, Guid>> ToUpdateItems, IDictionary<string, HashSet<string>> sourceHeaders, bool overwriteWithBlanks)
        {
            // At most 1000 instances are looked up per query. Batches can span several source
            // Guids of the same type, but never two model types, because the remainder is flushed
            // before moving to the next key.
            const int RETRIEVAL_BATCH_SIZE = 1000;

            //This is a copy of the model that can be updated
            var toUpdateInstances = GetFlatUpdateItems(modelTable, ToUpdateItems);
            var currentBatch=new List<DynamicModel>();
            var modelTypes=new List<string>(toUpdateInstances.Keys);
            var instances=default(IList<DynamicModel>);
            EntityDefinition entityDefinition=null;
            Dictionary<string, PropertyDefinition> usedHeaders=null;
            PropertyDefinition[] allHeaders=null;
            string key=null;
            var notSynchronised = new Dictionary<string, List<Guid>>();

            // Progress for this step is reported as stage 5 of 8, starting at 0 of the number of
            // model types.
            ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_SYNCHRONISATION, INITIAL_FINAL_STEP, 0, modelTypes.Count));

            for(var i=0; i<modelTypes.Count; i++)
            {
                key=modelTypes[i];

                // A type with no entity definition is skipped silently. No progress is reported
                // for it, and it is not added to notSynchronised.
                entityDefinition=ServiceLocator.CPM.Model.GetEntity(key);

                if(entityDefinition!=null)
                {
                    allHeaders=ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDefinition);

                    // sourceHeaders must contain every key of the update table, otherwise the
                    // indexer throws.
                    usedHeaders = GetNonKeyPropertyDefinitionsTable(entityDefinition, sourceHeaders[key]);

                    // If no non-key column of this type was imported, there is nothing to merge.
                    // Every Guid of the type is returned as not synchronised.
                    if (usedHeaders.Count > 0)
                    {
                        foreach (var guid in toUpdateInstances[key].Keys)
                        {
                            instances = toUpdateInstances[key][guid];
                            for (var j = 0; j < instances.Count; j++)
                            {
                                currentBatch.Add(instances[j]);

                                if (currentBatch.Count == RETRIEVAL_BATCH_SIZE)
                                {
                                    SynchroniseInstances(key, currentBatch, GetBatchInstances(key, currentBatch), allHeaders, usedHeaders, overwriteWithBlanks);
                                    currentBatch.Clear();
                                }
                            }
                        }

                        // This flushes the partial final batch of the type, for example 250 when
                        // the type has 1250 instances.
                        if (currentBatch.Count > 0)
                        {
                            SynchroniseInstances(key, currentBatch, GetBatchInstances(key, currentBatch), allHeaders, usedHeaders, overwriteWithBlanks);
                            currentBatch.Clear();
                        }
                    }
                    else
                    {
                        notSynchronised.Add(key, new List<Guid>(toUpdateInstances[key].Keys));
                    }

                    ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_SYNCHRONISATION, INITIAL_FINAL_STEP, i + 1, modelTypes.Count));
                }
            }

            return notSynchronised;
        }

        

        private static Dictionary<string, PropertyDefinition> GetNonKeyPropertyDefinitionsTable(EntityDefinition entityDefinition, HashSet<string> sourceHeaders)
        {
            var usedHeaders = new Dictionary<string, PropertyDefinition>();
            PropertyDefinition propDef = null;

            foreach (var headerName in sourceHeaders)
            {
                propDef = ServiceLocator.CPM.Model.GetProperty(entityDefinition, headerName);

                //Check to see if this property is a key or not.
                if (propDef!=null && !propDef.IsKeyColumn)
                {
                    usedHeaders[headerName] = propDef;
                }
            }

            return usedHeaders;

        }

        /// <summary>
        /// Synchronise any instances.
        /// </summary>
        /// <param name="type">Type of instances being synchronised.</param>
        /// <param name="toUpdateInstances">Instances to be updated.</param>
        /// <param name="retrievedInstances">Instances retrieved from DB.</param>
        /// <param name="allHeaders">All available property definitions for current Model.</param>
        /// <param name="usedHeaders">Property definitions actually imported</param>
        /// <param name="overwriteWithBlanks">Flag indicating whether blanks or ignored values should overwrite existing data</param>
        private static void SynchroniseInstances(string type, IList<DynamicModel> toUpdateInstances, IList<DynamicModel> retrievedInstances, PropertyDefinition[] allHeaders, Dictionary<string,PropertyDefinition> usedHeaders, bool overwriteWithBlanks)
        {
            // Rows marked for delete are filtered out of the query, so one such row is enough to
            // make the counts differ. Duplicate source rows that point at the same database record
            // also make the counts differ. Either case aborts the whole synchronisation.
            if(toUpdateInstances.Count!=retrievedInstances.Count)
            {
                throw new ImportException(ImportException.Type.MalformedQueryResults, "Mismatch of new and existing instances. This can happen if there is duplicate records in the source data which match upto an existing record in the database");
            }

            // The two lists are sorted by Id so they can be paired by position in the loop below.
            // The Id check inside the loop confirms that each pair really matches.
            toUpdateInstances = SortDynamicModelInstances(toUpdateInstances);
            retrievedInstances = SortDynamicModelInstances(retrievedInstances);
			
            var currentHeaders = new List<string>();

            foreach(var prop in allHeaders) {
                if (!prop.IsKeyColumn)
                {
                    //If we are only overwriting primarily with blanks, ie. we are refreshing the data with the database record,
                    //we want to only synch the columns we are importing
                    if (!overwriteWithBlanks || !usedHeaders.ContainsKey(prop.PropertyName.Replace(REFERENCE_GUID_PREFIX, string.Empty)))
                    {

                        // Calculated and trigger-result properties are never copied across. Their
                        // values come from the calculation and are not taken from the stored row.
                        if (!prop.HasActiveCalculatedField && !prop.IsTriggerResult)
                        {
                            currentHeaders.Add(prop.PropertyName);
                        }
                    }
                }
            }


            DynamicModel toUpdateInstance = null;
            DynamicModel retrievedInstance=null;

            for(var i=0; i<toUpdateInstances.Count; i++)
            {
                toUpdateInstance = toUpdateInstances[i];
                retrievedInstance = retrievedInstances[i];

                if(toUpdateInstance.Id!=retrievedInstance.Id)
                {
                    throw new ImportException(ImportException.Type.MalformedQueryResults, "There is an id mismatch");
                }

                // IsLoading is held true only while database values are copied in. It is reset
                // after each instance, so later edits behave normally.
                toUpdateInstance.IsLoading = true;

                foreach (var header in currentHeaders)
                {
                    //Do not override non empty properties.
                    if (toUpdateInstance[header] == null || string.IsNullOrWhiteSpace(toUpdateInstance[header].ToString()))
                    {
                        toUpdateInstance[header] = retrievedInstance[header];
                    }
                }

                toUpdateInstance.IsLoading = false;
            }
        }

        private static IList<DynamicModel> SortDynamicModelInstances(IList<DynamicModel> instances)
        {
            return instances.OrderBy(instance => instance.Id).ToList();
        }

        /// <summary>
        /// Get any instances.
        /// </summary>
        /// <param name="type">Type of instances being queried for.</param>
        /// <param name="instances">Instances to be queried for</param>
        /// <returns>List of instances retrieved from DB.</returns>
        private static IList<DynamicModel> GetBatchInstances(string type, IList<DynamicModel> instances)
        {
            var batchInstanceGuids=instances.Select(instance => instance.Id).ToList();
            // The Ids of the batch are written to a temporary table under a new session key. The
            // query then joins on that table instead of passing up to 1000 Ids inline.
            var tempSessionId = ServiceLocator.DirectSQLManager.CreateTemporarySession(batchInstanceGuids);
            IList<DynamicModel> retrievedInstances=null;
            
            try 
            {
                var criteria=SQLCriteria.ForEntity(type, "e");
                criteria.AddJoin("INNER JOIN SYS_Temporary t on e.Id = t.[key] AND t.session = @session");
                // Rows whose sysAction is 'delete' are excluded, and a null sysAction counts as
                // live.
                criteria.AddWhere("e.sysAction != 'delete' OR e.sysAction is null", true);
                criteria.AddParameter("@session", tempSessionId);
                retrievedInstances=ServiceLocator.DirectSQLManager.List<DynamicModel>(criteria);	
            } 
            finally 
            {
                // The temporary rows are removed even when the query throws, so that session keys
                // do not leave rows behind.
                ServiceLocator.DirectSQLManager.DeleteTemperaryItems(tempSessionId);
            }

            return retrievedInstances;
        }

        /// <summary>
        /// Get flat enumerable of all items to be updated.
        /// </summary>
        /// <param name="modelTable">Models to be updated</param>
        /// <param name="toUpdateItems">Mapping of the items being imported to existing items in the databases</param>
        /// <returns>List of all dynamic models that can be quickly enumerated through.</returns>
        private Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> GetFlatUpdateItems(Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> modelTable, Dictionary<string, Dictionary<Guid, Guid>> toUpdateItems)
        {
            Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> flatModels = new Dictionary<string, Dictionary<Guid, IList<DynamicModel>>>();

            foreach (string modelType in modelTable.Keys)
            {
                flatModels[modelType] = new Dictionary<Guid, IList<DynamicModel>>();

                // Every model type gets an entry, possibly empty, even when it has no update
                // mapping.
                if (toUpdateItems.ContainsKey(modelType) && toUpdateItems[modelType].Count > 0)
                {
                    foreach (KeyValuePair<Guid, Guid> pair in toUpdateItems[modelType])
                    {
                        if (modelTable[modelType].ContainsKey(pair.Value))
                        {
                            // Collection copy this way as underlying collection is a tuple and the replace entity method will effect the collections.
                            flatModels[modelType][pair.Value] = new List<DynamicModel>(modelTable[modelType][pair.Value]);
                        }
                    }
                }
            }

            return flatModels;
        }

        /// <summary>
        /// Get a fixable update command handling ignored headers.
        /// </summary>
        /// <param name="table">Type to get update command for.</param>
        /// <param name="headers">Headers that may need to be updated.</param>
        /// <param name="usedProperties">Properties to be updated.</param>
        /// <returns>Update command with ignored headers filtered.</returns>
        private string GetUpdateCommand(string table, HashSet<string> headers, out List<string> usedProperties)
        {
            EntityDefinition def = ServiceLocator.CPM.Model.GetEntity(table);
            PropertyDefinition property = null;

            List<string> updates = new List<string>();
            usedProperties = new List<string>();

            foreach(string h in headers)
            {
                property = ServiceLocator.CPM.Model.GetProperty(def, h);

                // Key columns and headers unknown to the entity are left out of the SET list.
                // usedProperties returns the model's property names in the same order as the SET
                // clauses.
                if (property != null && !property.IsKeyColumn)
                {
                    usedProperties.Add(property.PropertyName);
                    updates.Add(string.Format(HQL_UPDATE_SET_FORMAT, h, h.ToLower()));
                }
            }

            if (updates.Count > 0)
            {
                // The result has the form "update Borehole set <clauses joined by the delimiter>
                // where Id = :id". Null is returned when no header is updatable.
                return string.Format("update {0} set {1} where Id = :id", table, string.Join(HQL_UPDATE_SET_DELIMITER, updates.ToArray()));
            }

            return null;
        }

        /// <summary>
        /// Convenience method that delegates to the correct update handler based on the
        /// merge options set by the user.
        /// </summary>
        /// <param name="importMode">Mode in which import is operating.</param>
        /// <param name="sourceHeaders">A register of those headers that are being imported.</param>
        /// <param name="updateItems">The items to be updated</param>
        /// <returns>Whether the model has been updated successfully</returns>
        private bool UpdateModel(HolebaseSI.Model.Import.ImportMode importMode, IDictionary<string, HashSet<string>> sourceHeaders, List<DynamicModel> updateItems)
        {
            // importMode and sourceHeaders are not consulted here, and every call takes the
            // insert-replace path.
            return UpdateModelInsertReplace(updateItems);
        }

        /// <summary>
        /// ImportMode.InsertReplace update model handler.
        /// This delegate overwrites any database item with the same
        /// reference.
        /// </summary>
        /// <param name="updateItems">Items to be updated.</param>
        /// <returns>True if update is successful.</returns>
        private bool UpdateModelInsertReplace(List<DynamicModel> updateItems)
        {
            int numberOfRecordsUpdated=1;
            int count=0;
            int total = updateItems.Count;

            List<DynamicModel> batch = new List<DynamicModel>();

            // Rows are sent in chunks, ordered by Type so each chunk groups rows of one model type
            // together. The counter starts at 1, so the first flush happens when the list holds
            // 1000 items. After the reset to 0, the increment at the bottom brings it back to 1,
            // so every later flush also carries exactly 1000. For example, 2500 items give flushes
            // of 1000 and 1000, and the final call sends 500.
            foreach(DynamicModel model in updateItems.OrderBy(d => d.Type))
            {
                batch.Add(model);

                if (numberOfRecordsUpdated==UPDATE_BATCH_SIZE)
                {
                    ServiceLocator.DirectSQLManager.Update(batch.ToArray());
                    batch.Clear();

                    numberOfRecordsUpdated = 0;

                    // Progress is reported as stage 1 of 6. The current value is the 1-based
                    // position of the last item in the chunk just sent, so the first report shows
                    // 1000 of total.
                    ImportProgressChanged(this, new ImportProgressChangeEventArgs(IMPORT_STEP_UPDATING, IMPORT_STEP_FINAL, count + 1, total));
                }

                count++;
                numberOfRecordsUpdated++;
            }

            // This sends whatever is left after the last full chunk. When the total is an exact
            // multiple of 1000, or there are no items, the array passed here is empty.
            ServiceLocator.DirectSQLManager.Update(batch.ToArray());

            return true;
        }

        /// <summary>
        /// It will bulk insert items into the database.
        /// </summary>
        /// <param name="insertItems">Items to be inserted.</param>
        /// <returns>True if the instances were successfully inserted into the database.</returns>
        private bool PersistModel(List<DynamicModel> insertItems)
        {
            int count=0;
            int numberOfRecordsAdded=1;
            int total = insertItems.Count;

            List<DynamicModel> batch = new List<DynamicModel>();

            // The batching rule is the same as in UpdateModelInsertReplace. The counter starts at
            // 1 so that every flush, the first included, carries 1000 rows. Rows are ordered by
            // Type before insertion.
            foreach (DynamicModel model in insertItems.OrderBy(d => d.Type))
            {
                batch.Add(model);

                if (numberOfRecordsAdded==1000)
                {
                    ServiceLocator.DirectSQLManager.Insert(batch.ToArray());
                    batch.Clear();
                    numberOfRecordsAdded = 0;

                    // Progress is reported as stage 2 of 6, using the 1-based position of the last
                    // inserted item.
                    ImportProgressChanged(this, new ImportProgressChangeEventArgs(IMPORT_STEP_ADDING, IMPORT_STEP_FINAL, count + 1, total));
                }

                count++;
                numberOfRecordsAdded++;
            }

            // This inserts the remainder. The array is empty when the count is a multiple of 1000
            // or when there is nothing to insert.
            ServiceLocator.DirectSQLManager.Insert(batch.ToArray());

            return true;
        }
        
       
        /// <summary>
        /// Persist a list of modeltype instances.
        /// </summary>
        /// <param name="modelItems">Enumerable of list of modeltype instances.</param>
        /// <returns>True if successful. False if unsuccessful.</returns>
        private static bool PersistModelInstances(IEnumerable<IList<DynamicModel>> modelItems)
        {
            if(modelItems==null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "modelItems");
            }

            try
            {
                var models=new List<DynamicModel>();

                foreach(IList<DynamicModel> instances in modelItems)
                {
                    models.AddRange(instances);
                }

                // All lists are flattened and saved in batches of 100. Only an
                // HBPersistanceException is turned into a false result; any other exception
                // propagates to the caller.
                ServiceLocator.Persistance.Save(models.ToArray(), PERSIST_BATCH_SIZE);
            }
            catch(HBPersistanceException e)
            {
                Log.Error("Could not persist items.");
                Log.Error("Aborting...", e);

                return false;
            }

            return true;
        }


        #endregion

        #endregion
    }
}
