/*
 * Imports trigger set definitions, themes and levels from a configuration pack, and can rerun
 * imported sets over all data. Each importer filters package items by CLR type, finds any local
 * equivalent by KeyId, and passes it to CPMImportFunctions.SetupAndValidate with validate
 * delegates, then to CPMImportFunctions.Import with add and update delegates. Themes and levels
 * rewrite their trigger set reference through package.IdHistoryLookup and are only validated when
 * that set's package item is flagged Imported, so ImportSets must run first. Levels also remap
 * theme, unit and picklist ids, so those entities must already be in the lookup. Sets and themes
 * validate every item before importing any, while levels validate and import one item at a time.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMTriggerSetImportFunctions
    {
        public static ValidationErrors ImportSets(CPMImportPackage package)
        {
            ValidationErrors errors = new ValidationErrors();

            if (!errors.HasValidationErrors)
            {
                foreach (CPMImportPackageItem Item in package.Items.Where(i => i.ItemType.CLRType == typeof(TriggerSetDefinition)))
                {
                    ValidationErrors importItemErrors = new ValidationErrors();
                    TriggerSetDefinition itemDefinition = (TriggerSetDefinition)Item.Item;

                    // Equivalent CPM item in Local DB if it exists
                    TriggerSetDefinition equivalent = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<TriggerSetDefinition>(itemDefinition.KeyId);

                    // The same ValidateTriggerSet call serves both the insert and the update case.
                    importItemErrors = CPMImportFunctions.SetupAndValidate(package, Item, equivalent, () => { return ServiceLocator.CPM.TriggerSet.ValidateTriggerSet(itemDefinition); }, () => { return ServiceLocator.CPM.TriggerSet.ValidateTriggerSet(itemDefinition); });

                    errors.AddRange(importItemErrors);
                }
            }

            // The import pass runs only when no set produced an error, so one invalid set stops
            // every set in the package from being imported.
            if (!errors.HasValidationErrors)
            {
                foreach (CPMImportPackageItem Item in package.Items.Where(i => i.ItemType.CLRType == typeof(TriggerSetDefinition)))
                {
                    // Item.Item is cast again inside each delegate; Import decides whether the add
                    // or the update delegate runs.
                    CPMImportFunctions.Import(package, Item, () => { ServiceLocator.CPM.TriggerSet.AddTriggerSet((TriggerSetDefinition)Item.Item);  },
                                                             () => { ServiceLocator.CPM.TriggerSet.UpdateTriggerSet((TriggerSetDefinition)Item.Item); });
                }
            }
            return errors;
        }

        public static ValidationErrors ImportThemes(CPMImportPackage package)
        {
            ValidationErrors errors = new ValidationErrors();

            if (!errors.HasValidationErrors)
            {
                foreach (CPMImportPackageItem Item in package.Items.Where(i => i.ItemType.CLRType == typeof(TriggerThemeDefinition)))
                {
                    ValidationErrors importItemErrors = new ValidationErrors();
                    TriggerThemeDefinition itemDefinition = (TriggerThemeDefinition)Item.Item;

                    // Equivalent CPM item in Local DB if it exists
                    TriggerThemeDefinition equivalent = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<TriggerThemeDefinition>(itemDefinition.KeyId);

                    // The theme's package set id is replaced with the Id held by the set entity in
                    // the lookup. A theme with no set id throws InvalidOperationException from
                    // Value.
                    TriggerSetDefinition triggerSet = (TriggerSetDefinition)package.IdHistoryLookup[itemDefinition.uui_TriggerSetDefinition.Value];
                    itemDefinition.uui_TriggerSetDefinition = triggerSet.Id;

                    // First finds the package item whose entity carries that Id and throws if none
                    // does. A theme whose set was not imported is neither validated nor counted as
                    // an error.
                    if (package.Items.First(i => i.Item.Id == triggerSet.Id).Imported)
                    {
                        importItemErrors = CPMImportFunctions.SetupAndValidate(package, Item, equivalent, () => { return ServiceLocator.CPM.TriggerSet.ValidateTriggerTheme(itemDefinition); }, () => { return ServiceLocator.CPM.TriggerSet.ValidateTriggerTheme(itemDefinition); });

                        errors.AddRange(importItemErrors);
                    }
                }
            }

            // As with sets, any theme error blocks the import of all themes; this loop covers
            // every theme item, including those skipped above.
            if (!errors.HasValidationErrors)
            {
                foreach (CPMImportPackageItem Item in package.Items.Where(i => i.ItemType.CLRType == typeof(TriggerThemeDefinition)))
                {
                    CPMImportFunctions.Import(package, Item, () => { ServiceLocator.CPM.TriggerSet.AddTriggerTheme((TriggerThemeDefinition)Item.Item); },
                                                             () => { ServiceLocator.CPM.TriggerSet.UpdateTriggerTheme((TriggerThemeDefinition)Item.Item); });
                }
            }
            return errors;
        }

        public static ValidationErrors ImportLevels(CPMImportPackage package)
        {
            ValidationErrors errors = new ValidationErrors();

            if (!errors.HasValidationErrors)
            {
                foreach (CPMImportPackageItem Item in package.Items.Where(i => i.ItemType.CLRType == typeof(TriggerLevelDefinition)))
                {
                    ValidationErrors importItemErrors = new ValidationErrors();
                    TriggerLevelDefinition itemDefinition = (TriggerLevelDefinition)Item.Item;

                    // Equivalent CPM item in Local DB if it exists
                    TriggerLevelDefinition equivalent = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<TriggerLevelDefinition>(itemDefinition.KeyId);

                    // Same set remapping as for themes: the package reference becomes the Id of
                    // the set entity found in the lookup.
                    TriggerSetDefinition triggerSet = (TriggerSetDefinition)package.IdHistoryLookup[itemDefinition.uui_TriggerSetDefinition.Value];
                    itemDefinition.uui_TriggerSetDefinition = triggerSet.Id;

                    if (package.Items.First(i => i.Item.Id == triggerSet.Id).Imported)
                    {
                        // Theme and unit references are optional; each one present is remapped the
                        // same way through the lookup.
                        if (itemDefinition.uui_TriggerThemeDefinition.HasValue)
                        {
                            TriggerThemeDefinition triggerTheme = (TriggerThemeDefinition)package.IdHistoryLookup[itemDefinition.uui_TriggerThemeDefinition.Value];
                            itemDefinition.uui_TriggerThemeDefinition = triggerTheme.Id;
                        }

                        if (itemDefinition.uui_Unit.HasValue)
                        {
                            HolebaseSI.Model.ConfigurationPack.Units.UnitDefinition unit = (HolebaseSI.Model.ConfigurationPack.Units.UnitDefinition)package.IdHistoryLookup[itemDefinition.uui_Unit.Value];
                            itemDefinition.uui_Unit = unit.Id;
                        }

                        // A filter that parses as a GUID is taken as a picklist id and rewritten
                        // to the Id of the picklist found under it in the lookup. A filter such as
                        // "North" fails TryParse and is kept as is, and an empty filter is
                        // skipped.
                        if (!string.IsNullOrEmpty(itemDefinition.PrimaryFilter))
                        {
                            Guid primaryFilterGuid = Guid.Empty;
                            if (Guid.TryParse(itemDefinition.PrimaryFilter, out primaryFilterGuid))
                            {
                                // Guid is valid, find the imported piclist
                                HolebaseSI.Model.PickList picklist = (HolebaseSI.Model.PickList)package.IdHistoryLookup[primaryFilterGuid];
                                itemDefinition.PrimaryFilter = picklist.Id.ToString();
                            }
                        }

                        if (!string.IsNullOrEmpty(itemDefinition.SecondaryFilter))
                        {
                            Guid secondaryFilterGuid = Guid.Empty;
                            if (Guid.TryParse(itemDefinition.SecondaryFilter, out secondaryFilterGuid))
                            {
                                // Guid is valid, find the imported piclist
                                HolebaseSI.Model.PickList picklist = (HolebaseSI.Model.PickList)package.IdHistoryLookup[secondaryFilterGuid];
                                itemDefinition.SecondaryFilter = picklist.Id.ToString();
                            }
                        }

                        if (!string.IsNullOrEmpty(itemDefinition.TertiaryFilter))
                        {
                            Guid tertiaryFilterGuid = Guid.Empty;
                            if (Guid.TryParse(itemDefinition.TertiaryFilter, out tertiaryFilterGuid))
                            {
                                // Guid is valid, find the imported piclist
                                HolebaseSI.Model.PickList picklist = (HolebaseSI.Model.PickList)package.IdHistoryLookup[tertiaryFilterGuid];
                                itemDefinition.TertiaryFilter = picklist.Id.ToString();
                            }
                        }

                        // Validation runs only after every reference has been remapped, so the
                        // validator sees the rewritten ids.
                        importItemErrors = CPMImportFunctions.SetupAndValidate(package, Item, equivalent, () => { return ServiceLocator.CPM.TriggerSet.ValidateTriggerLevel(itemDefinition); }, () => { return ServiceLocator.CPM.TriggerSet.ValidateTriggerLevel(itemDefinition); });

                        // Each level is imported right after its own validation, so a failing
                        // level does not stop the others.
                        if (!importItemErrors.HasValidationErrors)
                        {
                            CPMImportFunctions.Import(package, Item, () => { ServiceLocator.CPM.TriggerSet.AddTriggerLevel((TriggerLevelDefinition)Item.Item); },
                                                                         () => { ServiceLocator.CPM.TriggerSet.UpdateTriggerLevel((TriggerLevelDefinition)Item.Item); });
                        }

                        errors.AddRange(importItemErrors);
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Reruns every set item flagged Imported over all data and always returns an empty list.
        /// The first failure ends the loop by propagating out of the method.
        /// </summary>
        public static ValidationErrors CalculateTriggerSets(CPMImportPackage package)
        {
            foreach (var Item in package.Items.Where(i => i.ItemType.CLRType == typeof(TriggerSetDefinition)))
            {
                var triggerSetDefinition = (TriggerSetDefinition)Item.Item;
                if (Item.Imported)
                {
                    try
                    {
                        ServiceLocator.CPM.TriggerSet.RunTriggerSetAllData(triggerSetDefinition);
                    }
                    catch (Exception ex)
                    {
                        // The error is logged before being rethrown so the failure is recorded
                        // even if the caller handles it.
                        Log.Error("Unknown error running Trigger Set Recalculation", ex);
                        throw ex;
                    }
                }
            }
            return new ValidationErrors();
        }
    }
}
