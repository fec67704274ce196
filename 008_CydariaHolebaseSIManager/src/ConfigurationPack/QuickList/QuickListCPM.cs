/*
 * Manages quick list configuration through NHibernate criteria and the service locator's
 * persistence layer. It covers three record types: groups (QuickListGroupDefinition), the typed
 * links that tie a group to pick list groups (QuickListGroupLinkDefinition), and the mappings from
 * an entity property to a group (QuickListDefinition). Most reads add the CPM manager's config
 * pack filter criterion, so their results are scoped to the active configuration pack.
 * Single-record adds and updates validate first and throw HBValidationFailedException carrying the
 * collected ValidationErrors, while the bulk group methods write straight to persistence. Export
 * gathers groups, their links and the referenced pick list groups, then merges in the pick list
 * manager's own export items. Entity and property renames and mapping cleanup go through
 * parameterised direct SQL on CPM_QuickListDefinition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Model.Common;
using NHibernate.Criterion;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using System.Data;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.QuickList 

{
    /// <summary>
    /// Holds no fields, so every call starts fresh and reaches storage only through
    /// ServiceLocator.Persistance, ServiceLocator.DirectSQLManager and the other CPM managers.
    /// </summary>
    public class QuickListCPM 
    {

        /// <summary>
        /// Saves the group first, then each link. Errors are logged and rethrown, so the caller
        /// knows when a save fails.
        /// </summary>
        public void AddQuickListGroup(QuickListGroupDefinition listGroupDefinition , List<QuickListGroupLinkDefinition> quickListGroupLinkDefinition)
        {
            try
            {
                // The group is saved before any link. If a later save fails, the saves already
                // issued are not undone here; the exception only propagates after logging.
                ServiceLocator.Persistance.Save(listGroupDefinition);
                foreach (var item in quickListGroupLinkDefinition)
                {
                    ServiceLocator.Persistance.Save(item);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error Adding QuickList "  + quickListGroupLinkDefinition , ex);
                throw;
            }
        }

        /// <summary>
        /// Makes the stored link set match the supplied list. For example, with stored links A, B,
        /// C and incoming B, D: A and C are deleted, B is updated, and D is saved as new.
        /// </summary>
        public void UpdateQuickListGroup(QuickListGroupDefinition listGroupDefinition, List<QuickListGroupLinkDefinition> quickListGroupLinkDefinition)
        {
            try
            {
                ServiceLocator.Persistance.Update(listGroupDefinition);
                // Delete old link types
                var expectedIds = quickListGroupLinkDefinition.Select(x => x.Id);
                // Stale links are removed before the upsert loop, so the loop below only ever
                // touches links that belong in the final set.
                RemoveRecords(listGroupDefinition.Id, expectedIds.ToList());

                foreach (var item in quickListGroupLinkDefinition)
                {
                    // The existence check filters on Id alone, without the config pack filter. A
                    // row with this Id in any pack therefore sends the item to Update instead of
                    // Save.
                    DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupLinkDefinition");
                    criteria.Add(Restrictions.Eq("Id", item.Id));
                    if (ServiceLocator.Persistance.Load<QuickListGroupLinkDefinition>(criteria) != null)
                        ServiceLocator.Persistance.Update(item);
                    else
                        ServiceLocator.Persistance.Save(item);
                }

              
            }
            catch (Exception ex)
            {
                Log.Error("Error Updating QuickList: " + quickListGroupLinkDefinition, ex);
                // As in AddQuickListGroup, failures here are rethrown after logging.
                throw;
            }
        }

        /// <summary>
        /// Collects each link type once, in the order first seen. For example, links typed X, Y, X
        /// give [X, Y]. The result is empty when the group has no links in the current pack.
        /// </summary>
        public List<string> GetQuickListDefinition(Guid Id)
        {
            List<string> types = new List<string>();
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupLinkDefinition");
            criteria.Add(Restrictions.Eq("QuickListGuid", Id));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            foreach (var item in ServiceLocator.Persistance.List<QuickListGroupLinkDefinition>(criteria))
            {
               if (!types.Contains(item.Type))
                   types.Add(item.Type);
            }

            return types;
        }


        /// <summary>
        /// Adds one entry per link, so two links to the same pick list group add that group twice.
        /// A link whose pick list group fails the pack filter adds whatever Load returns for no
        /// match, which other methods here treat as null.
        /// </summary>
        public List<PickListGroupDefinition> GetQuickListLinkDefinition(Guid Id)
        {
            List<PickListGroupDefinition> defList = new List<PickListGroupDefinition>();
            
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupLinkDefinition");
            criteria.Add(Restrictions.Eq("QuickListGuid", Id));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            foreach (var item in ServiceLocator.Persistance.List<QuickListGroupLinkDefinition>(criteria))
            {
                DetachedCriteria definitionCriteria = DetachedCriteria.ForEntityName("PickListGroupDefinition");
                definitionCriteria.Add(Restrictions.Eq("Id",  item.PickListGuid));
                definitionCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

                defList.Add(ServiceLocator.Persistance.Load<PickListGroupDefinition>(definitionCriteria));
            }

            return defList;
        }

        /// <summary>
        /// Runs the same query as GetQuickListGroupLinkDefinition, but copies the rows into a new
        /// List instead of returning the persistence layer's IList.
        /// </summary>
        public List<QuickListGroupLinkDefinition> GetQuickListLinkDefinition(Guid quickListGuid , string userTypeCollection)
        {
            List<QuickListGroupLinkDefinition> quickListGroupLinkDefinition = new List<QuickListGroupLinkDefinition>();
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupLinkDefinition");
            criteria.Add(Restrictions.Eq("QuickListGuid", quickListGuid));
            criteria.Add(Restrictions.Eq("Type", userTypeCollection));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            foreach (var item in ServiceLocator.Persistance.List<QuickListGroupLinkDefinition>(criteria))
            {
                quickListGroupLinkDefinition.Add(item);
            }

            return quickListGroupLinkDefinition;
        }

        /// <summary>
        /// Returns every group in the current pack, in no set order.
        /// GetQuicklistGroupDefinitionsForProject is the variant that sorts by Name and takes a
        /// project.
        /// </summary>
        public IList<QuickListGroupDefinition> GetQuicklistGroupDefinitions()
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupDefinition");
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            return ServiceLocator.Persistance.List<QuickListGroupDefinition>(criteria);
        }



        /// <summary>
        /// Deletes the group's links whose Id is not in excludeList. The rows are loaded first, and
        /// a single Delete call with the whole array is issued only when at least one row matched.
        /// </summary>
        private void RemoveRecords(Guid quickListGroupId, List<Guid> excludeList)
        {
            DetachedCriteria deleteCriteria = DetachedCriteria.ForEntityName("QuickListGroupLinkDefinition");
            deleteCriteria.Add(Restrictions.Eq("QuickListGuid", quickListGroupId));
            deleteCriteria.Add(Restrictions.Not(Restrictions.In("Id", excludeList)));
            deleteCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            IList<QuickListGroupLinkDefinition> groupLinksToDelete = ServiceLocator.Persistance.List<QuickListGroupLinkDefinition>(deleteCriteria);
            if (groupLinksToDelete.Count > 0)
                ServiceLocator.Persistance.Delete(groupLinksToDelete.ToArray());
        }





        /// <summary>
        /// Used by the export path to fetch each group's links, scoped to the current pack.
        /// </summary>
        public IList<QuickListGroupLinkDefinition> LoadData(Guid quickListGroupGuid)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupLinkDefinition");
            criteria.Add(Restrictions.Eq("QuickListGuid", quickListGroupGuid));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            return ServiceLocator.Persistance.List<QuickListGroupLinkDefinition>(criteria);
        }
                
        public IList<QuickListGroupLinkDefinition> GetQuickListGroupLinkDefinition(Guid quickListGroupGuid, string type)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupLinkDefinition");
            criteria.Add(Restrictions.Eq("QuickListGuid", quickListGroupGuid));
            criteria.Add(Restrictions.Eq("Type", type));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());



            return ServiceLocator.Persistance.List<QuickListGroupLinkDefinition>(criteria);
        }
               
        /// <summary>
        /// Returns null when no group with this Id passes the config pack filter.
        /// </summary>
        public QuickListGroupDefinition LoadQuickListGroupDefinition(Guid quickListGroupGuid)
        {
            // Load the group
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupDefinition");
            criteria.Add(Restrictions.Eq("Id", quickListGroupGuid));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            QuickListGroupDefinition group = ServiceLocator.Persistance.Load<QuickListGroupDefinition>(criteria);

            if (group != null)
                return group;

            criteria = DetachedCriteria.ForEntityName("QuickListGroupDefinition");
            criteria.Add(Restrictions.Eq("Id", quickListGroupGuid));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            group = ServiceLocator.Persistance.Load<QuickListGroupDefinition>(criteria);

            if (group != null)
            {
                return group;
            }

            return null;
        }

        /// <summary>
        /// Builds the criteria from the mapped type rather than an entity name string. Otherwise it
        /// applies the same Id plus pack filter as the other pick list group lookups here.
        /// </summary>
        public PickListGroupDefinition GetGroupDefinitionPL(Guid id)
        {
            DetachedCriteria groupCriteria = DetachedCriteria.For<PickListGroupDefinition>();
            groupCriteria.Add(Restrictions.Eq("Id", id));
            groupCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            return ServiceLocator.Persistance.Load<PickListGroupDefinition>(groupCriteria);
        } 
        
        /// <summary>
        /// Exports every group in the current pack by passing them all to the params overload.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportItems()
        {
            IList<QuickListGroupDefinition> quickListGroupDefinitions = this.GetQuicklistGroupDefinitions();

            return this.GetExportItems(quickListGroupDefinitions.ToArray());
        }

        /// <summary>
        /// Returns a dictionary keyed by entity type, holding the groups, their links, and the pick
        /// list data those links reference.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(params QuickListGroupDefinition[] groups)
        {
            Dictionary<Type, List<CPMEntity>> results = new Dictionary<Type, List<CPMEntity>>();

            // The four keys are created up front, so callers find every type present even when no
            // groups are passed and the lists stay empty.
            results.Add(typeof(QuickListGroupDefinition), new List<CPMEntity>());
            results.Add(typeof(QuickListGroupLinkDefinition), new List<CPMEntity>());
            results.Add(typeof(PickListGroupDefinition), new List<CPMEntity>());
            results.Add(typeof(PickList), new List<CPMEntity>());

            List<PickListGroupDefinition> pickListGroupsToExport = new List<PickListGroupDefinition>();

            foreach (QuickListGroupDefinition group in groups)
            {
                results[typeof(QuickListGroupDefinition)].Add(group);

                IList<QuickListGroupLinkDefinition> groupLinks = this.LoadData(group.Id);

                results[typeof(QuickListGroupLinkDefinition)].AddRange(groupLinks.ToArray());

                // Go through the links and get all of the group links
                foreach (var groupId in groupLinks.Where(ld=>!ld.IsDefault).Select(ld => ld.PickListGuid).Distinct())
                {
                    // Need to export all of the picklist groups and child picklists
                    var pickListgroup = ServiceLocator.CPM.PickList.GetGroupDefinition(groupId);
                    pickListGroupsToExport.Add(pickListgroup);
                }

            }

            // The pick list manager builds its own export dictionary for the collected groups,
            // including their child pick lists. MergeExportDictionaries then folds that dictionary
            // into results.
            var pickListExportItems = ServiceLocator.CPM.PickList.GetExportItems(pickListGroupsToExport.ToArray());

            CPMImportFunctions.MergeExportDictionaries(results, pickListExportItems);

            return results;
        }

        /// <summary>
        /// Wraps the single property mapping in an export dictionary keyed by QuickListDefinition.
        /// When no mapping matches, the list holds the null returned by GetProperty.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportQuickListDefinition(string entityName, string propertyName)
        {
            Dictionary<Type, List<CPMEntity>> results = new Dictionary<Type, List<CPMEntity>>()
            {
                {typeof(QuickListDefinition), new List<CPMEntity>()}
            };

            results[typeof(QuickListDefinition)].Add(this.GetProperty(entityName, propertyName));

            return results;
        }

        /// <summary>
        /// A null group throws instead of returning errors. A null or empty Name yields one
        /// validation error, logged as well as returned.
        /// </summary>
        public ValidationErrors ValidateGroup(QuickListGroupDefinition group)
        {
            ValidationErrors result = new ValidationErrors();

            // Manual null check because the allowNull=false in the HBM will prevent getting the error from Group.Validate
            if (group == null)
            {
                throw new QuickListCPMException(QuickListCPMException.ErrorType.NullItem, "Cannot validate Quicklist group as passed group is null");
            }

            if (string.IsNullOrEmpty(group.Name))
            {
                result.Add(new ValidationError(PickListResources.Name, PickListResources.PickListGroupName));
                Log.Error("Cannot validate Quicklist group as passed group is null");
            }

            return result;
        }

        /// <summary>
        /// Both EntityName and PropertyName must be non-empty. Either one missing yields a single
        /// error.
        /// </summary>
        public ValidationErrors ValidateGroup(QuickListDefinition group)
        {
            ValidationErrors result = new ValidationErrors();

            // Manual null check because the allowNull=false in the HBM will prevent getting the error from Group.Validate
            if (group == null)
            {
                throw new QuickListCPMException(QuickListCPMException.ErrorType.NullItem, "Cannot validate Quicklist group as passed group is null");
            }

            if (string.IsNullOrEmpty(group.EntityName) || string.IsNullOrEmpty(group.PropertyName))
            {
                result.Add(new ValidationError(PickListResources.Name, PickListResources.PickListGroupName));
                Log.Error("Cannot validate Quicklist group as passed group is null");
            }

            return result;
        }

        /// <summary>
        /// The only field rule for a link is that QuickListGuid has a value.
        /// </summary>
        public ValidationErrors ValidateGroup(QuickListGroupLinkDefinition group)
        {
            ValidationErrors result = new ValidationErrors();

            // Manual null check because the allowNull=false in the HBM will prevent getting the error from Group.Validate
            if (group == null)
            {
                throw new QuickListCPMException(QuickListCPMException.ErrorType.NullItem, "Cannot validate Quicklist group as passed group is null");
            }

            if (!group.QuickListGuid.HasValue)
            {
                result.Add(new ValidationError(PickListResources.Name, PickListResources.PickListGroupName));
                Log.Error("Cannot validate Quicklist group as passed group is null");
            }

            return result;
        }

        /// <summary>
        /// Loads by entity name and Id with no config pack filter, unlike the criteria-based
        /// lookups in this class.
        /// </summary>
        public QuickListGroupDefinition GetGroupDefinition(Guid id)
        {
            return ServiceLocator.Persistance.Load<QuickListGroupDefinition>("QuickListGroupDefinition", id);
        }

        public QuickListDefinition GetGroupDefinition(QuickListDefinition quickListDefinition)
        {
            return ServiceLocator.Persistance.Load<QuickListDefinition>("Id", quickListDefinition.Id);
        }
               
        /// <summary>
        /// The units-name rule applies only when the name changes. For example, with stored "Soil"
        /// and new "UNITS" while UnitsGroupName is "Units", an error is added. With stored "Units"
        /// and new "Units", no units error is added. Uniqueness errors from the manager are
        /// appended whenever the base checks pass.
        /// </summary>
        public ValidationErrors ValidateGroupForUpdate(QuickListGroupDefinition group)
        {
            ValidationErrors result = ValidateGroup(group);
            QuickListGroupDefinition groupFromDb = GetGroupDefinition(group.Id);

            if (!result.HasValidationErrors)
            {
                if ((groupFromDb.Name != group.Name) && (group.Name.ToLower() == ServiceLocator.CPM.Unit.UnitsGroupName.ToLower()))
                {
                    result.Add(new ValidationError(PickListResources.Name, string.Format(PickListResources.PicklistGroupNameUnits, ServiceLocator.CPM.Unit.UnitsGroupName)));
                }

                result.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(group));
            }

            return result;
        }

        /// <summary>
        /// On insert, any name equal to the units group name (ignoring case) is rejected, whatever
        /// the stored data holds. Uniqueness is then checked by the manager.
        /// </summary>
        public ValidationErrors ValidateGroupForInsert(QuickListGroupDefinition group)
        {
            ValidationErrors result = ValidateGroup(group);

            if (!result.HasValidationErrors)
            {
                if (group.Name.ToLower() == ServiceLocator.CPM.Unit.UnitsGroupName.ToLower())
                {
                    result.Add(new ValidationError(PickListResources.Name, string.Format(PickListResources.PicklistGroupNameUnits, ServiceLocator.CPM.Unit.UnitsGroupName)));
                }

                result.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(group));
            }

            return result;
        }
               
        /// <summary>
        /// Base validation already rejects a missing QuickListGuid, so when it passes, the errors
        /// added here come from the manager's uniqueness check.
        /// </summary>
        public ValidationErrors ValidateGroupForInsert(QuickListGroupLinkDefinition group)
        {
            ValidationErrors result = ValidateGroup(group);

            if (!result.HasValidationErrors)
            {

                if (!group.QuickListGuid.HasValue)
                {
                    result.Add(new ValidationError(PickListResources.Name, string.Format(PickListResources.PicklistGroupNameUnits, ServiceLocator.CPM.Unit.UnitsGroupName)));
                }

                result.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(group));
            }

            return result;
        }

        public ValidationErrors ValidateGroupForInsert(QuickListDefinition group)
        {
            ValidationErrors result = ValidateGroup(group);

            if (!result.HasValidationErrors)
            {

                if ((group.PropertyName == null) || (group.PropertyName == null))
                {
                    result.Add(new ValidationError(PickListResources.Name, string.Format(PickListResources.PicklistGroupNameUnits, ServiceLocator.CPM.Unit.UnitsGroupName)));
                }
                result.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(group));
            }

            return result;
        }

        public ValidationErrors ValidateGroupForUpdate(QuickListGroupLinkDefinition group)
        {
            ValidationErrors result = ValidateGroup(group);
            QuickListGroupDefinition groupFromDb = GetGroupDefinition(group.Id);

            if (!result.HasValidationErrors)
            {
                if ((groupFromDb != null) && (groupFromDb.Name != groupFromDb.Name) && (groupFromDb.Name.ToLower() == ServiceLocator.CPM.Unit.UnitsGroupName.ToLower()))
                {
                    result.Add(new ValidationError(PickListResources.Name, string.Format(PickListResources.PicklistGroupNameUnits, ServiceLocator.CPM.Unit.UnitsGroupName)));
                }

                result.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(group));
            }

            return result;
        }

        public ValidationErrors ValidateGroupForUpdate(QuickListDefinition group)
        {
            ValidationErrors result = ValidateGroup(group);
            QuickListGroupDefinition groupFromDb = GetGroupDefinition(group.Id);

            if (!result.HasValidationErrors)
            {
                if ((groupFromDb != null) && (groupFromDb.Name != groupFromDb.Name) && (groupFromDb.Name.ToLower() == ServiceLocator.CPM.Unit.UnitsGroupName.ToLower()))
                {
                    result.Add(new ValidationError(PickListResources.Name, string.Format(PickListResources.PicklistGroupNameUnits, ServiceLocator.CPM.Unit.UnitsGroupName)));
                }

                result.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(group));
            }

            return result;
        }

        /// <summary>
        /// Validation runs before any write. On failure the exception carries the full
        /// ValidationErrors, and nothing is saved.
        /// </summary>
        public void AddQuickList(QuickListGroupDefinition group)
        {
            ValidationErrors result = ValidateGroupForInsert(group);

            if (result.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot add QuickList Link as failed validation", result);
            }

            ServiceLocator.Persistance.Save(group);
        }

        /// <summary>
        /// Uses the update rules, so a group keeping its current name is not rejected for matching
        /// the units group name.
        /// </summary>
        public void UpdateQuickList(QuickListGroupDefinition group)
        {
            ValidationErrors result = ValidateGroupForUpdate(group);

            if (result.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot update pick list group as failed validation", result);
            }

            ServiceLocator.Persistance.Update(group);
        }

        /// <summary>
        /// Follows the same validate-then-write pattern as AddQuickList, using the link insert
        /// rules.
        /// </summary>
        public void AddQuickListLink(QuickListGroupLinkDefinition group)
        {
            ValidationErrors result = ValidateGroupForInsert(group);

            if (result.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot add QuickListGroupLinkDefinition as failed validation", result);
            }

            ServiceLocator.Persistance.Save(group);
        }

        public void UpdateQuickListLink(QuickListGroupLinkDefinition group)
        {
            ValidationErrors result = ValidateGroupForUpdate(group);

            if (result.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot update QuickListGroupLinkDefinition as failed validation", result);
            }

            ServiceLocator.Persistance.Update(group);
        }

        /// <summary>
        /// Rejects mappings with a missing entity or property name, or that the manager reports as
        /// not unique, before saving.
        /// </summary>
        public void AddQuickListDefinition(QuickListDefinition group)
        {
            ValidationErrors result = ValidateGroupForInsert(group);

            if (result.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot add QuickListDefinition as failed validation", result);
            }

            ServiceLocator.Persistance.Save(group);
        }

        public void UpdateQuickListDefinition(QuickListDefinition group)
        {
            ValidationErrors result = ValidateGroupForUpdate(group);

            if (result.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot update QuickListDefinition as failed validation", result);
            }

            ServiceLocator.Persistance.Update(group);
        }

        /// <summary>
        /// Returns the pick lists of the link's pick list group, ascending by Order. It returns an
        /// empty array, never null, when item is null or the group fails the pack filter.
        /// </summary>
        public PickList[] GetPickListForId(QuickListGroupLinkDefinition item)
        {
            List<PickList> pickLists = new List<PickList>();
            if (item != null)
            {


                DetachedCriteria groupCriteria = DetachedCriteria.ForEntityName("PickListGroupDefinition");
                groupCriteria.Add(Restrictions.Eq("Id", item.PickListGuid));
                groupCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

                PickListGroupDefinition groupDefinition = ServiceLocator.Persistance.Load<PickListGroupDefinition>(groupCriteria);

                if (groupDefinition != null)
                {
                    DetachedCriteria criteria = DetachedCriteria.ForEntityName("PickList");
                    // The pick list's uui_pickListGroupDefinition column is matched against the
                    // resolved group's Id, which also sits under the pack filter.
                    criteria.Add(Restrictions.Eq("uui_pickListGroupDefinition", groupDefinition.Id));
                    criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
                    criteria.AddOrder(Order.Asc("Order"));

                    pickLists = new List<PickList>(ServiceLocator.Persistance.List<PickList>(criteria));
                }
            }
            return pickLists.ToArray();
        }

        /// <summary>
        /// The project Id goes in as the filter's second argument, and results sort ascending by
        /// Name. The cast requires the persistence layer to hand back a List instance; any other
        /// IList would throw InvalidCastException.
        /// </summary>
        public List<QuickListGroupDefinition> GetQuicklistGroupDefinitionsForProject(Guid? projectId = null)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupDefinition");
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null , projectId));
            criteria.AddOrder(new Order("Name", true));
            return (List<QuickListGroupDefinition>)ServiceLocator.Persistance.List<QuickListGroupDefinition>(criteria);
        }

        /// <summary>
        /// Finds the mapping by entity name and the property name without its Id prefix, so
        /// "Id"-prefixed and plain property names resolve the same way. Returns null when no
        /// mapping exists.
        /// </summary>
        public QuickListGroupDefinition GetQuicklistForDefinition(PropertyDefinition property)
        {         
            EntityDefinition entityDef = ServiceLocator.CPM.Model.GetEntity(property.uui_entityDefinition);

            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListDefinition");
            criteria.Add(Restrictions.Eq("EntityName", property.EntityName));
            criteria.Add(Restrictions.Eq("PropertyName", ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName)));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            QuickListDefinition quickListDefinition = ServiceLocator.Persistance.Load<QuickListDefinition>(criteria);

            if (quickListDefinition == null)
                return null;

            return LoadQuickListGroupDefinition(quickListDefinition.uui_quickListGroupDefinition);
        }

        /// <summary>
        /// This function returns a unique Id of what QuickList is mapped to an Entity
        /// </summary>
        public Guid GetQuickListGroupForEntityForEntityAndProperty(string entityName, string propertyName)
        {            
            // Returns Guid.Empty rather than null when the property has no mapping in the current
            // pack.
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListDefinition");
            criteria.Add(Restrictions.Eq("EntityName", entityName));
            criteria.Add(Restrictions.Eq("PropertyName", ModelCPM.RemoveIdPrefixFromPropertyName(propertyName)));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            QuickListDefinition quickListDefinition = ServiceLocator.Persistance.Load<QuickListDefinition>(criteria);

            if (quickListDefinition == null)
                return Guid.Empty;

            return quickListDefinition.uui_quickListGroupDefinition;
        }

        /// <summary>
        /// Replaces the property's mapping in the current pack. Every existing mapping for the
        /// entity and stripped property name is deleted before the new one is saved, so afterwards
        /// only the new mapping remains in this pack.
        /// </summary>
        public void LinkGroupToProperty(QuickListGroupDefinition group, PropertyDefinition propertyDefinition)
        {
            EntityDefinition definition = ServiceLocator.CPM.Model.GetEntity(propertyDefinition.uui_entityDefinition);

            // Link the two objects having first deleted any current links
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListDefinition");
            criteria.Add(Restrictions.Eq("EntityName", propertyDefinition.EntityName));
            criteria.Add(Restrictions.Eq("PropertyName", ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName)));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            foreach (var item in ServiceLocator.Persistance.List<QuickListDefinition>(criteria))
            {
                ServiceLocator.Persistance.Delete(item);
            }

            // The project is copied from the owning entity definition, so the new mapping falls
            // under that project's filtering.
            QuickListDefinition link = new QuickListDefinition(propertyDefinition.EntityName, ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName), group)
            {
                uui_Project = definition.uui_Project
            };

            ServiceLocator.Persistance.Save(link);

            // Runs after the save, so the new mapping is in place before the group's stale
            // mappings are swept.
            this.CleanUpQuickListDefinitions(group);
        }

        /// <summary>
        /// Rewrites the entity name on every mapping row that used the old name. The config pack
        /// filter SQL is appended so that only rows in the current pack change.
        /// </summary>
        public void HandleRenamedEntity(EntityDefinition originalEntity, EntityDefinition newEntity)
        {
            var SQL = new DirectSQLQuery(@"
    
                UPDATE CPM_QuickListDefinition 
				    SET EntityName = @newEntityName				
				WHERE   EntityName = @oldEntityName				    

            ");

            SQL.AddParameter("@newEntityName", newEntity.EntityName);
            SQL.AddParameter("@oldEntityName", originalEntity.EntityName);

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(QuickListDefinition), SQL);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(SQL);
        }

        /// <summary>
        /// Both the old and new property names are stripped of their Id prefix so they match the
        /// form stored by LinkGroupToProperty.
        /// </summary>
        public void HandleRenamedProperty(PropertyDefinition originalProperty, PropertyDefinition newProperty)
        {

            var SQL = new DirectSQLQuery(@"
    
                UPDATE CPM_QuickListDefinition 
				    SET EntityName = @newEntityName,
				    PropertyName = @newPropertyName				
				WHERE   EntityName = @oldEntityName
				    AND PropertyName = @oldPropertyName

            ");

            SQL.AddParameter("@newEntityName", newProperty.EntityName);
            SQL.AddParameter("@newPropertyName", ModelCPM.RemoveIdPrefixFromPropertyName(newProperty.PropertyName));
            SQL.AddParameter("@oldEntityName", originalProperty.EntityName);
            SQL.AddParameter("@oldPropertyName", ModelCPM.RemoveIdPrefixFromPropertyName(originalProperty.PropertyName));

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(QuickListDefinition), SQL);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(SQL);

        }

        /// <summary>
        /// Soft-deletes mappings of this group that no longer point at a QuickList-display
        /// property. For example, if Sample.Colour is mapped to group G but its DisplayType
        /// changes, the LEFT JOIN finds no row, p.id is null, and the mapping's sysAction becomes
        /// 'delete'. Rows already marked are left alone, and no pack filter is appended, unlike the
        /// rename updates.
        /// </summary>
        public void CleanUpQuickListDefinitions(QuickListGroupDefinition group)
        {
            var SQL = new DirectSQLQuery(@"
                UPDATE CPM_QuickListDefinition SET sysAction = 'delete' 
                FROM CPM_QuickListDefinition q
                LEFT JOIN CPM_PropertyDefinition p on p.entityname = q.entityname and p.propertyname = q.propertyname and DisplayType = 'QuickList'
                where p.id is null
                and (q.sysAction != 'delete' or q.sysAction is null)
				and q.QuickListGroupDefinition = @quickListGroupId
            ");

            SQL.AddParameter("@quickListGroupId", group.Id);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(SQL);
        }

        public QuickListGroupDefinition GetQuicklistForProperty(string entityName, string propertyName)
        {
            
            QuickListGroupDefinition quickListGroup = null;
                        
            // The prefix is stripped before querying so it matches how mappings are stored.
            propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(propertyName);

            // The alias "Q" is passed to the filter too, so its property references resolve
            // against the same alias as the restrictions below.
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListDefinition", "Q");
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("Q"));
            criteria.Add(Restrictions.Eq("Q.EntityName", entityName));
            criteria.Add(Restrictions.Eq("Q.PropertyName", propertyName));

            QuickListDefinition quickListDefinition = ServiceLocator.Persistance.Load<QuickListDefinition>(criteria);
            if (quickListDefinition != null)
            {
                quickListGroup = this.LoadQuickListGroupDefinition(quickListDefinition.uui_quickListGroupDefinition);
            }


            return quickListGroup;
        }

        /// <summary>
        /// Returns the mapping row itself, or null when the property is not mapped in the current
        /// pack.
        /// </summary>
        public QuickListDefinition GetProperty(string entityName, string propertyName)
        {
            propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(propertyName);

            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListDefinition", "Q");
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("Q"));
            criteria.Add(Restrictions.Eq("Q.EntityName", entityName));
            criteria.Add(Restrictions.Eq("Q.PropertyName", propertyName));

            return ServiceLocator.Persistance.Load<QuickListDefinition>(criteria);
        }

        /// <summary>
        /// A null or empty description returns false without querying. Otherwise it checks for an
        /// exact Name match in the current pack.
        /// </summary>
        public bool CheckIfExists(string description)
        {
            bool success = false;


            if (!String.IsNullOrEmpty(description))
            {
                // Load the group by name
                DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupDefinition");
                criteria.Add(Restrictions.Eq("Name", description));
                criteria.AddOrder(new Order("Name", true));
                criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

                success = ServiceLocator.Persistance.Load<QuickListGroupDefinition>(criteria) != null;
            }

            return success;
        }

        /// <summary>
        /// Looks for mappings to the group across all packs, since no config pack filter is added.
        /// A null group returns false.
        /// </summary>
        public bool CheckIfQuickListIsMapped(QuickListGroupDefinition SelectedQuickListGroup)
        {
            if (SelectedQuickListGroup != null)
            {

                DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListDefinition");
                criteria.Add(Restrictions.Eq("uui_quickListGroupDefinition", SelectedQuickListGroup.Id));
                return ServiceLocator.Persistance.List<QuickListDefinition>(criteria).Any();

            }
            return false;

        }

        /// <summary>
        /// Returns the Name of the group with this Id under the config pack filter, or "" if none.
        /// </summary>
        public string QuickListIdToName(Guid? QuicklistId)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("QuickListGroupDefinition");
            criteria.Add(Restrictions.Eq("Id", QuicklistId));
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            QuickListGroupDefinition group = ServiceLocator.Persistance.Load<QuickListGroupDefinition>(criteria);
            return group != null ? group.Name : string.Empty;
        }

        /// <summary>
        /// Deletes each link of the group in the current pack, one call per row. The group record
        /// and its property mappings stay in place.
        /// </summary>
        public void DeleteLinkDefinition(Guid id)
        {
            DetachedCriteria linknameCriteria = DetachedCriteria.ForEntityName("QuickListGroupLinkDefinition");
            linknameCriteria.Add(Restrictions.Eq("QuickListGuid", id));
            linknameCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            foreach (var item in ServiceLocator.Persistance.List<QuickListGroupLinkDefinition>(linknameCriteria))
            {
                ServiceLocator.Persistance.Delete(item);
            }
        }
    }
}
