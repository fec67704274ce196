/*
 * Imports pick-list groups, pick lists, pick-list definitions and unit definitions from an import
 * package into the CPM. Each method works on the package items of one type in two passes. The
 * first pass rewrites references in each imported object from package ids to the ids found through
 * IdHistoryLookup, finds the matching CPM entity and collects errors from
 * CPMImportFunctions.SetupAndValidate. The second pass hands every item of that type to
 * CPMImportFunctions.Import with add and update callbacks. Pick lists and pick-list definitions
 * resolve their group through the package and the CPM, so pick-list groups are expected to be
 * imported before them.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Geology;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.ConfigurationPack.VectorSymbols;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMPickListImportFunctions
    {
        /// <summary>
        /// Matches each imported group to a CPM group by KeyId, validates it with the insert or
        /// update validator, then imports every group; the collected validation errors are returned
        /// to the caller.
        /// </summary>
        public static ValidationErrors ImportPickListGroups(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            // The cast below cannot fail, because this filter keeps only items whose CLR type is
            // PickListGroupDefinition.
            foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(PickListGroupDefinition)))
            {
                var itemErrors = new ValidationErrors();
                
                PickListGroupDefinition importGroupDefinition = (PickListGroupDefinition)packageItem.Item;
                PickListGroupDefinition existingGroupDefinition = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<PickListGroupDefinition>(importGroupDefinition.KeyId);

                itemErrors = CPMImportFunctions.SetupAndValidate(package, packageItem, existingGroupDefinition, () => ServiceLocator.CPM.PickList.ValidateGroupForInsert(importGroupDefinition), () => ServiceLocator.CPM.PickList.ValidateGroupForUpdate(importGroupDefinition));

                errors.AddRange(itemErrors);
            }

            // Kept as a separate loop so that every group is validated before any group is added
            // or updated.
            foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(PickListGroupDefinition)))
            {
                CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.PickList.AddPickListGroup((PickListGroupDefinition)packageItem.Item), () => ServiceLocator.CPM.PickList.UpdatePickListGroup((PickListGroupDefinition)packageItem.Item));
            }

            return errors;
        }

        /// <summary>
        /// Rewrites the group, vector symbol and geology line style references of each pick list in
        /// place before validation, so both the validators and the later add or update calls see
        /// CPM ids rather than package ids.
        /// </summary>
        public static ValidationErrors ImportPickLists(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(PickList)))
            {
                var itemErrors = new ValidationErrors();

                PickList importPickList = (PickList)packageItem.Item;

                // The package's group id is mapped through IdHistoryLookup to a group entity, and
                // that entity's Id then replaces the reference; if the entry is not a
                // PickListGroupDefinition, the as-cast yields null and dereferencing it throws.
                PickListGroupDefinition existingGroup = package.IdHistoryLookup[importPickList.uui_pickListGroupDefinition] as PickListGroupDefinition;

                // Update the PickListGroupDefinition
                importPickList.uui_pickListGroupDefinition = existingGroup.Id;

                // Update the VectorSymbol(s)
                if (importPickList.uui_VectorSymbol != null)
                {
                    var importVectorSymbol = package.IdHistoryLookup[importPickList.uui_VectorSymbol.Value] as VectorSymbol;
                    importPickList.uui_VectorSymbol = importVectorSymbol.Id;
                }

                if (importPickList.uui_VectorSymbolBase != null)
                {
                    var importVectorSymbolBase = package.IdHistoryLookup[importPickList.uui_VectorSymbolBase.Value] as VectorSymbol;
                    importPickList.uui_VectorSymbolBase = importVectorSymbolBase.Id;
                }

                if (importPickList.uui_VectorSymbolConnector != null)
                {
                    var importVectorSymbolConnector = package.IdHistoryLookup[importPickList.uui_VectorSymbolConnector.Value] as VectorSymbol;
                    importPickList.uui_VectorSymbolConnector = importVectorSymbolConnector.Id;
                }
                
                if (importPickList.uui_VectorSymbolTop != null)
                {
                    var importVectorSymbolTop = package.IdHistoryLookup[importPickList.uui_VectorSymbolTop.Value] as VectorSymbol;
                    importPickList.uui_VectorSymbolTop = importVectorSymbolTop.Id;
                }

                // The line style reference follows the same rule as the symbol references above.
                if (importPickList.uui_GeologyLineStyleDefinition != null)
                {
                    var importGeologyLineStyleDefinition = package.IdHistoryLookup[importPickList.uui_GeologyLineStyleDefinition.Value] as GeologyLineStyleDefinition;
                    importPickList.uui_GeologyLineStyleDefinition = importGeologyLineStyleDefinition.Id;
                }

                // Get the EXISTING PICK LIST
                var existingPickList = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<PickList>(importPickList.KeyId);

                // If no pick list has the same KeyId, a pick list with the same Value in the same
                // group is treated as the existing one, so the import updates it instead of adding
                // a second entry with that value.
                if (existingPickList == null)
                {
                    // First try and find the pick list in the cpm by value
                    existingPickList = ServiceLocator.CPM.PickList.GetPickListFromValue(existingGroup, importPickList.Value);
                }

                // importPickList has already been remapped at this point, so both validators check
                // the CPM ids.
                itemErrors = CPMImportFunctions.SetupAndValidate(package, packageItem, existingPickList, () => ServiceLocator.CPM.PickList.ValidatePickListForInsert(importPickList), () => ServiceLocator.CPM.PickList.ValidatePickListForUpdate(importPickList));

                errors.AddRange(itemErrors);
            }

            foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(PickList)))
            {
                CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.PickList.AddPickList((PickList)packageItem.Item), () => ServiceLocator.CPM.PickList.UpdatePickList((PickList)packageItem.Item));
            }

            return errors;
        }

        /// <summary>
        /// Links each imported pick-list definition to a CPM property and to a CPM group found by
        /// name, then validates and imports it.
        /// </summary>
        public static ValidationErrors ImportPickListDefinitions(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(PickListDefinition)))
            {
                var itemErrors = new ValidationErrors();
                
                PickListDefinition importPickListDefinition = (PickListDefinition)packageItem.Item;

                // Resolves the property that the definition names; the error message below
                // identifies it as EntityName.PropertyName.
                var importPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(importPickListDefinition);

                // The package's parent group is used only for its Name, because the CPM group is
                // looked up by name on the next line and not by KeyId.
                PickListGroupDefinition importGroupDefinitionParent = package.IdHistoryLookup[importPickListDefinition.uui_pickListGroupDefinition] as PickListGroupDefinition;

                PickListGroupDefinition existingPickListGroupDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(importGroupDefinitionParent.Name);

                // Update the PickListGroupDefinition
                importPickListDefinition.uui_pickListGroupDefinition = existingPickListGroupDefinition.Id;

                // A missing property adds an error and skips SetupAndValidate for this item.
                if (importPropertyDefinition == null)
                {
                    itemErrors.Add(new ValidationError("Unable to find field : " + importPickListDefinition.EntityName + "." + importPickListDefinition.PropertyName + " in import package for picklist group : " + importGroupDefinitionParent.Name));
                }
                else
                {
                    var existingPickListDefinition = ServiceLocator.CPM.PickList.GetPickListDefinition(existingPickListGroupDefinition, importPropertyDefinition);

                    // Insert and update use the same validator with the same false flag.
                    itemErrors = CPMImportFunctions.SetupAndValidate(package, packageItem, existingPickListDefinition, () => ServiceLocator.CPM.PickList.ValidatePickListDefinition(importPickListDefinition, false), () => ServiceLocator.CPM.PickList.ValidatePickListDefinition(importPickListDefinition, false));
                }

                errors.AddRange(itemErrors);
            }

            foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(PickListDefinition)))
            {
                CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.PickList.AddPickListDefinition((PickListDefinition)packageItem.Item), () => ServiceLocator.CPM.PickList.UpdatePickListDefinition((PickListDefinition)packageItem.Item));
            }

            return errors;
        }

        /// <summary>
        /// Imports unit definitions, resolving each one's unit group and pinning it to the units
        /// pick-list group.
        /// </summary>
        public static ValidationErrors ImportUnits(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(UnitDefinition)))
            {
                var itemErrors = new ValidationErrors();

                UnitDefinition importUnitDefinition = (UnitDefinition)packageItem.Item;

                UnitDefinition existingUnitDefinition = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<UnitDefinition>(importUnitDefinition.KeyId);

                // Cleared in the not-included case below, which then stops the unit group from
                // being remapped through the package.
                bool canClobber = true;

                // Special case for units (because there is no UI to pick the group)
                if (importUnitDefinition.uui_UnitGroup == UnitDefinition.UNIT_GROUP_NOT_INCLUDED)
                {
                    // We will either insert the unit (if it is valid)
                    // use the VALUE that already exists if the unit has been defined (this is important if users have changed the conversion factor)

                    canClobber = false;

                    // A unit that is new to the CPM gets no group.
                    if (existingUnitDefinition == null)
                    {
                        importUnitDefinition.uui_UnitGroup = null;
                    }
                    else
                    {
                        // For a unit that already exists, the CPM's group, factor and offset
                        // overwrite the package values. For example, if the CPM holds a factor of
                        // 2 and the package holds 3, the import keeps 2.
                        importUnitDefinition.uui_UnitGroup = existingUnitDefinition.uui_UnitGroup;
                        importUnitDefinition.ConversionToBaseFactor = existingUnitDefinition.ConversionToBaseFactor;
                        importUnitDefinition.ConversionToBaseOffset = existingUnitDefinition.ConversionToBaseOffset;
                    }
                }

                // Remaps only when a group is set and the not-included case did not apply; a group
                // id that is absent from IdHistoryLookup is left as it is.
                if (importUnitDefinition.uui_UnitGroup != null && canClobber)
                {
                    if (package.IdHistoryLookup.ContainsKey(importUnitDefinition.uui_UnitGroup.Value))
                    {
                        var importUnitGroup = package.IdHistoryLookup[importUnitDefinition.uui_UnitGroup.Value] as UnitGroup;

                        // If the unit group's own package item was not imported, continue skips
                        // validation and error collection for this unit; First throws when no item
                        // has that Id.
                        if (!package.Items.First(i => i.Item.Id == importUnitGroup.Id).Imported)
                        {
                            continue;
                        }

                        importUnitDefinition.uui_UnitGroup = importUnitGroup.Id;
                    }
                }

                var unitCPM = ServiceLocator.CPM.Unit;

                // Update the PickListGroupDefinition
                importUnitDefinition.uui_pickListGroupDefinition = unitCPM.GetUnitsGroupDefinition().Id;

                itemErrors = CPMImportFunctions.SetupAndValidate(package, packageItem, existingUnitDefinition, () => ServiceLocator.CPM.Unit.ValidateUnitDefinition(importUnitDefinition), () => ServiceLocator.CPM.Unit.ValidateUnitDefinition(importUnitDefinition));

                errors.AddRange(itemErrors);
            }

            // Second pass, as in the other methods.
            foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(UnitDefinition)))
            {
                CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.Unit.AddUnitDefinition((UnitDefinition)packageItem.Item), () => ServiceLocator.CPM.Unit.UpdateUnitDefinition((UnitDefinition)packageItem.Item));
            }

            return errors;
        }
    }
}
