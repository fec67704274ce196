/*
 * Imports pick list sets from a configuration package, then rebuilds which pick lists each set
 * selects in each pick list group. It makes four passes: validate each set and prepare an empty
 * bucket per group, add or update each set, sort each link's pick list into the bucket for its set
 * and group, then validate and persist each bucket. The buckets are shared across passes in a
 * dictionary keyed by set Id, then group Id, so the passes must run in this order. Errors from
 * every pass are gathered and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMPickListSetImportFunctions
    {
        public static ValidationErrors ImportPickListSetsAndLinks(CPMImportPackage package)
        {
            var overallValidationErrors = new ValidationErrors();

            // The query is deferred, so each of the three loops below enumerates the package items
            // again.
            var pickListSets = package.Items.Where(i => i.ItemType.CLRType == typeof(PickListSetDefinition));
            var pickListSetLinks = package.Items.Where(i => i.ItemType.CLRType == typeof(PickListSetLinkDefinition)).Select(x => (PickListSetLinkDefinition)x.Item);

            var details = new Dictionary<Guid, Dictionary<Guid, PicklistGroupDetails>>();

            // The units group is left out, so no bucket is made for it. This is also deferred, so
            // the project's groups are fetched again for each set in the first loop.
            var groups = ServiceLocator.CPM.PickList.GetPickListGroupDefinitionsForProject().Where(x => x.Name != ServiceLocator.CPM.Unit.UnitsGroupName);

            foreach (var item in pickListSets)
            {
                var pickListSet = (PickListSetDefinition)item.Item;
                var existing = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<PickListSetDefinition>(pickListSet.KeyId);

                var validationErrors = CPMImportFunctions.SetupAndValidate(package, item, existing, () => ServiceLocator.CPM.PickListSet.ValidatePicklistSetForInsert(pickListSet), () => ServiceLocator.CPM.PickListSet.ValidatePicklistSetForUpdate(pickListSet));

                overallValidationErrors.AddRange(validationErrors);

                // Keyed by the set's Id at this point; the later lookups by Id find the entry only
                // if the Id still matches then.
                details[pickListSet.Id] = new Dictionary<Guid, PicklistGroupDetails>();
                foreach (var group in groups)
                {
                    details[pickListSet.Id][group.Id] = new PicklistGroupDetails { PickListGroup = group, PickLists = new List<PickList>() };
                }
            }

            foreach (var item in pickListSets)
            {
                var pickListSet = (PickListSetDefinition)item.Item;
                // Runs only after every set has been validated and given its buckets.
                CPMImportFunctions.Import(package, item, () => ServiceLocator.CPM.PickListSet.AddPickListSetDefinition(pickListSet), () => ServiceLocator.CPM.PickListSet.UpdatePickListSetDefinition(pickListSet));
            }

            foreach(var pickListSetLink in pickListSetLinks)
            {
                //Get the data
                var pickList = package.IdHistoryLookup[pickListSetLink.uui_PickList] as PickList;
                // The pick list's own group picks the bucket, so a link to a pick list in the
                // units group, or in a group missing from the project, throws
                // KeyNotFoundException.
                var groupId = pickList.uui_pickListGroupDefinition;
                var pickListSet = package.IdHistoryLookup[pickListSetLink.uui_PickListSetDefinition] as PickListSetDefinition;

                // Two links to the same pick list and set add it twice.
                details[pickListSet.Id][groupId].PickLists.Add(pickList);
            }

            // Every group of every set is checked, including groups with no linked pick lists,
            // which are checked with an empty list.
            foreach (var item in pickListSets)
            {
                var pickListSet = (PickListSetDefinition)item.Item;
                var detailForSet = details[pickListSet.Id];
                foreach (var groupId in detailForSet.Keys)
                {
                    var group = detailForSet[groupId].PickListGroup;
                    var pickListsPerGroup = detailForSet[groupId].PickLists;

                    var validationErrors = ServiceLocator.CPM.PickListSet.ValidatePicklistsSelectionForGroupAndSet(group, pickListSet, pickListsPerGroup);

                    if (!validationErrors.HasValidationErrors)
                    {
                        // Only a group whose selection passed validation is persisted; other
                        // groups of the same set are still persisted.
                        ServiceLocator.CPM.PickListSet.PersistPicklistsForGroupAndSet(group, pickListSet, pickListsPerGroup);
                    }
                    overallValidationErrors.AddRange(validationErrors);
                }
            }

            return overallValidationErrors;
        }
    }

    /// <summary>
    /// Pairs one pick list group with the pick lists that links in the package place in it for one
    /// set.
    /// </summary>
    internal class PicklistGroupDetails
    {
        internal PickListGroupDefinition PickListGroup { get; set; }
        internal List<PickList> PickLists { get; set; }
    }
}
