/*
 * Runs configured plugin assemblies against dynamic model records and then persists the results.
 * BulkProcessData loads every record matching a search and passes them either to ProcessBulkData,
 * which groups them per entity type for bulk-update plugins, or one by one to ProcessData. It then
 * validates all records and saves or updates them only when no validation errors remain. Each
 * plugin call runs on its own thread through RunWithTimeout, with an assembly resolver attached so
 * a plugin's dependencies load from its own folder. Plugin DLLs come from subfolders of the
 * program data Plugins folder and are cached by path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Common.Validation;
using Cydaria.HolebaseSI.Manager.Common.Validation.Validators;
using static Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Validations;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HoleBASESI.HBSIPluginInterface;
using PluginValidationError = Cydaria.HoleBASESI.HBSIPluginInterface.Validation.ValidationError;

namespace Cydaria.HolebaseSI.Manager.Plugin
{
    public class PluginManager
    {

        public const string PLUGIN_FOLDER_NAME = "Plugins";

        /// <summary>
        /// Plugin time limit in milliseconds, set by the constructor. A value of zero or less makes
        /// RunWithTimeout wait without limit, and timeout messages divide it by 1000 to show whole
        /// seconds.
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Recomputed on every read, so each lookup and cache key follows the current
        /// ServiceLocator.ProgramDataDirectory.
        /// </summary>
        public string PluginFolder { get { return Path.Combine(ServiceLocator.ProgramDataDirectory, PLUGIN_FOLDER_NAME); } }
        /// <summary>
        /// Keyed by the combined folder, directory name and file name of a plugin definition. Only
        /// successful loads are stored, so a plugin that failed to load is tried again on the next
        /// request.
        /// </summary>
        private Dictionary<string, HBSIPlugin> _pluginCache = new Dictionary<string, HBSIPlugin>();
        /// <summary>
        /// 30000 ms, which is 30 seconds, used when PLUGIN_TIMEOUT is not configured.
        /// </summary>
        private int DEFAULT_PLUGIN_TIMEOUT = 30000;

        /// <summary>
        /// Number of timeouts per plugin definition Id, kept for the life of this manager instance.
        /// </summary>
        private Dictionary<Guid, int> _pluginTimeoutCount = new Dictionary<Guid, int>();

        public PluginManager() {
            // Creating the folder up front lets GetPluginsFromFolder enumerate it on a first run
            // without a missing-directory error.
            if (!Directory.Exists(PluginFolder)) {
                Directory.CreateDirectory(PluginFolder);
            }
            // Actions is static on HBSIPlugin, so it is shared by every plugin instance, and each
            // new PluginManager replaces it.
            HBSIPlugin.Actions = new PluginActions();

            //Get the plugin timeout
            int ptimeout = DEFAULT_PLUGIN_TIMEOUT;
            if (ServiceLocator.GlobalConfiguration.ContainsKey("PLUGIN_TIMEOUT")) {
                // If the configured text is not a number, TryParse sets ptimeout to 0. For
                // example, "abc" gives a Timeout of 0, which RunWithTimeout turns into an
                // unlimited wait.
                int.TryParse(ServiceLocator.GlobalConfiguration.GetConfiguration("PLUGIN_TIMEOUT"), out ptimeout);
            }
            Timeout = ptimeout;
        }

        /// <summary>
        /// Static and shared by all managers. The outer key is a per-call session Guid and the
        /// inner key is a record Id. Entries exist only while ProcessData or ProcessBulkData runs,
        /// and the session Id is handed to the data row conversion.
        /// </summary>
        public static Dictionary<Guid, Dictionary<Guid, DynamicModel>> SessionDataCache = new Dictionary<Guid, Dictionary<Guid, DynamicModel>>();
        public static Dictionary<Guid, Dictionary<Guid, object>> SessionObjectCache = new Dictionary<Guid, Dictionary<Guid, object>>();

        /// <summary>
        /// Raised with a null sender. The percentage is -1 when a step has no progress value.
        /// </summary>
        public event ProcessFeedbackHandler BulkProcessProgress;

        /// <summary>
        /// Returns the validation errors of all records, each prefixed with the record's key field
        /// label. The list is empty when the entity has no plugins or when the data was saved.
        /// </summary>
        public ValidationErrors BulkProcessData(SearchDefinition searchDefinition) {
            ReportBulkProgress("Loading data");
            // Paging on the definition is reset to zero before criteria are built from it, and the
            // caller's definition object is changed as a result.
            searchDefinition.MaxResults = 0;
            searchDefinition.FirstResult = 0;
            var output = new ValidationErrors();
            //Is there any plugins ?
            var execModel = ServiceLocator.CPM.Model.GetEntity(searchDefinition);
            var plugins = ServiceLocator.CPM.Plugin.GetPlugins(execModel);
            // With no plugins configured, nothing is loaded, validated or saved, and an empty list
            // is returned.
            if (plugins.Count() > 0) {
                //Get the values
                var searchCriteria = new Criteria(searchDefinition);
                var searchResult = ServiceLocator.Manager.Model.Execute<DynamicModel>(searchCriteria);
                int count = 0;
                var datalist = searchResult.Results.ToList();
                int total = datalist.Count;
                //Do we need to call BulkUpdates
                if (plugins.Any(p => p.OnBulkUpdate)) {
                    ReportBulkProgress("Running On Bulk Update events");
                    ProcessBulkData(datalist);
                } else if (plugins.Any(p => p.OnSave || p.OnLoad || p.OnCreate)) {
                    foreach (var item in datalist) {
                        count++;
                        // total is at least one inside this loop. For 3 records, count 1 gives
                        // 33.33, reported as 33, and count 2 gives 66.67, reported as 67.
                        int percent = Convert.ToInt32((Convert.ToDouble(count) / Convert.ToDouble(total)) * 100);
                        ReportBulkProgress("Running Plugins", percent);
                        ProcessData(item);
                    }
                }
                ReportBulkProgress("Validating");
                //OK, we should not call the transaction on the data store as this is completley replaced by the below actions.
                var validationErrors = ServiceLocator.Manager.Model.Validate(datalist, DefaultValidator.DatabaseAndLocal(ParentIdAndKeyField, ParentIdAndKeyField)).Where(kvp => kvp.Value.HasValidationErrors);
                //If we have no validations, save and update
                if (validationErrors.Count() == 0) {
                    ReportBulkProgress("Saving");
                    // datalist is the same list passed to ProcessBulkData, so records that bulk
                    // plugins added are saved here too. New records are saved before existing ones
                    // are updated.
                    ServiceLocator.Persistance.Save(datalist.Where(d => d.IsNew).ToArray());
                    ServiceLocator.Persistance.Update(datalist.Where(d => !d.IsNew).ToArray());
                } else {
                    //Merge the value errors
                    foreach (var kvp in validationErrors) {
                        var label = ServiceLocator.Manager.Model.GetKeyFieldString(kvp.Key, kvp.Key);
                        foreach (var val in kvp.Value) {
                            // Builds a message such as "label : message" and keeps the original
                            // status and source.
                            var error = new ValidationError(label + " : " + val.Message, val.Status, val.Source);
                            output.Add(error);
                        }
                    }
                }

            }
            return output;
        }

        /// <summary>
        /// Runs each active plugin flagged for save, load or create against a single record and
        /// writes the results back into the same model. A failure in one plugin becomes a
        /// validation error on the model instead of an exception, so the remaining plugins still
        /// run.
        /// </summary>
        public void ProcessData(DynamicModel dynamicModel) {
            //Set up the session cache
            var sessionId = Guid.NewGuid();
            SessionDataCache.Add(sessionId, new Dictionary<Guid, DynamicModel>());
            SessionObjectCache.Add(sessionId, new Dictionary<Guid, object>());
            // Registers the record under this call's session so the session Id given to the row
            // conversion can find it.
            SessionDataCache[sessionId].Add(dynamicModel.Id, dynamicModel);
            try {
                //Process plugins
                var execModel = ServiceLocator.CPM.Model.GetEntity(dynamicModel);
                var plugins = ServiceLocator.CPM.Plugin.GetPlugins(execModel);
                //Remove plugin validation errors
                dynamicModel.ValidationErrors.Remove(ValidationSource.Plugin);
                foreach (var plugin in plugins) {
                    try {
                        if (plugin.IsActive && (plugin.OnSave || plugin.OnLoad || plugin.OnCreate)) {
                            var assembly = GetPlugin(plugin);
                            if (assembly != null) {
                                // A fresh row is built for each plugin from the model's current
                                // values, so each plugin sees the changes copied back from the
                                // plugins before it.
                                var sourceData = PluginDataTableFunctions.DynamicModelToDataRow(dynamicModel, sessionId);

                                var parameter = new ProcessPluginThreadParameter(sourceData, plugin, assembly);
                                // On timeout, the row's values are not copied back. The message
                                // shows whole seconds, so 30000 shows as 30 and 1500 as 1.
                                if (!RunWithTimeout(RunPlugin, parameter, Timeout)) {
                                    dynamicModel.ValidationErrors.Add(new Cydaria.HolebaseSI.Model.Common.Validation.ValidationError("Plugin timed out : " + plugin.ToString() + ", after " + (Timeout / 1000).ToString() + " seconds", ValidationStatus.Error, ValidationSource.Plugin));
                                    IncrimentPluginTimeoutCount(plugin.Id);
                                } else {
                                    PluginDataTableFunctions.HBSIDataRowToDynamicModel(plugin, sourceData, dynamicModel);

                                    //Add the Linked Data
                                    foreach (var linkedRow in parameter.PersistData) {
                                        DynamicModel linkedData = null;
                                        if (dynamicModel.InMemoryDataSource != null) {
                                            linkedData = dynamicModel.InMemoryDataSource.FirstOrDefault(d => d.Id == linkedRow.Id);     
                                        }
                                        if(linkedData == null) { 
                                            linkedData = new DynamicModel(linkedRow.TableName, linkedRow.Id);
                                        }
                                        PluginDataTableFunctions.HBSIDataRowToDynamicModel(plugin, linkedRow, linkedData);
                                        //Clear the linkd data of any values before adding
                                        dynamicModel.LinkedData.RemoveAll(l => l.Id == linkedData.Id);
                                        dynamicModel.LinkedData.Add(linkedData);
                                    }
                                }
                            } else {
                                dynamicModel.ValidationErrors.Add(new Cydaria.HolebaseSI.Model.Common.Validation.ValidationError("Plugin not found : " + plugin.ToString(), ValidationStatus.Error, ValidationSource.Plugin));
                            }
                        }
                    } catch (Exception ex) {
                        Log.Error("Unknow error processing plugins", ex);
                        dynamicModel.ValidationErrors.Add(new Cydaria.HolebaseSI.Model.Common.Validation.ValidationError("Unknown error processing plugin : " + plugin.ToString(), ValidationStatus.Error, ValidationSource.Plugin));
                    }
                }
            } finally {
                //Remove Session Cache
                SessionDataCache.Remove(sessionId);
                SessionObjectCache.Remove(sessionId);
            }

        }

        /// <summary>
        /// Groups records by Type and, for each type, hands all of its records to each active
        /// OnBulkUpdate plugin as one table. Rows returned with an Id not in the list become new
        /// models appended to the caller's list.
        /// </summary>
        public void ProcessBulkData(List<DynamicModel> dynamicModels) {
            //Set up the session cache
            var sessionId = Guid.NewGuid();
            SessionDataCache.Add(sessionId, new Dictionary<Guid, DynamicModel>());
            SessionObjectCache.Add(sessionId, new Dictionary<Guid, object>());
            try {
                HashSet<string> entities = new HashSet<string>();
                foreach (var dynamicModel in dynamicModels) {
                    // Dictionary.Add throws on a duplicate record Id. The finally block still
                    // removes the session before the exception propagates.
                    SessionDataCache[sessionId].Add(dynamicModel.Id, dynamicModel);
                    entities.Add(dynamicModel.Type);
                    //Remove plugin validation errors
                    dynamicModel.ValidationErrors.Remove(ValidationSource.Plugin);
                }
                //Get the source models for this datatable
                foreach (var entityName in entities) {
                    var entityDef = ServiceLocator.CPM.Model.GetEntity(entityName);
                    //Process plugins
                    var plugins = ServiceLocator.CPM.Plugin.GetPlugins(entityDef);
                    // This query is deferred, so each enumeration reads the current list,
                    // including records appended by earlier plugins in this loop.
                    var sourceDynModels = dynamicModels.Where(d => d.Type == entityName);
                    foreach (var plugin in plugins) {
                        try {
                            if (plugin.IsActive && plugin.OnBulkUpdate) {
                                var assembly = GetPlugin(plugin);
                                if (assembly != null) {
                                    // The table is rebuilt for each plugin from the current model
                                    // values, so later plugins see earlier plugins' changes.
                                    var sourceData = PluginDataTableFunctions.CreateDataTable(entityDef, sessionId);
                                    foreach (var d in sourceDynModels) {
                                        PluginDataTableFunctions.DynamicModelToDataRow(sourceData, d, null);
                                    }

                                    var parameter = new ProcessBulkPluginThreadParameter(sourceData, plugin, assembly);
                                    if (!RunWithTimeout(RunBulkPlugin, parameter, Timeout)) {
                                        AddValidationMessage(sourceDynModels, "Plugin timed out : " + plugin.ToString() + ", after " + (Timeout / 1000).ToString() + " seconds");
                                        IncrimentPluginTimeoutCount(plugin.Id);
                                    } else {
                                        foreach (HBSIDataRow row in sourceData.Rows) {
                                            // Rows are matched back to models by Id across the
                                            // whole list, not only the current type.
                                            var rowModel = dynamicModels.FirstOrDefault(d => d.Id == row.Id);
                                            if (rowModel == null) {
                                                rowModel = new DynamicModel(sourceData.TableName, row.Id);
                                                dynamicModels.Add(rowModel);
                                            }
                                            PluginDataTableFunctions.HBSIDataRowToDynamicModel(plugin, row, rowModel);
                                        }
                                        //Add the Linked Data
                                        foreach (var linkedRow in parameter.PersistData) {
                                            // Linked rows from every entity type attach to the
                                            // first record of the whole list. The list cannot be
                                            // empty here, because an empty input leaves entities
                                            // empty and this loop never runs.
                                            var parent = dynamicModels.First();
                                            DynamicModel linkedData = dynamicModels.FirstOrDefault(d => d.Id == linkedRow.Id);
                                            if (linkedData == null && parent.InMemoryDataSource != null) {
                                                linkedData = parent.InMemoryDataSource.FirstOrDefault(d => d.Id == linkedRow.Id);
                                            }
                                            if (linkedData == null) {
                                                linkedData = new DynamicModel(linkedRow.TableName, linkedRow.Id);
                                            }

                                            PluginDataTableFunctions.HBSIDataRowToDynamicModel(plugin, linkedRow, linkedData);
                                            //Clear the linkd data of any values before adding
                                            parent.LinkedData.RemoveAll(l => l.Id == linkedData.Id);
                                            parent.LinkedData.Add(linkedData);
                                        }
                                    }
                                } else {
                                    AddValidationMessage(sourceDynModels, "Plugin not found : " + plugin.ToString());
                                }
                            }
                        } catch (Exception ex) {
                            Log.Error("Unknow error processing plugins", ex);
                            AddValidationMessage(sourceDynModels, "Unknown error processing plugin : " + plugin.ToString());
                        }
                    }
                }
            } finally {
                //Remove Session Cache
                SessionDataCache.Remove(sessionId);
                SessionObjectCache.Remove(sessionId);
            }
        }

        /// <summary>
        /// Looks one level deep: each subfolder of the plugin folder is scanned for DLLs, and each
        /// file yields at most one plugin instance. Files that fail to load or have no plugin type
        /// are skipped. These instances are not stored in _pluginCache.
        /// </summary>
        public IEnumerable<HBSIPlugin> GetPluginsFromFolder() {
            var plugins = new List<HBSIPlugin>();
            var folders = Directory.GetDirectories(PluginFolder).ToList();
            foreach (var folder in folders) {
                var dir = Path.Combine(PluginFolder, folder);
                var files = Directory.GetFiles(dir, "*.dll");
                foreach (var file in files) {
                    var plugin = LoadAssembly(Path.Combine(dir, file));
                    if (plugin != null) {
                        plugins.Add(plugin);
                    }
                }
            }
            return plugins;
        }

        /// <summary>
        /// Marks every model in data with the same plugin-sourced error. The overload below does
        /// the same for plugin table rows, using the plugin interface's Critical status.
        /// </summary>
        private static void AddValidationMessage(IEnumerable<DynamicModel> data, string message) {
            foreach (var d in data) {
                d.ValidationErrors.Add(new Cydaria.HolebaseSI.Model.Common.Validation.ValidationError(message, ValidationStatus.Error, ValidationSource.Plugin));
            }
        }

        private static void AddValidationMessage(HBSIDataTable data, string message) {
            foreach (HBSIDataRow d in data.Rows) {
                d.ValidationErrors.Add(new PluginValidationError(message, HoleBASESI.HBSIPluginInterface.Validation.ValidationStatus.Critical));
            }
        }

        #region Plugin Thread Helper

        private void IncrimentPluginTimeoutCount(Guid id) {
            if (!_pluginTimeoutCount.ContainsKey(id)) {
                _pluginTimeoutCount.Add(id, 1);
            } else {
                // First timeout stores 1, and each later one adds 1.
                _pluginTimeoutCount[id] = _pluginTimeoutCount[id] + 1;
            }
        }

        /// <summary>
        /// A thread start receives a single object, so this wrapper carries the row, the definition
        /// and the plugin instance in, and carries the rows collected in PersistData out. The
        /// caller reads them after the thread has joined.
        /// </summary>
        private class ProcessPluginThreadParameter
        {
            public HBSIDataTable SourceDataTable { get; private set; }
            public HBSIDataRow SourceDataRow { get; private set; }
            public Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin.PluginDefinition PluginDefinition { get; private set; }
            public HBSIPlugin Plugin { get; private set; }
            public List<HBSIDataRow> PersistData { get; private set; } = new List<HBSIDataRow>();
            public ProcessPluginThreadParameter(HBSIDataRow sourceDataRow, Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin.PluginDefinition pluginDefinition, HBSIPlugin plugin) {
                SourceDataRow = sourceDataRow;
                PluginDefinition = pluginDefinition;
                Plugin = plugin;
            }

            public ProcessPluginThreadParameter(HBSIDataTable sourceDataTable, Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin.PluginDefinition pluginDefinition, HBSIPlugin plugin) {
                SourceDataTable = sourceDataTable;
                PluginDefinition = pluginDefinition;
                this.Plugin = plugin;
            }
        }

        /// <summary>
        /// Table-based counterpart used by RunBulkPlugin, with PersistData returned to
        /// ProcessBulkData in the same way.
        /// </summary>
        private class ProcessBulkPluginThreadParameter
        {
            public HBSIDataTable SourceDataTable { get; private set; }
            public Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin.PluginDefinition PluginDefinition { get; private set; }
            public HBSIPlugin Plugin { get; private set; }
            public List<HBSIDataRow> PersistData { get; private set; } = new List<HBSIDataRow>();

            public ProcessBulkPluginThreadParameter(HBSIDataTable sourceDataTable, Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin.PluginDefinition pluginDefinition, HBSIPlugin plugin) {
                SourceDataTable = sourceDataTable;
                PluginDefinition = pluginDefinition;
                Plugin = plugin;
            }
        }

        /// <summary>
        /// Returns true when the thread finishes within timeout milliseconds. Otherwise it aborts
        /// the thread and returns false. The resolver is attached only for the length of this call,
        /// and a timeout of 0 or less becomes -1 so Join waits indefinitely.
        /// </summary>
        private static bool RunWithTimeout(ParameterizedThreadStart threadStart, object parameter, int timeout) {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

            var thread = new Thread(threadStart);
            if (timeout <= 0) {
                timeout = -1;
            }

            thread.Start(parameter);
            var result = thread.Join(timeout);
            if (!result) {
                thread.Abort();
            }

            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
            return result;
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {
            if (args.RequestingAssembly == null) {
                return null;
            }
            FileInfo info = new FileInfo(args.RequestingAssembly.Location);
            var dir = info.Directory.FullName;
            string fileName = (args.Name.Contains(',') ? args.Name.Substring(0, args.Name.IndexOf(',')) : args.Name);
            fileName += ".dll";
            var file = Path.Combine(dir, fileName);
            try {
                return Assembly.LoadFile(file);
            } catch (Exception) {
                Log.Error("Unable to load assembly : " + file);
                return null;
            }
        }

        /// <summary>
        /// Calls every hook the definition enables, in the order create, load, save. An exception
        /// stops the remaining hooks and adds a Critical error to the row instead of escaping, so
        /// the thread ends normally and RunWithTimeout reports completion.
        /// </summary>
        private static void RunPlugin(object obj) {
            var parameter = (ProcessPluginThreadParameter)obj;
            var data = parameter.SourceDataRow;
            var pluginDef = parameter.PluginDefinition;
            var plugin = parameter.Plugin;
            try {
                if (pluginDef.OnCreate) {
                    plugin.OnCreate(data);
                }
                if (pluginDef.OnLoad) {
                    plugin.OnLoad(data);
                }
                if (pluginDef.OnSave) {
                    plugin.OnSave(data, parameter.PersistData);
                }
            } catch (Exception ex) {
                Log.Error("Error executing plugin : " + pluginDef.ToString() + ", Entity : " + data.TableName + ", ID : " + data.Id.ToString(), ex);
                data.ValidationErrors.Add(new PluginValidationError("Unknown error executing plugin", HoleBASESI.HBSIPluginInterface.Validation.ValidationStatus.Critical));
            }
        }

        /// <summary>
        /// Any exception from the bulk hook is logged and turned into a Critical error on every row
        /// of the table.
        /// </summary>
        private static void RunBulkPlugin(object obj) {
            var parameter = (ProcessBulkPluginThreadParameter)obj;
            var dataTable = parameter.SourceDataTable;
            var pluginDef = parameter.PluginDefinition;
            var plugin = parameter.Plugin;
            try {
                if (pluginDef.OnBulkUpdate) {
                    plugin.OnBulkUpdate(dataTable, parameter.PersistData);
                }
            } catch (Exception ex) {
                Log.Error("Error executing on bulk update plugin : " + pluginDef.ToString() + ", Entity : " + dataTable.TableName, ex);
                AddValidationMessage(dataTable, "Unknown error executing plugin");
            }
        }

        #endregion

        /// <summary>
        /// One plugin instance per file path is shared by all later calls and records for this
        /// manager.
        /// </summary>
        private HBSIPlugin GetPlugin(Cydaria.HolebaseSI.Model.ConfigurationPack.Plugin.PluginDefinition pluginDefinition) {
            HBSIPlugin plugin = null;
            var cacheKey = Path.Combine(PluginFolder, pluginDefinition.DirectoryName, pluginDefinition.FileName);
            if (_pluginCache.ContainsKey(cacheKey)) {
                plugin = _pluginCache[cacheKey];
            } else {
                plugin = LoadAssembly(cacheKey);
                if (plugin != null) {
                    _pluginCache.Add(cacheKey, plugin);
                }
            }
            return plugin;
        }

        /// <summary>
        /// Picks the first type whose direct base type is named HBSIPlugin, matching by name only,
        /// so deeper subclasses are not found. It returns null for a missing file, no matching type
        /// or any exception, and logs each loader exception separately.
        /// </summary>
        private static HBSIPlugin LoadAssembly(string assemblyPath) {
            try {
                var fullFilePath = Path.GetFullPath(assemblyPath);
                if (!File.Exists(fullFilePath)) {
                    Log.Error("Could not load plugin assembly, file doesn't exist : " + fullFilePath);
                } else {
                    var asm = Assembly.LoadFile(fullFilePath);
                    foreach (var type in asm.GetTypes()) {
                        if (type.BaseType != null && type.BaseType.Name == "HBSIPlugin") {
                            return (HBSIPlugin)Activator.CreateInstance(type);
                        }
                    }
                }
            } catch (ReflectionTypeLoadException ex) {
                Log.Error("Error loading plugin : " + assemblyPath, ex);
                if (ex.LoaderExceptions != null) {
                    foreach (var subEx in ex.LoaderExceptions) {
                        Log.Error("Error loading plugin : " + assemblyPath + ", Loader exception : ", subEx);
                    }
                }
            } catch (Exception ex) {
                Log.Error("Error loading plugin : " + assemblyPath, ex);
            }
            return null;
        }

        private void ReportBulkProgress(string message) {
            // -1 tells listeners that this step has no percentage.
            ReportBulkProgress(message, -1);
        }
        private void ReportBulkProgress(string message, int percentage) {
            if (BulkProcessProgress != null) {
                BulkProcessProgress(null, new PrcoessEventArgs(message, percentage));
            }
        }
    }
}
