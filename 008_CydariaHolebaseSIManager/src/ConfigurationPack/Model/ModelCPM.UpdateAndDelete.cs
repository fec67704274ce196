using System;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Security;
using System.Linq;
using System.Collections.Generic;
using System.Configuration;
using NCalc;
using DataType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DataType;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    /// <summary>
    /// Configuration Package Model Manager
    /// </summary>
    public partial class ModelCPM : IDisposable
    {

        #region Property Methods

        /// <summary>
        /// Applies an edited field definition and brings everything built on the old one into step:
        /// the in-memory entity and property lists, the stored row, the database column, grids,
        /// forms, quick lists, pick lists, import mappings, triggers and calculated values.
        /// Validation failures go into validationErrors when one is passed, and throw when it is
        /// null. A failed recalculation adds warnings and does not throw.
        /// </summary>
        public void UpdateProperty(PropertyDefinition property, ref ValidationErrors validationErrors, List<Guid> recalculateProjectIdList = null)
        {
            // Always true here, so every branch guarded by it runs.
            bool addColumnToDatabase = true;
            bool valid = true;

            //if property is a PickList Add the ID_ Prefix to the propertyName
            if (property != null && property.Type == DataType.PickList)
            {
                // Pick list fields are stored under an ID_ prefixed name, so the prefix is added
                // or stripped before validation and before the name is compared with the stored
                // original.
                property.PropertyName = AddIdPrefixToPropertyName(property.PropertyName);
            }

            //if property is not a PickList Remove the ID_ Prefix to the propertyName
            if (property != null && property.Type != DataType.PickList)
            {
                property.PropertyName = RemoveIdPrefixFromPropertyName(property.PropertyName);
            }

            //validate that we are allowed to save the property - throw if not
            var updatePropertyValidationErrors = ValidateUpdateProperty(property);
            // When validation fails and errors can be collected, nothing after this changes; the
            // method just returns with valid set to false.
            if (updatePropertyValidationErrors.HasValidationErrors)
            {
                //if the original validationErrors is null then throw as someone not looking for validations 
                //so haven't catered for this case
                if (validationErrors == null)
                {
                    throw new HBValidationFailedException("Unable to update property as property failed validation.", updatePropertyValidationErrors);
                }

                validationErrors.AddRange(updatePropertyValidationErrors);
                valid = false;
            }

            if (valid)
            {
                EntityDefinition entityDef = IOC.ServiceLocator.CPM.Model.GetEntity(property.EntityName);

                IOC.ServiceLocator.GlobalLogger.LogDebug("update property : " + property.PropertyName);

                //Get the HierarchyEntityDefinition
                var entity = _entities.Find(m => m.EntityName == property.EntityName);
                if (entity == null)
                {
                    throw new ModelCPMException(ModelCPMException.ErrorType.EntityNotFound, "Could not find entity : " + property.EntityName +
                        ", while adding property : " + property.PropertyName);
                }

                // The match is on Id, not on name, so a rename can still find the stored
                // definition.
                var originalProperty = entity.Properties.FirstOrDefault(p => p.Id == property.Id);
                if (originalProperty == null)
                {
                    throw new ModelCPMException(ModelCPMException.ErrorType.PropertyNotFound,
                        "Count not find property : " + property.PropertyName + " for entity : " + property.EntityName + " for update");
                }

                //Set the name back to the db version - this is required so we can locate
                //originals in all the config stuff in CSV file
                originalProperty = originalProperty.Clone();

                if (valid)
                {
                    // Depth join changes run before the property lists are rebuilt, and they act
                    // on the entity as it stands at this point.
                    if (originalProperty.IsDepthJoin && !property.IsDepthJoin)
                    {
                        RemoveDepthJoin(entity);
                    }

                    if (!originalProperty.IsDepthJoin && property.IsDepthJoin)
                    {
                        AddDepthJoin(entity);
                    }

                    //Need to update the entity itself as this is what can be queried - if the name changes
                    //or the project id is changed and the home type of this property is changed
                    entity._properties.RemoveAll(p => p.PropertyName == originalProperty.PropertyName);

                    //Do the same in the entire list
                    _properties.RemoveAll(p => p.EntityName == originalProperty.EntityName && p.PropertyName == originalProperty.PropertyName);

                    //If the name has changed or the type has changed we will need to remove the column
                    if (originalProperty.PropertyName != property.PropertyName ||
                        originalProperty.Type != property.Type)
                    {
                        // A rename or a type change drops the old column. AddColumnToDatabase
                        // further down then creates the column under the new name or type, so data
                        // in the old column does not move to the new one.
                        if (addColumnToDatabase)
                        {
                            RemoveColumnFromDatabase(originalProperty);
                        }
                    }
                    else if (originalProperty.DecimalPlaces < property.DecimalPlaces ||
                        originalProperty.Length < property.Length)
                    {
                        // A resize is only checked when decimal places or length have grown. When
                        // they shrink the column is left as it is and no data is cut.
                        int precision;
                        int scale;
                        IOC.ServiceLocator.DirectSQLManager.GetDecimalDatabaseColumnSize(property, out precision, out scale);

                        // precision is compared with DecimalPlaces and scale with Length, as
                        // returned for this property. The column is only resized when the existing
                        // one is smaller than the new settings.
                        if (precision < property.DecimalPlaces ||
                            scale < property.Length)
                        {
                            //If the scale or precision is greater than the existing
                            //we need to add the column here to make sure it is sized correctly
                            if (addColumnToDatabase)
                            {
                                ResizeColumn(property);
                            }
                        }
                    }

                    //Default DisplayNameShort to the name without ID.
                    if (string.IsNullOrWhiteSpace(property.DisplayNameShort))
                    {
                        // For example, a pick list field stored as ID_Colour gets the short name
                        // Colour.
                        property.DisplayNameShort = RemoveIdPrefixFromPropertyName(property.PropertyName);
                    }

                    if (addColumnToDatabase)
                    {
                        //Update the DB
                        IOC.ServiceLocator.Persistance.Update(property);
                        // Views have no physical table, so the stored definition is updated but no
                        // column is added.
                        if (!entity.Entity.IsView)
                        {
                            IOC.ServiceLocator.DirectSQLManager.AddColumnToDatabase(property);
                        }

                        ModelChanged(false);
                    }

                    // Clones go into each list so that later edits to the caller's object do not
                    // change the cached model.
                    entity._properties.Add(property.Clone());

                    //need to update the entire list of properties as well as the entity
                    _properties.Add(property.Clone());

                    //update all grid definitions that have this entityname and propertyName
                    foreach (var gridDef in IOC.ServiceLocator.CPM.Grid.Load(entityDef, false))
                    {
                        // Grid and form entries are looked up by the original name, because they
                        // still hold it until they are updated here.
                        var column = gridDef.GridColumnDefinitions.FirstOrDefault(c => c.PropertyName == originalProperty.PropertyName && c.EntityName == originalProperty.EntityName);
                        if (column != null)
                        {
                            // A Measure field is dropped from every grid instead of being updated.
                            // Forms keep it.
                            if (property.DisplayType == DisplayType.Measurement)
                            {
                                //Remove the column from grid definition
                                IOC.ServiceLocator.CPM.Grid.DeleteColumn(gridDef, column);
                            }
                            else
                            {
                                column.PropertyName = property.PropertyName;
                                column.Index = property.Order;
                                column.Header = property.DisplayNameShort;

                                // The active flag decides both availability and visibility
                                // together; an inactive field is hidden in every grid and form.
                                if (property.IsActive)
                                {
                                    column.Availability = GridColumnMode.ViewAndEdit;
                                    column.Visibility = GridColumnMode.ViewAndEdit;
                                }
                                else
                                {
                                    column.Availability = GridColumnMode.None;
                                    column.Visibility = GridColumnMode.None;
                                }

                                IOC.ServiceLocator.CPM.Grid.UpdateColumn(gridDef, column);
                            }
                        }
                    }

                    //update all form definitions that have this entityname and propertyName
                    foreach (var formDef in IOC.ServiceLocator.CPM.Form.Load(entityDef, false))
                    {
                        var column = formDef.FormFieldDefinitions.FirstOrDefault(c => c.PropertyName == originalProperty.PropertyName && c.EntityName == originalProperty.EntityName);
                        if (column != null)
                        {
                            column.PropertyName = property.PropertyName;
                            column.Index = property.Order;
                            column.Header = property.DisplayNameShort;

                            if (property.IsActive)
                            {
                                column.Availability = GridColumnMode.ViewAndEdit;
                                column.Visibility = GridColumnMode.ViewAndEdit;
                            }
                            else
                            {
                                column.Availability = GridColumnMode.None;
                                column.Visibility = GridColumnMode.None;
                            }

                            IOC.ServiceLocator.CPM.Form.UpdateField(formDef, column);
                        }
                    }

                    //if the display type is a quicklist and the property name has changed, update all quicklists that have this
                    if (originalProperty.DisplayType == DisplayType.QuickList && property.DisplayType == DisplayType.QuickList &&
                        originalProperty.PropertyName != property.PropertyName)
                    {
                        // Quick list entries are renamed only when the field is a quick list both
                        // before and after the edit. Changing away from a quick list is handled by
                        // the next block.
                        IOC.ServiceLocator.CPM.QuickList.HandleRenamedProperty(originalProperty, property);
                    }

                    //In the case where the original property was a quicklist but is different now, we need to check 
                    //and remove the quicklist definitions if this is the last one remaining
                    if (originalProperty.DisplayType == DisplayType.QuickList && property.DisplayType != DisplayType.QuickList)
                    {
                        // This looks up the original entity and name, because the quick list group
                        // is still registered under them.
                        var quicklistGroupDef = IOC.ServiceLocator.CPM.QuickList.GetQuicklistForProperty(originalProperty.EntityName, originalProperty.PropertyName);
                        if (quicklistGroupDef != null)
                        {
                            IOC.ServiceLocator.CPM.QuickList.CleanUpQuickListDefinitions(quicklistGroupDef);
                        }
                    }

                    //update the pick list
                    if (originalProperty.Type == DataType.PickList && property.Type == DataType.PickList)
                    {
                        if (originalProperty.PropertyName != property.PropertyName)
                        {
                            IOC.ServiceLocator.CPM.PickList.HandleRenamedProperty(originalProperty, property);
                        }
                    }

                    //if datatype has changed to something other than picklist, then remove the entry from the picklists.xml
                    if (originalProperty.Type == DataType.PickList && property.Type != DataType.PickList)
                    {
                        IOC.ServiceLocator.CPM.PickList.RemovePickListDefinitions(originalProperty);
                    }

                    //If there has been a change to any properties in CSV - update all the CSV
                    if (originalProperty.PropertyName != property.PropertyName || originalProperty.IsKeyColumn != property.IsKeyColumn)
                    {
                        // Import mappings are updated when the name or the key flag changes. When
                        // the field becomes a key on an entity with children, the key fields of
                        // every child are rebuilt so they pick up the new key.
                        IOC.ServiceLocator.CPM.XMLMapping.UpdatePropertyOnAllMappings(property, originalProperty);

                        //if this is a key column now, rebuild all the keys, as we will need to go pick up values from all child entities
                        if (property.IsKeyColumn && entity.ChildrenEntities.Count() > 0)
                        {
                            IOC.ServiceLocator.CPM.XMLMapping.RebuildKeyFieldsOnAllChildren(entity.Entity, null);
                        }
                    }

                    if (originalProperty.DisplayNameShort != property.DisplayNameShort)
                    {
                        // A change to the short name updates the CSV headers separately. The last
                        // argument tells the mapping whether the entity has child entities.
                        IOC.ServiceLocator.CPM.XMLMapping.UpdatePropertyOnCSV(property, originalProperty,
                            entity.ChildrenEntities.Count() > 0);
                    }

                    IOC.ServiceLocator.GlobalLogger.LogInfo("updated property : " + property.PropertyName + " on entity : " + property.EntityName);
                }

                if (valid)
                {
                    //Process trigger
                    ProcessTriggerSetField(property);

                    //re-process all calculated field parametres where these have changed - eg
                    //previously not a calculated field - now it is required for all child entities that use the field
                    //previousluy a calculated field - no longer is, therefore needs removing on all child entities that use the property
                    if (originalProperty.HasActiveCalculatedField || property.HasActiveCalculatedField)
                    {
                        // This runs when the field is calculated either before or after the edit,
                        // so parameters are added for a newly calculated field and removed for one
                        // that no longer is.
                        ProcessCalculatedFieldParameters(entity, property);
                    }

                    if (WillDataRequireReCalculation(originalProperty, property))
                    {
                        // The locator is reset first when it asks for one, so the recalculation
                        // works from the updated model.
                        if (IOC.ServiceLocator.RequiresReset())
                        {
                            IOC.ServiceLocator.Reset();
                        }

                        //now recalculate all the data for the project
                        var validationResults = IOC.ServiceLocator.Manager.Model.RecalculateAllData(property, recalculateProjectIdList);
                        if (validationResults.HasValidationErrors && validationErrors != null)
                        {
                            // Recalculation errors come back as warnings. With no collection
                            // passed they are dropped silently.
                            validationErrors.AddRange(validationResults, ValidationStatus.Warning);
                            valid = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This will clear any depth join properties that are active on an entity
        /// </summary>
        /// <param name="entity"></param>
        public void ClearDepthJoinPropertyForEntity(EntityDefinition entity)
        {
            // Goes through UpdateProperty, so removing the depth join also updates the stored row,
            // the grids, the forms and the mappings. The clone stops the cached definition from
            // changing before the update compares the two.
            var property = GetDepthJoinProperty(entity);

            if (property != null)
            {
                property = property.Clone();
                property.IsDepthJoin = false;

                UpdateProperty(property);
            }
        }

        /// <summary>
        /// This method will return Will Data Require Re Calculation, this is through the heirachy of all items.
        /// </summary>
        /// <param name="originalPropertyDef">The original property definition.</param>
        /// <param name="updatedPropertyDef">The updated property definition.</param>
        /// <returns>A Boolean true if all items will require recalculation.</returns>
        public bool WillDataRequireReCalculation(PropertyDefinition originalPropertyDef, PropertyDefinition updatedPropertyDef)
        {
            // Returns true when the updated field has an active calculation and one of these
            // holds: there was no original, the expression has changed, or the calculation has
            // just been switched on. Turning a calculation off never forces a recalculation.
            // updatedPropertyDef must not be null.
            if (originalPropertyDef == null && updatedPropertyDef.IsCalculatedFieldActive ||

                    (originalPropertyDef != null &&
                    updatedPropertyDef.IsCalculatedFieldActive &&
                        (originalPropertyDef.Expression != updatedPropertyDef.Expression
                        || (!originalPropertyDef.IsCalculatedFieldActive && updatedPropertyDef.IsCalculatedFieldActive)))
              )
            {

                return true;
            }

            return false;
        }

        #endregion Property Methods

        #region Entity Methods

        /// <summary>
        /// Removes an entity along with its mappings, its tree node, its fields, grids and forms,
        /// its depth join, the links to its parent, its stored row and its data. Setting force
        /// skips the validation and is also passed on to each field deletion.
        /// </summary>
        public void DeleteEntity(EntityDefinition entity, bool force = false)
        {
            if (!force)
            {
                //validate that we are allowed to delete the entity - throw if not
                var validationResults = ValidateDeleteEntity(entity);
                if (validationResults.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Unable to delete entity " + entity.EntityName + " as failed validation",
                        validationResults);
                }
            }

            //Delete the groups from csv first
            IOC.ServiceLocator.CPM.XMLMapping.DeleteGroupFromAllMappings(entity);

            //Remove the node itself.
            IOC.ServiceLocator.CPM.Tree.DeleteNodeForEntity(entity);

            // There is no null check, so the entity must already be loaded in _entities.
            var entityDef = _entities.Find(e => e.EntityName == entity.EntityName);

            //delete all the properties
            foreach (var property in entityDef.Properties)
            {
                if (!property.IsSystemProperty)
                {
                    // Relationship fields only have their stored row deleted. DeleteProperty would
                    // also try to remove a database column, grid columns and triggers for them.
                    if (property.IsParent || property.IsCollection || property.IsReference)
                    {
                        IOC.ServiceLocator.Persistance.Delete(property);
                    }
                    else
                    {
                        DeleteProperty(property, force);
                    }
                }
            }

            //Delete the grids
            if (entity.IsView)
            {
                ViewGridDefinition viewGridDefinition = null;
                IOC.ServiceLocator.CPM.Grid.Load(entity.EntityName, out viewGridDefinition);
                if (viewGridDefinition != null)
                {
                    IOC.ServiceLocator.CPM.Grid.Delete(viewGridDefinition);
                }
            }
            else
            {
                foreach (var gridDef in IOC.ServiceLocator.CPM.Grid.Load(entity, true))
                {
                    IOC.ServiceLocator.CPM.Grid.Delete(gridDef);
                }
            }

            //Delete the form definitions
            foreach (var formDef in IOC.ServiceLocator.CPM.Form.Load(entity, true))
            {
                IOC.ServiceLocator.CPM.Form.Delete(formDef);
            }

            //clear the exist depth join if this is one
            if (entity.IsDepthJoinTarget)
            {
                RemoveEntityAsDepthTarget(entityDef);
            }

            //delete the parent properties reference to us - if we have this
            if (entityDef.ParentEntity != null)
            {
                // The parent's child collection property is matched on NHibernateType equal to
                // this entity's name.
                var p = entityDef.ParentEntity._childrenProperties.Find(cp => cp.NHibernateType == entity.EntityName);
                if (p != null)
                {
                    IOC.ServiceLocator.Persistance.Delete(p);
                    entityDef.ParentEntity._childrenProperties.Remove(p);
                }

                var e = entityDef.ParentEntity._childrenEntities.Find(ce => ce.EntityName == entity.EntityName);

                if (e != null)
                {
                    entityDef.ParentEntity._childrenEntities.Remove(e);
                }
            }

            //Get rid of the parent property.
            if (entityDef.ParentProperty != null)
            {
                IOC.ServiceLocator.Persistance.Delete(entityDef.ParentProperty);
            }

            // The entity leaves the in-memory model before its stored row and its table are
            // removed.
            _entities.Remove(entityDef);

            //Finally remove the entity itself.
            IOC.ServiceLocator.Persistance.Delete(entity);

            //remove all the data from the database
            RemoveEntityFromDatabase(entity);

            ModelChanged(false);
        }

        #endregion Entity Methods

        #region AddProperty Methods
        /// <summary>
        /// Remove a property
        /// </summary>
        /// <param name="property"></param>
        public void DeleteProperty(PropertyDefinition property, bool force = false)
        {
            // Removes a field from the mappings, its pick list, the depth join, the cached lists,
            // the store, the grids, the forms and the database column, then refreshes triggers and
            // calculated parameters. The entity must be loaded, because it is not checked for
            // null.
            if (!force)
            {
                //validate that we are allowed to delete the property - throw if not
                var validationResults = ValidateDeleteProperty(property);
                if (validationResults.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Unable to delete property " + property.EntityName + 
                        " - " + property.PropertyName + " as failed validation",
                        validationResults);
                }
            }

            //Delete the field from csv first
            IOC.ServiceLocator.CPM.XMLMapping.DeleteFieldFromAllMappings(property);

            //Get the HierarchyEntityDefinition
            var entity = _entities.Find(e => e.EntityName == property.EntityName);

            //Delete the PickList definitions

            if (property.Type == DataType.PickList)
            {
                // Grids and forms are loaded before the field is removed from the model, so the
                // definitions that still hold it can be found and cleaned.
                IOC.ServiceLocator.CPM.PickList.RemovePickListDefinitions(property);
            }

            //clear the depth join
            if (property.IsDepthJoin)
            {
                RemoveDepthJoin(entity);
            }

            //Get the grid definitions
            var gridDefinitions = IOC.ServiceLocator.CPM.Grid.Load(entity.Entity, true);

            //get the form definitions
            var formDefinitions = IOC.ServiceLocator.CPM.Form.Load(entity.Entity, true);

            //Delete the property
            entity._properties.Remove(property);
            // _properties is filtered by Id alone, because the entity name is not unique to one
            // entity.
            _properties.RemoveAll(p => p.Id == property.Id);// removed check on entityname as is not unique to entities - just remove anyway as id is single point anyway
            IOC.ServiceLocator.Persistance.Delete(property);

            //Remove the columns from the grid
            foreach (var gridDef in gridDefinitions)
            {
                IOC.ServiceLocator.CPM.Grid.DeleteColumn(gridDef, property);
            }

            //Remove the column from all the forms
            foreach (var formDef in formDefinitions)
            {
                IOC.ServiceLocator.CPM.Form.DeleteField(formDef, property);
            }

            if (!entity.Entity.IsView)
            {
                RemoveColumnFromDatabase(property);
            }

            //Process trigger
            ProcessTriggerSetField(property);

            //re-process all calculated field parametres - to remove this one
            if (property.HasActiveCalculatedField)
            {
                // The calculated parameters are reprocessed with the deleted field, so that child
                // entities using it lose the parameter.
                ProcessCalculatedFieldParameters(entity, property);
            }

            ModelChanged(false);
        }
        #endregion AddProperty Methods

        #region Support Methods

        /// <summary>
        /// provide the table name based upon the extension table column system
        /// </summary>
        /// <param name="property"></param>
        /// <returns>db table name</returns>
        public string GetTableNameForProperty(PropertyDefinition property)
        {
            // Returns the entity's own table when the field belongs to the same config pack as a
            // custom entity, or when the field is not custom. Otherwise it builds an extension
            // table name. For entity Sample and a guid with hyphens, the result has the form
            // EXT_Sample_ followed by the guid with each hyphen turned into an underscore.
            EntityDefinition entity = GetEntity(property.EntityName);

            //check if the property is only used in this cpm
            if (entity.IsCustom && entity.uui_ConfigPack == property.uui_ConfigPack)
            {
                return entity.TableName;
            }

            //otherwise derive from the extension table method
            //an extension table method won't be needed if the property was created by a call or project as the original table will
            //cater for this - it is only really in the case of where cpm 1 has some change cpm 2 has then had an update and now 
            //cpm 1 is being uninstalled and this now is the only cpm with the change
            if (property.IsCustom)
            {
                Guid extensionTableGuid = GetExtensionTableGuid(property);
                return "EXT_" + property.EntityName + "_" + extensionTableGuid.ToString().Replace("-", "_");
            }
            else
            {
                return entity.TableName;
            }
        }

        /// <summary>
        /// Uses the project id when only a project is set, and the config pack id when only a
        /// config pack is set. When both or neither are set it returns Guid.Empty.
        /// </summary>
        public Guid GetExtensionTableGuid(PropertyDefinition property)
        {
            Guid extensionTableGuid = new Guid();
            //Create a guid on the project (Combine with config in 1.3.2 which requires the schema to be retained in 
            //the package - rather than the rows in core tables) - this isn't important though as it won't be mutable

            //The reason for this is that the CPM can be updated or there could be a CPM change for another call item,
            //this will set up a new set of columns that is not in theparent project.

            //If there is a project then use this for the id for the extension
            if (property.uui_ConfigPack == null && property.uui_Project != null)
            {
                extensionTableGuid = (Guid)property.uui_Project;
            }
            //If there is no project our CPM then project expression wouldn't have been executed at 
            //configuration package import time so we set this based on the existsnce of only a CPM id
            else if (property.uui_ConfigPack != null && property.uui_Project == null)
            {
                extensionTableGuid = (Guid)property.uui_ConfigPack;
            }

            return extensionTableGuid;
        }

        /// <summary>
        /// The link entity holds both collections. The top side uses the defaults. The bottom side
        /// is added as an optional persisted reference.
        /// </summary>
        public void AddManyToMany(EntityDefinition bottom, EntityDefinition link, EntityDefinition top)
        {
            //Collections are made on the LINK entity as it is the placeholder for many:many

            // top <1---M- link -M---1> bottom

            AddCollection(top, link);
            AddCollection(bottom, link, true, true, ReferenceFieldSetting.Optional);
        }

        public void AddCollection(EntityDefinition one, EntityDefinition many)
        {
            // A plain collection, not a reference, and always persisted.
            AddCollection(one, many, false, true);
        }

        /// <summary>
        /// Add a reference (on a target entity) which points to the reference entity
        /// </summary>
        /// <param name="targetEntity"></param>
        /// <param name="reference"></param>
        /// <param name="persist"></param>
        public void AddRefernce(EntityDefinition targetEntity, EntityDefinition reference, ReferenceFieldSetting referenceSettings = ReferenceFieldSetting.Optional,
            bool persist = true)
        {
            //References are respresented by collections with IsReference set to TRUE (cascade is also saved off but not used)

            AddCollection(reference, targetEntity, true, persist, referenceSettings);
        }

        #endregion Support Methods
    }
}
