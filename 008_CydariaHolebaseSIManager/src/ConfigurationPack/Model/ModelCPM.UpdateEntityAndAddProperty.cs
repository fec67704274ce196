using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Manager.Import;
using System.Linq.Expressions;
using Cydaria.HolebaseSI.Manager.Common;
using System.Collections.Concurrent;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    public partial class ModelCPM : IDisposable
    {
        /// <summary>
        /// This method is to be called internally by the ModelManager and it gets used in a couple of other methods, so it
        /// is worth separating out to ensure no duplicate code and less chance of buggy updating when new columns are added
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="parent"></param>
        public void UpdateEntity(EntityDefinition entity, EntityDefinition parent)
        {
            // Looked up before UpdateEntity(entity) replaces the cached definition, so the parent
            // seen here is the one held before the update.
            var originalHierarchyEntity = _entities.Find(e => e.Entity.Id == entity.Id);
            var hasParentChanged = false;
            // A missing original parent counts as a change, so the collection is re-added whenever
            // a parent is supplied.
            if (parent != null && (originalHierarchyEntity.ParentEntity == null || originalHierarchyEntity.ParentEntity.EntityName != parent.EntityName))
                hasParentChanged = true;

            UpdateEntity(entity);
            // The parent collection, grid columns and mapping parent keys are rebuilt only when a
            // parent is given and it differs by name from the current one.
            if (hasParentChanged && parent != null)
            {
                ServiceLocator.CPM.Model.AddCollection(parent, entity);
                ServiceLocator.CPM.Grid.RemoveInvalidColumns(entity);
                ServiceLocator.CPM.XMLMapping.RebuildParentKeyFieldsOnAllMappings(entity);
            }
        }
        public void UpdateEntity(EntityDefinition entity)
        {
            var HandleName = 1;
            var hasEntityNameChanged = false;
            ServiceLocator.GlobalLogger.LogDebug("Starting AddEntity");

            var errors = ValidateUpdateEntity(entity);
            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Unable to update entity as failed validation.", errors);

            ServiceLocator.GlobalLogger.LogDebug("Starting update entity : " + entity.EntityName);

            var originalHierarchyEntity = _entities.Find(e => e.Entity.Id == entity.Id);
            // Only one entity may be a depth join target, so any existing depth join is cleared
            // before this entity takes the role.
            if (entity.IsDepthJoinTarget)
            {
                //If we updated the entity to become a depth join target (whether or not that means the original entity
                //was a depth join target, we need to see if any other entities are currently set as depth join target
                //as they must be mutually exclusive
                var depthJoinProperty = GetDepthJoinProperty(entity);
                if (depthJoinProperty != null)
                {
                    //update the other entity so it is not a depth join field
                    depthJoinProperty.IsDepthJoin = false;
                    UpdateProperty(depthJoinProperty);
                    RemoveDepthJoin(originalHierarchyEntity);
                }
            }


            if (HandleName != 0)
            {
                // The entity is persisted and the model refreshed before the rename checks below,
                // so the comparisons run against the stored state.
                ServiceLocator.Persistance.Update(entity);
                ModelChanged(force: false);
                //this call, though innefficient (it causes a read of the database) allows us to check if relevant
                //properties have been updated on the entity, such as title change which means we must recreate the
                //grids and forms and renames entities in tree structure
            }

            // The not-found check comes after the persist above, so a missing hierarchy entry
            // still leaves the entity saved.
            if (originalHierarchyEntity == null)
                throw new ModelCPMException(ModelCPMException.ErrorType.EntityNotFound,
                 "Could not find entity id : " + entity.Id + ", " + entity.EntityName + " to update");

            var originalEntity = originalHierarchyEntity.Entity.Clone();

            if (originalHierarchyEntity.EntityName != entity.EntityName)
            {
                hasEntityNameChanged = true;
                // Every property copy held in the hierarchy must carry the new entity name before
                // the table is rebuilt, because the columns are re-added from these copies.
                originalHierarchyEntity.IdPropertyDefinition.EntityName = entity.EntityName;
                for (var iProperty = 0; iProperty < originalHierarchyEntity.Properties.Length; iProperty++)
                {
                    originalHierarchyEntity.Properties[iProperty].EntityName = entity.EntityName;
                    // System properties are renamed in memory only; just the non-system ones are
                    // written back through persistence.
                    if (!originalHierarchyEntity.Properties[iProperty].IsSystemProperty)
                        ServiceLocator.Persistance.Update(originalHierarchyEntity.Properties[iProperty]);
                }

                if (originalHierarchyEntity.ParentProperty != null)
                {
                    originalHierarchyEntity.ParentProperty.EntityName = entity.EntityName;
                    ServiceLocator.Persistance.Update(originalHierarchyEntity.ParentProperty);
                }
                //Then the parent. If the table has no children properties, then this code will not work
                if (originalHierarchyEntity.ParentEntity != null)
                {
                    // The child property is matched on the old name, so this lookup has to run
                    // before any in-memory name on the parent side changes.
                    var childProperty = originalHierarchyEntity.ParentEntity._childrenProperties.Find(p => p.NHibernateType == originalHierarchyEntity.EntityName);
                    if (childProperty != null)
                    {
                        childProperty.NHibernateType = entity.EntityName;
                        childProperty.PropertyName = entity.EntityName;
                        ServiceLocator.Persistance.Update(childProperty);
                    }
                }

                // The table under the old name is dropped here and recreated under the new name
                // further down, so column data is not carried across by this method.
                RemoveEntityFromDatabase(originalHierarchyEntity.Entity);

                //This must be done BEFORE the model is changed in place, otherwise we could miss finding the 
                //entity we are deleting from the mapping
                ServiceLocator.CPM.XMLMapping.DeleteGroupFromAllMappings(originalHierarchyEntity.Entity);

                ServiceLocator.CPM.PickList.HandleRenamedEntity(originalHierarchyEntity.Entity, entity);

                ServiceLocator.CPM.QuickList.HandleRenamedEntity(originalHierarchyEntity.Entity, entity);
            }

            // Add/Remove Depth Targets.
            if (originalEntity.IsDepthJoinTarget && !entity.IsDepthJoinTarget)
            {
                RemoveEntityAsDepthTarget(originalHierarchyEntity);
            }

            if (!originalEntity.IsDepthJoinTarget && entity.IsDepthJoinTarget)
            {
                AddEntityAsDepthTarget(originalHierarchyEntity);
            }

            // The cached entity is replaced only after the rename and depth-target branches above
            // have read the old name and flags from it; originalEntity keeps the earlier values
            // for the comparisons that follow.
            originalHierarchyEntity._entity = entity.Clone();
            // Grids and the tree are renamed when either the name or the title changes; the
            // title-only updates further down run only when the title differs.
            if (originalEntity.EntityName != entity.EntityName || originalEntity.Title != entity.Title)
            {
                //rename/update everything which could have this entity name (or title)
                ServiceLocator.CPM.Grid.RenameEntity(originalEntity, entity);
                ServiceLocator.CPM.Tree.ChangeEntityName(originalEntity.EntityName, entity.EntityName);
                //for timebeing title rename everywhere
                //csv mapping
                if (originalEntity.Title != entity.Title)
                {
                    foreach (var csvMapping in ServiceLocator.CPM.XMLMapping.GetMappingsForType(ImportManager.ImportSourceCSV.XMLType, true))
                    {
                        ServiceLocator.CPM.XMLMapping.Populate(csvMapping, false);
                        //renaming on in the groups for csv mappings
                        var oldGroupName = ServiceLocator.CPM.XMLMapping.GetSourceGroup(csvMapping, entity);
                        if (!string.IsNullOrWhiteSpace(oldGroupName))
                        {
                            ServiceLocator.CPM.XMLMapping.UpdateGroup(csvMapping, oldGroupName,
                                entity.Title, entity);
                        }
                    }
                }

                if (originalEntity.Title != entity.Title)
                {
                    //update form & grid definitions
                    foreach (var gridDefinition in ServiceLocator.CPM.Grid.Load(entity))
                    {
                        // Only grids and forms whose name still equals the old title are renamed;
                        // ones given a custom name keep it.
                        if (gridDefinition.Name == originalEntity.Title)
                        {
                            gridDefinition.Name = entity.Title;
                            ServiceLocator.CPM.Grid.Update(gridDefinition);
                        }
                    }

                    foreach (var formDefinition in ServiceLocator.CPM.Form.Load(entity))
                    {
                        if (formDefinition.Name == originalEntity.Title)
                        {
                            formDefinition.Name = entity.Title;
                            ServiceLocator.CPM.Form.UpdateForm(formDefinition);
                        }
                    }

                    //update tree.
                    var treeNodeDef = ServiceLocator.CPM.Tree.GetTreeNodeForEntity(entity);
                    // The tree node is written back only when its title or grid name actually
                    // changed.
                    var update = false;
                    if (treeNodeDef != null)
                    {
                        if (treeNodeDef.NodeDef.Title == originalEntity.Title)
                        {
                            treeNodeDef.NodeDef.Title = entity.Title;
                            update = true;
                        }

                        if (treeNodeDef.NodeDef.GridDefinitionName == originalEntity.Title)
                        {
                            treeNodeDef.NodeDef.GridDefinitionName = entity.Title;
                            update = true;
                        }

                        if (update)
                        {
                            ServiceLocator.Persistance.Update(treeNodeDef.NodeDef);
                        }
                    }
                }


                //While we shouldnt ever use Properties on EntityDefinition (as the model cpm is now available for this)
                //In this limited case we'll considere updating the properties on the db for this entity definition.
                // If we do at the back we must ensure the Properties get cleaned after a refresh, and definitly not
                // lazy loaded.

                if (hasEntityNameChanged)
                {
                    // The table is created under the new name first, then the parent link column,
                    // then the remaining property columns, so each column has a table to go into.
                    ServiceLocator.DirectSQLManager.AddTableToDatabase(entity);
                    //add in the property, which adds in the relationship field to the parent table
                    if (originalHierarchyEntity.ParentProperty != null)
                    {
                        ServiceLocator.DirectSQLManager.AddColumnToDatabase(originalHierarchyEntity.ParentProperty);
                    }
                    // Add all other properties
                    foreach (var property in originalHierarchyEntity.Properties)
                    {
                        ServiceLocator.DirectSQLManager.AddColumnToDatabase(property);
                    }
                }

                ServiceLocator.GlobalLogger.LogInfo("updated entity : " + entity.EntityName);
            }
        }

        private void AddEntityAsDepthTarget(HierarchyEntityDefinition originalHierarchyEntity)
        {
            var depthEntities = ServiceLocator.CPM.Model.GetDepthJoinEntities();
            foreach (var depthEntity in depthEntities)
            {
                var depthHierarchyEntity = GetHierarchy(depthEntity);
                // The link is kept both ways: the depth entity lists this one as a depth parent,
                // and this one lists the depth entity as a child.
                depthHierarchyEntity._depthParentEntities.Add(originalHierarchyEntity);
                originalHierarchyEntity._childrenEntities.Add(depthHierarchyEntity);
            }
        }

        private void RemoveEntityAsDepthTarget(HierarchyEntityDefinition originalHierarchyEntity)
        {
            var depthEntities = ServiceLocator.CPM.Model.GetDepthJoinEntities();
            foreach (var depthEntity in depthEntities)
            {
                // Depth columns are removed from the grids before the hierarchy links are dropped.
                ServiceLocator.CPM.Grid.RemoveDepthColumns(depthEntity, originalHierarchyEntity.Entity);

                // Links are removed by entity name, so every entry with a matching name goes,
                // including duplicates.
                GetHierarchy(depthEntity)._depthParentEntities.RemoveAll(e => e.EntityName == originalHierarchyEntity.EntityName);
                originalHierarchyEntity._childrenEntities.RemoveAll(e => e.EntityName == depthEntity.EntityName);
                originalHierarchyEntity._childrenProperties.RemoveAll(p => p.NHibernateType == depthEntity.EntityName);
            }
        }

        /// <summary>
        /// Adds a property to the model.
        /// </summary>
        /// <param name="property">The property to be added</param>
        public void AddProperty(PropertyDefinition property)
        {
            ValidationErrors ve = null;
            // A null error list makes validation failures throw instead of being collected.
            AddProperty(property, ref ve);
        }

        public void AddProperty(PropertyDefinition property, ref ValidationErrors validationErrors, List<Guid> recalculateProjectIdList = null)
        {
            var handleName = true;
            var handleValidation = true;

            //This same check is made a few times over for read/write compatability
            var entity = ServiceLocator.CPM.Model.GetEntity(property.EntityName);
            // Entity-typed and pick-list properties always carry the id prefix (as UpdateProperty
            // gives a pick list) and all other types never do, whichever form the caller supplied.
            if (property != null && (property.Type == DataType.Dynamic || property.Type == DataType.PickList))
            {
                property.PropertyName = AddIdPrefixToPropertyName(property.PropertyName);
            }
            if (property != null && property.Type != DataType.Dynamic && property.Type != DataType.PickList)
            {
                property.PropertyName = RemoveIdPrefixFromPropertyName(property.PropertyName);
            }

            var errors = ValidateAddProperty(property);
            if (errors.HasValidationErrors)
            {
                // With no error list the failure throws; with one, the errors are appended and the
                // add is skipped.
                if (validationErrors == null)
                {
                    throw new HBValidationFailedException("Unable to add property (" + property + ") as property failed validation.", errors);
                }
                validationErrors.AddRange(errors);
                handleValidation = false;
            }

            if (handleValidation)
            {
                ServiceLocator.GlobalLogger.LogDebug("Add property : " + property.PropertyName);

                var hierarchyEntity = _entities.Find(m => m.EntityName == property.EntityName);
                if (hierarchyEntity == null)
                {
                    throw new ModelCPMException(ModelCPMException.ErrorType.EntityNotFound,
                        "Could not find entity : " + property.EntityName + ", while adding property : " + property.PropertyName);
                }

                if (string.IsNullOrWhiteSpace(property.DisplayNameShort))
                {
                    property.DisplayNameShort = RemoveIdPrefixFromPropertyName(property.PropertyName);
                }

                if (property.IsDepthJoin)
                {
                    AddDepthJoin(hierarchyEntity);
                }

                if (handleName)
                {
                    // Views get no database column, but the property is still saved and added to
                    // the model.
                    if (!hierarchyEntity.Entity.IsView && !hierarchyEntity.Entity.IsSystemView)
                    {
                        ServiceLocator.DirectSQLManager.AddColumnToDatabase(property);
                    }
                    ServiceLocator.Persistance.Save(property);
                    ModelChanged(force: false);
                }

                // Separate clones go to the flat list and the hierarchy, so later changes to the
                // caller's object reach neither.
                _properties.Add(property.Clone());
                hierarchyEntity._properties.Add(property.Clone());

                if (!property.IsSystemProperty)
                {
                    //add the new entity to the grid defintion
                    //Load all grids
                    //If they are already in our cache, get them from there instead
                    //They get put in the cache when the model is bulk imported
                    if (property.DisplayType != DisplayType.DataEntry)
                    {
                        IList<GridDefinition> gridDefinitions = null;
                        // Grid definitions are cached per entity only during bulk import, so
                        // repeated adds for one entity reuse the loaded grids.
                        if (_gridDefinitionCache.ContainsKey(entity.Id))
                        {
                            gridDefinitions = _gridDefinitionCache[entity.Id];
                        }
                        else
                        {
                            gridDefinitions = ServiceLocator.CPM.Grid.Load(entity);
                            if (_bulkImport)
                            {
                                _gridDefinitionCache.Add(entity.Id, gridDefinitions);
                            }
                        }

                        foreach (var gridDef in gridDefinitions)
                        {
                            //Don't add upvalue or calc values fields on data entry grids
                            if (!gridDef.IsDataEntryGrid)
                            {
                                // A column already present for this entity and property is not
                                // added again, so repeating the call does not duplicate columns.
                                if (gridDef.GridColumnDefinitions.FirstOrDefault(c => c.PropertyName == property.PropertyName && c.EntityName == property.EntityName) == null)
                                {
                                    var newColumnDef = new GridColumnDefinition(ServiceLocator.Manager.Model.GetPropertyDefinitionMetadata(property))
                                    {
                                        Availability = GridColumnMode.ViewAndEdit,
                                        Visibility = GridColumnMode.ViewAndEdit,
                                        Index = property.Order
                                    };
                                    newColumnDef.uui_Project = hierarchyEntity.Entity.uui_Project;
                                    newColumnDef.Header = property.DisplayNameShort;
                                    newColumnDef.uui_GridDefinition = gridDef.Id;

                                    if (property.DisplayType == DisplayType.None)
                                    {
                                        newColumnDef.Availability = GridColumnMode.None;
                                        newColumnDef.Visibility = GridColumnMode.None;
                                    }
                                    //fields are new so reset config pack id, as we are going to add them in as we process the gridCol
                                    //and create one master config pack, rather than now assigning to each property and then adding as well
                                    //so we double process..
                                    ServiceLocator.CPM.Manager.SetConfigPackId(newColumnDef);

                                    // Columns on the Project entity cannot be grouped.
                                    if (hierarchyEntity.EntityName == "Project")
                                    {
                                        newColumnDef.IsGroupable = false;
                                    }

                                    // During bulk import the column only joins the in-memory grid,
                                    // which has to be saved as a whole afterwards; otherwise it is
                                    // added at once.
                                    if (BulkImport)
                                    {
                                        //Add straight away to collection if we are bulk loading, as we are going to resave the entire grid to the db at the back of the
                                        //load
                                        gridDef.GridColumnDefinitions.Add(newColumnDef);
                                    }
                                    else
                                    {
                                        ServiceLocator.CPM.Grid.AddColumn(gridDef, newColumnDef);
                                    }
                                }
                                ServiceLocator.GlobalLogger.LogDebug("Added new property : " + property.PropertyName + " on entity : " + property.EntityName);
                            }
                        }
                    }

                    // Do the same for Forms
                    IList<FormDefinition> formDefinitions = null;
                    // Forms use the same per-entity cache as grids, filled only during bulk
                    // import.
                    if (_formDefinitionCache.ContainsKey(entity.Id))
                    {
                        formDefinitions = _formDefinitionCache[entity.Id];
                    }
                    else
                    {
                        formDefinitions = ServiceLocator.CPM.Form.Load(entity);
                        if (_bulkImport)
                        {
                            _formDefinitionCache.Add(entity.Id, formDefinitions);
                        }
                    }

                    foreach (var formDef in formDefinitions)
                    {
                        // Forms skip fields that already exist, the same way grids do.
                        if (formDef.FormFieldDefinitions.FirstOrDefault(c => c.PropertyName == property.PropertyName && c.EntityName == property.EntityName) == null)
                        {
                            var newFieldDef = new FormFieldDefinition(ServiceLocator.Manager.Model.GetPropertyDefinitionMetadata(property))
                            {
                                Availability = GridColumnMode.ViewAndEdit,
                                Visibility = GridColumnMode.ViewAndEdit,
                                Index = property.Order
                            };
                            newFieldDef.uui_Project = hierarchyEntity.Entity.uui_Project;
                            newFieldDef.Header = property.DisplayNameShort;
                            //all fields are in this section at the back end - the front end can organise fields into sections
                            //so while functionality to do this is present, it is left to the front end to decide how to use it.
                            newFieldDef.SectionName = "Details";
                            newFieldDef.IsReadonly = false;
                            newFieldDef.uui_FormDefinition = formDef.Id;
                            ServiceLocator.CPM.Manager.SetConfigPackId(newFieldDef);
                            ServiceLocator.CPM.Form.AddField(formDef, newFieldDef);
                        }
                        ServiceLocator.GlobalLogger.LogDebug("Added new property : " + property.PropertyName + " on entity : " + property.EntityName);
                    }
                }

                if (handleValidation)
                {
                    //we've added in an extra property - but we may need to recalculate some values if we're calculating things
                    if (property.HasActiveCalculatedField)
                    {
                        ProcessCalculatedFieldParameters(hierarchyEntity, property);
                        // Recalculation is skipped during bulk import when there are no projects;
                        // otherwise all data for the property is recalculated, limited by the
                        // project list if one is given.
                        if (!_bulkImport || this._projectsCount != 0)
                        {
                            if (ServiceLocator.RequiresReset())
                                ServiceLocator.Reset();
                            var recalcResult = ServiceLocator.Manager.Model.RecalculateAllData(property, recalculateProjectIdList);

                            //Add the messages to our error list if we want them.
                            if (recalcResult.HasValidationErrors && validationErrors != null)
                            {
                                validationErrors.AddRange(recalcResult, ValidationStatus.Failed);
                                handleValidation = false;
                            }
                        }
                    }

                    ProcessTriggerSetField(property, null);

                    //Reset the database provider in case of trigger changes - this does the trigger bulk setting
                    if (property.IsTriggerResult && ServiceLocator.Manager.Project.HasCurrentProject)
                    {
                        if (ServiceLocator.RequiresReset())
                            ServiceLocator.Reset();
                    }
                }
            }
        }

        public void UpdateProperty(PropertyDefinition property)
        {
            ValidationErrors ve = null;
            UpdateProperty(property, ref ve);
        }
    }
}
