/*
 * Imports plugin definitions from a configuration package one item at a time. Each plugin's entity
 * definition reference is resolved through the package's IdHistoryLookup. The existing plugin is
 * found by file name, directory, version and the resolved entity Id, and is passed to the shared
 * setup and validation step. An item is saved or updated unless that step reports critical errors.
 * Errors from each item are merged into one result, and a failing item does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    /// <summary>
    /// Serivce class used for for importing into Boreholebase the data associated with the plugin definitition package item
    /// </summary>
    public static class CPMPluginImportFunctions
    {
        /// <summary>
        /// Imports the plugins.
        /// </summary>
        /// <param name="package">Import package to complete import from.</param>
        /// <returns>A <see cref="ValidationErrors"/> obejct that contains the result of the import.</returns>
        public static ValidationErrors ImportPlugins(CPMImportPackage package)
        {
            var overallValidationErrors = new ValidationErrors();

            if (!overallValidationErrors.HasValidationErrors)
            {
                var packageItems = package.Items.Where(i => i.ItemType.CLRType == typeof(PluginDefinition));

                foreach (var packageItem in packageItems)
                {
                    var overallValidationErrorsForSingleItem = new ValidationErrors();

                    var pluginDefinition = (PluginDefinition)packageItem.Item;

                    // The `as` cast gives null when the looked-up object is not an
                    // EntityDefinition, and the next line then throws NullReferenceException.
                    var entityDefinition = package.IdHistoryLookup[pluginDefinition.uui_EntityDefinition] as Cydaria.HolebaseSI.Model.ConfigurationPack.Model.EntityDefinition;
                    var existing = ServiceLocator.CPM.Plugin.GetPlugin(pluginDefinition.FileName, pluginDefinition.DirectoryName, pluginDefinition.Version, entityDefinition.Id);

                    // The reference is rewritten to the resolved Id before validation and saving,
                    // so both see the target's Id rather than the package's.
                    pluginDefinition.uui_EntityDefinition = entityDefinition.Id;

                    overallValidationErrorsForSingleItem = CPMImportFunctions.SetupAndValidate(package, packageItem, existing, () => ServiceLocator.CPM.Plugin.ValidatePluginDefinitionForInsert(pluginDefinition), () => ServiceLocator.CPM.Plugin.ValidatePluginDefinitionForUpdate(pluginDefinition));
                    // Only critical errors block saving; non-critical errors are still returned
                    // but the plugin is imported.
                    if (!overallValidationErrorsForSingleItem.HasCriticalErrors)
                    {
                        CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.Plugin.SavePluginDefinition((PluginDefinition)packageItem.Item), () => ServiceLocator.CPM.Plugin.UpdatePluginDefinition((PluginDefinition)packageItem.Item));
                    }
                    overallValidationErrors.AddRange(overallValidationErrorsForSingleItem);
                }
            }

            return overallValidationErrors;
        }
    }
}
