/*
 * Imports the grid definitions of a configuration pack. It first matches each incoming grid and
 * its columns to what is already stored, then checks all grids, then writes them only if none had
 * errors. A grid is matched by Name. A column is matched within that grid by EntityName and
 * PropertyName and takes the stored column's identity. Unmatched columns get a fresh id and the
 * current configuration pack id. Grid insert or update follows the same pattern as the other
 * imports via CPMImportFunctions.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMGridImportFunctions
    {
        public static ValidationErrors ImportGrids(CPMImportPackage package)
        {
            ValidationErrors resultValidationErrors = new ValidationErrors();

            foreach (CPMImportPackageItem item in package.Items.Where(i => i.ItemType.CLRType == typeof(GridDefinition)))
            {

                ValidationErrors errors = new ValidationErrors();
                GridDefinition gridDefinition = (GridDefinition)item.Item;
                GridDefinition existingGridDefinition;

                // Load fills existingGridDefinition through its out parameter. When that is null,
                // every column is treated as unmatched and the grid is set up as new.
                ServiceLocator.CPM.Grid.Load(gridDefinition.Name, out existingGridDefinition);

                //for each grid definition work out if we have an existing grid column definition
                foreach (GridColumnDefinition column in gridDefinition.GridColumnDefinitions)
                {
                    bool addNewGridColumnDefinition = false;

                    if (existingGridDefinition != null)
                    {
                        // The flag is set when a stored column matches, which means the column
                        // takes that column's identity instead of a fresh one.
                        GridColumnDefinition def = existingGridDefinition.GridColumnDefinitions.FirstOrDefault(c => 
                        c.EntityName == column.EntityName && c.PropertyName == column.PropertyName);

                        if (def != null)
                        {
                            column.ResetId(def);
                            addNewGridColumnDefinition = true;
                        }
                    }

                    // Reached for every column when no grid exists by this name, or when no column
                    // in the stored grid matches.
                    if (!addNewGridColumnDefinition)
                    {
                        column.ResetId();
                        column.uui_ConfigPack = ServiceLocator.ConfigPackId;
                    }
                }

                // SetupAndValidate resets the grid's Id before calling either validator. The
                // validators then point every column at that reset Id.
                errors = CPMImportFunctions.SetupAndValidate(package, 
                    item, 
                    existingGridDefinition,
                    () => ValidateForSave(gridDefinition), 
                    () => ValidateForUpdate(gridDefinition));

                resultValidationErrors.AddRange(errors);
            }

            if (!resultValidationErrors.HasValidationErrors)
            {
                foreach (CPMImportPackageItem packageItem in package.Items.Where(item => item.ItemType.CLRType == typeof(GridDefinition)))
                {
                    CPMImportFunctions.Import(
                        package,
                        packageItem,
                        () => ServiceLocator.CPM.Grid.Save((GridDefinition)packageItem.Item),
                        () => ServiceLocator.CPM.Grid.Update((GridDefinition)packageItem.Item)
                    );
                }
            }

            return resultValidationErrors;
        }

        /// <summary>
        /// Points every column's uui_GridDefinition at the grid's current Id. It is called only
        /// from the two validators, and SetupAndValidate calls those only when
        /// package.DisableValidation is false.
        /// </summary>
        private static void SetGridIdOnColumns(GridDefinition gridDefinition)
        {
            foreach (var columnDef in gridDefinition.GridColumnDefinitions)
            {
                columnDef.uui_GridDefinition = gridDefinition.Id;
            }
        }
        private static ValidationErrors ValidateForSave(GridDefinition gridDefinition)
        {
            SetGridIdOnColumns(gridDefinition);
            return ServiceLocator.CPM.Grid.ValidateForSave(gridDefinition);
        }

        private static ValidationErrors ValidateForUpdate(GridDefinition gridDefinition)
        {
            SetGridIdOnColumns(gridDefinition);
            return ServiceLocator.CPM.Grid.ValidateForUpdate(gridDefinition);
        }
    }
}
