/*
 * Runs an import task in two passes over an uploaded zip of AGS or CSV files. On the first pass
 * the zip is written to a temp folder and unzipped into a fresh subfolder, and the files matching
 * the mapping's format are validated and combined into one DataSet. Import preparation is then run
 * on that DataSet, and a serialised summary is saved as a document whose id goes into the task
 * result. When that id is already present, a later pass reads the user's ImportStartOptions,
 * prepares the import again limited to the chosen locations, drops groups that were not chosen and
 * performs the import. The task's status carries state between the steps: preparation sets Waiting
 * on success, and ProcessFiles reports success only when the status is Waiting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Cydaria.HoleBASESI.CoreResources;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Formats;
using Cydaria.HolebaseSI.Manager.Import.Preparation;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HolebaseSI.Model.TaskService;
using Cydaria.HolebaseSI.Model.TaskService.Options;
using Cydaria.HolebaseSI.Model.TaskService.Results;
using Cydaria.Shared.IO.Compression;
using ImportOptions = Cydaria.HolebaseSI.Model.TaskService.Options.ImportOptions;

namespace Cydaria.HolebaseSI.Manager.TaskService.Processors
{
    using Model = Cydaria.HolebaseSI.Model;
    /// <summary>
    /// Import task processor
    /// </summary>
    public class ImportTaskProcessor : AbstractTransferTaskProcessor
    {
        /// <summary>
        /// AGS file search pattern
        /// </summary>
        private const string AGS_FILE_SEARCH_PATTERN = "*.ags";

        /// <summary>
        /// CSV file search pattern
        /// </summary>
        private const string CSV_FILE_SEARCH_PATTERN = "*.csv";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportTaskProcessor" /> class.
        /// </summary>
        public ImportTaskProcessor()
        {
        }

        #endregion

        /// <summary>
        /// Processes the specified task.
        /// </summary>
        /// <param name="task">The task to be processed.</param>
        public override void Process(HolebaseSI.Model.TaskService.Task task)
        {
            // The project is opened before any result, option or mapping lookup; the cast of
            // task.Project to Guid throws if the task has no project.
            var projectService = ServiceLocator.Manager.Project;
            projectService.OpenProject((Guid)task.Project);
            ITaskResult result;
            // Both the stored result and the options must exist and be of the import types;
            // otherwise the task is left untouched apart from the log entry.
            if (!ServiceLocator.Manager.Tasks.TryGetResults(task, out result) || !(result is ImportTaskResult))
            {
                Log.Error("Could not obtain task result.");
                return;
            }
            ITaskOptions options;
            if (!ServiceLocator.Manager.Tasks.TryGetOptions(task, out options) || !(options is ImportOptions))
            {
                Log.Error("Could not obtain task options.");
                return;
            }
            var importResult = (ImportTaskResult)result;
            var importOptions = (ImportOptions)options;
            // Downloads the uploaded document into the user temp directory and returns that file's
            // path for unzipping.
            var sourceFile = GetSourceFile(importResult);
            // Each run extracts into a new Guid-named subfolder, so GetFiles only sees files from
            // this submission.
            var importFilesDirectory = Path.Combine(ServiceLocator.UserTempDataDirectory, Guid.NewGuid().ToString());
            var zipIsValid = TryUnzipSubmission(sourceFile, importFilesDirectory);
            // The mapping is resolved before any error check, so an unknown mapping type makes
            // ToSourceFormat throw TaskException even when the zip is invalid.
            var mapping = ServiceLocator.CPM.XMLMapping.GetMapping(importOptions.Mapping);
            var sourceFormat = ToSourceFormat(mapping.Type);
            var formatOptions = GetCsvOptions(importOptions);
            // Stays null when the zip is invalid, but the error return below stops it from ever
            // reaching ValidateFiles.
            List<string> discoveredFiles = null;
            if (zipIsValid)
            {
                discoveredFiles = GetFiles(importFilesDirectory, sourceFormat);
                if (discoveredFiles.Count == 0)
                {
                    importResult.Errors.Add(ValidationMessages.TaskResources.ImportNoFiles);
                    Log.Error("No files for the specified format exist in the zip file.");
                }
            }
            else
            {
                importResult.Errors.Add(ValidationMessages.TaskResources.ImportZipNotValid);
                Log.Error("Zip file is not valid.");
            }
            // Any entry in Errors stops the run here, including entries already on the stored
            // result, not only the two added above.
            if (importResult.Errors.Count > 0)
            {
                // The errors are persisted with the result; the task status is not changed on this
                // path.
                ServiceLocator.Manager.Tasks.SetResults(task, importResult);
                ServiceLocator.Manager.Tasks.TryUpdateTask(task);
                return;
            }
            var validatorSource = BatchValidator.GetValidatorCreator(sourceFormat, mapping, formatOptions);
            var validationResultTable = new Dictionary<string, ValidationResult>();

            // Validation results are keyed by file path; a second result for the same path
            // replaces the first.
            Action<string, ValidationResult> validationResultHandler = delegate(string path, ValidationResult validationResult)
            {
                validationResultTable[path] = validationResult;
            };
            ChangeToRunningStatus(task);
            ImportPreparationResult preparationResult = null;
            // PreparationResult is set only by UpdateTaskResult at the end of a first pass, so
            // null means the preparation summary has not yet been produced.
            if (importResult.PreparationResult == null)
            {
                ValidateFiles(mapping, discoveredFiles, validatorSource, validationResultHandler);
                // First pass: updateTaskResult defaults to true, so the summary is saved whether
                // preparation succeeded or not; the returned flag is not needed here.
                ProcessFiles(task, validationResultTable, sourceFormat, formatOptions, mapping, importOptions, importResult, out preparationResult);
            }
            else
            {
                var documentsManager = ServiceLocator.Manager.Document;
                // StartOptions must hold the id of the document with the serialised
                // ImportStartOptions; reading Value on an empty nullable throws
                // InvalidOperationException.
                Document importOptionsDocument = documentsManager.GetDocument(importResult.StartOptions.Value);
                byte[] serialised = ServiceLocator.Manager.Document.RetrieveData(importOptionsDocument);
                ImportStartOptions startOptions;
                if (ServiceLocator.Manager.Tasks.TryDeserialise(serialised, out startOptions))
                {
                    ValidateFiles(mapping, discoveredFiles, validatorSource, validationResultHandler);
                    // Second pass: updateTaskResult is false so the first-pass summary document is
                    // kept, and the user's chosen locations replace the full location list as
                    // LocationsToKeep. The body runs only if preparation left the status at
                    // Waiting.
                    if (ProcessFiles(task, validationResultTable, sourceFormat, formatOptions, mapping, importOptions, importResult, out preparationResult, false, startOptions.Locations))
                    {

                        // The selected group ids are widened with whatever GetMultipleParents
                        // returns for them under the ImportProjectData flag.
                        var groupsToImport = new HashSet<Guid>(startOptions.Groups);
                        foreach (var associatedGroup in GetMultipleParents(groupsToImport, importOptions.ImportProjectData))
                        {
                            groupsToImport.Add(associatedGroup);
                        }
                        var modelTable = preparationResult.ModelTable;
                        EntityDefinition entityDefinition;
                        // Keys are copied with ToList because removing from the dictionary while
                        // enumerating its live Keys would throw InvalidOperationException.
                        foreach (var group in modelTable.Keys.ToList())
                        {
                            entityDefinition = ServiceLocator.CPM.Model.GetEntity(group);
                            // Only groups with a known entity outside the selection are removed;
                            // groups with no entity definition stay. With keys A, B and C,
                            // selection {A}, and C unknown to the model, only B is dropped.
                            if (entityDefinition != null && !groupsToImport.Contains(entityDefinition.Id))
                            {
                                modelTable.Remove(group);
                            }
                        }
                        // Performs the actual import from the trimmed preparation result; its
                        // outcome is read back from preparationResult.Result.
                        ServiceLocator.Manager.Import.Import(preparationResult, importOptions.ImportDocuments);
                        if (preparationResult.Result == ImportPreparationResult.ImportResult.Success)
                        {
                            // Records the completed import against the current user, with the
                            // discovered file paths.
                            Import.ImportEntryUtilities.StoreEntry(string.Empty, string.Empty, discoveredFiles, ServiceLocator.Manager.Auth.CurrentUserId, ImportStatus.Completed);
                            task.Status = TaskStatus.Completed;
                        }
                        else
                        {
                            task.Status = TaskStatus.CompletedWithErrors;
                            // The message embeds the Result enum value so the failing outcome is
                            // visible in the task result.
                            importResult.Errors.Add(string.Format(ValidationMessages.TaskResources.ImportTaskCompletionError, preparationResult.Result));
                        }
                    }
                    // Persists whatever status was set above or by preparation, including the case
                    // where ProcessFiles returned false.
                    ServiceLocator.Manager.Tasks.TryUpdateTask(task);
                }
                else
                {
                    // A failed deserialise only logs; no status is set and the task is not updated
                    // on this path.
                    Log.Error("Could not deserialise the import start options.");
                }
            }
        }

        /// <summary>
        /// Validates the files.
        /// </summary>
        /// <param name="mapping">The mapping.</param>
        /// <param name="discoveredFiles">The discovered files.</param>
        /// <param name="validatorSource">The validator source.</param>
        /// <param name="validationResultHandler">The validation result handler.</param>
        private static void ValidateFiles(XMLMappingDefinition mapping, List<string> discoveredFiles, Func<string, IFormatValidator> validatorSource, Action<string, ValidationResult> validationResultHandler)
        {
            // Files are validated one at a time; each result reaches validationResultTable only
            // through validationResultHandler.
            foreach (var file in discoveredFiles)
            {
                // The first callback passed to the delegate is an empty lambda, so
                // validationResultHandler is the only one that records anything.
                BatchValidator.GetValidationDelegate(validatorSource, path => { }, validationResultHandler, mapping)(file);
            }
        }

        /// <summary>
        /// Processes the files.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="validationResultTable">The validation result table.</param>
        /// <param name="sourceFormat">The source format.</param>
        /// <param name="formatOptions">The CSV format options.</param>
        /// <param name="mapping">The import mapping.</param>
        /// <param name="importOptions">The import task options.</param>
        /// <param name="importResult">The import task result.</param>
        /// <param name="preparationResult">Stores the validation result that was produced from the import preparation.</param>
        /// <param name="updateTaskResult">if set to <c>true</c> the task result is updated within the method.</param>
        /// <param name="locationsFilter">An optional filter to assist with the locations to perform an import from when reprocessing a file <see cref="ImportStartOptions.Locations"/>.</param>
        private bool ProcessFiles(HolebaseSI.Model.TaskService.Task task, Dictionary<string, ValidationResult> validationResultTable, SourceFormat sourceFormat, FormatOptions formatOptions, 
            XMLMappingDefinition mapping, ImportOptions importOptions, ImportTaskResult importResult, out ImportPreparationResult preparationResult,
             bool updateTaskResult = true, IEnumerable<string> locationsFilter = null)
        {
            // Starts true, so when a combined DataSet already exists the per-file results are not
            // checked at all.
            bool allFilesValidated = true;
            preparationResult = null;
            var resultWrapper = new ImportPreparationWrapper();
            // With CombinedDataSet set, both the validity check and the combining step are
            // skipped, and combined and combinedDataSetTable reach preparation as null.
            if (importResult.CombinedDataSet == null)
            {
                foreach (var validationResult in validationResultTable.Values)
                {
                    // A single file with an Error entry fails the whole batch; warnings and other
                    // entry types do not.
                    if (!IsValid(validationResult))
                    {
                        allFilesValidated = false;
                    }
                }
            }
            if (allFilesValidated)
            {
                
                ValidationResult validationResult = null;
                DataSet combined = null;
                Dictionary<string, DataSet> combinedDataSetTable = null;
                if (importResult.CombinedDataSet == null)
                {
                    // The per-file table lets GetLocations see each file's own data, while
                    // CombineFiles merges every validated path into the single DataSet that
                    // preparation imports.
                    combinedDataSetTable = BuildDataSetTable(validationResultTable);
                    combined = ServiceLocator.Manager.Import.CombineFiles(validationResultTable.Keys, out validationResult, sourceFormat, formatOptions);
                }
                // Locations found in the files are kept on the wrapper, which is serialised for
                // the user and supplies the default LocationsToKeep.
                resultWrapper.Locations = ImportPreparation.GetLocations(sourceFormat, task.Project.Value, mapping, validationResultTable.Keys, combinedDataSetTable);
                // Pushes the delimiter and quote onto the shared import manager; this has to
                // happen before PerformImportPreparation, which reads from that manager.
                AssignCsvOptions(formatOptions);
                // New rows are inserted and existing ones merged; this mode is fixed for every run
                // of this processor.
                var importMode = ImportMode.InsertNewMergeExisting;
                var importProcessOptions = GetImportOptions(importOptions, resultWrapper, locationsFilter, importMode);
                PerformImportPreparation(task, combined, importProcessOptions, mapping, sourceFormat, resultWrapper, out preparationResult);
            }
            else
            {
                // No preparation happens, so preparationResult stays null and the wrapper holds no
                // locations or statistics.
                task.Status = TaskStatus.CompletedWithErrors;
            }
            if (updateTaskResult)
            {
                // Saving the wrapper sets PreparationResult, which is what routes the next Process
                // call into the second-pass branch.
                UpdateTaskResult(task, importResult, resultWrapper);
            }
            // Only PerformImportPreparation sets Waiting, and only when it found no missing
            // picklists and no validation errors.
            return task.Status == TaskStatus.Waiting;
        }

        /// <summary>
        /// Performs the import preparation.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="combined">The combined.</param>
        /// <param name="importProcessOptions">The import process options.</param>
        /// <param name="mapping">The mapping.</param>
        /// <param name="sourceFormat">The source format.</param>
        /// <param name="resultWrapper">The result wrapper.</param>
        /// <param name="preparationResult">Set the result of the import procedure.</param>
        private void PerformImportPreparation(HolebaseSI.Model.TaskService.Task task, DataSet combined, HolebaseSI.Model.Import.ImportOptions importProcessOptions, XMLMappingDefinition mapping, SourceFormat sourceFormat,
            ImportPreparationWrapper resultWrapper, out ImportPreparationResult preparationResult)
        {
             // Validation has succeeded so skip model validation within the Import
            importProcessOptions.SkipValidation = true;
            // The single combined DataSet is imported under the name "Combined" for the task's
            // project.
            preparationResult = ServiceLocator.Manager.Import.Import((Guid) task.Project, sourceFormat, mapping, "Combined", combined, importProcessOptions);
            // Success needs both collections empty; one missing picklist value or one model error
            // ends the task as CompletedWithErrors.
            if (preparationResult.MissingPicklists.Count == 0 && preparationResult.ValidationErrors.Count == 0)
            {
                // The counts are recorded for the user to review before a second pass starts the
                // real import.
                resultWrapper.GroupStatistics = GetGroupStatistics(task.Project.Value, preparationResult);
                task.Status = TaskStatus.Waiting;
            }
            else
            {
                // On failure the wrapper carries readable missing-picklist and model-error lists
                // instead of statistics.
                resultWrapper.MissingPicklists = GetMissingPicklists(preparationResult);
                resultWrapper.ModelValidationErrors = GetModelValidationErrors(preparationResult);
                task.Status = TaskStatus.CompletedWithErrors;
            }
        }

        /// <summary>
        /// Updates the task result.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="importResult">The import result.</param>
        /// <param name="resultWrapper">The result wrapper.</param>
        private void UpdateTaskResult(HolebaseSI.Model.TaskService.Task task, ImportTaskResult importResult, ImportPreparationWrapper resultWrapper)
        {
            // The wrapper is serialised into a new document of the import-preparation-results
            // type.
            var preparationResultDoc = SaveSerialisedData(resultWrapper, "Import Preparation ", "Import Preparation Result", "Options");
            importResult.PreparationResult = preparationResultDoc.Id;
            // The result must be stored before TryUpdateTask so the saved task refers to the new
            // summary document.
            ServiceLocator.Manager.Tasks.SetResults(task, importResult);
            ServiceLocator.Manager.Tasks.TryUpdateTask(task);
        }

        /// <summary>
        /// Gets the import options.
        /// </summary>
        /// <param name="importOptions">The import options.</param>
        /// <param name="resultWrapper">The result wrapper.</param>
        /// <param name="locationsFilter">The locations filter (can be <c>null</c>).</param>
        /// <param name="mode">The mode.</param>
        /// <returns></returns>
        private static HolebaseSI.Model.Import.ImportOptions GetImportOptions(ImportOptions importOptions, ImportPreparationWrapper resultWrapper, IEnumerable<string> locationsFilter, ImportMode mode)
        {
            // Without a filter every location found in the files is kept, for example all five
            // when GetLocations found five; with a filter only the listed ids are kept. The Select
            // is deferred, so it reads resultWrapper.Locations when enumerated.
            return new Model.Import.ImportOptions
                       {
                           SkipValidation = true,
                           ProcessProject = importOptions.ImportProjectData,
                           AllowProjectIdOverwrite = false,
                           OverwriteWithBlanks = importOptions.OverwriteWithEmptyValues,
                           LocationsToKeep = locationsFilter == null ? resultWrapper.Locations.Select(location => location.LocationId) : locationsFilter,
                           ImportMode = mode,
                           ExternalProjectId = importOptions.ExternalProjectId,
                           ConfigureMap = true
                       };
        }

        /// <summary>
        /// Assigns the import CSV options.
        /// </summary>
        /// <param name="formatOptions">The format options.</param>
        private static void AssignCsvOptions(FormatOptions formatOptions)
        {
            
            // These values live on the shared import manager and stay in effect for later import
            // calls until they are assigned again.
            ServiceLocator.Manager.Import.FileFormatOptions.CsvDelimiter = formatOptions.CsvDelimiter;
            ServiceLocator.Manager.Import.FileFormatOptions.CsvQuote = formatOptions.CsvQuote;
        }

        /// <summary>
        /// Builds the data set table.
        /// </summary>
        /// <param name="validationResultTable">The validation result table.</param>
        /// <returns></returns>
        private static Dictionary<string, DataSet> BuildDataSetTable(Dictionary<string, ValidationResult> validationResultTable)
        {
            // Maps each validated path to the DataSet its validator produced; the keys match
            // validationResultTable exactly.
            var table = new Dictionary<string, DataSet>();
            foreach (var path in validationResultTable.Keys)
            {
                table[path] = validationResultTable[path].Data;
            }
            return table;
        }

        /// <summary>
        /// Gets a list of paths contained under the specified parent.
        /// </summary>
        /// <param name="importFilesDirectory">The import files directory.</param>
        /// <param name="sourceFormat">The source format.</param>
        /// <returns></returns>
        private static List<string> GetFiles(string importFilesDirectory, SourceFormat sourceFormat)
        {
            var files = new List<string>();
            string searchPattern = null;
            // The three AGS formats share the .ags pattern and CSV uses .csv; any other format
            // leaves the pattern null, giving an empty list that Process reports as ImportNoFiles.
            switch (sourceFormat)
            {
                case SourceFormat.AGS31:
                case SourceFormat.AGS4:
                case SourceFormat.AGS4_NZ:
                    searchPattern = AGS_FILE_SEARCH_PATTERN;
                    break;
                case SourceFormat.CSV:
                    searchPattern = CSV_FILE_SEARCH_PATTERN;
                    break;
            }
            if (searchPattern != null)
            {
                // Only the top folder of the extraction is searched, so files inside subfolders of
                // the zip are not found. With a three-letter extension the .NET pattern also
                // matches longer extensions that start the same way, such as .agsx.
                files.AddRange(Directory.GetFiles(importFilesDirectory, searchPattern));
            }
            return files;
        }

        /// <summary>
        /// Gets the CSV options.
        /// </summary>
        /// <param name="importOptions">The import options.</param>
        private static FormatOptions GetCsvOptions(ImportOptions importOptions)
        {
            //Assign from the configuration
            var formatOptions = new FormatOptions
            {
                CsvDelimiter = ServiceLocator.CPM.Option.GetOption(Model.ConfigurationPack.Options.OptionKey.CSVDelimiter).First(),
                CsvQuote = ServiceLocator.CPM.Option.GetOption(Model.ConfigurationPack.Options.OptionKey.CSVQuoteCharacter).First()
            };

            // Configuration gives the defaults; a non-blank task option overrides each character
            // separately. A delimiter option of "  ;x " trims to ";x" and yields ';', while a
            // blank option keeps the configured value.
            string csvDelimiter = importOptions.CsvDelimiter;
            string csvQuote = importOptions.CsvQuote;
            //Assign from the import options
            if (!string.IsNullOrWhiteSpace(csvDelimiter) && csvDelimiter.Trim().Length > 0)
            {
                formatOptions.CsvDelimiter = importOptions.CsvDelimiter.Trim().First();
            }
            if (!string.IsNullOrWhiteSpace(csvQuote) && csvQuote.Trim().Length > 0)
            {
                formatOptions.CsvQuote = importOptions.CsvQuote.Trim().First();
            }
            return formatOptions;
        }

        /// <summary>
        /// Tries to unzip submission.
        /// </summary>
        /// <param name="zipPath">The zip path.</param>
        /// <param name="outputDirectory">The output directory.</param>
        /// <returns></returns>
        private bool TryUnzipSubmission(string zipPath, string outputDirectory)
        {
            if (File.Exists(zipPath))
            {
                try
                {
                    // A missing file or any exception during extraction makes this return false,
                    // which Process reports as ImportZipNotValid.
                    ZipUtil.UnZipFiles(zipPath, outputDirectory, null, false);
                    return true;
                }
                catch (Exception e)
                {
                    Log.Error("Could not unzip file {0}", e, zipPath);
                }
            }
            else
            {
                Log.Error("Zip file does not exist {0}", zipPath);
            }
            return false;
        }

        /// <summary>
        /// Gets the readable model validation errors.
        /// </summary>
        /// <param name="importPreparationResult">The import preparation result.</param>
        /// <returns></returns>
        private static IEnumerable<ModelValidationError> GetModelValidationErrors(ImportPreparationResult importPreparationResult)
        {
            // Walks the group, then model, then error nesting of ValidationErrors and flattens it
            // into one list for display.
            var modelValidationErrors = new List<ModelValidationError>();
            // Deduplicates on entity description, message and value text, so ten rows in one group
            // with the same message and value give a single entry.
            var errorMessageTable = new HashSet<Tuple<string, string, string>>();
            Tuple<string, string, string> valueTuple = null;
            EntityDefinition entityDefinition = null;
            foreach (var groupName in importPreparationResult.ValidationErrors.Keys)
            {
                foreach (var dynamicModel in importPreparationResult.ValidationErrors[groupName].Keys)
                {
                    foreach (var validationError in importPreparationResult.ValidationErrors[groupName][dynamicModel])
                    {
                        entityDefinition = ServiceLocator.CPM.Model.GetEntity(groupName);
                        // Errors for groups that have no entity definition are left out of the
                        // list.
                        if (entityDefinition != null)
                        {
                            // A null value becomes an empty string, so null and empty values count
                            // as the same error.
                            valueTuple = Tuple.Create((ServiceLocator.CPM.Model.GetEntity(groupName).Description), validationError.Message, validationError.Value == null ? string.Empty : validationError.Value.ToString());
                            if (!errorMessageTable.Contains(valueTuple))
                            {
                                errorMessageTable.Add(valueTuple);
                                modelValidationErrors.Add(new ModelValidationError
                                {
                                    Group = entityDefinition.EntityName,
                                    GroupId = entityDefinition.Id,
                                    Error = valueTuple.Item2,
                                    Value = valueTuple.Item3
                                });

                            }
                        }
                    }
                }
            }
            return modelValidationErrors;
        }

        /// <summary>
        /// Gets the missing picklists.
        /// </summary>
        /// <param name="importPreparationResult">The import preparation result.</param>
        private static IEnumerable<MissingPicklist> GetMissingPicklists(ImportPreparationResult importPreparationResult)
        {
            // Gives one entry per missing value, with no deduplication, under its group and
            // property ids and names.
            var missingPicklists = new List<MissingPicklist>();
            EntityDefinition entityDefinition = null;
            PropertyDefinition property = null;
            foreach(var groupName in importPreparationResult.MissingPicklists.Keys)
            {
                entityDefinition = ServiceLocator.CPM.Model.GetEntity(groupName);
                foreach (var propertyName in importPreparationResult.MissingPicklists[groupName].Keys)
                {
                    // The property is looked up within the group's entity, so a property name is
                    // resolved in the context of its group.
                    property = ServiceLocator.CPM.Model.GetProperty(entityDefinition, propertyName);
                    foreach (var value in importPreparationResult.MissingPicklists[groupName][propertyName])
                    {
                        missingPicklists.Add(new MissingPicklist
                                                 {
                                                     GroupId = entityDefinition.Id,
                                                     Group = entityDefinition.EntityName,
                                                     PropertyId = property.Id,
                                                     Property = property.PropertyName,
                                                     Value = value
                                                 });
                    }
                }
            }
            return missingPicklists;
        }

        /// <summary>
        /// Determines whether the specified validation result is valid.
        /// </summary>
        /// <param name="validationResult">The validation result.</param>
        /// <returns>
        ///   <c>true</c> if the specified validation result is valid; otherwise, <c>false</c>.
        /// </returns>
        private bool IsValid(ValidationResult validationResult)
        {
            // A result is valid when it has no Error-type entries; a result with no entries at all
            // is valid.
            return validationResult.Entries.Count(entry => entry.Type == ValidationResultEntry.EntryType.Error) == 0;
        }

        /// <summary>
        /// Gets the group statistics.
        /// </summary>
        /// <param name="project"> The project. </param>
        /// <param name="importPreparationResult"> The import preparation result. </param>
        /// <returns> A list of <see cref="GroupStatistics" />s indicating count information for an import. </returns>
        public IEnumerable<GroupStatistics> GetGroupStatistics(Guid project, ImportPreparationResult importPreparationResult)
        {
            // Opens the project so the entity lookups in HandleCounts resolve against it.
            ServiceLocator.Manager.Project.OpenProject(project);
            var groupStatistics = new List<GroupStatistics>();
            var groupToStatisticTable = new Dictionary<string, GroupStatistics>();
            // The four calls fill one GroupStatistics per group name. With NewItems holding three
            // ids for a group and UnaffectedCounts holding 5 for it, that entry gets Additions 3
            // and Unaffected 5, and Updates keeps its default.
            HandleCounts<Dictionary<string, HashSet<Guid>>, HashSet<Guid>>(groupToStatisticTable, importPreparationResult.NewItems, (source) => source.Count, (statistic, count) => statistic.Additions = count);
            // Updates counts the entries in each group's id-to-id map.
            HandleCounts<Dictionary<string, Dictionary<Guid, Guid>>, Dictionary<Guid, Guid>>(groupToStatisticTable, importPreparationResult.ToUpdateItems, (source) => source.Count, (statistic, count) => statistic.Updates = count);
            // The unaffected and document counts are already integers, so the identity function
            // passes them through.
            HandleCounts<Dictionary<string, int>, int>(groupToStatisticTable, importPreparationResult.UnaffectedCounts, (source) => source, (statistic, count) => statistic.Unaffected = count);
            HandleCounts<Dictionary<string, int>, int>(groupToStatisticTable, importPreparationResult.DocumentCounts, (source) => source, (statistic, count) => statistic.Documents = count);
            groupStatistics.AddRange(groupToStatisticTable.Values);
            return groupStatistics;
        }

        /// <summary>
        /// Handles the counts.
        /// </summary>
        /// <param name="groupToStatisticTable">The group to statistic table.</param>
        /// <param name="statistics">The statistics.</param>
        /// <param name="countFunction">The count function.</param>
        /// <param name="assignmentHandler">The assignment handler.</param>
        private void HandleCounts<T, V>(Dictionary<string, GroupStatistics> groupToStatisticTable, T statistics, Func<V, int> countFunction, Action<GroupStatistics, int> assignmentHandler)
            where T : IDictionary<string, V>
        {
            // Reuses the entry made by an earlier call for the same group, so each group appears
            // once across all four counts.
            GroupStatistics statistic = null;
            EntityDefinition entity = null;
            foreach (var group in statistics.Keys)
            {
                if (groupToStatisticTable.ContainsKey(group))
                {
                    statistic = groupToStatisticTable[group];
                }
                else
                {
                    statistic = new GroupStatistics();
                    statistic.Group = group;
                    entity = ServiceLocator.CPM.Model.GetEntity(group);
                    // GroupId is set only when the group name matches a known entity; otherwise
                    // only the name is stored.
                    if (entity != null)
                    {
                        statistic.GroupId = entity.Id;
                    }
                    groupToStatisticTable[group] = statistic;
                }
                assignmentHandler(statistic, countFunction(statistics[group]));
            }
        }

        /// <summary>
        /// Saves the serialised data.
        /// </summary>
        /// <param name="object">The object.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        /// <param name="filename">The file name.</param>
        public Document SaveSerialisedData(object @object, string name, string description, string filename)
        {
            // The serialised byte length becomes FileSize, and the document starts active at
            // version 1.
            byte[] serialised = ServiceLocator.Manager.Tasks.Serialise(@object);
            Document document = new Document
            {
                Type = DocumentType.webApiImportPreparationResults,
                Name = name,
                Description = description,
                FileName = filename,
                FileSize = serialised.Length,
                Extension = null,
                IsActive = true,
                Version = 1
            };
            // Blocks until the async save finishes, so the returned document's Id is ready for the
            // caller to store.
            ServiceLocator.Manager.Document.SaveDocumentAsync(document, serialised).Wait();
            return document;
        }

        /// <summary>
        /// Parses the specified mapping type to obtain the associated source format.
        /// </summary>
        /// <param name="mappingType">The mapping type.</param>
        /// <returns></returns>
        private static SourceFormat ToSourceFormat(XMLMappingType mappingType)
        {
            // Picks the first SourceFormat name, in declaration order, that is a case-insensitive
            // suffix of the mapping type's name; a mapping type whose name ends in "csv" therefore
            // gives SourceFormat.CSV.
            var enumNames = Enum.GetNames(typeof(SourceFormat)).ToArray();
            string matchingFormat = null;
            var lowerName = mappingType.ToString().ToLower();
            foreach (var enumName in enumNames)
            {
                if (lowerName.EndsWith(enumName.ToLower()))
                {
                    matchingFormat = enumName;
                    break;
                }
            }
            // With no name matching as a suffix, the error is logged and a TaskException of type
            // ArgumentOutOfRange is thrown.
            if (matchingFormat != null)
            {
                return (SourceFormat)Enum.Parse(typeof(SourceFormat), matchingFormat);
            }
            var message = string.Format("Cannot determine SourceFormat for {0}", mappingType);
            Log.Error(message);
            throw new TaskException(TaskException.ExceptionType.ArgumentOutOfRange, message);
        }

        /// <summary>
        /// Gets the source file.
        /// </summary>
        /// <param name="uploadResult">The upload result.</param>
        private static string GetSourceFile(ImportTaskResult uploadResult)
        {
            Document document = ServiceLocator.Manager.Document.GetDocument(uploadResult.Source);
            // The temp directory is created on demand, since both the download and the extraction
            // folder sit under it.
            if (!Directory.Exists(ServiceLocator.UserTempDataDirectory))
            {
                Directory.CreateDirectory(ServiceLocator.UserTempDataDirectory);
            }
            string filePath = Path.Combine(ServiceLocator.UserTempDataDirectory, document.Id.ToString());
            // A file left from an earlier run with the same document id is deleted so the write
            // starts from an empty file.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            // Blocks until the document is fully written, because unzipping starts as soon as this
            // returns.
            ServiceLocator.Manager.Document.WriteDocumentToFileAsync(document, new FileInfo(filePath)).Wait();
            return filePath;
        }
    }
}
