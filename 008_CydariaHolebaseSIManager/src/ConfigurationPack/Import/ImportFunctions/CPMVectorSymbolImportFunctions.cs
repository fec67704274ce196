/*
 * Imports vector symbols from a configuration pack in two passes over the items whose item type is
 * VectorSymbol. The first pass looks up the existing symbol by name and hands each item to
 * CPMImportFunctions.SetupAndValidate, merging every item's errors into one collection. The second
 * pass runs only when that collection is empty and hands each item to CPMImportFunctions.Import to
 * save or update the symbol. Both delegates given to each helper call the same method, so new and
 * existing symbols are validated and saved the same way.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.VectorSymbols;
using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMVectorSymbolImportFunctions
    {
        public static ValidationErrors ImportVectors(CPMImportPackage package)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            // Validation
            if (!validationErrors.HasValidationErrors)
            {
                foreach (var item in package.Items.Where(i => i.ItemType.CLRType == typeof(VectorSymbol)))
                {
                    ValidationErrors itemValidationErrors = new ValidationErrors();

                    // The cast holds because the loop only visits items whose CLR type is
                    // VectorSymbol.
                    var vectorDefinition = (VectorSymbol)item.Item;

                    // Lookup is by name alone; a null result is passed on to the helper as the
                    // existing definition.
                    var existingVectorDefinition = ServiceLocator.CPM.VectorSymbols.GetSymbol(vectorDefinition.Name);

                    itemValidationErrors = CPMImportFunctions.SetupAndValidate(package, item, existingVectorDefinition, delegate()
                    {
                        return ServiceLocator.CPM.VectorSymbols.ValidateVectorSymbol(vectorDefinition);
                    },
                    delegate()
                    {
                        return ServiceLocator.CPM.VectorSymbols.ValidateVectorSymbol(vectorDefinition);
                    });

                    validationErrors.AddRange(itemValidationErrors);
                }
            }

            // Import
            if (!validationErrors.HasValidationErrors)
            {
                foreach (var package_item in package.Items.Where(i => i.ItemType.CLRType == typeof(VectorSymbol)))
                {
                    CPMImportFunctions.Import(package, package_item, delegate()
                    {
                        ServiceLocator.CPM.VectorSymbols.SaveOrUpdateVectorSymbols((VectorSymbol)package_item.Item);
                    },
                    delegate()
                    {
                        ServiceLocator.CPM.VectorSymbols.SaveOrUpdateVectorSymbols((VectorSymbol)package_item.Item);
                    });
                }
            }

            // An empty collection means the validation pass reported no errors and the import pass
            // ran.
            return validationErrors;
        }
    }
}
