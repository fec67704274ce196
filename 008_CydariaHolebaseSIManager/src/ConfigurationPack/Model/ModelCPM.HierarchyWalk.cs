/*
 * Answers questions about the entity model held in _entities, each lookup first resolving an
 * IEntityDefinition to its HierarchyEntityDefinition by EntityName and then reading that node's
 * properties or its parent, reference, child and depth-parent links. WalkModel returns the first
 * list of entity names that links the bottom entity to the top one. WalkModelv2 instead tries
 * every branch up to a depth limit, keeps the best-ranked list of ModelRelationship steps, and
 * caches each result per (top, bottom) pair. The tree helpers climb ParentEntity links lazily.
 * DeleteAndClearAllMappings empties both the stored definition tables and the in-memory list, then
 * resets ServiceLocator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    public partial class ModelCPM : IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Returns the first reference property of source whose NHibernateType equals the reference
        /// entity's name. Example: if source has a reference property typed "B", passing reference
        /// B returns that property.
        /// </summary>
        public PropertyDefinition GetReferenceProperty(IEntityDefinition source, IEntityDefinition reference)
        {
            HierarchyEntityDefinition hierarchyEntityDefinition = _entities.Find(m => m.EntityName == source.EntityName);

            PropertyDefinition referenceProperty = null;

            // The null and Any checks leave referenceProperty null when source has no reference
            // properties or none of them match.
            if (hierarchyEntityDefinition.ReferenceProperties != null &&
                hierarchyEntityDefinition.ReferenceProperties.Any(p => p.NHibernateType == reference.EntityName))
            {
                referenceProperty = hierarchyEntityDefinition.ReferenceProperties.First(p => p.NHibernateType == reference.EntityName);
            }

            return referenceProperty;
        }

        /// <summary>
        /// Matching is by EntityName alone, so any IEntityDefinition carrying the right name
        /// resolves to the stored hierarchy node.
        /// </summary>
        public HierarchyEntityDefinition GetHierarchy(IEntityDefinition startingPoint)
        {
            return _entities.Find(m => m.EntityName == startingPoint.EntityName);
        }

        /// <summary>
        /// Keeps the IsKeyColumn properties in their _properties order. An entity name with no
        /// match yields an empty array, not null.
        /// </summary>
        public PropertyDefinition[] GetKeyPropertiesForEntity(IEntityDefinition entity)
        {
            HierarchyEntityDefinition hierarchyEntityDefinition = _entities.Find(m => m.EntityName == entity.EntityName);
            List<PropertyDefinition> keyProperties = new List<PropertyDefinition>();
            if (hierarchyEntityDefinition != null)
            {
                foreach (PropertyDefinition prop in hierarchyEntityDefinition._properties)
                {
                    if (prop.IsKeyColumn)
                    {
                        keyProperties.Add(prop);
                    }
                }
            }

            return keyProperties.ToArray();
        }

        /// <summary>
        /// Same filter as GetKeyPropertiesForEntity, but it keeps properties whose Type is
        /// DataType.PickList.
        /// </summary>
        public PropertyDefinition[] GetPickListPropertiesForEntity(IEntityDefinition entity)
        {
            HierarchyEntityDefinition hierarchyEntityDefinition = _entities.Find(m => m.EntityName == entity.EntityName);
            List<PropertyDefinition> pickListProperties = new List<PropertyDefinition>();
            foreach (PropertyDefinition prop in hierarchyEntityDefinition._properties)
            {
                if (prop.Type == DataType.PickList)
                {
                    pickListProperties.Add(prop);
                }
            }

            return pickListProperties.ToArray();
        }

        /// <summary>
        /// Passes true for includeTargetParent and keeps the default of true for
        /// includeDepthChildren.
        /// </summary>
        public bool IsAncestorOf(IEntityDefinition startChild, IEntityDefinition targetParent)
        {
            return IsAncestorOf(startChild, targetParent, true);
        }

        public bool IsAncestorOf(IEntityDefinition startChild, IEntityDefinition targetParent, bool includeTargetParent, bool includeDepthChildren = true)
        {
            // The check is whether startChild's name appears among the entities
            // GetAllChildEntitiesInTree returns for targetParent, that is, below it in the tree.
            return GetAllChildEntitiesInTree(targetParent, includeTargetParent, includeDepthChildren).Count(e => e.EntityName == startChild.EntityName) > 0;
        }

        public bool IsReference(IEntityDefinition parent, IEntityDefinition reference)
        {
            // True exactly when GetReferenceProperty finds a property on parent whose
            // NHibernateType is the reference's name.
            return GetReferenceProperty(parent, reference) != null;
        }

        public bool References(IEntityDefinition startParent, IEntityDefinition targetChild)
        {
            HierarchyEntityDefinition hierarchyEntityDefinition = _entities.Find(m => m.EntityName == startParent.EntityName);
            // Searches depth-first through children. It returns true once any child has
            // targetChild's name or, recursively, references it. A node with no children gives
            // false.
            return hierarchyEntityDefinition._childrenEntities.Any(x => x.EntityName.Equals(targetChild.EntityName) || References(x.Entity, targetChild));
        }

        public bool DoesEntityContainPickLists(IEntityDefinition entity)
        {
            // Builds the full pick-list array only to test whether it is empty.
            if (GetPickListPropertiesForEntity(entity).Length > 0)
            {
                return true;
            }

            return false;
        }

        public void DeleteAndClearAllMappings()
        {
            // Persisted tables are truncated first, then the in-memory list is cleared, and
            // ServiceLocator is reset last with true and a null Guid.
            ServiceLocator.Persistance.TruncateTable("EntityDefinition");
            ServiceLocator.Persistance.TruncateTable("PropertyDefinition");
            _entities.Clear();

            ServiceLocator.Reset(true, default(Guid?));
        }
        
        public bool DoEntitiesRelate(IEntityDefinition top, IEntityDefinition bottom)
        {
            // Uses the name walk only as a reachability test. The entities relate when any chain
            // of parent, reference or child links leads from bottom to top.
            HierarchyEntityDefinition hierarchy = GetHierarchy(bottom);
            List<string> walk = WalkModel(top, hierarchy, new List<string>());
            return walk != null;
        }

        

        public List<string> WalkModel(IEntityDefinition top, IEntityDefinition bottom)
        {
            // Starts from bottom's hierarchy node with an empty visited list. The result runs from
            // bottom to top, or is null when no path exists.
            HierarchyEntityDefinition hierarchy = GetHierarchy(bottom);
            return WalkModel(top, hierarchy, new List<string>());
        }

        /// <summary>
        /// Returns a list of parent entities for the given entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IEnumerable<EntityDefinition> GetParentsForEntity(IEntityDefinition entity)
        {
            List<EntityDefinition> entities = new List<EntityDefinition>();

            // Project is treated as the root: it contributes no parents and ends the recursion.
            if (entity.EntityName != "Project")
            {
                HierarchyEntityDefinition hierachy = GetHierarchy(entity);

                // Each parent, reference entity and depth parent is added and then expanded
                // recursively, so the result holds every ancestor reachable through those three
                // link kinds.
                if (hierachy.ParentEntity != null)
                {
                    entities.Add(hierachy.ParentEntity.Entity);
                    entities.AddRange(GetParentsForEntity(hierachy.ParentEntity));
                }

                if(hierachy.ReferenceEntities != null) 
                {
                    hierachy.ReferenceEntities.ForEach(e =>
                                                       {
                                                           entities.Add(e.Entity);
                                                           entities.AddRange(GetParentsForEntity(e));
                                                       });
                }

                foreach(var depthParent in hierachy._depthParentEntities)
                {
                    entities.Add(depthParent.Entity);
                    entities.AddRange(GetParentsForEntity(depthParent));
                }
            }

            // Distinct removes entities reached by more than one route, keeping the first
            // occurrence in order.
            return entities.Distinct();
        }

        /// <summary>
        /// Depth-first search that tries the parent first, then reference entities in order, then
        /// children, and returns the first path that succeeds. Example: top A, starting from C,
        /// whose parent is B and whose grandparent is A: [C], then [C, B], then [C, B, A] is
        /// returned.
        /// </summary>
        public List<string> WalkModel(IEntityDefinition top, HierarchyEntityDefinition bottom, List<string> listSoFar)
        {
            List<string> result = null;

            List<string> newListItems = new List<string>();
            // Copying listSoFar means names added on one branch never appear in a sibling branch's
            // list.
            newListItems.AddRange(listSoFar);

            // A name already on the path means a cycle, so this branch gives up with null.
            if (listSoFar.Contains(bottom.EntityName))
            {
                return null;
            }

            newListItems.Add(bottom.EntityName);

            if (bottom.EntityName == top.EntityName)
            {
                return newListItems;
            }

            // result is always null here. The later checks chain the branches so that each runs
            // only while no path has been found.
            if (result == null && bottom.ParentEntity != null)
            {
                result = WalkModel(top, bottom.ParentEntity, newListItems);
            }

            if (result == null && bottom.ReferenceEntities != null)
            {
                foreach (HierarchyEntityDefinition refEntity in bottom.ReferenceEntities)
                {
                    result = WalkModel(top, refEntity, newListItems);
                    if (result != null)
                    {
                        break;
                    }
                }
            }

            if (result == null)
            {
                foreach (HierarchyEntityDefinition child in bottom.ChildrenEntities)
                {
                    result = WalkModel(top, child, newListItems);
                    if (result != null)
                    {
                        break;
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Looks in _routesStatic and then _routesCache before searching. The key is a Tuple of
        /// both definitions, so cache hits follow their equality.
        /// </summary>
        public List<ModelRelationship> WalkModelv2(IEntityDefinition top, IEntityDefinition bottom)
        {
            HierarchyEntityDefinition bottomHierarchy = GetHierarchy(bottom);
            var routeKey = Tuple.Create(top, bottom);

            if (_routesStatic.ContainsKey(routeKey)) return _routesStatic[routeKey];
            if (_routesCache.ContainsKey(routeKey)) return _routesCache[routeKey];

            List<ModelRelationship> result = WalkModelv2(top, bottomHierarchy, new List<ModelRelationship>(), 0);

            lock (_routesCacheLock)
            {
                // Only computed routes are stored, including a null result that means no route.
                // The ContainsKey check inside the lock keeps the first stored value when another
                // caller added the same key after the unlocked lookup.
                if (! _routesCache.ContainsKey(routeKey))
                    _routesCache.Add(routeKey, result);
            }

            return result;
        }

        /// <summary>
        /// Finds the best route of relationships leading from the bottom entity to the top entity.
        /// </summary>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        /// <param name="listSoFar"></param>
        /// <param name="iteration"></param>
        /// <returns></returns>
        private List<ModelRelationship> WalkModelv2(IEntityDefinition top, HierarchyEntityDefinition bottom, List<ModelRelationship> listSoFar, int iteration)
        {
            // iteration counts the recursion depth. Each call adds one before the depth-limit
            // check below.
            iteration++;

            // Calculates the most valid route between two entities, lower priority is better.
            // This method does not take into account properties, only the entity routes.
            List<ModelRelationship> newListItems = null;
            // Ranks a route by the set of directions it uses. Example: two Up ParentChild steps
            // give {Up}, so 1. Up then Down gives {Up, Down}, so 3. An Up step of type Depth adds
            // both Up and Depth, so 2.
            Func<List<ModelRelationship>, int> getPriority = (a) =>
            {
                int priority = 0;
                int areProject = 0;
                // Collect the distinct relationship directions used by the route
                var checkUnique = new HashSet<ModelRelationshipDirection>();
                foreach (var i in a)
                {
                    // Any step touching Project adds 1, so such a route ranks below an otherwise
                    // equal route.
                    if (i.Source.EntityName == "Project" || i.Destination.EntityName == "Project")
                    {
                        areProject = 1;
                    }
                    checkUnique.Add(i.Direction);
                    if (i.Type == ModelRelationshipType.Depth) { checkUnique.Add(ModelRelationshipDirection.Depth); }
                }
                if (checkUnique.Count == 1)
                {
                    priority = 1;
                }
                else if (checkUnique.Count == 2 && (checkUnique.Contains(ModelRelationshipDirection.Up) || checkUnique.Contains(ModelRelationshipDirection.Down)) && checkUnique.Contains(ModelRelationshipDirection.Depth))
                {
                    priority = 2;
                }
                else if (checkUnique.Count == 2 && (checkUnique.Contains(ModelRelationshipDirection.Up) && checkUnique.Contains(ModelRelationshipDirection.Down)))
                {
                    priority = 3;
                }
                else
                {
                    priority = 4;
                }

                priority = priority + areProject;
                return priority;
            };
            Action<List<ModelRelationship>> CheckResult = (a) =>
            {

                // Replaces the kept route when none is kept yet, when the candidate is shorter and
                // no worse in priority, or when it is strictly better. Example: kept 3 steps at 2
                // and candidate 1 step at 3 gives no replacement; kept 3 at 2 and candidate 2 at 2
                // gives a replacement.
                if (newListItems == null || (newListItems.Count > a.Count && getPriority(newListItems) >= getPriority(a)) || getPriority(newListItems) > getPriority(a))
                {
                    newListItems = a;
                }
            };


            // Once the depth reaches DEFAULT_DECIMAL_PLACES, the branch returns null because
            // nothing has been kept yet.
            if (iteration >= DEFAULT_DECIMAL_PLACES) return newListItems;

            List<ModelRelationship> result = listSoFar.ToList();

            // Reaching top returns the path accumulated so far. That path is empty when bottom
            // already is top.
            if (bottom.EntityName == top.EntityName)
            {
                return result;
            }

            if (bottom.ParentEntity != null)
            {
                var relationship = new ModelRelationship(bottom.ParentEntity.Entity, bottom.Entity, ModelRelationshipDirection.Up, ModelRelationshipType.ParentChild);
                // A step whose relationship already appears on the path, by
                // ModelRelationship.Equals, is skipped. This stops the walk from crossing the same
                // link twice.
                if (!listSoFar.Any(l => l.Equals(relationship)))
                {
                    // Each branch gets its own copy of the path, so candidates never share a list.
                    var newList = result.ToList(); newList.Add(relationship);
                    var test = WalkModelv2(top, bottom.ParentEntity, newList, iteration);
                    if (test != null) CheckResult(test);
                }
            }

            if (bottom.ReferenceEntities != null)
            {
                foreach (HierarchyEntityDefinition refEntity in bottom.ReferenceEntities)
                {
                    // Stepping to a reference entity counts as Up, with the reference entity as
                    // Source and the current entity as Destination.
                    var relationship = new ModelRelationship(refEntity.Entity, bottom.Entity, ModelRelationshipDirection.Up, ModelRelationshipType.Reference);
                    if (!listSoFar.Any(l => l.Equals(relationship)))
                    {
                        var newList = result.ToList(); newList.Add(relationship);
                        var test = WalkModelv2(top, refEntity, newList, iteration);
                        if (test != null) CheckResult(test);
                    }
                }
            }




            // Child steps are Down. The type is Reference when the child lists bottom among its
            // reference entities, Depth when bottom is one of its depth parents, and ParentChild
            // otherwise.
            foreach (HierarchyEntityDefinition child in bottom.ChildrenEntities)
            {
                var type = ModelRelationshipType.ParentChild;
                if (child.ReferenceEntities != null && child.ReferenceEntities.Any(e => e.Equals(bottom))) type = ModelRelationshipType.Reference;
                else if (child._depthParentEntities.Any(e => e.EntityName == bottom.EntityName)) type = ModelRelationshipType.Depth;

                var relationship = new ModelRelationship(bottom.Entity, child.Entity, ModelRelationshipDirection.Down, type);
                if (!listSoFar.Any(l => l.Equals(relationship)))
                {
                    var newList = result.ToList(); newList.Add(relationship);
                    var test = WalkModelv2(top, child, newList, iteration);
                    if (test != null) CheckResult(test);
                }
            }

            // Of the depth parents, only the one named as top is followed, so this step ends the
            // route at the next call.
            if (bottom._depthParentEntities != null)
            {
                // Only the depth parent that is the top entity is followed.
                var check = bottom._depthParentEntities.FirstOrDefault(e => e.EntityName == top.EntityName);
                if (check != null)
                {
                    var relationship = new ModelRelationship(check.Entity, bottom.Entity, ModelRelationshipDirection.Up, ModelRelationshipType.Depth);
                    if (!listSoFar.Any(l => l.Equals(relationship)))
                    {
                        var newList = result.ToList();
                        newList.Add(relationship);
                        var test = WalkModelv2(top, check, newList, iteration);
                        if (test != null) CheckResult(test);
                    }
                }
            }
            // Null when no branch reached top within the depth limit.
            return newListItems;
        }

        public IEnumerable<EntityDefinition> GetDepthTargets()
        {
            // The comparison with true selects nodes whose Entity is flagged IsDepthJoinTarget,
            // kept in _entities order.
            IEnumerable<HierarchyEntityDefinition> retArray = _entities.Where(e => e.Entity.IsDepthJoinTarget == true);
            List<EntityDefinition> entities = new List<EntityDefinition>(retArray.Count());
            retArray.ToList().ForEach(d => entities.Add(d.Entity));

            return entities;
        }

        /// <summary>
        /// Iterator that runs only when enumerated. It climbs ParentEntity links from the entity,
        /// yielding each level's key properties, and stops at a missing parent or at Project unless
        /// includeProjectEntity is true.
        /// </summary>
        public IEnumerable<PropertyDefinition> GetKeyPropertiesForTree(IEntityDefinition iEntityDefinition, bool withParentKeyProperties = true, bool includeProjectEntity = false)
        {
            var hierarchyEntityDefinition = ServiceLocator.CPM.Model.GetHierarchy(iEntityDefinition);

            while (hierarchyEntityDefinition != null && (hierarchyEntityDefinition.EntityName != "Project" || includeProjectEntity))
            {
                foreach (var p in ServiceLocator.CPM.Model.GetKeyPropertiesForEntity(hierarchyEntityDefinition))
                {
                    // Amounts to !p.IsParent || withParentKeyProperties: passing false drops the
                    // key properties flagged IsParent.
                    if (!p.IsParent || (p.IsParent & withParentKeyProperties))
                        yield return p;
                }

                hierarchyEntityDefinition = hierarchyEntityDefinition.ParentEntity;
            }
        }

        /// <summary>
        /// Yields the entity itself and then each ancestor by ParentEntity only, with no reference
        /// or depth links, until a node has no parent. Project is included.
        /// </summary>
        public IEnumerable<EntityDefinition> GetAllEntitiesInTree(IEntityDefinition iEntityDefinition)
        {
            var hierarchyEntityDefinition = ServiceLocator.CPM.Model.GetHierarchy(iEntityDefinition);

            while (hierarchyEntityDefinition != null)
            {
                yield return hierarchyEntityDefinition.Entity;
                hierarchyEntityDefinition = hierarchyEntityDefinition.ParentEntity;
            }
        }

        #endregion
    }
}
