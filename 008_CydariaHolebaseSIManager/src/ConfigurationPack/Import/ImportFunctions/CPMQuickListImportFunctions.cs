/*
 * Validates and imports three quick list entity kinds of a configuration pack: groups, links
 * between a quick list group and a pick list group, and quick list definitions. Each method
 * filters package items by CLR type and fetches the stored entity by KeyId. It passes both to
 * CPMImportFunctions.SetupAndValidate with insert and update validators, then calls
 * CPMImportFunctions.Import with add and update callbacks. The link and definition methods first
 * replace referenced ids with the Ids of entities found in package.IdHistoryLookup, so those
 * entities must already be recorded there when they run. Each method returns the errors gathered
 * from its items.
 */
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMQuickListImportFunctions
    {
        /// <summary>
        /// Validates all Quicklist Groups.
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static ValidationErrors ImportQuickListGroups(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            #region Validation

            // This is a deferred query, so the import loop below enumerates it again and filters
            // package.Items a second time.
            var quickListGroupItems = package.Items.Where(i => i.ItemType.CLRType == typeof(QuickListGroupDefinition));

            foreach (var item in quickListGroupItems)
            {
                var validationErrorsForItem = new ValidationErrors();

                var groupDefinition = (QuickListGroupDefinition)item.Item;

                var databaseQuickListGroup = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<QuickListGroupDefinition>(groupDefinition.KeyId);

                validationErrorsForItem = CPMImportFunctions.SetupAndValidate(package, item, databaseQuickListGroup,
                    () => ServiceLocator.CPM.QuickList.ValidateGroupForInsert(groupDefinition),
                    () => ServiceLocator.CPM.QuickList.ValidateGroupForUpdate(groupDefinition));

                errors.AddRange(validationErrorsForItem);
            }
            #endregion

            #region Import

            // This loop has no check on errors, so every group item reaches Import whatever its
            // own validation returned.
            foreach (var packageItem in quickListGroupItems)
            {
                CPMImportFunctions.Import(package, packageItem,
                    () => ServiceLocator.CPM.QuickList.AddQuickList((QuickListGroupDefinition)packageItem.Item),
                    () => ServiceLocator.CPM.QuickList.UpdateQuickList((QuickListGroupDefinition)packageItem.Item));
            }
            #endregion

            return errors;
        }

        /// <summary>
        /// Validates all QuicklistGroup's items
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static ValidationErrors ImportQuickListLinkGroups(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            #region Validation

            var quickListLinkGroupItems = package.Items.Where(i => i.ItemType.CLRType == typeof(QuickListGroupLinkDefinition));

            foreach (var item in quickListLinkGroupItems)
            {
                var validationErrorsForItem = new ValidationErrors();

                var groupLinkDefinition = (QuickListGroupLinkDefinition)item.Item;

                // Default links reference no pick list group, so this placeholder is replaced only
                // for non-default links.
                var pickListGroup = new PickListGroupDefinition();

                if (!groupLinkDefinition.IsDefault)
                {
                    pickListGroup = package.IdHistoryLookup[groupLinkDefinition.PickListGuid] as PickListGroupDefinition;
                }

                // QuickListGuid must hold a value here, since .Value is read unconditionally. The
                // lookup maps the guid carried in the package to the group object recorded under
                // it.
                var databaseQuickListGroup = package.IdHistoryLookup[groupLinkDefinition.QuickListGuid.Value] as QuickListGroupDefinition;


                var dbQuickListGroupLink = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<QuickListGroupLinkDefinition>(groupLinkDefinition.KeyId);

                // The lookups above read the package's guids before these lines overwrite them
                // with the Ids of the looked-up entities. For example, a link whose QuickListGuid
                // names a group in the package ends up pointing at that group's Id as held in
                // IdHistoryLookup, and a default link gets default(Guid) for its pick list.
                if (!groupLinkDefinition.IsDefault)
                {
                    groupLinkDefinition.PickListGuid = pickListGroup.Id;
                }
                else
                {
                    groupLinkDefinition.PickListGuid = default(System.Guid);
                }

                groupLinkDefinition.QuickListGuid = databaseQuickListGroup.Id;

                // The link is validated with the QuickList group validators after its ids have
                // been remapped.
                validationErrorsForItem = CPMImportFunctions.SetupAndValidate(package, item, dbQuickListGroupLink,
                    () => ServiceLocator.CPM.QuickList.ValidateGroupForInsert(groupLinkDefinition),
                    () => ServiceLocator.CPM.QuickList.ValidateGroupForUpdate(groupLinkDefinition));

                errors.AddRange(validationErrorsForItem);
            }
            #endregion

            #region Import

            // As with groups, every link item is imported regardless of the errors collected
            // above.
            foreach (var packageItem in quickListLinkGroupItems)
            {
                CPMImportFunctions.Import(package, packageItem,
                    () => ServiceLocator.CPM.QuickList.AddQuickListLink((QuickListGroupLinkDefinition)packageItem.Item),
                    () => ServiceLocator.CPM.QuickList.UpdateQuickListLink((QuickListGroupLinkDefinition)packageItem.Item));
            }
            #endregion

            return errors;
        }

        /// <summary>
        /// Validates all Quicklist definitions
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static ValidationErrors ImportQuicklistDefinitionGroups(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            #region Validation

            // Validation and import share one loop here, so definitions are saved one at a time as
            // each one passes.
            var quickListDefinitionItems = package.Items.Where(i => i.ItemType.CLRType == typeof(QuickListDefinition));

            foreach (var item in quickListDefinitionItems)
            {
                var validationErrorsForItem = new ValidationErrors();

                var quickListDefinition = (QuickListDefinition)item.Item;

                // On entry uui_quickListGroupDefinition holds the package's group id. It is read
                // as a lookup key before being overwritten below with the Id of the group it
                // resolves to.
                var quickListgroup = package.IdHistoryLookup[quickListDefinition.uui_quickListGroupDefinition] as QuickListGroupDefinition;

                var dbQuickList = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<QuickListDefinition>(quickListDefinition.KeyId);

                quickListDefinition.uui_quickListGroupDefinition = quickListgroup.Id;

                validationErrorsForItem = CPMImportFunctions.SetupAndValidate(package, item, dbQuickList,
                    () => ServiceLocator.CPM.QuickList.ValidateGroupForInsert(quickListDefinition),
                    () => ServiceLocator.CPM.QuickList.ValidateGroupForUpdate(quickListDefinition));


                errors.AddRange(validationErrorsForItem);

                // errors collects results across all items. Each definition is imported only when
                // its own validation passed.
                if (!validationErrorsForItem.Any())
                {
                    CPMImportFunctions.Import(package, item,
                    () => ServiceLocator.CPM.QuickList.AddQuickListDefinition(quickListDefinition),
                    () => ServiceLocator.CPM.QuickList.UpdateQuickListDefinition(quickListDefinition));
                }
            }
            #endregion

            // Errors from failing definitions are returned, but definitions that passed earlier in
            // the loop have already been imported.
            return errors;
        }
    }
}
