using System.Collections.Generic;
using System.Linq;

using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HoleBASESI.HBSIPluginInterface;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Plugin
{
    /// <summary>
    /// Holds plugin definitions in a local cache that is only filled by Reset, so callers must call
    /// Reset before GetPlugins returns anything.
    /// </summary>
    public class PluginCPM
    {
        private List<PluginDefinition> _pluginCache = new List<PluginDefinition>();

        /// <summary>
        /// Return a list of cached plugins. The cache will cache all plugins regardless of their status/date.
        /// The optional entityDefinition parameter will only return plugins assigned to the provided entityDefinition
        /// </summary>
        public IEnumerable<PluginDefinition> GetPlugins(EntityDefinition entityDefinition = null)
        {
            if (entityDefinition != null)
            {
                // Filtering by entity orders by Order here, while the unfiltered list keeps the
                // order Reset loaded it in plus any later appends.
                return _pluginCache.Where(p => p.uui_EntityDefinition == entityDefinition.Id).OrderBy(p => p.Order);
            }

            return _pluginCache;
        }

        /// <summary>
        /// Get a plugin which is a direct match for this filename, directory, version & entity
        /// This skips any date/status filtering. This is only used in the CPM Insert/Update methods
        /// </summary>
        public PluginDefinition GetPlugin(string fileName, string directoryName, string version,
            System.Guid entityDefinitionId)
        {
            SQLCriteria sql = SQLCriteria.For<PluginDefinition>();
            sql.AddParameter("@fileName", fileName);
            sql.AddParameter("@version", version);
            sql.AddParameter("@directoryName", directoryName);
            sql.AddParameter("@entityDefinitionId", entityDefinitionId);

            sql.Sql = @"
                    FROM CPM_PluginDefinition 
                    WHERE   
                        (sysAction != 'delete' or sysAction is null)
                    AND FileName = @fileName 
                    AND DirectoryName = @directoryName
                    AND Version = @version
                    AND EntityDefinition = @entityDefinitionId
            ";

            // The config pack filter is appended after the fixed WHERE clause, so it must add its
            // own AND terms rather than start a new WHERE.
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PluginDefinition), sql);

            return ServiceLocator.DirectSQLManager.Load<PluginDefinition>(sql);
        }

        /// <summary>
        /// Clear the cache and reload
        /// </summary>
        public void Reset()
        {
            _pluginCache.Clear();

            SQLCriteria sql = SQLCriteria.For<PluginDefinition>();
            sql.Sql = "FROM CPM_" + typeof(PluginDefinition).Name;
            sql.Sql += " WHERE (sysAction != 'delete' or sysAction is null)";
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PluginDefinition), sql);

            // ORDER BY goes after the config pack filter because the filter appends WHERE terms
            // and ORDER BY has to end the statement.
            sql.Sql += " Order By [Order]";
            IList<PluginDefinition> toCache = ServiceLocator.DirectSQLManager.List<PluginDefinition>(sql);
            _pluginCache.AddRange(toCache);
        }

        /// <summary>
        /// Reload and return a plugin 
        /// </summary>
        public PluginDefinition GetPlugin(System.Guid id)
        {
            SQLCriteria sql = SQLCriteria.For<PluginDefinition>();
            sql.AddParameter("@id", id);

            sql.Sql = @"
                    FROM CPM_PluginDefinition 
                    WHERE   
                        (sysAction != 'delete' or sysAction is null)
                    AND Id = @id";

            // Unlike the lookup by file, directory, version and entity, this lookup does not
            // append the config pack filter, so it can find a plugin from any pack.
            return ServiceLocator.DirectSQLManager.Load<PluginDefinition>(sql);
        }

        public Dictionary<System.Type, List<CPMEntity>> GetExportItems()
        {
            IEnumerable<PluginDefinition> mappings = GetPlugins();
            Dictionary<System.Type, List<CPMEntity>> returnDictionary = new Dictionary<System.Type, List<CPMEntity>>();
            returnDictionary.Add(typeof(PluginDefinition), new List<CPMEntity>());
            foreach (PluginDefinition plugin in mappings)
            {
                // Each plugin brings its entity definition and that entity's own export items, so
                // importing a plugin also brings what it depends on.
                EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(plugin.uui_EntityDefinition);
                Dictionary<System.Type, List<CPMEntity>> dependentEntities =
                    ServiceLocator.CPM.Model.GetExportItems(new IEntityDefinition[] {entityDefinition});
                // The plugin is added once per loop pass, and the entity items are merged into the
                // same dictionary, so shared entities are combined and not kept apart.
                returnDictionary[typeof(PluginDefinition)].Add(plugin);
                CPMImportFunctions.MergeExportDictionaries(returnDictionary, dependentEntities);
            }

            return returnDictionary;
        }

        /// <summary>
        /// Delete the plugin from the database and the cache
        /// </summary>
        public void DeletePluginDefinition(PluginDefinition plugin)
        {
            // List.Remove matches by Equals, so the cache entry goes only if the passed object
            // matches the cached one.
            _pluginCache.Remove(plugin);
            ServiceLocator.Persistance.Delete(plugin);
        }

        /// <summary>
        /// Save a new plugin to the database and the cache
        /// </summary>
        public void SavePluginDefinition(PluginDefinition plugin)
        {
            ValidationErrors errors = ValidatePluginDefinitionForInsert(plugin);

            if (errors.HasCriticalErrors)
            {
                throw new HBValidationFailedException("Insert plugin validation failed", errors);
            }

            // The cache is updated before Save, so if Save throws, the cache keeps a plugin that
            // was never written.
            _pluginCache.Add(plugin);
            ServiceLocator.Persistance.Save(plugin);
            // sysDate is set after Save, so the value saved to the database is the one the plugin
            // had before this call.
            plugin.sysDate = System.DateTime.Now;
        }

        /// <summary>
        /// Save an update of the plugin to the database and the cache
        /// </summary>
        public void UpdatePluginDefinition(PluginDefinition plugin)
        {
            ValidationErrors errors = ValidatePluginDefinitionForUpdate(plugin);

            if (errors.HasCriticalErrors)
            {
                throw new HBValidationFailedException("Update plugin validation failed", errors);
            }

            // Remove then Add replaces the cached entry and moves it to the end, so the unfiltered
            // GetPlugins order no longer follows Order.
            _pluginCache.Remove(plugin);
            _pluginCache.Add(plugin);
            ServiceLocator.Persistance.Update(plugin);
        }

        /// <summary>
        /// Shared validation logic between insert & update plugin routines
        /// </summary>
        public ValidationErrors ValidatePluginDefinition(PluginDefinition plugin)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            if (plugin == null)
            {
                validationErrors.Add(new ValidationError("Plugin definition is null"));
            }

            // When the plugin is null a critical error is already recorded, which skips the field
            // checks that would dereference it.
            if (!validationErrors.HasCriticalErrors)
            {
                // All four fields are checked, so one call reports every missing field and not
                // just the first.
                if (string.IsNullOrEmpty(plugin.DirectoryName))
                {
                    validationErrors.Add(new ValidationError("Directory is not set"));
                }

                if (string.IsNullOrEmpty(plugin.FileName))
                {
                    validationErrors.Add(new ValidationError("Filename is not set"));
                }

                if (string.IsNullOrEmpty(plugin.Name))
                {
                    validationErrors.Add(new ValidationError("Name is not set"));
                }


                if (string.IsNullOrEmpty(plugin.Version))
                {
                    validationErrors.Add(new ValidationError("Version is not set"));
                }
            }

            return validationErrors;
        }

        /// <summary>
        /// Runs ValidatePluginDefinition(plugin) then checks to ensure the plugin definition is unique
        /// </summary>
        public ValidationErrors ValidatePluginDefinitionForInsert(PluginDefinition plugin)
        {
            ValidationErrors validationErrors = ValidatePluginDefinition(plugin);

            if (!validationErrors.HasCriticalErrors)
            {
                // Uniqueness is the full tuple of file name, directory, version and entity; the
                // same file under another entity or version is allowed.
                PluginDefinition existing = GetPlugin(plugin.FileName, plugin.DirectoryName, plugin.Version,
                    plugin.uui_EntityDefinition);
                if (existing != null)
                {
                    validationErrors.Add(new ValidationError("Duplicate plugin already exists in database"));
                }
            }

            return validationErrors;
        }

        /// <summary>
        /// Runs ValidatePluginDefinition(plugin) then checks the plugin exists and no duplicate plugin already exists
        /// </summary>
        public ValidationErrors ValidatePluginDefinitionForUpdate(PluginDefinition plugin)
        {
            ValidationErrors validationErrors = ValidatePluginDefinition(plugin);

            if (!validationErrors.HasCriticalErrors)
            {
                PluginDefinition existing = GetPlugin(plugin.Id);
                if (existing == null)
                {
                    validationErrors.Add(
                        new ValidationError("Cannot update as plugin doesn't already exist in the database"));
                }

                // The duplicate check runs even when the plugin was not found by Id, so both
                // errors can be reported together.
                PluginDefinition duplicate = GetPlugin(plugin.FileName, plugin.DirectoryName, plugin.Version, plugin.uui_EntityDefinition);
                // Finding the same record by its tuple is not a duplicate; only a different Id
                // with the same tuple is.
                if (duplicate != null && duplicate.Id != plugin.Id)
                {
                    validationErrors.Add(new ValidationError("Duplicate plugin already exists in database"));
                }
            }

            return validationErrors;
        }
        
        /// <summary>
        /// Return active, assigned plugin defintions from the database that have no matching plugin in the plugin folder.
        /// E.g. if a plugin definition exists with directory name 'PSMonitoring/Reports' and filename 'Cydaria.PowerShellReports.dll' but
        /// there is no matching plugin in the plugin folder
        /// </summary>
        public IEnumerable < PluginDefinition > GetMissingPlugins()
        {
            List<PluginDefinition> missingPlugins = new List< PluginDefinition>();

            // Get all the plugins that can currently be found on the file system
            IEnumerable <HBSIPlugin> pluginsInFolder = ServiceLocator.Manager.Plugin.GetPluginsFromFolder();

            // Uses the cache, so plugins saved or deleted by other processes since the last Reset
            // are not taken into account.
            foreach (PluginDefinition pluginDefinition in GetPlugins())
            {
                // Find all the plugin definitions that are active & assigned that don't match anything from the file system (i.e. deleted or moved removed)
                if (pluginDefinition.IsActiveAndAssigned && !pluginsInFolder.Any(p => Compare(p, pluginDefinition)))
                {
                    missingPlugins.Add(pluginDefinition);
                }
            }

            return missingPlugins;
        }

        public string GetPluginDirectoryFromFullPath(string fullDirectoryPath)
        {
            // Return a database-friendly directory path.
            // Remove the base folder and any leading or trailing backslashes so it can be compared against plugin definition records
            return fullDirectoryPath.Replace(ServiceLocator.Manager.Plugin.PluginFolder, "").Trim(new char[] {'\\'});
        }

        /// <summary>
        /// Check to see if the HBSIPlugin has all the same properties as the PluginDefinition object. This is used to check whether
        /// a PluginDefinition has a matching plugin in the plugin folder
        /// </summary>
        public bool Compare(HBSIPlugin plugin, PluginDefinition pluginDefinition)
        {
            return plugin.Version.ToString() == pluginDefinition.Version &&
                plugin.FileName == pluginDefinition.FileName &&
                GetPluginDirectoryFromFullPath(plugin.DirectoryName) == pluginDefinition.DirectoryName;
        }

        public void ClearCache()
        {
            _pluginCache.Clear();
        }
    }
}
