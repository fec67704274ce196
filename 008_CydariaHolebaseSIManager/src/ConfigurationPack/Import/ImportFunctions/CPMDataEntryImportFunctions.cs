/*
 * Imports the data-entry parts of a configuration pack: profiles, then steps that point at grids
 * and profiles, then grid positions that point at grids and steps. Each import finds the item's
 * existing entity by KeyId and passes it to CPMImportFunctions.SetupAndValidate, which resets the
 * item's Id and records the item in package.IdHistoryLookup. Steps and grid positions read that
 * lookup, so the items they refer to must already have been set up. Profiles and steps are checked
 * for the whole batch before any is written. Grid positions are checked and written one at a time.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMDataEntryImportFunctions
    {
        /// <summary>
        /// Runs two passes over the DataEntryProfileDefinition items. The first pass checks every
        /// item, and the second writes them only if the first found no errors at all. The same
        /// ValidateProfile call is passed as both the insert and the update check, so new and
        /// existing profiles are checked the same way.
        /// </summary>
        public static ValidationErrors ImportProfiles(CPMImportPackage package)
        {
            ValidationErrors resultValidationErrors = new ValidationErrors();

            // The existing profile is found by KeyId, not Id. A null result makes SetupAndValidate
            // treat the item as new.
            foreach (CPMImportPackageItem item in package.Items.Where(i => i.ItemType.CLRType == typeof(DataEntryProfileDefinition)))
            {
                var errors = CPMImportFunctions.SetupAndValidate(package, 
                    item, 
                    ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<DataEntryProfileDefinition>(((DataEntryProfileDefinition)item.Item).KeyId),
                    () => ServiceLocator.CPM.DataEntry.ValidateProfile((DataEntryProfileDefinition)item.Item),
                    () => ServiceLocator.CPM.DataEntry.ValidateProfile((DataEntryProfileDefinition)item.Item)
                );

                resultValidationErrors.AddRange(errors);
            }

            // One profile with any validation error stops all profiles from being written. Import
            // then also skips each item whose IsSuccessfullyValidated flag is false.
            if (!resultValidationErrors.HasValidationErrors)
            {
                foreach (CPMImportPackageItem packageItem in package.Items.Where(item => item.ItemType.CLRType == typeof(DataEntryProfileDefinition)))
                {
                    CPMImportFunctions.Import(
                        package,
                        packageItem,
                        () => ServiceLocator.CPM.DataEntry.AddProfile((DataEntryProfileDefinition)packageItem.Item),
                        () => ServiceLocator.CPM.DataEntry.UpdateProfile((DataEntryProfileDefinition)packageItem.Item)
                    );
                }
            }

            return resultValidationErrors;
        }

        /// <summary>
        /// Same two-pass shape as ImportProfiles. Each step's grid and profile references are
        /// rewritten before it is checked, so the check and the later AddStep or UpdateStep see the
        /// rewritten ids.
        /// </summary>
        public static ValidationErrors ImportSteps(CPMImportPackage package)
        {
            ValidationErrors resultValidationErrors = new ValidationErrors();

            foreach (CPMImportPackageItem item in package.Items.Where(i => i.ItemType.CLRType == typeof(DataEntryStepDefinition)))
            {
                
                DataEntryStepDefinition itemDefinition = (DataEntryStepDefinition)item.Item;
                DataEntryStepDefinition dataEntryStep = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<DataEntryStepDefinition>(itemDefinition.KeyId);


                // Resolves the referenced grid and profile through package.IdHistoryLookup and
                // stores their current Id in the item. itemDefinition is item.Item cast, so the
                // change persists for the import pass. Both entries must already be in the lookup,
                // which means grids and profiles must be set up first.
                // uui_DataEntryProfileDefinition must have a value here.
                GridDefinition locationGridDefinition = (GridDefinition)package.IdHistoryLookup[itemDefinition.uui_LocationGridDefinition];
                itemDefinition.uui_LocationGridDefinition = locationGridDefinition.Id;

                DataEntryProfileDefinition profileDefinition = (DataEntryProfileDefinition)package.IdHistoryLookup[itemDefinition.uui_DataEntryProfileDefinition.Value];
                itemDefinition.uui_DataEntryProfileDefinition = profileDefinition.Id;

                // Through ResetId, SetupAndValidate also adds this step to IdHistoryLookup, which
                // ImportGridPossitions later reads.
                var errors = CPMImportFunctions.SetupAndValidate(package, 
                    item, 
                    dataEntryStep,
                    () => ServiceLocator.CPM.DataEntry.ValidateStep(itemDefinition),
                    () => ServiceLocator.CPM.DataEntry.ValidateStep(itemDefinition)
                );

                resultValidationErrors.AddRange(errors);
            }

            if (!resultValidationErrors.HasValidationErrors)
            {
                foreach (CPMImportPackageItem packageItem in package.Items.Where(item => item.ItemType.CLRType == typeof(DataEntryStepDefinition)))
                {
                    CPMImportFunctions.Import(
                        package,
                        packageItem,
                        () => ServiceLocator.CPM.DataEntry.AddStep((DataEntryStepDefinition)packageItem.Item),
                        () => ServiceLocator.CPM.DataEntry.UpdateStep((DataEntryStepDefinition)packageItem.Item)
                    );
                }
            }

            return resultValidationErrors;
        }

        /// <summary>
        /// Unlike the other imports, each grid position is checked and then written straight away
        /// when it has no errors. A failing position does not stop the others. All errors are
        /// gathered and returned after the writes.
        /// </summary>
        public static ValidationErrors ImportGridPossitions(CPMImportPackage package)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            if (!validationErrors.HasValidationErrors)
            {
                foreach (CPMImportPackageItem packageItem in package.Items.Where(i => i.ItemType.CLRType == 
                    typeof(DataEntryGridPositionDefinition)))
                {
                    ValidationErrors errors = new ValidationErrors();
                    DataEntryGridPositionDefinition itemDefinition = (DataEntryGridPositionDefinition)packageItem.Item;
                    DataEntryGridPositionDefinition dataEntryGridPosition = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<DataEntryGridPositionDefinition>(itemDefinition.KeyId);

                    // Both the grid and the step referenced by the position must already be in
                    // IdHistoryLookup, so grids and steps must be set up before this runs.
                    GridDefinition gridDefinition = (GridDefinition)package.IdHistoryLookup[itemDefinition.uui_GridDefinition.Value];
                    DataEntryStepDefinition dataEntryStepDefinition = (DataEntryStepDefinition)package.IdHistoryLookup[
                        itemDefinition.uui_DataEntryStepDefinition.Value];


                    itemDefinition.uui_GridDefinition = gridDefinition.Id;
                    itemDefinition.uui_DataEntryStepDefinition = dataEntryStepDefinition.Id;

                    errors = CPMImportFunctions.SetupAndValidate(
                        package, 
                        packageItem, 
                        dataEntryGridPosition,
                        () => ServiceLocator.CPM.DataEntry.ValidateGridPosition(itemDefinition),
                        () => ServiceLocator.CPM.DataEntry.ValidateGridPosition(itemDefinition));

                    // Import also checks IsSuccessfullyValidated, which depends only on critical
                    // errors. This outer check skips the write on any validation error.
                    if (!errors.HasValidationErrors)
                    {
                        CPMImportFunctions.Import(
                            package,
                            packageItem,
                            () => ServiceLocator.CPM.DataEntry.AddGridPosition((DataEntryGridPositionDefinition)packageItem.Item),
                            () => ServiceLocator.CPM.DataEntry.UpdateGridPosition((DataEntryGridPositionDefinition)packageItem.Item)
                            );
                    }

                    validationErrors.AddRange(errors);
                }
            }

            return validationErrors;
        }

    }
}
