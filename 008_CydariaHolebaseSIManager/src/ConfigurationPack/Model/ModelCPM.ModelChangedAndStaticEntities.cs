/*
 * Keeps calculated-field dependency lists current, reacts to model edits, removes database objects
 * for deleted columns and entities, adds the Location geometry properties and registers built-in
 * classes as static entities. ProcessCalculatedFieldParameters rebuilds, for one calculated
 * property, the (calculated property, needed property) pairs. It writes each pair to both the
 * manager-wide CalculatedFieldParameters list and the owning entity's list, and adds join
 * properties when a referenced property lives on another entity. ModelChanged always clears the
 * routes cache, but outside a bulk import (or when forced) it also flags the current project for
 * rebuild and customisation, invalidates the service cache and clears NHibernateMapped. The
 * removal helpers drop indexed views first, then the database object, then the snapshot copy, and
 * finally the persistence layer's mapped entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Project;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Reporting.Graphing;
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.Documents;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    public partial class ModelCPM : IDisposable
    {
        /// <summary>
        /// Whenever a new calculated field is added or an existing one is modified any pre-existing one's need to be checked
        /// to see if they depend on the field that was changed.
        /// </summary>
        /// <param name="entity">The Entity that contains the calculated field being processed</param>
        /// <param name="calculatedProperty">The Calculated field property definition property that is being processed</param>
        private void ProcessCalculatedFieldParameters(HierarchyEntityDefinition entity, PropertyDefinition calculatedProperty)
        {
            //Check we have a calculated field
            CalculatedFieldParameters.RemoveAll(t => t.Item1.Equals(calculatedProperty));
            // Both lists lose this property's old pairs before any early return, so an inactive or
            // deleted field ends with no dependencies and a re-processed field gets no duplicates.
            entity.CalculatedFieldParameters.RemoveAll(t => t.Item1.Equals(calculatedProperty));
            // An inactive field keeps the empty dependency lists left by the removals above.
            if (!calculatedProperty.IsCalculatedFieldActive)
                return;

            // A field marked for deletion is cleared like an inactive one and gets no new pairs.
            if (calculatedProperty.sysAction == SysAction.delete)
            {
                return;
            }

            // Only ModelCPMException is caught, including the one thrown when no reference
            // property links two entities; it deactivates the field instead of propagating, while
            // other exception types still escape to the caller.
            try
            {
                // Each returned item pairs an entity name (Item1) with a property name (Item2)
                // referenced in the expression.
                var props = ServiceLocator.Manager.Model.ExtractPropertiesFromExpression(calculatedProperty.EntityName, calculatedProperty.Expression);

                foreach (var prop in props)
                {
                    var entityName = prop.Item1;
                    var propertyName = prop.Item2;
                    
                    // Entity and property names match case-insensitively, and an Integer property
                    // also matches when its name after RemoveIdPrefixFromPropertyName equals the
                    // referenced name; the first match in _properties wins.
                    var inScopeProperty = _properties.FirstOrDefault(sp => string.Equals(sp.EntityName, entityName, StringComparison.OrdinalIgnoreCase)
                                                                    && (string.Equals(sp.PropertyName, propertyName, StringComparison.OrdinalIgnoreCase)
                                                                        || (sp.Type == DataType.Integer && string.Equals(RemoveIdPrefixFromPropertyName(sp.PropertyName), propertyName, StringComparison.OrdinalIgnoreCase))
                                                                       )
                                                                        
                                                                       );
                    // A reference with no matching property is skipped silently rather than
                    // treated as invalid.
                    if (inScopeProperty == null)
                        continue;
                    // A property on the same entity needs no join, so only the property itself is
                    // added below; otherwise the joins come first.
                    if (inScopeProperty.EntityName != calculatedProperty.EntityName)
                    {
                        //Walk through the model to find how this calculated field and the property it depends on are related.
                        var relationships = WalkModelv2(calculatedProperty, inScopeProperty);
                        // Every relationship returned by WalkModelv2 adds its own join properties,
                        // so two returned relationships add the joins of both.
                        foreach (var relationship in relationships)
                        {
                            switch (relationship.Type)
                            {
                                // The join property and the depth range come from opposite ends:
                                // if Source has no depth join property, the join comes from
                                // Destination and the top and base depths from Source; otherwise
                                // the join comes from Source and the depths from Destination.
                                case ModelRelationshipType.Depth:
                                    var depthJoinProp = GetDepthJoinProperty(relationship.Source);
                                    PropertyDefinition topDepth, baseDepth;
                                    if (depthJoinProp == null)
                                    {
                                        depthJoinProp = GetDepthJoinProperty(relationship.Destination);
                                        topDepth = GetTopDepthProperty(relationship.Source);
                                        baseDepth = GetBaseDepthProperty(relationship.Source);
                                    }
                                    else
                                    {
                                        depthJoinProp = GetDepthJoinProperty(relationship.Source);
                                        topDepth = GetTopDepthProperty(relationship.Destination);
                                        baseDepth = GetBaseDepthProperty(relationship.Destination);
                                    }
                                    //A depth relationship, which requires three entries to serialize the relationship - the mapping properties from each entity, and the schedule that - used to associate together.
                                    entity.CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, depthJoinProp));
                                    // Each of the three pairs goes into both lists, in the order
                                    // join, top depth, base depth.
                                    CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, depthJoinProp));

                                    entity.CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, topDepth));
                                    CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, topDepth));

                                    entity.CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, baseDepth));
                                    CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, baseDepth));
                                    break;
                                case ModelRelationshipType.ParentChild:
                                    // The source's parent property is kept only when it exists and
                                    // its NHibernateType names the destination entity; otherwise
                                    // the destination's parent property is used, so either
                                    // direction of the relationship is handled.
                                    var parentProp = GetParentPropertyForEntity(relationship.Source);
                                    if (parentProp == null || parentProp.NHibernateType != relationship.Destination.EntityName)
                                    {
                                        parentProp = GetParentPropertyForEntity(relationship.Destination);
                                    }
                                    //A parent relationship, which requires one property - the reference to the parent object.
                                    entity.CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, parentProp));
                                    CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, parentProp));
                                    break;
                                case ModelRelationshipType.Reference:
                                    // First looks for a reference on Source pointing at
                                    // Destination, then for one on Destination pointing back at
                                    // Source.
                                    var refProp = GetReferencePropertiesForEntity(relationship.Source).FirstOrDefault(p=>p.NHibernateType == relationship.Destination.EntityName);
                                    if (refProp == null)
                                    {
                                        refProp = GetReferencePropertiesForEntity(relationship.Destination).FirstOrDefault(p=>p.NHibernateType == relationship.Source.EntityName);
                                    }
                                    if (refProp == null)
                                    {
                                        // This exception is caught below, which turns the
                                        // calculated field off instead of failing the whole
                                        // operation.
                                        throw new ModelCPMException(ModelCPMException.ErrorType.PropertyNotFound, "Could not find reference property for relationship : " + relationship.ToString());
                                    }
                                    //A reference relationship, which requires one property - the reference to the other object.
                                    entity.CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, refProp));
                                    CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, refProp));
                                    break;
                            }
                        }
                    }
                    //The property it depends on - add it in.
                    entity.CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, inScopeProperty));
                    // For a cross-entity reference both lists therefore hold the join properties
                    // followed by the referenced property itself.
                    CalculatedFieldParameters.Add(new Tuple<PropertyDefinition, PropertyDefinition>(calculatedProperty, inScopeProperty));
                }
            }
            catch (ModelCPMException mex)
            {
                // With the field deactivated, a later call clears its pairs and returns right
                // after the active check.
                calculatedProperty.IsCalculatedFieldActive = false;
                // Disables invalid expressions
                Common.Logging.Log.Error(calculatedProperty.ToString() + "has an invalid calculated expression, disabling", mex);
            }
        }

        /// <summary>
        /// Passing force true runs the full update even while BulkImport is set.
        /// </summary>
        public void ModelChanged(bool force = false)
        {
            // The routes cache is cleared on every call, including during a bulk import, because
            // the model it was built from has changed.
            _routesCache.Clear();

            // During a bulk import, the project flags and cache invalidation are skipped unless
            // force is set.
            if (!BulkImport || force)
            {
                if (ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    // The project record is written only if at least one of the two flags was not
                    // already set.
                    bool update = false;
                    // CurrentProjectID is read with .Value only after HasCurrentProject has
                    // confirmed there is a project.
                    var project = ServiceLocator.Manager.Project.GetProject(ServiceLocator.Manager.Project.CurrentProjectID.Value);
                    if (!ServiceLocator.Manager.Project.DatabaseRebuildRequired)
                    {
                        project["RequiresDbRebuild"] = true;
                        update = true;
                    }
                    if (!ServiceLocator.Manager.Project.HasCustomisation)
                    {
                        project["IsCustomised"] = true;
                        update = true;
                    }
                    if (update)
                    {
                        // After the database update, the same two values are copied onto
                        // CurrentProject so the in-memory project matches what was written, and
                        // the service cache then handles the customisation.
                        ServiceLocator.DirectSQLManager.Update(project);

                        ServiceLocator.Manager.Project.CurrentProject["RequiresDbRebuild"] = project["RequiresDbRebuild"];
                        ServiceLocator.Manager.Project.CurrentProject["IsCustomised"] = project["IsCustomised"];
                        ServiceLocator.ServiceCache.HandleProjectCustomisation();
                    }
                }
                // This is set whether or not a current project exists.
                ServiceLocator.CurrentConfigPackIsCustomised = true;
                
                ServiceLocator.ServiceCache.InvalidateDatabase();
                // Clearing NHibernateMapped marks the mapping as out of date after the model
                // change.
                NHibernateMapped = false;
            }
        }

        private void ResizeColumn(PropertyDefinition property)
        {
            // Indexed views over the property are dropped before the column itself is changed.
            ServiceLocator.CPM.Grid.DeleteIndexedViews(property);
            //ServiceLocator.Manager.Snapshot.ResizeProperty uses GetMappedPropertyInternal to lookup mappedProperty, needs to look something up in _propertyAlternativeKeys array.
            // Removing column from DB will remove from prop alt array, resulting in exception from directsqlmanager code for
            // GetTableNameForProperty not being able to find table name.
            ServiceLocator.DirectSQLManager.ResizeColumn(property);
            ServiceLocator.Manager.Snapshot.ResizeColumn(property);
        }

        private void RemoveColumnFromDatabase(PropertyDefinition property)
        {
            // Same order as resizing: views, database column, snapshot; the property's Id is taken
            // out of the mapped properties only after the database and snapshot steps.
            ServiceLocator.CPM.Grid.DeleteIndexedViews(property);
            ServiceLocator.DirectSQLManager.RemoveColumnFromDatabase(property);
            ServiceLocator.Manager.Snapshot.RemoveColumnFromDatabase(property);
            ServiceLocator.Persistance.GetMappedProperties().Remove(property.Id);
        }

        private void RemoveEntityFromDatabase(EntityDefinition entity)
        {
            // Whole-entity counterpart of column removal: views, table, snapshot, then the
            // entity's Id leaves the mapped entities.
            ServiceLocator.CPM.Grid.DeleteIndexedViews(entity);
            ServiceLocator.DirectSQLManager.RemoveTableFromDatabase(entity);
            ServiceLocator.Manager.Snapshot.RemoveEntityFromDatabase(entity);
            ServiceLocator.Persistance.GetMappedEntities().Remove(entity.Id);
        }

        private GridDefinition CreateGridForEntity(EntityDefinition entity)
        {
            // The grid takes the entity's title and project; it is only returned here, not added
            // to any collection.
            var grid = new GridDefinition(entity.Title, entity)
            {
                uui_Project = entity.uui_Project
            };
            return grid;
        }

        public void CreateGeometryFields()
        {
            // Nothing is created when there is no Location entity.
            var entity = GetEntity(ModelNames.Location.EntityName);
            if (entity != null)
            {
                // Each of the three geometry properties is created only if missing, so repeated
                // calls add nothing new; the fixed KeyId gives each one the same key wherever it
                // is created.
                var bingCentroid = GetProperty(entity, ModelNames.Location.BING_CENTROID);
                if (bingCentroid == null)
                {
                    bingCentroid = new PropertyDefinition(entity, ModelNames.Location.BING_CENTROID)
                    {
                        Description = "Location Bing Centroid",
                        Type = DataType.Geometry,
                        DisplayNameShort = "Location Bing Centroid",
                        DisplayType = DisplayType.Geometry,
                        IsSystemProperty = true,
                        KeyId = new Guid("443749B4-DA52-4E65-8B45-CBF7CD1F8663")
                    };
                    
                    // The config pack id is assigned before the property is added to the model.
                    ServiceLocator.CPM.Manager.SetConfigPackId(bingCentroid);
                    this.AddProperty(bingCentroid);
                }
                var centroid = GetProperty(entity, ModelNames.Location.CENTROID);
                if (centroid == null)
                {
                    centroid = new PropertyDefinition(entity, ModelNames.Location.CENTROID)
                    {
                        Description = "Location Centroid",
                        Type = DataType.Geometry,
                        DisplayNameShort = "Location Centroid",
                        DisplayType = DisplayType.Geometry,
                        IsSystemProperty = true,
                        KeyId = new Guid("1721274A-4E13-4C63-841E-0A5C43BAA3C3")
                    };
                    
                    // Same pattern as the centroid above: config pack id first, then AddProperty.
                    ServiceLocator.CPM.Manager.SetConfigPackId(centroid);
                    this.AddProperty(centroid);
                }
                var latlongCentroid = GetProperty(entity, ModelNames.Location.LONG_LAT_CENTROID);
                if (latlongCentroid == null)
                {
                    latlongCentroid = new PropertyDefinition(entity, ModelNames.Location.LONG_LAT_CENTROID)
                    {
                        Description = "Location LatLong Centroid",
                        Type = DataType.Geometry,
                        DisplayNameShort = "Location LatLong Centroid",
                        DisplayType = DisplayType.Geometry,
                        IsSystemProperty = true,
                        KeyId = new Guid("332937E9-F63F-423B-B726-03E49906D581")
                    };
                    
                    // Third and last geometry property, again added only when absent.
                    ServiceLocator.CPM.Manager.SetConfigPackId(latlongCentroid);
                    this.AddProperty(latlongCentroid);
                }
            }
        }

        /// <summary>
        ///     Adds in the static entities - used to store data that does not get configured in Holebase SI.
        /// </summary>
        private void AddStaticEntityDefinitions()
        {
            //Documents properties are set in a static manner; much of this is required for correct dynamic functioning of Holebase-SI
            //This is because we can no longer rely on the entity metadata being loaded from the database.
            AddStaticClassToMapping(typeof(DocumentMetaData), "SYS");
            // Each static class is registered with a table prefix of either SYS or CPM.
            AddStaticClassToMapping(typeof(ConfigPack), "CPM");
            AddStaticClassToMapping(typeof(MapCoordinateSystem), "CPM");
            AddStaticClassToMapping(typeof(AuthGroup), "SYS");
            AddStaticClassToMapping(typeof(AuthUserGroup), "SYS");
            // No prefix is passed here, so this entity's TablePrefix stays null.
            AddStaticClassToMapping(typeof(Cydaria.HolebaseSI.Model.Project.ViewProjectUser));
            AddStaticClassToMapping(typeof(GraphSeriesStyleDefinition), "CPM");
            AddStaticClassToMapping(typeof(Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup.PickListSetDefinition), "CPM");

            // AuthGroup was registered just above, so this lookup by its type name finds it.
            // Create, delete and edit are all gated by the manage-security-groups role.
            var entity = _entities.Find(m => m.EntityName == typeof(AuthGroup).Name);
            entity.Entity.uui_CanCreateRole = AuthRoleConstants.CAN_MANAGE_SECURITY_GROUPS.Id;
            entity.Entity.uui_CanDeleteRole = AuthRoleConstants.CAN_MANAGE_SECURITY_GROUPS.Id;
            entity.Entity.uui_CanEditRole = AuthRoleConstants.CAN_MANAGE_SECURITY_GROUPS.Id;

            // This entity may be absent from _entities, so it is null-checked before being marked
            // as a system view.
            var metaDataEntity = _entities.Find(x => x.EntityName == typeof(Manager.Persistance.ModelNames.LinkedDocumentsMetadata).Name);
            if (metaDataEntity != null)
            {
                metaDataEntity.Entity.IsSystemView = true;
            }

        }

        private void AddStaticClassToMapping(Type t, string tablePrefix = null)
        {
            // The entity is named by the type's short Name and keeps its Namespace separately;
            // IsStatic marks it as not configured in the pack.
            var entityDef = new EntityDefinition(t.Name);
            entityDef.IsStatic = true;
            entityDef.NameSpace = t.Namespace;
            entityDef.TablePrefix = tablePrefix;
            // The config pack id is set on the definition before it is wrapped and appended to
            // _entities.
            ServiceLocator.CPM.Manager.SetConfigPackId(entityDef);
            var hierarchyEntity = new HierarchyEntityDefinition(entityDef);
            _entities.Add(hierarchyEntity);
        }
    }
}
