/*
 * ModelCPM keeps its model as a list of HierarchyEntityDefinition nodes in _entities, and this
 * part wires relationships between them, adds pick-list properties and answers lookups for
 * entities, parents, references, children and properties. Lookups find a node by EntityName (or by
 * Id) with List.Find. GetEntity and GetProperty return the result of Clone(), while the other
 * getters hand back def.Entity or the node's own property objects without calling Clone.
 * AddCollection changes both sides of a one-to-many link in memory. When persist is true it also
 * validates, saves or deletes PropertyDefinition records, alters table columns and calls
 * ModelChanged.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    #region - Hierarchy Entity Definition

    public partial class ModelCPM : IDisposable
    {
        #region - Add Collection

        /// <summary>
        /// Links one (the collection side) to many: one gains a collection property typed as many,
        /// and many gains either a parent property (AddAsReference false) or a reference property
        /// (AddAsReference true) typed as one. With persist false only the in-memory model changes.
        /// Validation runs only when persist is true and neither entity is a view.
        /// </summary>
        private void AddCollection(EntityDefinition one, EntityDefinition many, bool AddAsReference, bool persist = true, ReferenceFieldSetting referenceSettings = ReferenceFieldSetting.Optional)
        {
            // Stays true unless the check below finds an existing reference, and when it is false
            // the whole body is skipped with no error and no logging.
            bool allowSelfReference = true;
            if (persist && !one.IsView && !many.IsView)
            {
                ValidationErrors validationErrors = ValidateAddCollection(one, many, AddAsReference, referenceSettings);
                if (validationErrors.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Validation failed on adding a collection", validationErrors);
                }
            }

            #region - LOGGING
            // Text reused in every log and exception message below so each names both sides of the
            // relationship.
            var logRel = "relationship One : " + one.EntityName + " many : " + many.EntityName + ".";
            #endregion

        #region - detect self referencing entities

        // A second reference from many to the same one is never added: if many already holds a
        // reference property typed as one.EntityName the call ends silently. This lookup runs
        // outside the try, so if many is not in the model, GetReferencePropertiesForEntity's
        // ModelCPMException propagates without the error log below.
        if (AddAsReference && GetReferencePropertiesForEntity(many).Any(p => p.NHibernateType == one.EntityName))
        {
            allowSelfReference = false;
        }
        #endregion

        if (allowSelfReference)
        {
            try
            {
                #region - Get definitions

                // Both nodes must already exist in the model; a missing one throws EntityNotFound,
                // which the catch at the end logs and rethrows.
                HierarchyEntityDefinition defOne = _entities.Find(m => m.EntityName == one.EntityName);
                if (defOne == null)
                    throw new ModelCPMException(ModelCPMException.ErrorType.EntityNotFound, "Error adding" + logRel + " Entity : " + one.EntityName + " not found in model.");

                HierarchyEntityDefinition entityMany = _entities.Find(m => m.EntityName == many.EntityName);
                if (entityMany == null)
                    throw new ModelCPMException(ModelCPMException.ErrorType.EntityNotFound, "Error adding" + logRel + "Entity : " + many.EntityName + " not found in model.");

                #endregion

                /* Check for outstanding relationship before adding new or updatee of a relationship */

                #region - Remove any children properties and entities and delete if the defOneChild exits

                HierarchyEntityDefinition defOneChild = defOne.ChildrenEntities.FirstOrDefault(e => e.EntityName == many.EntityName);
                // If many is already a child of one, the old entry is removed first so the Add
                // further down does not list it twice.
                if (defOneChild != null)
                {
                    defOne._childrenEntities.Remove(defOneChild);
                }

                // Any existing collection property on one typed as many is dropped the same way,
                // and deleted from the store when persisting, before a fresh one is built.
                PropertyDefinition childProperty = defOne._childrenProperties.FirstOrDefault(p => p.NHibernateType == many.EntityName);
                if (childProperty != null)
                {
                    defOne._childrenProperties.Remove(childProperty);

                    //delete if exists
                    if (persist)
                    {
                        ServiceLocator.Persistance.Delete(childProperty);
                    }
                }

                #endregion
                #region -  Remove system parent properity and field and update model entity definition if not ref and updates reference

                //If there is a parent property and we are not adding the entity as a reference, that means we're adding it as a parent
                //this may be fine but only if the old parent has a parect and we are going to add a new collection anyway.

                if (entityMany.ParentEntity != null && !AddAsReference)
                {
                    // Reached when many already has a parent and the new link is also a parent
                    // link: many is detached from its old parent by removing that parent's
                    // collection property and child entry, since a node holds only one parent.
                    PropertyDefinition systemParentProperty = entityMany.ParentEntity._childrenProperties.Find(p => p.NHibernateType == entityMany.EntityName);
                    entityMany.ParentEntity._childrenProperties.Remove(systemParentProperty);
                    entityMany.ParentEntity._childrenEntities.Remove(entityMany);
                   
                    if (persist)
                    {
                        ServiceLocator.Persistance.Delete(systemParentProperty);
                        ServiceLocator.Persistance.Delete(entityMany.ParentProperty);
                        // The old parent column is dropped from the table only for non-view
                        // entities and only when the old parent property's type is not "Project".
                        if (!many.IsView && entityMany._parentProperty.NHibernateType != "Project")
                        {
                            RemoveColumnFromDatabase(entityMany._parentProperty);
                        }
                    }
                    // Clearing both parent slots and every IsParent property leaves many
                    // parentless until the new parent is set in step I.4.
                    entityMany._parentProperty = null;
                    entityMany._parentEntity = null;
                    entityMany._properties.RemoveAll(p => p.IsParent);
                }
               
                #endregion

                #region - I) Update Model Entity Definitions

                #region - I.1. add a child property to the parent defOne to many

                // The collection property is named after many and typed as many, and IsCollection
                // marks it as the one-to-many side.
                PropertyDefinition childPropertyDefinition = new PropertyDefinition(one, many.EntityName);
                childPropertyDefinition.NHibernateType = many.EntityName;
                childPropertyDefinition.IsCollection = true;
                defOne._childrenEntities.Add(entityMany);
                defOne._childrenProperties.Add(childPropertyDefinition);

                #endregion

                #region- I.2. Add the parent property definition to the entity.

                // The property on many is named by passing one.EntityName through
                // AddIdPrefixToPropertyName and typed as one; IsParent and IsReference are always
                // opposite, and the column is always indexed.
                PropertyDefinition parentPropertyDefinition = new PropertyDefinition(many, AddIdPrefixToPropertyName(one.EntityName));
                parentPropertyDefinition.NHibernateType = one.EntityName;
                parentPropertyDefinition.IsParent = !AddAsReference;
                parentPropertyDefinition.IsReference = AddAsReference;
                parentPropertyDefinition.IsIndexed = true;

                // Reference links take their nullability and key flag from referenceSettings: KeyField
                // gives a non-null key column, Required gives a non-null column, and any other
                // setting leaves it nullable.
                if (AddAsReference)
                {
                    // Only reference properties take one.Title as their short display name.
                    parentPropertyDefinition.DisplayNameShort = one.Title;

                    if (referenceSettings == ReferenceFieldSetting.KeyField)
                    {
                        parentPropertyDefinition.IsKeyColumn = true;
                        parentPropertyDefinition.IsNullable = false;
                    }
                    else if (referenceSettings == ReferenceFieldSetting.Required)
                    {
                        parentPropertyDefinition.IsNullable = false;
                    }
                    else
                    {
                        parentPropertyDefinition.IsNullable = true;
                    }
                }
                else
                {
                    // A parent link is always a required key column: every child row must point at
                    // its parent.
                    parentPropertyDefinition.IsKeyColumn = true;
                    parentPropertyDefinition.IsNullable = false;
                }

                #endregion

                #region - I.3. Save changes and Alter Tables

                if (persist)
                {
                    // The collection property is saved here, but the parent or reference property
                    // is only saved in step I.5 after the in-memory update; its column is added
                    // now, and never for a view.
                    ServiceLocator.Persistance.Save(childPropertyDefinition);

                    if (!many.IsView)
                    {
                        ServiceLocator.DirectSQLManager.AddColumnToDatabase(parentPropertyDefinition);
                    }
                }

                #endregion

                #region - I.4 Update the adding as componet as reference or parent

                if (AddAsReference)
                {
                    // References are kept in lists, so an entity can reference several others,
                    // while the parent is a single slot that replaces any earlier value.
                    entityMany._referenceEntities.Add(defOne);
                    entityMany._referenceProperties.Add(parentPropertyDefinition);
                }
                else
                {
                    entityMany._parentEntity = defOne;
                    entityMany._parentProperty = parentPropertyDefinition;
                }

                // The new property also goes into the general _properties list, so
                // GetPropertiesForEntity returns it, while GetActivePropertiesForEntity filters it
                // out because IsParent or IsReference is set.
                entityMany._properties.Add(parentPropertyDefinition);

                #endregion

                #region - I.5 Save the relationship

                if (persist)
                {
                    ServiceLocator.Persistance.Save(parentPropertyDefinition);
                    // The model-changed notification fires only for persisted changes.
                    ModelChanged(false);
                }

                #endregion

                ServiceLocator.GlobalLogger.LogInfo("Sucessfully added " + logRel);
                #endregion
                }
                catch (Exception e)
                {
                    // Any failure inside the try, including EntityNotFound, is logged and
                    // rethrown; in-memory changes made before the failing step remain in place.
                    ServiceLocator.GlobalLogger.LogError("Unknown error adding relationshop." + logRel, e);
                    throw e;
                }
            }
        }



        #endregion

        #region - Add Pick List Property
        /// <summary>
        /// Adds a codelist property to an entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public void AddPickListProperty(EntityDefinition entity, string propertyName)
        {
            // The entity must pass ValidateEntityDefinition before anything is built; failures
            // surface as HBValidationFailedException carrying the errors.
            ValidationErrors errors = ValidateEntityDefinition(entity);

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot add pick list property as entity failed validition.", errors);
            }
            else if (String.IsNullOrEmpty(propertyName))
            {
                // A null or empty name is logged and reported as a NullReferenceException rather
                // than a validation error.
                ServiceLocator.GlobalLogger.LogError("Cannot add pick list property to entity : " + entity.EntityName + " as propertyname is null");
                throw new NullReferenceException("Cannot add pick list property to entity : " + entity.EntityName + " as propertyname is null");
            }
            else
            {
                #region - Find Property

                var info = "Could not addd pick list property : " + propertyName + " to entity : " + entity.EntityName;

                try
                {
                    // The stored name is the caller's name passed through
                    // AddIdPrefixToPropertyName, so lookups should go through GetProperty, which
                    // retries with the same prefixing.
                    propertyName = AddIdPrefixToPropertyName(propertyName);

                    // Marked IsCustom with both DisplayType and Type set to PickList.
                    PropertyDefinition property = new PropertyDefinition(entity, propertyName)
                    {
                        DisplayType = DisplayType.PickList,
                        Type = DataType.PickList,
                        IsCustom = true
                    };
                    // The config pack id is assigned before AddProperty so the new property is
                    // tied to the current pack when added.
                    ServiceLocator.CPM.Manager.SetConfigPackId(property);

                    AddProperty(property);
                }
                catch (Exception e)
                {
                    // Errors from prefixing, building or AddProperty are logged with the property
                    // and entity names, then rethrown.
                    ServiceLocator.GlobalLogger.LogError("Unkown error. " + info, e);
                    throw e;
                }

                #endregion
            }
        }
        #endregion

        #region - Get Entity | Entities

        /// <summary>
        /// Resolves by EntityName only; any other data on the argument is ignored.
        /// </summary>
        public EntityDefinition GetEntity(IEntityDefinition iEntityDefinition)
        {
            return GetEntity(iEntityDefinition.EntityName);
        }

        /// <summary>
        /// Returns a Clone() of the stored entity, not the held object, and null when the model
        /// list is unset or no entity has that name.
        /// </summary>
        public EntityDefinition GetEntity(string entityName)
        {
            if(_entities != null)
            {
                HierarchyEntityDefinition find = _entities.Find(m => m.EntityName == entityName);
                if (find != null)
                {
                   return find.Entity.Clone();
                }
                return null;
            }
            return null;          
        }

        /// <summary>
        /// Matches on the stored entity's Id; unlike the name overload there is no check for an
        /// unset _entities list.
        /// </summary>
        public EntityDefinition GetEntity(Guid id)
        {
            HierarchyEntityDefinition find = _entities.Find(m => m._entity.Id == id);
            if(find == null)
            {
                return null;
            }
            else
            {
                return find.Entity.Clone();
            }
        }

        /// <summary>
        /// Sorted by Title, e.g. "Sample", "Borehole" becomes "Borehole", "Sample"; when x.Title is
        /// null the comparer returns int.MaxValue, placing x after y.
        /// </summary>
        public List<EntityDefinition> GetAllEntities()
        {
            List<EntityDefinition> toReturn = new List<EntityDefinition>();
            foreach (HierarchyEntityDefinition def in _entities)
                toReturn.Add(def.Entity);
            toReturn.Sort((x, y) => x.Title != null ? x.Title.CompareTo(y.Title) : int.MaxValue);
            return toReturn;
        }

        /// <summary>
        /// Only entities flagged IsView, in model order and unsorted.
        /// </summary>
        public List<EntityDefinition> GetAllViewEntities()
        {
            List<EntityDefinition> entities = new List<EntityDefinition>();

            foreach (HierarchyEntityDefinition def in _entities.FindAll(e=>e.Entity.IsView))
            {
                entities.Add(def.Entity);
            }

            return entities;
        }
        #endregion

        #region - Reference property methods

        /// <summary>
        /// Returns the parent(s) of this entity. There's always one but could be null if the item has no parent e.g. its the project.
        /// </summary>
        public EntityDefinition GetParentForEntity(IEntityDefinition entity)
        {
            // Throws EntityNotFound for an unknown entity and returns null for a known entity with
            // no parent, such as a root.
            HierarchyEntityDefinition d = _entities.Find(m => m.EntityName == entity.EntityName);
            if (d == null)
            {
                throw new ModelCPMException(ModelCPMException.ErrorType.EntityNotFound, "Error getting parent becuase entity : " + entity.EntityName + " could not be found");
            }
            if (d.ParentEntity != null)
            {
                return d.ParentEntity.Entity;
            }

            return null;
        }
        /// <summary>
        /// Always returns a new list, empty when the node has no reference entities; an unknown
        /// entity throws EntityNotFound.
        /// </summary>
        public IEnumerable<EntityDefinition> GetReferencesForEntity(IEntityDefinition entity)
        {
            List<EntityDefinition> defs = new List<EntityDefinition>();
            HierarchyEntityDefinition d = _entities.Find(m => m.EntityName == entity.EntityName);
            if (d == null)
            {
                throw new ModelCPMException(ModelCPMException.ErrorType.EntityNotFound, "Error getting reference property becuase entity : " + entity.EntityName + " could not be found");
            }
            
            if(d.ReferenceEntities != null)
            {
                foreach (HierarchyEntityDefinition s in d.ReferenceEntities)
                {
                    defs.Add(s.Entity);
                }
            }

            return defs;
        }

        /// <summary>
        /// Gets the property that created the parent relationship for the specified entity
        /// </summary>
        /// <param name="entity">Entity definition to query</param>
        /// <returns>The Property Definition created the parent to child relationship</returns>
        public PropertyDefinition GetParentPropertyForEntity(IEntityDefinition entity)
        {
            // May return null when the entity has no parent link; an unknown entity throws.
            HierarchyEntityDefinition d = _entities.Find(m => m.EntityName == entity.EntityName);
            if (d == null)
            {
                throw new ModelCPMException(ModelCPMException.ErrorType.EntityNotFound, "Error getting parent property becuase entity : " + entity.EntityName + " could not be found");
            }
            return d.ParentProperty;
        }

        /// <summary>
        /// Gets the refererence property(s) for the specified entity
        /// </summary>
        /// <param name="entity">Entity definition to query</param>
        /// <returns>The Reference Property Definition(s) created the parent to child reference relationship</returns>
        public IEnumerable<PropertyDefinition> GetReferencePropertiesForEntity(IEntityDefinition entity)
        {
            // Returns the node's ReferenceProperties as exposed by the node; AddCollection relies
            // on this to detect duplicate references.
            HierarchyEntityDefinition d = _entities.Find(m => m.EntityName == entity.EntityName);
            if (d == null)
            {
                throw new ModelCPMException(ModelCPMException.ErrorType.EntityNotFound, "Error getting reference property becuase entity : " + entity.EntityName + " could not be found");
            }
            return d.ReferenceProperties;
        }
        /// <summary>
        /// Gets the refererence property(s) for the specified entity
        /// </summary>
        /// <param name="entity">Entity definition to query</param>
        /// <returns>The Reference Property Definition(s) created the parent to child reference relationship</returns>
        public PropertyDefinition GetReferencePropertyForEntity(IEntityDefinition entity, IEntityDefinition referencedEntity)
        {
            // Picks the first reference property typed as referencedEntity, or null if none; an
            // unknown entity still throws from the call above.
            return GetReferencePropertiesForEntity(entity).FirstOrDefault(p => p.NHibernateType == referencedEntity.EntityName);
        }

        /// <summary>
        /// Gets the list of reference properties that reference the specified entity. So this gets all reference that references the specified entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public List<PropertyDefinition> GetReferencePropertyThatReferenceEntity(IEntityDefinition entity)
        {
            List<PropertyDefinition> props = new List<PropertyDefinition>();

            // Scans every entity and takes at most one matching reference property from each: if
            // Sample and Test both reference Borehole, the result has two items, one per entity.
            foreach (HierarchyEntityDefinition hd in _entities.Where(d => d.ReferenceProperties.Where(p => p.NHibernateType == entity.EntityName).Count() != 0))
            {
                props.Add(hd.ReferenceProperties.Where(p => p.NHibernateType == entity.EntityName).First());
            }

            return props;
        }
        #endregion
        #region - Child entity definition methods

        /// <summary>
        /// Unknown entities give an empty array instead of an exception; includeDepthChildren false
        /// switches to the node's NonDepthChildren instead of the full child list.
        /// </summary>
        public EntityDefinition[] GetChildrenForEntity(IEntityDefinition entity, bool includeDepthChildren = true)
        {
            HierarchyEntityDefinition d = _entities.Find(m => m.EntityName == entity.EntityName);
            List<EntityDefinition> entities = new List<EntityDefinition>();
            if (d != null)
            {
                IEnumerable<HierarchyEntityDefinition> children;
                if (!includeDepthChildren)
                {
                    children = d.NonDepthChildren;
                }
                else
                {
                    children = d._childrenEntities;
                }
                foreach (HierarchyEntityDefinition def in children)
                {
                    entities.Add(def.Entity);
                }
            }
            return entities.ToArray();
        }
   

        /// <summary>
        /// Returns false both for an unknown entity and for one with no child entities.
        /// </summary>
        public bool HasChildren(IEntityDefinition entity)
        {
            bool has = false;
            HierarchyEntityDefinition d = _entities.Find(m => m.EntityName == entity.EntityName);
            if (d != null && d._childrenEntities.Count > 0)
            {
                has = true;
            }
            return has;
        }


        #endregion

        #region - Get Property | Properties

        /// <summary>
        /// Casts the property to IEntityDefinition to supply the entity name, so the argument must
        /// implement both interfaces.
        /// </summary>
        public PropertyDefinition GetProperty(IPropertyDefinition iPropertyDefinition)
        {
            return GetProperty((IEntityDefinition)iPropertyDefinition, iPropertyDefinition.PropertyName);
        }       

        /// <summary>
        /// Returns null for an unknown entity; the cloned entity from GetEntity is used only to
        /// locate the property.
        /// </summary>
        public PropertyDefinition GetProperty(string entityName, string propertyName)
        {
            EntityDefinition parentEntity = GetEntity(entityName);

            if (parentEntity == null)
            {
                return null;
            }
            else
            {
                return GetProperty(parentEntity, propertyName);
            }
        }

        /// <summary>
        /// Queries the store through an NHibernate DetachedCriteria instead of the in-memory model,
        /// matching entity name, property name and the uui_ConfigPack column exactly.
        /// </summary>
        public PropertyDefinition GetProperty(string entityName, string propertyName, Guid configPackId)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("PropertyDefinition");
            criteria.Add(Restrictions.Eq("EntityName", entityName));
            criteria.Add(Restrictions.Eq("PropertyName", propertyName));
            criteria.Add(Restrictions.Eq("uui_ConfigPack", configPackId));

            return ServiceLocator.Persistance.Load<PropertyDefinition>(criteria);
        }

        /// <summary>
        /// Search order: "id" in any case gives the node's IdPropertyDefinition, then _properties,
        /// then reference properties, then the parent property, all case-insensitive, and finally
        /// _properties again with the name prefixed as AddPickListProperty stores it. The match is
        /// returned as a Clone(), or null; a null propertyName throws at ToLower.
        /// </summary>
        public PropertyDefinition GetProperty(IEntityDefinition entity, string propertyName)
        {
            HierarchyEntityDefinition modelEntity = _entities.Find(m => m.EntityName == entity.EntityName);
            PropertyDefinition find = null;
            if (modelEntity != null)
            {
                if (propertyName.ToLower() == "id")
                {
                    find = modelEntity.IdPropertyDefinition;
                }
                else
                {
                    find = modelEntity._properties.Find(p => p.PropertyName.Equals(propertyName, StringComparison.CurrentCultureIgnoreCase));
                    //if not found check in case where property has a reference prefix on it.

                    #region - check in the case the property is a Reference Property
                    if (find == null && modelEntity._referenceProperties != null && modelEntity._referenceProperties.Any(p => p.PropertyName.Equals(propertyName, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        find = modelEntity._referenceProperties.First(p => p.PropertyName.Equals(propertyName, StringComparison.CurrentCultureIgnoreCase));
                    }
                    #endregion

                    #region - check in the case the property is a Parent Property
                        if (find == null && modelEntity._parentProperty != null && modelEntity._parentProperty.PropertyName.Equals(propertyName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            find = modelEntity._parentProperty;
                        }
                        #endregion
                    #region - Last check in the case the Reference Property is a Child
                    if (find == null)
                    {
                        propertyName = AddIdPrefixToPropertyName(propertyName);
                        find = modelEntity._properties.Find(p => p.PropertyName.Equals(propertyName, StringComparison.CurrentCultureIgnoreCase));
                    }
                    #endregion
                }
            }
            if (find == null)
            {
                return null;
            }
            return find.Clone();
        }

        /// <summary>
        /// Gets a clone of the properties for the specified entity where the properties are active, and not reference, collection or parent properties
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public PropertyDefinition[] GetActivePropertiesForEntity(IEntityDefinition entity)
        {
            HierarchyEntityDefinition find = _entities.Find(m => m.EntityName == entity.EntityName);
            if (find != null)
            {
                // Keeps only active, plain data properties; the array holds the stored
                // PropertyDefinition objects, as Clone is not called here.
                return find._properties.Where(x => x.IsActive && !x.IsCollection && !x.IsReference && !x.IsSystemProperty && !x.IsParent).ToArray();
            }
            return new PropertyDefinition[0];
        }

        public PropertyDefinition[] GetPropertiesForEntity(IEntityDefinition entity)
        {
            HierarchyEntityDefinition find = _entities.Find(m => m.EntityName == entity.EntityName);
            if (find != null)
            {
                // Returns every property of the entity, including parent, reference, collection
                // and system ones, or an empty array for an unknown entity.
                return find._properties.ToArray();
            }
            return new PropertyDefinition[0];
        }


        #endregion
    }
    #endregion
}
