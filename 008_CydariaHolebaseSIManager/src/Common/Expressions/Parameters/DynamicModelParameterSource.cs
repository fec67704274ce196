/*
 * Resolves expression parameters, written as "Property" or "Entity.Property", to values of one
 * DynamicModel record. IsParameterAvailable checks a name against the configuration model and
 * caches its property definition. GetValue then returns a value and caches it per name, so a
 * single-part name must have been checked first. Single names, and names on the record's own
 * entity, read the record directly. Other entities are reached by writing the record inside a SQL
 * transaction, then walking the supplied in-memory records with WalkMemoryData or querying the
 * database. Entity names pass through the alias table before any model lookup.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters
{
    public class DynamicModelParameterSource : AliasTableSource, IParameterSource
    {
        /// <summary>
        /// The record that values are read from; it is null when built from an entity name, and
        /// then every resolved value is "0".
        /// </summary>
        private DynamicModel _data = null;
        /// <summary>
        /// Entity the parameters are resolved against; single-part names are looked up on it, and
        /// two-part names must name it or one accepted by the IsAncestorOf check.
        /// </summary>
        private EntityDefinition _entityDefinition = null;
        /// <summary>
        /// Records that WalkMemoryData prefers over database rows; when null, TestGetValue uses the
        /// projection query instead of the walk.
        /// </summary>
        private List<DynamicModel> _inMemoryData;

        /// <summary>
        /// Per-name cache of resolved values, including null results, so each name reaches the
        /// model and database once per instance.
        /// </summary>
        Dictionary<string, object> _valueCatch = new Dictionary<string, object>();
        /// <summary>
        /// Per-name cache filled only by successful IsParameterAvailable checks; TestGetValue reads
        /// it for single-part names.
        /// </summary>
        Dictionary<string, PropertyDefinition> _propertyCatch = new Dictionary<string, PropertyDefinition>();

        public DynamicModelParameterSource(DynamicModel data, Dictionary<string, string> entityAliasTable = null, List<DynamicModel> inMemoryData = null) : base(entityAliasTable)
        {
            _data = data;
            // The record's type is used as the entity name without alias resolution, unlike the
            // other constructor.
            _entityDefinition = ServiceLocator.CPM.Model.GetEntity(data.Type);
            _inMemoryData = inMemoryData;
        }

        public DynamicModelParameterSource(string entityName, Dictionary<string, string> entityAliasTable = null, List<DynamicModel> inMemoryData = null) : base(entityAliasTable)
        {
            // The name is mapped through the alias table before the lookup; names that are not
            // keys pass through unchanged.
            entityName = GetUsableValue(entityName);
            _entityDefinition = ServiceLocator.CPM.Model.GetEntity(entityName);
            _inMemoryData = inMemoryData;
        }

        public bool IsParameterAvailable(string parameter)
        {
            // The literal "null" in any letter case is accepted without a model lookup and is not
            // cached.
            if (parameter.ToLower() == "null")
            {
                return true;
            }

            // Names already validated skip the model lookups; rejected names are not cached and
            // are checked again on every call.
            if (_propertyCatch.ContainsKey(parameter))
            {
                return true;
            }

            string[] elements = parameter.Split('.');

            PropertyDefinition property = null;

            // One part is a property of this source's entity, and two parts are entity and
            // property; three or more parts leave property null and are rejected.
            if (elements.Length == 1)
            {
                property = ServiceLocator.CPM.Model.GetProperty(_entityDefinition.EntityName, elements[0]);
            }
            else if (elements.Length == 2)
            {
                EntityDefinition tableDefinition = ServiceLocator.CPM.Model.GetEntity(GetUsableValue(elements[0]));
                if (tableDefinition == null)
                {
                    return false;
                }

                // The property is accepted only when the IsAncestorOf check between this source's
                // entity and the named one passes; otherwise property stays null and the name is
                // rejected.
                if (ServiceLocator.CPM.Model.IsAncestorOf(_entityDefinition, tableDefinition))
                {
                    property = ServiceLocator.CPM.Model.GetProperty(tableDefinition, elements[1]);
                }
            }

            if (property == null)
            {
                return false;
            }

            _propertyCatch.Add(parameter, property);
            return true;
        }

        public object GetValue(string parameter)
        {
            // A cached null is returned too, because the key is checked rather than the value.
            if (_valueCatch.ContainsKey(parameter))
            {
                return _valueCatch[parameter];
            }

            object value = TestGetValue(parameter);

            // Add cannot meet a duplicate key here because the cache was checked above; exceptions
            // other than SqlException thrown by TestGetValue propagate and leave nothing cached.
            _valueCatch.Add(parameter, value);
            
            return value;
        }

        private object TestGetValue(string parameter)
        {
            object value = null;

            // Without a record, as after the entity-name constructor, every parameter, even
            // "null", yields the string "0".
            if (_data == null)
            {
                return "0";
            }

            if (parameter.ToLower() == "null")
            {
                return null;
            }

            string[] elements = parameter.Split('.');

            if (elements.Length == 1)
            {
                // The indexer throws KeyNotFoundException unless IsParameterAvailable has cached
                // this name first.
                PropertyDefinition property = _propertyCatch[parameter];
                value = GetValueFromDynamicModel(_data, property);
            }
            else if (elements.Length == 2)
            {
                EntityDefinition tableDef = ServiceLocator.CPM.Model.GetEntity(GetUsableValue(elements[0]));
                // Unlike the single-part case, the property is looked up again instead of being
                // taken from the cache, so an unknown entity or property raises
                // ModelManagerException here.
                PropertyDefinition property = ServiceLocator.CPM.Model.GetProperty(GetUsableValue(elements[0]), elements[1]);

                if (tableDef == null || property == null)
                {
                    throw new ModelManagerException(ModelManagerException.ErrorType.CalculatedField, string.Format("Could not find entity / property in model : {0}.{1}", elements[0], elements[1]));
                }

                // A prefix naming this source's own entity, after aliasing, is read straight from
                // the record without any database work.
                if (GetUsableValue(elements[0]) == _entityDefinition.EntityName)
                {
                    value = GetValueFromDynamicModel(_data, property);
                }
                else
                {
                    try
                    {
                        using (HBSQLTransaction transaction = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
                        {
                            // The record is written into the transaction according to its state
                            // before the related value is looked up in that transaction: delete or
                            // hardDelete deletes it, a null sysDate inserts it, and anything else
                            // updates it.
                            if (_data.sysAction == SysAction.delete || _data.sysAction == SysAction.hardDelete)
                            {
                                ServiceLocator.DirectSQLManager.Delete(transaction.Transaction, _data);
                            }
                            else if (_data.sysDate == null)
                            {
                                ServiceLocator.DirectSQLManager.Insert(transaction.Transaction, _data);
                            }
                            else
                            {
                                ServiceLocator.DirectSQLManager.Update(transaction.Transaction, _data);
                            }

                            if (_inMemoryData != null)
                            {
                                // With in-memory records, the related row is found by walking the
                                // relationship path from this record to tableDef.
                                DynamicModel location = WalkMemoryData(_data, tableDef, _inMemoryData, transaction.Transaction);
                                value = GetValueFromDynamicModel(location, property);
                            }
                            else
                            {
                                // The search is rooted at tableDef but filtered on the Id of this
                                // record's type, and it projects only the requested property.
                                PropertyDefinition idProperty = ServiceLocator.CPM.Model.GetProperty(_data.Type, "Id");

                                SearchDefinition search = new SearchDefinition(tableDef);
                                search.FilterGroup = new FilterGroup { And = true };
                                search.FilterGroup.Filters.Add(new Filter(idProperty, Operator.Equals, _data.Id));

                                Criteria criteria = new Criteria(search);
                                criteria.IncludeDataCriteria = true;
                                criteria.IncludeFilteredCountCriteria = false;
                                criteria.IncludeTotalCountCriteria = false;
                                criteria.IncludeMainEntityId = false;
                                // Picklist values come back as their Id here, whereas
                                // GetValueFromDynamicModel turns a picklist into its Value.
                                criteria.TreatPickListAs = TreatPickListAs.Id;
                                criteria.Projections.Add(new Projection(property, null));
                                criteria.Transaction = transaction.Transaction;

                                CriteriaResult cr = ServiceLocator.Manager.Model.Build(criteria);
                                
                                value = ServiceLocator.DirectSQLManager.Load(cr.DataCriteria);

                                // Load can return a row as an object array; its first column
                                // becomes the value, an empty array gives null, and other results
                                // are kept as they are.
                                if(value is object[])
                                {
                                    if (((object[])value).Length != 0)
                                        value = ((object[])value)[0];
                                    else
                                        value = null;
                                }
                                // The transaction is rolled back explicitly, so the write made
                                // above is not committed by this lookup.
                                transaction.Transaction.Rollback();
                                return value;
                            }
                        }
                    }
                    catch (SqlException)
                    {
                        // A SqlException in either branch is logged as a warning and the value
                        // becomes null, which GetValue then caches.
                        Log.Warning("Error getting dynamic parameter : " + parameter + " for entity : " + tableDef);
                        value = null;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Reads one property from a record. A null record, as when a walk found nothing, gives
        /// null, and a picklist property's stored Guid is turned into the picklist entry's Value.
        /// </summary>
        private object GetValueFromDynamicModel(DynamicModel data, PropertyDefinition property)
        {
            if (data == null)
            {
                return null;
            }

            if (property.Type == DataType.PickList)
            {
                if (data[property.PropertyName] == null)
                {
                    return null;
                }
                else
                {
                    // The stored value must be a Guid; the cast throws for any other type.
                    return ServiceLocator.CPM.PickList.GetFromId((Guid)data[property.PropertyName]).Value;
                }
            }
            else
            {
                return data[property.PropertyName];
            }
        }

        /// <summary>
        /// Follows the relationship path from start to the entity returned by WalkModelv2,
        /// replacing currentItem at each step. It returns the record reached, or null as soon as a
        /// step finds nothing.
        /// </summary>
        private DynamicModel WalkMemoryData(DynamicModel start, EntityDefinition parent, List<DynamicModel> inMemoryData, System.Data.IDbTransaction transaction)
        {
            // Location is the entity that depth steps are anchored to.
            EntityDefinition locationEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);

            List<ModelRelationship> walkPath = ServiceLocator.CPM.Model.WalkModelv2(parent, start);

            DynamicModel currentItem = start;

            foreach (ModelRelationship mr in walkPath)
            {
                if(mr.Type == ModelRelationshipType.ParentChild || mr.Type == ModelRelationshipType.Reference)
                {
                    string entityName = mr.Source.EntityName;
                    // Parent and reference steps read the foreign key named "uui_" plus the source
                    // entity name; for a source entity named Sample, the key is "uui_Sample".
                    Guid parentId = currentItem.Get<Guid>("uui_" + entityName);

                    DynamicModel foundInMemory = inMemoryData.FirstOrDefault(d => d.Id == parentId);

                    // An in-memory parent is used unless it is marked delete or insert; those
                    // parents, and parents not in memory, come from the persistence layer and a
                    // query instead.
                    if (foundInMemory != null && (foundInMemory.sysAction != SysAction.delete && foundInMemory.sysAction != SysAction.insert))
                    {
                        currentItem = foundInMemory;
                    }
                    else
                    {
                        currentItem = ServiceLocator.Persistance.Load<DynamicModel>(entityName, parentId);

                        EntityDefinition parentEntity = ServiceLocator.CPM.Model.GetEntity(entityName);
                        PropertyDefinition idProperty = ServiceLocator.CPM.Model.GetProperty(entityName, "Id");

                        SearchDefinition search = new SearchDefinition(parentEntity);
                        search.FilterGroup = new FilterGroup();
                        search.FilterGroup.Filters.Add(new Filter(idProperty, Operator.Equals, parentId));

                        Criteria criteria = new Criteria(search);
                        criteria.Transaction = transaction;

                        // When the query finds a row it replaces the record loaded above; a miss
                        // leaves currentItem null even if Load returned one.
                        CriteriaResult<DynamicModel> retCriteria = ServiceLocator.Manager.Model.Execute<DynamicModel>(criteria);

                        if (retCriteria.Results.Count >= 1)
                        {
                            currentItem = retCriteria.Results[0];
                        }
                        else
                        {
                            currentItem = null;
                        }
                    }
                }

                // Depth steps first walk to the Location of the current record, then look for the
                // join entity's interval record that covers the current record's depth.
                if (mr.Type == ModelRelationshipType.Depth)
                {
                    string joinEntityName = mr.Source.EntityName;
                    EntityDefinition sourceEntity = mr.Source;

                    DynamicModel location = WalkMemoryData(currentItem, locationEntity, inMemoryData, transaction);

                    PropertyDefinition depthProperty = ServiceLocator.CPM.Model.GetDepthJoinProperty(mr.Destination);
                    PropertyDefinition depthTopProperty = ServiceLocator.CPM.Model.GetTopDepthProperty(mr.Source);
                    PropertyDefinition depthBaseProperty = ServiceLocator.CPM.Model.GetBaseDepthProperty(mr.Source);

                    // An in-memory interval matches when it has the same Location, its top is at
                    // or above the depth, the depth is below its base or equals the location's
                    // final depth, and it is not marked delete or insert; with top 5 and base 10,
                    // depth 10 matches only when 10 is the final depth.
                    DynamicModel foundInMemory = inMemoryData.FirstOrDefault(d => d.Type == joinEntityName && 
                        d.ContainsKey("uui_" + ModelNames.Location.EntityName) &&
                        d.Get<Guid>("uui_" + ModelNames.Location.EntityName) == location.Id &&
                        currentItem.Get<decimal>(depthProperty.PropertyName) >= d.Get<decimal>(depthTopProperty.PropertyName) &&
                            (currentItem.Get<decimal>(depthProperty.PropertyName) < d.Get<decimal>(depthBaseProperty.PropertyName) ||
                             currentItem.Get<decimal>(depthProperty.PropertyName) == location.Get<decimal>(ModelNames.Location.FINAL_DEPTH)) &&
                        (d.sysAction != SysAction.delete && d.sysAction != SysAction.insert));

                    if (foundInMemory != null)
                    {
                        currentItem = foundInMemory;
                    }
                    else
                    {
                        // The fallback query filters the source entity on the Id property of the
                        // current record's type, set equal to the current record's Id.
                        PropertyDefinition idProperty = ServiceLocator.CPM.Model.GetProperty(currentItem.Type, "Id");

                        SearchDefinition search = new SearchDefinition(sourceEntity);
                        search.FilterGroup = new FilterGroup();
                        search.FilterGroup.Filters.Add(new Filter(idProperty, Operator.Equals, currentItem.Id));

                        Criteria criteria = new Criteria(search);
                        criteria.Transaction = transaction;

                        CriteriaResult<DynamicModel> retCriteria = ServiceLocator.Manager.Model.Execute<DynamicModel>(criteria);

                        if (retCriteria.Results.Count >= 1)
                        {
                            DynamicModel retrieved = null;
                            // The first result whose Id is not among the in-memory records is
                            // kept; if every result is in memory, currentItem becomes null.
                            foreach (var dynamicModel in retCriteria.Results)
                            {
                                if (retrieved != null)
                                    break;
                                retrieved = dynamicModel;
                                if (inMemoryData.Any(d => d.Id == dynamicModel.Id))
                                {
                                    retrieved = null;
                                }
                            }

                            currentItem = retrieved;
                        }
                        else
                        {
                            currentItem = null;
                        }
                    }
                }
                
                // A null record ends the walk early, and the remaining relationships are not
                // followed.
                if (currentItem == null)
                {
                    break;
                }
            }
            return currentItem;
        }
    }
}
