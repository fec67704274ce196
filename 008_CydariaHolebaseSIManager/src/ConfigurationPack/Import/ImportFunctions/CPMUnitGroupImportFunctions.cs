/*
 * Imports the unit groups in a configuration pack package in two passes. The first pass matches
 * each unit group to an existing entity by KeyId and collects the errors from SetupAndValidate.
 * The second pass hands every unit group item to CPMImportFunctions.Import, with add and update
 * delegates, only after all groups have been validated.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMUnitGroupImportFunctions
    {
        public static ValidationErrors ImportUnitGroups(CPMImportPackage package)
        {
            ValidationErrors validationErrors = new ValidationErrors();
            foreach (CPMImportPackageItem packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(UnitGroup)))
            {
                var validationErrorsForItem = new ValidationErrors();

                UnitGroup importUnitGroup = packageItem.Item as UnitGroup;
                UnitGroup existingItem = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<UnitGroup>(importUnitGroup.KeyId);
                
                // This assignment replaces the empty collection created just above, so only
                // SetupAndValidate's result is added.
                validationErrorsForItem= CPMImportFunctions.SetupAndValidate(package, packageItem, existingItem, () => ServiceLocator.CPM.Unit.ValidateUnitGroup(importUnitGroup), () => ServiceLocator.CPM.Unit.ValidateUnitGroup(importUnitGroup));

                validationErrors.AddRange(validationErrorsForItem);
            }

            // A second loop, so every unit group is set up and validated before any of them is
            // added or updated.
            foreach (CPMImportPackageItem packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(UnitGroup)))
            {
                CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.Unit.AddUnitGroup(packageItem.Item as UnitGroup), () => ServiceLocator.CPM.Unit.UpdateUnitGroup(packageItem.Item as UnitGroup));
            }

            return validationErrors;
        }
    }
}
