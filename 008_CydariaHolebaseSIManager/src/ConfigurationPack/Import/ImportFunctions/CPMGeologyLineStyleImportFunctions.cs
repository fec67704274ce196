/*
 * Imports geology line style definitions from a configuration package. Each
 * GeologyLineStyleDefinition item is matched to the stored style with the same KeyId and validated
 * with separate insert and update checks through CPMImportFunctions.SetupAndValidate. It is then
 * saved or updated through CPMImportFunctions.Import. Items with critical errors are not written,
 * but their errors are still returned.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Geology;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMGeologyLineStyleImportFunctions
    {
        public static ValidationErrors ImportStyles(CPMImportPackage package)
        {
            var errors = new ValidationErrors();
            if (errors.HasValidationErrors)
            {
                return errors;
            }

            var items = package.Items.Where(i => i.ItemType.CLRType == typeof(GeologyLineStyleDefinition));

            foreach (var item in items)
            {
                var validationErrors = new ValidationErrors();
                var styleDefinition = (GeologyLineStyleDefinition)item.Item;
                // The stored style is looked up by KeyId, not by name, and the result is passed to
                // SetupAndValidate as the existing record.
                var currentStyle = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<GeologyLineStyleDefinition>(styleDefinition.KeyId);
                validationErrors = CPMImportFunctions.SetupAndValidate(package, item,
                    currentStyle,
                    () => ServiceLocator.CPM.Geology.ValidateGeologyLineStyleForInsert(styleDefinition),
                    () => ServiceLocator.CPM.Geology.ValidateGeologyLineStyleForUpdate(styleDefinition));

                if (validationErrors.HasCriticalErrors)
                {
                    errors.AddRange(validationErrors);
                    continue;
                }

                CPMImportFunctions.Import(package, item,
                    () => ServiceLocator.CPM.Geology.SaveStyle(styleDefinition),
                    () => ServiceLocator.CPM.Geology.UpdateStyle(styleDefinition));

                // Non-critical errors are added after the import, so the caller also sees warnings
                // for styles that were written.
                errors.AddRange(validationErrors);
            }

            return errors;
        }
    }
}
