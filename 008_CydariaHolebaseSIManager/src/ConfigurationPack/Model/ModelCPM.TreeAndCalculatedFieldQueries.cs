/*
 * Answers queries over the model's hierarchy entries in _entities and updates a few of them. It
 * walks parent/child entity trees, filters custom or exportable entities and properties, and
 * resolves calculated-field and trigger relations from tuple lists. It also creates database
 * tables and columns for custom items and moves top/base depth flags between properties. Many
 * queries scan _entities with Find/FindAll and return each HierarchyEntityDefinition's Entity. The
 * paired private depth-join methods add or remove an entity among the children of every entity
 * that GetDepthTargets returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.ConfigurationPack;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model {
    public partial class ModelCPM : IDisposable
    {
        /// <summary>
        /// Depth-first pre-order walk: each child is added before its own subtree, so root A with
        /// children B, C and B's child D gives [B, D, C], or [A, B, D, C] when includeRootEntity is
        /// set. includeDepthChildren only narrows the first level, because every recursive call
        /// passes true.
        /// </summary>
        public IEnumerable<EntityDefinition> GetAllChildEntitiesInTree(IEntityDefinition iEntityDefinition, bool includeRootEntity = false, bool includeDepthChildren = true)
        {
            var items = new List<EntityDefinition>();
            if (includeRootEntity)
            {
                items.Add(GetEntity(iEntityDefinition));
            }
            HierarchyEntityDefinition hierarchyDef;
            hierarchyDef = ServiceLocator.CPM.Model.GetHierarchy(iEntityDefinition);
            IEnumerable<HierarchyEntityDefinition> children = hierarchyDef.ChildrenEntities;
            if(!includeDepthChildren)
            {
                children = hierarchyDef.NonDepthChildren;
            }
            foreach (HierarchyEntityDefinition child in children)
            {
                items.Add(child.Entity);
                items.AddRange(GetAllChildEntitiesInTree(child.Entity, false, true));
            }
            return items.AsEnumerable();
        }

        public List<EntityDefinition> GetEntitesWithCustomItems()
        {
            // Keeps entities tied to a config pack or project that are not excluded by name and
            // not views. Each must also be custom, be an insert, or have at least one custom or
            // inserted property that is not a trigger result.
            List<HierarchyEntityDefinition> hitems = _entities.FindAll(e => (e.Entity.uui_ConfigPack.HasValue || e.Entity.uui_Project.HasValue)
                && !ModelCPM.EXCLUDE_ENTITIES_FROM_EXPORT.Contains(e.EntityName)
                && !e.Entity.IsView
                && (e.Entity.IsCustom || e.Entity.sysAction == SysAction.insert || e.Properties.Count(p => (p.IsCustom || p.sysAction == SysAction.insert) && !p.IsTriggerResult) > 0));
            List<EntityDefinition> list = new List<EntityDefinition>();
            foreach (HierarchyEntityDefinition item in hitems)
            {
                list.Add(item.Entity);
            }
            return list;
        }

        public List<EntityDefinition> GetRootEntities()
        {
            List<EntityDefinition> items = new List<EntityDefinition>();
            // An entry with no ParentEntity counts as a root of the hierarchy.
            List<HierarchyEntityDefinition> hitems = _entities.FindAll(e => e.ParentEntity == null);
            foreach (HierarchyEntityDefinition item in hitems)
            {
                items.Add(item.Entity);
            }           
            return items;
        }

        public List<EntityDefinition> GetCustomEntities()
        {
            List<HierarchyEntityDefinition> item = _entities.FindAll(e => e.Entity.IsCustom);
            List<EntityDefinition> list = new List<EntityDefinition>();
            foreach (HierarchyEntityDefinition h in item)
            {
                list.Add(h.Entity);
            }
            return list;
        }

        public List<PropertyDefinition> GetCustomPropertiesFromCoreEntities()
        {
            List<PropertyDefinition> items = new List<PropertyDefinition>();
            // Only non-custom (core) entities are scanned here; properties of custom entities come
            // with their own tables in SetupDatabaseForNewProject.
            List<HierarchyEntityDefinition> hitems = _entities.FindAll(e=>!e.Entity.IsCustom);
            foreach (HierarchyEntityDefinition entity in hitems)
            {
                List<PropertyDefinition> hitemProperties = entity._properties.FindAll(p=>p.IsCustom);
                items.AddRange(hitemProperties);
            }   
            return items;
        }

        public List<PropertyDefinition> GetCalculatedFieldsFromSourceParamater(PropertyDefinition sourceParameter)
        {
            EntityDefinition entity = GetEntity(sourceParameter.EntityName);
            // Item1 is taken as the calculated field and Item2 as its parameter. Only pairs
            // recorded on the source parameter's own entity hierarchy are searched, and they are
            // matched with PropertyDefinition.Equals.
            List<Tuple<PropertyDefinition, PropertyDefinition>> items = GetHierarchy(entity).CalculatedFieldParameters.FindAll(p=>p.Item2.Equals(sourceParameter));
            List<PropertyDefinition> returnItems = new List<PropertyDefinition>();
            foreach (Tuple<PropertyDefinition, PropertyDefinition> item in items)
            {
                returnItems.Add(item.Item1);
            }            
            return returnItems;
        }

        public Dictionary<EntityDefinition, List<PropertyDefinition>> GetCalculatedFamilyFields(string entityName)
        {
            return GetCalculatedFamilyFields(entityName, null);
        }

        public Dictionary<EntityDefinition, List<PropertyDefinition>> GetCalculatedFamilyFields(string entityName, string propertyName)
        {
            EntityDefinition entity = GetEntity(entityName);
            List<Tuple<PropertyDefinition, PropertyDefinition>> items = null;
            // A null propertyName or "sysAction" means any property of the entity. Either branch
            // keeps only calculated fields on other entities, so fields on the entity itself are
            // excluded.
            if (propertyName == null || propertyName == "sysAction")
            {
                items = CalculatedFieldParameters.FindAll(p => p.Item2.EntityName == entity.EntityName && p.Item1.EntityName != entity.EntityName);
            }
            else
            {
                items = CalculatedFieldParameters.FindAll(p => p.Item2.EntityName == entity.EntityName && p.Item1.EntityName != entity.EntityName && p.Item2.PropertyName == propertyName);
            }

            Dictionary<EntityDefinition, List<PropertyDefinition>> returnItems = new Dictionary<EntityDefinition, List<PropertyDefinition>>();
            // Groups calculated fields by their owning entity, each field listed once. Take entity
            // E with pairs (X.c1, E.a), (X.c1, E.b) and (Y.c2, E.a). A null propertyName gives
            // {X:[c1], Y:[c2]}, "a" gives the same result, and "b" gives {X:[c1]}.
            foreach (Tuple<PropertyDefinition, PropertyDefinition> item in items)
            {
                EntityDefinition calcFieldEntity = GetEntity(item.Item1);
                if (!returnItems.ContainsKey(calcFieldEntity))
                {
                    returnItems.Add(calcFieldEntity, new List<PropertyDefinition>());
                }
                if (!returnItems[calcFieldEntity].Contains(item.Item1))
                {
                    returnItems[calcFieldEntity].Add(item.Item1);
                }
            }
            return returnItems;
        }

        public void SetupDatabaseForNewProject()
        {
            // Tables for custom entities are added first, each followed by its parent link column
            // and its own columns. Custom columns on core entities are added after that, into
            // tables that already exist.
            List<HierarchyEntityDefinition> hitems = _entities.FindAll(e => e.Entity.IsCustom);
            List<PropertyDefinition> fields = GetCustomPropertiesFromCoreEntities();
            foreach (HierarchyEntityDefinition item in hitems)
            {
                ServiceLocator.DirectSQLManager.AddTableToDatabase(item.Entity);
                // The parent link column is added separately because it is not taken from
                // _properties.
                if (item.ParentProperty != null)
                {
                    ServiceLocator.DirectSQLManager.AddColumnToDatabase(item.ParentProperty);
                }
                foreach (PropertyDefinition p in item._properties)
                {
                    ServiceLocator.DirectSQLManager.AddColumnToDatabase(p);
                }
            }
            foreach (PropertyDefinition f in fields)
            {
                ServiceLocator.DirectSQLManager.AddColumnToDatabase(f);
            }
        }

        /// <summary>
        /// Keeps at most one top depth property per entity. A different previous top property is
        /// cleared and saved first. The new one then loses its depth-join and base flags, since one
        /// property holds a single depth role.
        /// </summary>
        public void SetTopDepthProperty(EntityDefinition entity, PropertyDefinition propertyDefinition)
        {
            PropertyDefinition topProperty = GetTopDepthProperty(entity);
            if (topProperty != null && !topProperty.Equals(propertyDefinition))
            {
                topProperty.IsTopDepth = false;
                UpdateProperty(topProperty);
            }
            propertyDefinition.IsDepthJoin = false;
            propertyDefinition.IsBaseDepth = false;
            propertyDefinition.IsTopDepth = true;
            UpdateProperty(propertyDefinition);
        }

        /// <summary>
        /// Mirror of SetTopDepthProperty for the base depth role: a different previous base
        /// property is unflagged and saved, then the given property becomes the only base.
        /// </summary>
        public void SetBaseDepthProperty(EntityDefinition entity, PropertyDefinition propertyDefinition)
        {
            PropertyDefinition actualBaseProperty = GetBaseDepthProperty(entity);
            if (actualBaseProperty != null && !actualBaseProperty.Equals(propertyDefinition))
            {
                actualBaseProperty.IsBaseDepth = false;
                UpdateProperty(actualBaseProperty);
            }
            propertyDefinition.IsDepthJoin = false;
            propertyDefinition.IsTopDepth = false;
            propertyDefinition.IsBaseDepth = true;
            UpdateProperty(propertyDefinition);
        }

        /// <summary>
        /// Undoes AddDepthJoin for every depth target. It drops the grid's depth columns, removes
        /// this entity from the target's children and removes child properties whose NHibernateType
        /// names this entity. It then clears the entity's depth parent links.
        /// </summary>
        private void RemoveDepthJoin(HierarchyEntityDefinition entity)
        {            
            foreach (EntityDefinition d in GetDepthTargets())
            {
                ServiceLocator.CPM.Grid.RemoveDepthColumns(entity, d);
                HierarchyEntityDefinition bh = GetHierarchy(d);
                bh._childrenEntities.RemoveAll(e => e.EntityName == entity.EntityName);
                bh._childrenProperties.RemoveAll(p => p.NHibernateType == entity.EntityName);
            }
            entity._depthParentEntities.Clear();
            entity._depthParentProperty = null;
        }

        /// <summary>
        /// Links the entity as a child of every depth target and records each target as a depth
        /// parent. _depthParentProperty gets the first IsDepthJoin property, the same value on
        /// every pass. With no targets nothing changes, including that property.
        /// </summary>
        private void AddDepthJoin(HierarchyEntityDefinition entity)
        {
            foreach (EntityDefinition d in GetDepthTargets())
            {
                HierarchyEntityDefinition drh = GetHierarchy(d);
                entity._depthParentEntities.Add(drh);
                entity._depthParentProperty = entity.Properties.FirstOrDefault(p => p.IsDepthJoin);
                drh._childrenEntities.Add(entity);
            }
        }

        public bool AreTheSameEntity(IEntityDefinition iEntityDefinition, IEntityDefinition otherIEntityDefinition)
        {
            // Compares entity names with String.Equals, which is ordinal and case-sensitive; a
            // null on either side gives false.
            return iEntityDefinition != null && otherIEntityDefinition != null && String.Equals(iEntityDefinition.EntityName, otherIEntityDefinition.EntityName);
        }

        public bool AreTheSameProperty(IPropertyDefinition iPropertyDefinition, IPropertyDefinition otherIPropertyDefinition)
        {
            // Both properties are compared as entities first, so properties with the same name on
            // different entities are not equal.
            return AreTheSameEntity(iPropertyDefinition, otherIPropertyDefinition) && String.Equals(iPropertyDefinition.PropertyName, otherIPropertyDefinition.PropertyName);
        }

        public PropertyDefinition[] GetCalculatedPropertiesForEntity(IEntityDefinition entity)
        {
            // The entity must be present in _entities, because the Find result is used directly;
            // only properties with an active calculated field are returned.
            return _entities.Find(m => m.EntityName == entity.EntityName)._properties.FindAll(p => p.HasActiveCalculatedField).ToArray();
        }

        /// <summary>
        /// Same filter as GetCalculatedPropertiesForEntity, applied to every entity in _entities
        /// order.
        /// </summary>
        public PropertyDefinition[] GetCalculatedProperties()
        {
            List<PropertyDefinition>  toReturn = new List<PropertyDefinition>();
            foreach (var entityGroup in _entities)
            {
                toReturn.AddRange(entityGroup._properties.Where(p=>p.HasActiveCalculatedField));
            }
            return toReturn.ToArray();
        }

        public List<Guid> GetTriggerSetId(string entityName, string triggerValuePropertyName)
        {
            // Item1 is the trigger value property and Item2 the trigger set id. The HashSet drops
            // repeated ids, so the list order follows the set's enumeration.
            HashSet<Guid> returnItems = new HashSet<Guid>();
            foreach (var item in TriggerPropertyDefinitions.FindAll(p => p.Item1.EntityName == entityName && p.Item1.PropertyName == triggerValuePropertyName))
            {
                returnItems.Add(item.Item2);
            }
            return returnItems.ToList();
        }

        public List<Guid> GetTriggerSetsForEntity(string entityName)
        {
            List<Guid> returnItems = new List<Guid>();
            HierarchyEntityDefinition entity = _entities.Find(p => p.EntityName == entityName);           
            // Matches on Item3's entity instead. Repeats are skipped with Contains, so ids keep
            // their first-seen order.
            foreach (var item in TriggerPropertyDefinitions.Where(p => p.Item3.EntityName == entityName))
            {
                if (!returnItems.Contains(item.Item2))
                {
                    returnItems.Add(item.Item2);
                }
            }
            return returnItems;
        }

        public List<PropertyDefinition> GetTriggerResultPropertiesForEntity(IEntityDefinition entityDefinition)
        {
            // The entity must exist in _entities; only its properties flagged as trigger results
            // are returned.
            return _entities.Find(e => e.EntityName == entityDefinition.EntityName).Properties.Where(p => p.IsTriggerResult).ToList();
        }

        public Dictionary<Type, List<CPMEntity>> GetExportItems()
        {
            // Exports entities that are not views and not static and that belong to a config pack
            // or a project, then hands that array to the overload that builds the result.
            IEntityDefinition[] exportEntities = this.GetAllEntities().Where(e => !e.IsView && (e.uui_ConfigPack != null || e.uui_Project != null) && !e.IsStatic).ToArray();
            return GetExportItems(exportEntities);
        }        
    }    
}
