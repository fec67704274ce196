/*
 * Validates proposed changes to the configuration model's properties and entities, and adds new
 * entities to the database and to the in-memory model. Each validator collects problems in a
 * ValidationErrors collection and returns it, and later checks often run only while no errors
 * exist yet. The validators compare the incoming definitions with the stored ones in _entities and
 * ask ServiceLocator services about stored data, saved searches, uniqueness and field lengths.
 * AddEntity validates first, then writes the table and configuration record to the database, and
 * only then adds a hierarchy node for the entity to _entities. AddEntityWithGrid wraps this by
 * validating a generated grid before the entity is added and saving the grid afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Security;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HoleBASESI.CoreResources;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Model;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    public partial class ModelCPM : IDisposable
    {
        #region ValidateUpdateEntity

        /// <summary>
        /// Validate whether an Property can be updated
        /// </summary>
        /// <param name="property">Property to update</param>
        /// <returns>ValidationErrors</returns>
        public ValidationErrors ValidateUpdateProperty(PropertyDefinition property)
        {
            // The result starts from the basic definition check, and every later check appends to
            // the same collection, so a definition failure here also suppresses the entity-level
            // block below.
            var errors = ValidatePropertyDefinition(property);

            // This edit-permission check runs even when the definition check failed, and a failure
            // here also skips the entity-level checks because they need an error-free collection.
            if (!ServiceLocator.CPM.Manager.CanEdit(property))
                errors.Add(new ValidationError("Cannot edit header from current location"));

            // Collection, parent and reference properties skip the duplicate, stored-data, key and
            // depth checks entirely; only the field length check at the end can still apply to
            // them.
            if (!errors.HasValidationErrors && !property.IsCollection && !property.IsParent && !property.IsReference)
            {
                // Finds the stored entity that owns the property by name; Find returns null when
                // no entity has that name, which is reported as an error.
                HierarchyEntityDefinition entDef = _entities.Find(m => m.EntityName == property.EntityName);
                if (entDef == null)
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.EntityName,
                                                   string.Format(ValidationMessages.CPM.ModelResources.PropertyCoundNotFindEntity, property.PropertyName, property.EntityName)));
                }
                else
                {
                    // Names are compared after RemoveIdPrefixFromPropertyName, so two properties
                    // that differ only by that prefix count as duplicates; excluding the same Id
                    // stops the property from matching its own stored copy.
                    var strippedPropertyName = RemoveIdPrefixFromPropertyName(property.PropertyName);
                    var samePropNameOthers = entDef._properties.FindAll(p => RemoveIdPrefixFromPropertyName(p.PropertyName) == strippedPropertyName && p.Id != property.Id);
                    // The short display name must also be unique among the entity's other
                    // properties.
                    var sameDescrOthers = entDef._properties.FindAll(p => p.DisplayNameShort == property.DisplayNameShort && p.Id != property.Id);

                    if (samePropNameOthers.Count > 0)
                        errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.PropertyName,
                            string.Format(ValidationMessages.CPM.ModelResources.PropertyDuplicateProperty, property.PropertyName, property.EntityName)));

                    if (sameDescrOthers.Count > 0)
                        errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.PropertyName,
                            string.Format(ValidationMessages.CPM.ModelResources.PropertyDuplicateShortDescription, property.DisplayNameShort, property.EntityName)));

                    // propertyDefinition is the stored version; the checks below compare it with
                    // the incoming property to detect what is being changed.
                    PropertyDefinition propertyDefinition = entDef.Properties.FirstOrDefault(p => p.Id == property.Id);

                    if (propertyDefinition == null)
                        errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.PropertyName, string.Format(ValidationMessages.CPM.ModelResources.PropertyUnableToFindPropertyToUpdate, property.PropertyName, entDef.EntityName)));

                    if (propertyDefinition != null)
                    {
                        //Validate can change properties but they cannot hold values....
                        if (ServiceLocator.Manager.Model.DoesPropertyContainData(propertyDefinition))
                        {
                            // Once the property holds data, its type and its name are frozen;
                            // other attributes may still change, subject to the checks that
                            // follow.
                            if (propertyDefinition.Type != property.Type)
                            {
                                errors.Add(ValidationMessages.CPM.ModelResources.DataType,
                                           ValidationMessages.CPM.ModelResources.PropertyChangeDataTypeWhenContainsData);
                            }
                            if (propertyDefinition.PropertyName != property.PropertyName)
                            {
                                errors.Add(ValidationMessages.CPM.ModelResources.PropertyName,
                                           ValidationMessages.CPM.ModelResources.PropertyChangeNameWhenContainsData);
                            }
                        }

                        // When the entity has child entities, the key flag cannot be switched
                        // either on or off.
                        if (entDef.ChildrenEntities.Count() > 0)
                        {
                            if (property.IsKeyColumn != propertyDefinition.IsKeyColumn)
                            {
                                errors.Add(new ValidationError(
                                               ValidationMessages.CPM.ModelResources.PropertyCannotChangeKeyWhenGroupHasParents));
                            }
                        }

                        // Decimal places may grow but not shrink: stored 3 and new 2 adds an
                        // error, while new 4 passes.
                        if (propertyDefinition.DecimalPlaces > property.DecimalPlaces)
                        {
                            errors.Add(new ValidationError(
                                           ValidationMessages.CPM.ModelResources.PropertyCannotReduceDecimalPlaces));
                        }

                        // Length shrinkage is only checked when the type stays the same, so a type
                        // change skips this comparison.
                        if (propertyDefinition.Type == property.Type)
                        {
                            if (propertyDefinition.Length > property.Length)
                            {
                                errors.Add(
                                    new ValidationError(
                                        ValidationMessages.CPM.ModelResources.PropertyCanotReduceLengthOfDatabaseField));
                            }
                        }

                        //Need to validate Key Column changes....
                        if (propertyDefinition.IsKeyColumn && entDef.ChildrenEntities.Count() > 0)
                        {
                            // A key column of an entity with children cannot change its name or
                            // its short display name.
                            if (propertyDefinition.PropertyName != property.PropertyName || propertyDefinition.DisplayNameShort != property.DisplayNameShort)
                            {
                                errors.Add(
                                    new ValidationError(
                                        ValidationMessages.CPM.ModelResources.PropertyCannotRenameKeyWhenGroupHasChildren));
                            }
                        }

                        //Validate Saved Search
                        if ((propertyDefinition.Type != property.Type) || propertyDefinition.PropertyName != property.PropertyName)
                        {
                            // Saved searches are scanned only when the type or name changes; each
                            // search that uses the stored entity and property name adds its own
                            // error, so a property used in three searches yields three errors.
                            foreach (SearchDefinition search in ServiceLocator.Manager.SavedSearch.Load())
                            {
                                var usedProps = ServiceLocator.Manager.SavedSearch.ExtractUsedProperties(search);
                                if (usedProps.Count(p => p.EntityName == propertyDefinition.EntityName && p.PropertyName == propertyDefinition.PropertyName) > 0)
                                {
                                    errors.Add(
                                        new ValidationError(
                                            "Property is used with in saved search : " + search.Name));
                                }
                            }
                        }

                        // Removing the depth flag is refused when the incoming property is a depth
                        // link, or when the entity is a depth link target and the property is
                        // marked as top or base depth.
                        if (propertyDefinition.IsDepth && !property.IsDepth)              
                        {
                            if (property.IsDepthJoin)
                            {
                                errors.Add(
                                    new ValidationError(
                                        "Cannot remove depth flag as header is used as a depth link"));
                            }

                            if (entDef.Entity.IsDepthJoinTarget)
                            {
                                if (property.IsTopDepth || property.IsBaseDepth)
                                {
                                    errors.Add(
                                        new ValidationError(
                                            "Cannot remove depth flag as header is used as a depth link target"));
                                }
                            }
                        }
                    }

                    // The uniqueness check runs only when the owning entity was found.
                    errors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(property));
                }


                // A field may not share its name with any group returned by GetChildrenForEntity
                // with true, nor with the parent group checked below.
                if (GetChildrenForEntity(entDef, true).Count(e => e.EntityName == property.PropertyName) > 0)
                {
                    errors.Add(new ValidationError(string.Format(ValidationMessages.CPM.ModelResources.FieldWithSameNameAsChildGroup, property.PropertyName)));
                }

                var other = GetParentForEntity(entDef);
                if (other != null && other.EntityName == property.PropertyName)
                {
                    errors.Add(new ValidationError(string.Format(ValidationMessages.CPM.ModelResources.FieldSameNameAsParentGroup, property.PropertyName)));
                }
            }

            // Field length validation by the persistence layer runs only when every earlier check
            // passed.
            if (!errors.HasValidationErrors)
            {
                errors.AddRange(ServiceLocator.Persistance.ValidateFieldLengths(property));
            }

            return errors;
        }

        /// <summary>
        /// Checks whether entity many can be added as a collection under entity one; unlike the
        /// property validators, the result starts empty and each side's definition errors are
        /// reduced to one summary message.
        /// </summary>
        public ValidationErrors ValidateAddCollection(EntityDefinition one, EntityDefinition many, bool AddAsReference, ReferenceFieldSetting referenceSettings)
        {
            var errors = new ValidationErrors();
            // Both definitions are validated separately; their detailed errors are not copied into
            // the result.
            var parentErrors = ValidateEntityDefinition(one);
            var childErrors = ValidateEntityDefinition(many);

            if (parentErrors.HasValidationErrors)
            {
                var message = ValidationMessages.CPM.ModelResources.ParentEntityIsNotValid;
                // With both entities present, the message gets " : A while referencing :B"
                // appended for parent A and child B; a null parent appends ", it is null"; a
                // present parent with a null child appends nothing.
                if (one != null)
                {
                    if (many != null)
                        message += " : " + one.EntityName + " while referencing :" + many.EntityName;
                }
                else
                {
                    message += ", it is null";
                }
                errors.Add(ValidationMessages.CPM.ModelResources.Parent, message);
            }

            if (childErrors.HasValidationErrors)
            {
                var message = ValidationMessages.CPM.ModelResources.ChildEntityIsNotValid;
                // Mirrors the parent message: both present appends the child and parent names, and
                // a null child appends ", it is null".
                if (many != null)
                {
                    if (one != null)
                        message += " : " + many.EntityName + " while been referenced by : " + one.EntityName;
                }
                else
                {
                    message += ", it is null";
                }
                errors.Add(ValidationMessages.CPM.ModelResources.Child, message);
            }

            if (!errors.HasValidationErrors)
            {
                // An Optional reference allows a child that already holds data; any other setting
                // rejects a child with stored data.
                if (referenceSettings != ReferenceFieldSetting.Optional)
                {
                    if (ServiceLocator.Manager.Model.DoesEntityContainData(many))
                    {
                        errors.Add(ValidationMessages.CPM.ModelResources.Child,
                                   ValidationMessages.CPM.ModelResources.ChildEntityContainsData);
                    }
                }
                // Key and uniqueness checks run only when the stored-data check added nothing.
                if (!errors.HasValidationErrors)
                {
                    // Key properties of the parent's whole tree, fetched with false, are compared
                    // by name with the child's keys; each collision adds an error naming the
                    // parent-side entity that owns the clashing key.
                    IEnumerable<PropertyDefinition> parentProps = GetKeyPropertiesForTree(one, false);
                    foreach (PropertyDefinition childKeyProp in GetKeyPropertiesForEntity(many))
                    {
                        PropertyDefinition parentProp =
                            parentProps.FirstOrDefault(p => p.PropertyName == childKeyProp.PropertyName);
                        if (parentProp != null)
                        {
                            errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.PropertyName,
                                string.Format(ValidationMessages.CPM.ModelResources.PropertyKeyFieldMustBeUniqueAccrossAllParents,
                                childKeyProp.PropertyName, parentProp.EntityName)));
                        }
                    }
                    errors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(one));
                    errors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(many));
                }
                // A plain field on the parent, that is one that is not parent, reference or
                // collection, may not have the same name as the child group.
                if (GetPropertiesForEntity(one).Count(p => p.PropertyName == many.EntityName && !p.IsParent && !p.IsReference && !p.IsCollection) > 0)
                {
                    errors.Add(new ValidationError(string.Format(ValidationMessages.CPM.ModelResources.ChildGroupWithSameNameAsParentField, many.EntityName)));
                }

                if (AddAsReference)
                {
                    IEnumerable<PropertyDefinition> existing = GetReferencePropertiesForEntity(many);

                    // The child may hold only one reference property to a given parent, identified
                    // by its NHibernateType matching the parent's entity name.
                    if (existing.Any(p => p.NHibernateType == one.EntityName))
                    {
                        PropertyDefinition res = existing.First(p => p.NHibernateType == one.EntityName);
                        errors.Add(new ValidationError("Cannot add a reference from " + many.Title + " to " + one.Title +
                                                       ", as " + many.Title + " already has a reference to : " + res.NHibernateType));
                    }

                }
            }
            return errors;
        }

        /// <summary>
        /// Checks whether a property can be deleted; stored-data, key, core-field and depth checks
        /// run only if the definition is valid, and the saved-search scan only if all of those
        /// pass.
        /// </summary>
        public ValidationErrors ValidateDeleteProperty(PropertyDefinition property)
        {
            var errors = ValidatePropertyDefinition(property);

            if (!errors.HasValidationErrors)
            {
                // Stored data blocks deletion unless the property has an active calculated field.
                if (!property.HasActiveCalculatedField && ServiceLocator.Manager.Model.DoesPropertyContainData(property))
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.PropertyCannotDeleteAsContainsData));
                }

                HierarchyEntityDefinition entDef = _entities.Find(m => m.EntityName == property.EntityName);          
                // A key column cannot be deleted while its entity has child entities.
                if (entDef.ChildrenEntities.Count() > 0 && property.IsKeyColumn)
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.PropertyCannotDeleteKeyPropertyAsHasChildren));
                }

                // Non-custom properties can only be deleted from entities that are views.
                if (!property.IsCustom && !entDef.Entity.IsView)
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.CannotDeleteACoreField));
                }

                // For a depth field, the depth-link flags block deletion.
                if (property.IsDepth)
                {
                    // Deleting a depth field is treated like removing its depth flag, so the same
                    // depth-link rules as in the update path apply.
                    if (property.IsDepthJoin)
                    {
                        errors.Add(
                            new ValidationError(
                                "Cannot remove depth flag as header is used as a depth link"));
                    }

                    if (entDef.Entity.IsDepthJoinTarget)
                    {
                        if (property.IsTopDepth || property.IsBaseDepth)
                        {
                            errors.Add(
                                new ValidationError(
                                    "Cannot remove depth flag as header is used as a depth link target"));
                        }
                    }
                }
            }

            // Unlike the update path, the saved-search scan runs for any deletion that passed the
            // earlier checks, with one error per search that uses the property.
            if (!errors.HasValidationErrors)
            {
                //Validate Saved Search
                foreach (SearchDefinition search in ServiceLocator.Manager.SavedSearch.Load())
                {
                    var usedProps = ServiceLocator.Manager.SavedSearch.ExtractUsedProperties(search);
                    if (usedProps.Count(p => p.EntityName == property.EntityName && p.PropertyName == property.PropertyName) > 0)
                    {
                        errors.Add(
                            new ValidationError(
                                "Property is used with in saved search : " + search.Name));
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// An entity can be deleted only if it has no stored data, no child entities and is custom
        /// or a view; the three checks are independent, so several errors can be returned together.
        /// </summary>
        public ValidationErrors ValidateDeleteEntity(EntityDefinition entity)
        {
            var errors = ValidateEntityDefinition(entity);

            if (!errors.HasValidationErrors)
            {
                if (ServiceLocator.Manager.Model.DoesEntityContainData(entity))
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.EntityCannotDeleteAsContainsData));
                }
                EntityDefinition[] childCheck = GetChildrenForEntity(entity, true);
                if (childCheck.Length > 0)
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.EntityCannotDelete));
                }

                if (!entity.IsCustom && !entity.IsView)
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.ModelResources.CannotDeleteACoreGroup));
                }
            }

            return errors;
        }

        /// <summary>
        /// Reports whether an equal entity is already in the model; an invalid definition is logged
        /// and thrown as HBValidationFailedException rather than answered with false.
        /// </summary>
        public bool EntityExist(EntityDefinition entity)
        {
            ValidationErrors errors = ValidateEntityDefinition(entity);

            if (errors.HasValidationErrors)
            {
                ServiceLocator.GlobalLogger.LogValidationErrors("Invalid entity definition passed into EntityExist",
                                                                errors);
                throw new HBValidationFailedException(
                    "Invalid entity definition passed into EntityExist", errors);
            }

            // Matching uses Equals on each stored node's Entity, not a lookup by name.
            if (_entities.Find(m => m.Entity.Equals(entity)) == null)
                return false;
            return true;
        }

        /// <summary>
        /// Adds an Entity to Database and Model, with a grid
        /// </summary>
        /// <param name="entity"></param>
        public void AddEntityWithGrid(EntityDefinition entity, EntityDefinition parent)
        {
            // The grid is built and validated before the entity is added, so a failing grid leaves
            // the database and model untouched.
            GridDefinition grid = CreateGridForEntity(entity);

            ValidationErrors errors = ServiceLocator.CPM.Grid.ValidateForSave(grid);

            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Cannot create entity " + entity.EntityName + " with grid as Grid failed validation", errors);

            // The grid is saved only after AddEntity returns; if AddEntity throws, no grid is
            // saved.
            AddEntity(entity, parent);
            ServiceLocator.CPM.Grid.Save(grid);
        }

        /// <summary>
        /// Adds an Entity to Database and Model
        /// </summary>
        /// <param name="entity"></param>
        public void AddEntity(EntityDefinition entity)
        {
            // Passing a null parent means no collection link to a parent is created.
            AddEntity(entity, null);
        }

        /// <summary>
        /// Adds an Entity to Database and Model
        /// </summary>
        /// <param name="entity"></param>
        public void AddEntity(EntityDefinition entity, EntityDefinition parent)
        {
            // Fixed at 1, so the database block below runs on each call.
            int testDatabaseCode = 1;

            // The configuration pack id is assigned before ValidateAddEntity runs; a null entity
            // skips this and goes straight to validation.
            if (entity != null)
                ServiceLocator.CPM.Manager.SetConfigPackId(entity);

            ServiceLocator.GlobalLogger.LogDebug("Starting AddEntity");

            // Any validation error throws here, before anything is written to the database or the
            // model.
            var errors = ValidateAddEntity(entity);
            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Unable to add entity as failed validation.", errors);
            }

            ServiceLocator.GlobalLogger.LogDebug("Starting Add entity : " + entity.EntityName);
            
            //Do Database update first
            if (testDatabaseCode == 1)
            {
                //Add a table to the database if not a view
                if (!entity.IsView)
                    ServiceLocator.DirectSQLManager.AddTableToDatabase(entity);
                //Add the entity to the Holeabase Configuration Table in the DB
                ServiceLocator.Persistance.Save(entity);
                // ModelChanged(false) is called once the table and configuration record have been
                // written.
                ModelChanged(false);
            }

            // The database work comes first, so if it throws, _entities is unchanged; the model
            // node wraps a clone of the entity.
            var model = new HierarchyEntityDefinition(entity.Clone());
            _entities.Add(model);

            // The parent link is created through AddCollection only after the new node is in
            // _entities.
            if (parent != null)       
                ServiceLocator.CPM.Model.AddCollection(parent, entity);

            // System fields are added to the new model node after it is registered and linked.
            AddSystemFields(model);

            // Entities flagged as depth join targets are also registered as depth targets.
            if (entity.IsDepthJoinTarget)      
                AddEntityAsDepthTarget(model);
            
            ServiceLocator.GlobalLogger.LogInfo("Added new entity : " + entity.EntityName);
        }

        #endregion
    }
}
