/*
 * Rebuilds the in-memory hierarchy model of entity and property definitions for one config pack
 * from the CPM tables. LoadMapping picks the config pack id, loads and validates entity and
 * property rows, and adds the static entities. It then attaches each property to its owning entity
 * as a parent, reference, collection child or plain field. After that it links trigger, depth-join
 * and calculated-field relations, adds static and system fields, and clears the route caches.
 * ProcessTriggerSetField keeps the shared TriggerPropertyDefinitions list in step for one trigger
 * result property. Entities must be in _entities before properties are attached, because every
 * link is resolved by matching entity names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using log4net;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    /// <summary>
    /// Base ModelCPM class for Hierarchy store model access - usually gettig DML from model tables
    /// </summary>
    public partial class ModelCPM : IDisposable
    {
        /// <summary>
        /// Loads the model from the database
        /// </summary>
        /// <param name="configPackId"></param>
        public void LoadMapping(Guid? configPackId = null)
        {
            ConfigPack = null;
            // The id is chosen in this order: the argument, then the current project's config
            // pack, then null.
            if (configPackId != null)
            {
                // Is provided
                ServiceLocator.ConfigPackId = configPackId;
            }
            else if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                // Use the loaded project
                ServiceLocator.ConfigPackId = ServiceLocator.Manager.Project.CurrentProjectConfigPackId;
            }
            else
            {
                // Use null  - reset the current project
                ServiceLocator.ConfigPackId = null;
            }

            // Units are reset only when a project is loaded.
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                ServiceLocator.CPM.Unit.Reset();
            }

            // The trigger map is fetched once here and passed to every ProcessTriggerSetField
            // call, so it is not fetched again for each trigger result. Item1 is the value
            // property, Item2 the trigger id, and Item3 to Item6 the primary, secondary, tertiary
            // and unit filters.
            Dictionary<IPropertyDefinition, Tuple<IPropertyDefinition, Guid, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition>> triggerPropertyDefinitions = ServiceLocator.CPM.TriggerSet.GetTriggerPropertyDefinitions();

            List<Tuple<HierarchyEntityDefinition, PropertyDefinition>> propertiesWithCalcFields = new List<Tuple<HierarchyEntityDefinition, PropertyDefinition>>();

            // The filter receives the configPackId argument as passed, not the value just stored
            // on ServiceLocator.
            SQLCriteria ec = SQLCriteria.For<EntityDefinition>();
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof (EntityDefinition), ec, null, null, configPackId);
            ec.AddOrder("EntityName");

            // The join on the entity table means a property row is kept only when both its entity
            // and the property itself pass the config pack filter. DISTINCT removes duplicate rows
            // the join could produce, and the ordering is by entity name, then property name.
            SQLCriteria pc = SQLCriteria.For<PropertyDefinition>("p");
            pc.IsDistinct = true;
            pc.Sql += "INNER JOIN CPM_EntityDefinition e ON e.Id = p.EntityDefinition";
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof (EntityDefinition), pc, "e", null, configPackId);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof (PropertyDefinition), pc, "p", null, configPackId);
            pc.AddOrder("p.EntityName");
            pc.AddOrder("p.PropertyName");

            IList<EntityDefinition> alwaysStaticEntities = ServiceLocator.DirectSQLManager.List<EntityDefinition>(ec);

            IList<PropertyDefinition> realProperties = ServiceLocator.DirectSQLManager.List<PropertyDefinition>(pc);

            // Both queries have already run, so the old entities are cleared only after the new
            // rows are loaded.
            _entities.Clear();

            foreach (EntityDefinition entity in alwaysStaticEntities)
            {
                // Add entities which come directly from the database
                // We can add children and parents later
                HierarchyEntityDefinition def = new HierarchyEntityDefinition(entity);

                // Any entity validation error stops the whole load, and entities added before it
                // stay in _entities.
                ValidationErrors errors = ValidateEntityDefinition(def.Entity);
                if (errors.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Entity failed validation", errors);
                }
                _entities.Add(def);
            }

            // Static entities are added before properties are processed, so the name lookups below
            // can find them as well.
            AddStaticEntityDefinitions();

            List<PropertyDefinition> triggerResults = new List<PropertyDefinition>();

            for (int i = 0; i < realProperties.Count; i++)
            {
                // Add the property
                _properties.Add(realProperties[i]);

                HierarchyEntityDefinition entity = _entities.Find(e => e.EntityName == realProperties[i].EntityName);

                // Properties abort only on critical errors, unlike entities, which abort on any
                // validation error.
                ValidationErrors propErrors = ValidatePropertyDefinition(realProperties[i]);
                if (propErrors.HasCriticalErrors)
                {
                    // Critical validation errors - don't look at the Property
                    throw new HBValidationFailedException("Property failed validation, Property Id : " + realProperties[i].Id, propErrors);
                }

                // A Decimal with no DecimalPlaces gets 0.
                if (realProperties[i].Type == DataType.Decimal)
                {
                    // Set default deicmal places
                    if (realProperties[i].DecimalPlaces == null)
                    {
                        realProperties[i].DecimalPlaces = 0;
                    }
                }

                // Calculated fields are only recorded here and are processed after the loop, once
                // every property and depth join is attached.
                if (realProperties[i].HasActiveCalculatedField)
                {
                    // Has calculated properties, must store reference in HierarchyEntityDefinition for SQL query
                    propertiesWithCalcFields.Add(new Tuple<HierarchyEntityDefinition, PropertyDefinition>(entity, realProperties[i]));
                }

                // For collections, NHibernateType names the child entity. If no entity has that
                // name, the property is not attached to its owning entity and stays only in
                // _properties.
                if (realProperties[i].IsCollection)
                {
                    // Collection/Array
                    HierarchyEntityDefinition parent = _entities.Find(m => m.EntityName == realProperties[i].NHibernateType);
                    if (parent != null)
                    {
                        entity._childrenEntities.Add(parent);
                        entity._childrenProperties.Add(realProperties[i]);
                    }
                }
                else if (realProperties[i].IsParent && realProperties[i].Type != DataType.None)
                {
                    // Parent
                    HierarchyEntityDefinition parent = _entities.Find(m => m.EntityName == realProperties[i].NHibernateType);
                    // An entity may have only one parent property, so a second parent row throws.
                    if (entity.ParentProperty != null)
                    {
                        // Don't allow parent to be set twice
                        throw new Exception("Error trying to set parent : " + realProperties[i].EntityName + " on entity " + entity.EntityName + ". Parent already set to : " + entity.ParentProperty.EntityName);
                    }

                    entity._parentEntity = parent;
                    entity._parentProperty = realProperties[i];
                    // The parent property is marked as a key column before it is added to the
                    // entity's properties.
                    realProperties[i].IsKeyColumn = true; // Hack set the parent to be a key column - fixes SQL
                    entity._properties.Add(realProperties[i]);
                }
                else if (realProperties[i].IsReference && realProperties[i].Type != DataType.None)
                {
                    // Reference
                    HierarchyEntityDefinition reference = _entities.Find(m => m.EntityName == realProperties[i].NHibernateType);
                    // An entity may hold only one reference to each target type. For example, two
                    // reference properties whose NHibernateType names the same entity make the
                    // second one throw.
                    if (entity.ReferenceProperties.Any(prop => prop.NHibernateType == realProperties[i].NHibernateType))
                    {
                        throw new Exception("Error trying to set reference : " + realProperties[i].NHibernateType + " on entity " + entity.EntityName + ". Reference already added");
                    }

                    entity._referenceEntities.Add(reference);
                    entity._referenceProperties.Add(realProperties[i]);
                    entity._properties.Add(realProperties[i]);
                }
                else
                {
                    // Normal - add to entity properties
                    entity._properties.Add(realProperties[i]);
                }

                // Trigger results are handled after the loop, because ProcessTriggerSetField looks
                // up their source properties in _properties, which is complete only then.
                if (realProperties[i].IsTriggerResult)
                {
                    // Trigger results - note - trigger results will be NHibernateType = SQL
                    // None of the other Boolean Flags can be set for this property
                    triggerResults.Add(realProperties[i]);
                }
            }

            triggerResults.ForEach(p => ProcessTriggerSetField(p, triggerPropertyDefinitions));

            // Iterate through the complete list of properties and process all or many depth joins
            IEnumerable<HierarchyEntityDefinition> stores = _entities.Where(e => e.Entity.IsDepthJoinTarget);
            // Every entity with a depth-join property becomes a child of every depth-join target
            // store. For example, 2 stores and 3 join properties give each store 3 more children,
            // and give each table both stores as depth parents.
            IEnumerable<PropertyDefinition> joins = _properties.Where(p => p.IsDepthJoin);

            List<HierarchyEntityDefinition> tables = new List<HierarchyEntityDefinition>();
            foreach (PropertyDefinition property in joins)
            {
                // One entry is added per depth-join property, so an entity with two such
                // properties appears twice.
                tables.Add(_entities.FirstOrDefault(e => e.EntityName == property.EntityName));
            }

            foreach (HierarchyEntityDefinition store in stores)
            {
                store._childrenEntities.AddRange(tables);
            }
            foreach (HierarchyEntityDefinition table in tables)
            {
                table._depthParentEntities.AddRange(stores);
                // Only the first depth-join property of each table is used as its depth parent
                // property.
                table._depthParentProperty = table.Properties.FirstOrDefault(p => p.IsDepthJoin);
            }

            foreach (Tuple<HierarchyEntityDefinition, PropertyDefinition> tuple in propertiesWithCalcFields)
            {
                // Calculated-field parameters are resolved now that every entity has its
                // properties, parents, references and depth links.
                this.ProcessCalculatedFieldParameters(tuple.Item1, tuple.Item2);
            }

            // Add editable items
            AddStaticPropertyDefinitions();

            foreach (HierarchyEntityDefinition hentity in _entities)
            {
                // System fields are added only to entities that are not views.
                if (!hentity.Entity.IsView)
                {
                    // Add Entity Status and Created by - only for entities that exist in the CPM model
                    AddSystemFields(hentity);
                }
            }

            // Clear caches
            _routesCache.Clear();
            // Both route caches are cleared because routes built before this load can point at the
            // old entity relations.
            _routesStatic.Clear();
        }

        /// <summary>
        /// Rebuilds the TriggerPropertyDefinitions entries for one trigger result property. The
        /// first entry links the trigger's value property, and up to four more link the filter
        /// properties that are set, each paired with the trigger id and the result property. The
        /// matching properties are taken from _properties by entity and property name, so the
        /// stored entries use this model's instances. FirstOrDefault gives null when no loaded
        /// property has that name.
        /// </summary>
        private void ProcessTriggerSetField(PropertyDefinition property, Dictionary<IPropertyDefinition, Tuple<IPropertyDefinition, Guid, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition>> triggerPropertyDefinitions = null)
        {
            // Old entries for this property are removed first, so calling this again for the same
            // property does not add duplicates.
            TriggerPropertyDefinitions.RemoveAll(t => t.Item3.Equals(property));
            if (property.IsTriggerResult)
            {
                // upate TriggerSet
                if (triggerPropertyDefinitions == null)
                {
                    // When no map is passed in, a fresh one is fetched from the TriggerSet
                    // manager.
                    triggerPropertyDefinitions = ServiceLocator.CPM.TriggerSet.GetTriggerPropertyDefinitions();
                }
                // A trigger result with no trigger set entry gets no new entries, but its old ones
                // are still removed.
                if (triggerPropertyDefinitions.ContainsKey(property))
                {
                    IPropertyDefinition triggerValueProperty = triggerPropertyDefinitions[property].Item1;
                    Guid triggerId = triggerPropertyDefinitions[property].Item2;
                    var primaryProperty = _properties.FirstOrDefault(vp => vp.EntityName == triggerValueProperty.EntityName && vp.PropertyName == triggerValueProperty.PropertyName);
                    TriggerPropertyDefinitions.Add(Tuple.Create(primaryProperty, triggerId, property));

                    var triggerPrimaryFilter = triggerPropertyDefinitions[property].Item3;
                    // A filter counts as absent when it is null, has no property name, or has the
                    // name "NotSet".
                    if (triggerPrimaryFilter != null && triggerPrimaryFilter.PropertyName != null && triggerPrimaryFilter.PropertyName != "NotSet")
                    {
                        var primaryFilterProperty = _properties.FirstOrDefault(vp => vp.EntityName == triggerPrimaryFilter.EntityName && vp.PropertyName == triggerPrimaryFilter.PropertyName);
                        TriggerPropertyDefinitions.Add(Tuple.Create(primaryFilterProperty, triggerId, property));
                    }

                    var triggerSecondaryFilter = triggerPropertyDefinitions[property].Item4;
                    // The secondary filter follows the same rule as the primary one.
                    if (triggerSecondaryFilter != null && triggerSecondaryFilter.PropertyName != null && triggerSecondaryFilter.PropertyName != "NotSet")
                    {
                        var secondaryFilterProperty = _properties.FirstOrDefault(vp => vp.EntityName == triggerSecondaryFilter.EntityName && vp.PropertyName == triggerSecondaryFilter.PropertyName);

                        TriggerPropertyDefinitions.Add(Tuple.Create(secondaryFilterProperty, triggerId, property));
                    }

                    var triggerTertiaryFilter = triggerPropertyDefinitions[property].Item5;
                    // The tertiary filter follows the same rule.
                    if (triggerTertiaryFilter != null && triggerTertiaryFilter.PropertyName != null && triggerTertiaryFilter.PropertyName != "NotSet")
                    {
                        var tertiaryFilterProperty = _properties.FirstOrDefault(vp => vp.EntityName == triggerTertiaryFilter.EntityName && vp.PropertyName == triggerTertiaryFilter.PropertyName);

                        TriggerPropertyDefinitions.Add(Tuple.Create(tertiaryFilterProperty, triggerId, property));
                    }

                    var triggerUnitFilter = triggerPropertyDefinitions[property].Item6;
                    // The unit filter follows the same rule, and each filter adds its own entry
                    // with the same trigger id.
                    if (triggerUnitFilter != null && triggerUnitFilter.PropertyName != null && triggerUnitFilter.PropertyName != "NotSet")
                    {
                        var unitFilterProperty = _properties.FirstOrDefault(vp => vp.EntityName == triggerUnitFilter.EntityName && vp.PropertyName == triggerUnitFilter.PropertyName);

                        TriggerPropertyDefinitions.Add(Tuple.Create(unitFilterProperty, triggerId, property));
                    }
                }
            }
        }
    }
}
