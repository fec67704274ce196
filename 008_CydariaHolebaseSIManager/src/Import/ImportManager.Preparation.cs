/*
 * Prepares an import for review without writing it to the project. It checks the source, converts
 * it to a DataSet, maps that into model tables, converts units, picks one coordinate pair, and
 * splits records into new and to-update sets before storing, merging and validating them. It then
 * collects file sets and document entries. One ImportPreparationResult gathers every outcome. Each
 * error stage reports the final progress step and returns that result early. The units table is
 * copied into target before ConvertUnits and removed after, and OBJECT_IDs are remapped to
 * existing ids before StoreIntoModel runs.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Import.Documents;
using Cydaria.HolebaseSI.Manager.Import.Formats;
using Cydaria.HolebaseSI.Manager.Import.Mapping.Development;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Files;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Import.Compatibility;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.Mapping.Events;
using Cydaria.HolebaseSI.Manager.Import.pLog;
using Cydaria.HolebaseSI.Manager.Import.UnitConversion;
using Cydaria.HolebaseSI.Manager.Persistance;
using DocumentEntry = Cydaria.HolebaseSI.Model.Import.Files.DocumentEntry;

namespace Cydaria.HolebaseSI.Manager.Import
{
    /// <summary>
    /// Defines points of entry for all importing functionality within HBSi
    /// </summary>
    public partial class ImportManager
    {
        #region public methods

        /// <summary>
        /// Runs the preparation pipeline and returns the result. It returns early when unit
        /// conversion, validation, file, picklist or document errors are found. It throws
        /// ImportException for an empty project id, an invalid path, or a source that fails format
        /// validation.
        /// </summary>
        public ImportPreparationResult Import(Guid projectId, SourceFormat format, XMLMappingDefinition mappingXML, string path, DataSet prereadData, ImportOptions options)
        {
            // This check comes before any progress event, so a caller gets no progress report for
            // an empty project id.
            if (projectId.Equals(Guid.Empty))
            {
                throw new ImportException(ImportException.Type.IncompatibleProjectId,
                    "projectID cannot be Guid.Empty");
            }

            //Check path exists. 
            //The UploadBatch tool will provide a directory rather than a file path, so check this eventuality also
            if (!options.SkipValidation &&
                !IsPathValid(path))
            {
                // The path check runs only when validation is not skipped, so with SkipValidation
                // a bad path surfaces later, in the converter.
                throw new ImportException(ImportException.Type.InvalidPath, "Specified path is not valid: " + path);
            }

            #region debugging

            Log.Debug("projectID " + projectId);
            Log.Debug("format {0}", format);
            Log.Debug("mappingPath {0} ", mappingXML);
            Log.Debug("path {0} ", path);

            #endregion debugging

            // The error flag is cleared at the start of each call, so state from a previous import
            // does not carry over.
            _errorOccurred = false;

            ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_STARTING, INITIAL_FINAL_STEP));

            //Validate format
            IFormatValidator validator = null;
            var importResult = new ImportPreparationResult();
            IDictionary<string, IList<string>> usedHeaders = null;

            //Make sure file extension is allowed for the required format
            if (!options.SkipValidation)
            {
                // A validator is created only when validation runs. The short-circuit on the next
                // condition means validator is never dereferenced when SkipValidation is set.
                validator = GetValidator(format, path, mappingXML);
            }

            if (options.SkipValidation || validator.IsValid())
            {
                Log.Debug("File is valid.");
                //Get an import converter and process file
                IFormatConverter converter = GetConverter(format, path);

                if (prereadData != null)
                {
                    // When the caller has already read the source, that DataSet is handed to the
                    // converter under the same path before Convert is called.
                    converter.SetDataSet(path, prereadData);
                }


                Log.Debug("Performing conversion.");

                DataSet data = converter.Convert();

                // Headers are taken from the converted data. GetMappedHeaders later narrows them
                // to those the mappings use, and the result is kept as SourceHeaders for the merge
                // step.
                usedHeaders = converter.GetUsedHeaders(data);

                Log.Debug("Reading mappings from {0}", mappingXML.Name);
                Mappings mappings = Mappings.Read(mappingXML);

                if (format == SourceFormat.PocketSi)
                {
                    Log.Debug("PocketSI Corrections");
                    // PocketSi unit corrections change the source data before any mapping reads
                    // it, so mapped values already carry the corrected units.
                    PocketSI.CorrectUnits(data, mappings);
                }

                var sourceHeaders = GetMappedHeaders(mappings, usedHeaders);

                // The value converter is built from the converted source data and the mappings,
                // and is used later by PrepareForInsertionAlt and StoreIntoModel.
                IModelValueConverter converterModelValue = GetModelValueConverter(data, format, mappings);

                // ModelTable maps entity name to object guid to the models for that object. The
                // DataRowCreated handler attached below fills it while the mapping processor runs.
                importResult.ModelTable = new Dictionary<string, Dictionary<Guid, IList<DynamicModel>>>();

                DataSet target = null;
                // Target holds the project's model tables. The mapping processor writes into it,
                // and most later steps read and change it in place.
                target = TableDefinitions.GetModelDataSet(projectId, false);

                //This is FULLY UNSAFE but needed to make the updates work
                target.EnforceConstraints = false;

                // The files table is created whatever the source, because GetFileTable reads
                // target.Tables[FILES_TABLE] later without checking that it exists.
                CreateFilesTable(target); //always create the files table

                // A missing project setting is treated as off. The null check comes before the
                // cast, so a null value is never unboxed to bool.
                if (ServiceLocator.Manager.Project.CurrentProject["AutomaticallyImportAbbreviations"] != null
                                                 && (bool) ServiceLocator.Manager.Project.CurrentProject["AutomaticallyImportAbbreviations"])
                {
                    Log.Debug("Performing abbreviation import...");
                    PerformAbbreviationProcessing(format, data, mappings);
                }

                Log.Debug("Creating mapping processor.");
                var mappingProcessor = new MappingProcessor(mappings, data, target);
                // Only AGS function processors are configured. With a non-empty LocationsToKeep,
                // just those ids are accepted, lower-cased. With null or empty, all locations are
                // forced through.
                foreach (var funProcessor in mappingProcessor.Evaluator.FunctionProcessors)
                {
                    if (funProcessor is AgsFunctionProcessor)
                    {
                        AgsFunctionProcessor agsFunProc = (AgsFunctionProcessor)funProcessor;

                        if (options.LocationsToKeep != null && options.LocationsToKeep.Count() > 0)
                        {
                            foreach (string locId in options.LocationsToKeep)
                            {
                                // Ids are stored in lower case, so the processor's comparisons
                                // depend on it matching lower-cased values.
                                agsFunProc.ValidLocations.Add(locId.ToLower());
                            }

                        }
                        else
                        {
                            agsFunProc.ForceAllLocations = true;
                        }
                    }
                }
                Log.Debug("Starting mapping processor...");
                //Pass hook for event handler to avoid need to loop through tables for dynamic entities
                mappingProcessor.DataRowCreated += GetNewRowEventHandler(importResult.ModelTable);
                mappingProcessor.MappingProgressChanged += mappingProcessor_MappingProgressChanged;
                ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_MAPPING, INITIAL_FINAL_STEP));
                // Process runs the mappings over data and fills target. The handlers above must be
                // attached first or rows and progress are missed.
                mappingProcessor.Process();

                // The unit table is reset on the type, not on an instance, so state kept between
                // processors is cleared once mapping is done.
                AgsFunctionProcessor.ResetUnitTable();

                //Check that the import is for all of holebase project information, or just the location (those with locations to keep)
                if (options.ProcessProject && options.AllowProjectIdOverwrite == false)
                {
                    // For AGS 3.1, AGS 4 and CSV mappings, each imported project row takes the
                    // existing project's ProjectID, so the project keeps its identity. Other
                    // mapping types leave the rows as imported.
                    switch (mappingXML.Type)
                    {
                        case XMLMappingType.ImportAGS31:
                        case XMLMappingType.ImportAGS4:
                        case XMLMappingType.ImportCSV:
                            DataTable projectTable = target.Tables["Project"];
                            if (projectTable.Rows.Count > 0)
                            {

                                string existingId = ServiceLocator.Manager.Project.GetProject(projectId).Get<string>("ProjectID");
                                foreach(DataRow projectRow in projectTable.Rows)
                                {
                                    projectRow["ProjectID"] = existingId;
                                }
                            }
                            break;

                    }

                }

                Dictionary<string, HashSet<Guid>> newItems = null;
                Dictionary<string, Dictionary<Guid, Guid>> toUpdateItems = null;

                ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_CHANGE_DETECTION, INITIAL_FINAL_STEP));

                //Copy units table - before conversion
                string unitsTableName = CopyUnitsTableFromDataToTarget(data, target);

                // The units table was copied into target on the line above because ConvertUnits
                // reads source units from target. It is removed straight after, so later steps
                // never treat it as a model table.
                ConvertUnits(importResult, format, mappings, target);

                if (unitsTableName != null)
                {
                    target.Tables.Remove(unitsTableName);
                }

                // bail out now
                if (importResult.UnitConversionErrors != null &&
                    importResult.UnitConversionErrors.Count > 0)
                {
                    // Any unit conversion error stops preparation. Progress jumps to the final
                    // step, and the result carries only the errors gathered so far.
                    ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_FINAL_STEP, INITIAL_FINAL_STEP));
                    return importResult;
                }

                //remove lat/long and easting northing from locations where possible
                if (target.Tables.Contains(ModelNames.Location.EntityName))
                {
                    // Holds the pair of location columns to blank. It stays empty when no pair can
                    // be chosen.
                    List<String> columnsToClear = new List<string>();

                    // With no pair chosen by the caller, one is inferred when exactly one pair is
                    // reported complete. For example, complete latitude/longitude with incomplete
                    // easting/northing gives LatitudeLongitude. Both complete, or neither, logs an
                    // error and leaves the choice unset.
                    if (options.ImportCoordinateField == null)
                    {
                        DataTable table = target.Tables[ModelNames.Location.EntityName];

                        bool hasLatitideLongitude = HasCompleteFieldUsage(table, ModelNames.Location.LATITUDE_NUMERIC) && HasCompleteFieldUsage(table, ModelNames.Location.LONGITUDE_NUMERIC);
                        bool hasEastingNorthing = HasCompleteFieldUsage(table, ModelNames.Location.EASTING) && HasCompleteFieldUsage(table, ModelNames.Location.NORTHING);

                        if (hasLatitideLongitude ^ hasEastingNorthing) //XOR
                        {

                            if (hasLatitideLongitude)
                            {
                                options.ImportCoordinateField = HolebaseSI.Model.Import.ImportCoordinateField.LatitudeLongitude;
                            }
                            else if (hasEastingNorthing)
                            {
                                options.ImportCoordinateField = HolebaseSI.Model.Import.ImportCoordinateField.EastingNorthing;
                            }
                        }
                        else
                        {
                            //error
                            Log.Error("Could not determine which coordinate pair to use. hasLatitideLongitude: {0} hasEastingNorthing: {1}", hasLatitideLongitude, hasEastingNorthing);
                        }
                    }

                    if (options.ImportCoordinateField != null)
                    {
                        // EastingNorthing clears latitude and longitude. Any other chosen value
                        // clears easting and northing, so only one pair is kept per location row.
                        if (options.ImportCoordinateField == HolebaseSI.Model.Import.ImportCoordinateField.EastingNorthing)
                        {
                            columnsToClear.Add(ModelNames.Location.LATITUDE_NUMERIC);
                            columnsToClear.Add(ModelNames.Location.LONGITUDE_NUMERIC);
                        }
                        else
                        {
                            columnsToClear.Add(ModelNames.Location.EASTING);
                            columnsToClear.Add(ModelNames.Location.NORTHING);
                        }
                    }
                    else
                    {
                        Log.Error("ImportCoordinateField is not set.");
                    }

                    // Cells are set to DBNull. columnsToClear is
                    // empty when no pair was chosen, so no row changes.
                    foreach (DataRow row in target.Tables[ModelNames.Location.EntityName].Rows)
                    {
                        foreach (string columName in columnsToClear)
                        {
                            row[columName] = DBNull.Value;
                        }
                    }
                }

                // Splits target rows into new items and items mapped to existing guids through the
                // out dictionaries, recording errors on importResult. The returned dictionary is
                // keyed by entity name, and its values are table names that are deleted further
                // down.
                var modelTable = PrepareForInsertionAlt(options.ImportMode, projectId, target, out newItems, out toUpdateItems, 
                    converterModelValue, format,
                    options.ProcessProject, importResult, PrepareSamples(importResult),
                    null);

                //cleanup
                if ((importResult.ValidationErrors != null &&
                     importResult.ValidationErrors.Keys.Count > 0)
                    ||
                    (importResult.FileErrors != null &&
                    importResult.FileErrors.Count > 0))
                {
                    // Validation or file errors from preparation stop here, before any id
                    // remapping or storing is done.
                    ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_FINAL_STEP, INITIAL_FINAL_STEP));
                    return importResult;
                }

                //Replace all tableNames in target
                //  Need to do it this way as the call to convert will have added a number of tables that need to be renamed.
                foreach (string tableName in toUpdateItems.Keys)
                {
                    //table doesn't contain the required table
                    if (!importResult.ModelTable.ContainsKey(tableName))
                    {
                        // Tables absent from ModelTable are skipped, so only entities produced by
                        // mapping are remapped.
                        continue;
                    }

                    // Each row whose imported OBJECT_ID has an existing match takes the existing
                    // id. For example, toUpdateItems["Location"][A] = B turns a row with OBJECT_ID
                    // A into B.
                    foreach (DataRow row in target.Tables[tableName].Rows)
                    {
                        if (toUpdateItems[tableName].ContainsKey((Guid)row["OBJECT_ID"]))
                        {
                            row["OBJECT_ID"] = toUpdateItems[tableName][(Guid)row["OBJECT_ID"]];
                        }
                    }
                }

                importResult.Mode = options.ImportMode;
                importResult.ConfigureMap = options.ConfigureMap;
                importResult.NewItems = newItems;
                importResult.ToUpdateItems = toUpdateItems;
                importResult.SourceHeaders = sourceHeaders;

                // StoreIntoModel receives the remapped target. Its result supplies the missing
                // picklists and picklist validation errors checked below.
                Log.Debug("Storing into model...");
                //Store into model
                ModelSetupResult setupResult = StoreIntoModel(target, importResult.ModelTable,
                                             mappings,
                                             projectId,
                                             newItems,
                                             converterModelValue,
                                             newItems,
                                             options.ProcessProject);

                importResult.MissingPicklists = setupResult.MissingPicklists;
                importResult.PickListValidationErrors = setupResult.PickListValidationErrors;

                //Ensure the guid matches the existing in this case
                if (options.ProcessProject && importResult.ModelTable.ContainsKey("Project") &&
                    importResult.ModelTable["Project"].Count == 1 && importResult.ToUpdateItems.ContainsKey("Project") == false)
                {
                    // A single project not already matched is mapped to itself. It is then handled
                    // as an update of that guid, not as an insertion.
                    Guid projectGuid = importResult.ModelTable["Project"].Keys.ToArray()[0];

                    Dictionary<Guid, Guid> toUpdate = new Dictionary<Guid, Guid>();

                    toUpdate.Add(projectGuid, projectGuid);
                    importResult.ToUpdateItems.Add("Project", toUpdate);
                }

                //Handle nonprocessing of project
                if (!options.ProcessProject)
                {
                    // Without ProcessProject the Project entry is emptied but its key stays, so
                    // later ContainsKey checks still find it.
                    if (importResult.ModelTable.ContainsKey("Project"))
                    {
                        //just remove all project instances
                        importResult.ModelTable["Project"].Clear();
                    }
                }

                if(modelTable.ContainsKey(ModelNames.SampleInformation.EntityName))
                {
                    // Sample keys are reconciled only when preparation produced sample
                    // information.
                    SyncSampleKeys(importResult.ModelTable[ModelNames.SampleInformation.EntityName], modelTable[ModelNames.SampleInformation.EntityName]);
                }

                string[] tables = modelTable.Values.ToArray();

                // The tables named in modelTable's values are deleted before the picklist check,
                // so they are removed on that early return too.
                ServiceLocator.DirectSQLManager.DeleteTable(tables);

                // bail out now
                if (setupResult.MissingPicklists.Keys.Count > 0)
                {
                    // Missing picklists stop preparation after storing. The result lists them.
                    ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_FINAL_STEP, INITIAL_FINAL_STEP));
                    return importResult;
                }

                // In merge mode, SynchroniseData returns, per entity type, the database guids it
                // has already synchronised. Those records are dropped from both ToUpdateItems and
                // ModelTable, so they are not processed again.
                if (options.ImportMode == ImportMode.InsertNewMergeExisting)
                {
                    Dictionary<string, List<Guid>> synchronisedItems = SynchroniseData(
                        importResult.ModelTable,
                        toUpdateItems, sourceHeaders, options.OverwriteWithBlanks);

                    Dictionary<Guid, Guid> inverseLookupTable = null;

                    foreach (string type in synchronisedItems.Keys)
                    {
                        if (importResult.ToUpdateItems.ContainsKey(type))
                        {
                            // The inverse lookup is rebuilt per type, mapping database guid to
                            // imported guid. For example, ToUpdateItems {A→B} gives {B→A}, so a
                            // synchronised B removes key A. If two imported guids share one
                            // database guid, the later one wins.
                            inverseLookupTable = new Dictionary<Guid, Guid>();
                            importResult.ToUpdateItems[type].Keys.ToList().
                                ForEach(key => inverseLookupTable[importResult.ToUpdateItems[type][key]] = key);


                            if (importResult.ModelTable.ContainsKey(type))
                            {
                                foreach (Guid dbToUpdateGuid in synchronisedItems[type])
                                {
                                    if (inverseLookupTable.ContainsKey(dbToUpdateGuid))
                                    {
                                        importResult.ToUpdateItems[type].Remove(inverseLookupTable[dbToUpdateGuid]);
                                    }

                                    // ModelTable is keyed by the database guid here, because rows
                                    // were remapped to existing ids before storing.
                                    if (importResult.ModelTable[type].ContainsKey(dbToUpdateGuid))
                                    {
                                        importResult.ModelTable[type].Remove(dbToUpdateGuid);
                                    }
                                }
                            }
                        }
                    }
                }

                ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_VALIDATION, INITIAL_FINAL_STEP));

                // The project filter and validation run only when no validation errors are
                // recorded yet.
                if (importResult.ValidationErrors == null || importResult.ValidationErrors.Count == 0)
                {
                    //Apply Project Filter
                    if (options.ProjectIdFilter != null)
                    {
                        // A project is dropped when any of its models has a null ProjectID or one
                        // not in the filter. For example, filter {"P1"} removes a project whose
                        // model reads "P2". Dropped guids are also taken out of
                        // NewItems["Project"].
                        if (importResult.ModelTable.ContainsKey("Project"))
                        {
                            Dictionary<Guid, IList<DynamicModel>> map = importResult.ModelTable["Project"];
                            var toRemove = new HashSet<Guid>();
                            foreach (Guid key in map.Keys)
                            {
                                foreach (DynamicModel model in map[key])
                                {
                                    if (model["ProjectID"] == null ||
                                        !options.ProjectIdFilter.Contains(model["ProjectID"].ToString()))
                                    {
                                        toRemove.Add(key);
                                    }
                                }
                            }
                            var newItemLookup = importResult.NewItems["Project"];

                            foreach (Guid remove in toRemove)
                            {
                                map.Remove(remove);
                                if (newItemLookup.Contains(remove))
                                {
                                    newItemLookup.Remove(remove);
                                }
                            }
                        }
                    }

                    // Validate replaces any earlier ValidationErrors with a check of the filtered
                    // ModelTable. The audit's maximum date is stored as the completion stamp.
                    importResult.ValidationErrors = Validate(importResult.ModelTable);
                    importResult.ValidationCompletionTimestamp = ServiceLocator.Audit.GetMaximumDate();
                }

                if (importResult.ValidationErrors.Keys.Count > 0)
                {
                    ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_FINAL_STEP, INITIAL_FINAL_STEP));
                    return importResult;
                }

                ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_PREPARING_FILE_LINKS, INITIAL_FINAL_STEP));
                Log.Debug("Preparing file sets");

                string projFileSet = String.Empty;

                //Add references to be imported and catch process
                importResult.EntityToFileSetTable = GetEntityFileSetTable(target);

                // The file set table is read from the files table that was always created on
                // target before mapping.
                importResult.FilesetTable = GetFileTable(target.Tables[FILES_TABLE]);

                projFileSet = GetProjectFileSet(target);

                // The project's file set is attached to the current project id only when that set
                // exists in FilesetTable.
                if (projFileSet != null && importResult.FilesetTable.ContainsKey(projFileSet))
                {
                    Log.Debug("Project has fileset {0}", projFileSet);
                    importResult.EntityToFileSetTable["Project"] = new Dictionary<Guid, string>();
                    importResult.EntityToFileSetTable["Project"][ServiceLocator.Manager.Project.CurrentProjectID.Value] = projFileSet;
                }
                importResult.UnaffectedCounts = GetUnaffectedCounts(importResult);
                // These counts come from file sets. They are replaced further down when documents
                // are found in a Documents folder.
                importResult.DocumentCounts = GetDocumentCounts(importResult.EntityToFileSetTable, importResult.FilesetTable);


                if (options.ExternalProjectId != null)
                {
                    importResult.ExternalProjectId = options.ExternalProjectId;
                }


                //Get document entries
                ValidationErrors docErrors = new ValidationErrors();

                // Attached pLog files are downloaded only when requested and an external project
                // id is set. Any errors returned block the document scan below.
                if (format == SourceFormat.pLog && options.PLogDownloadDocuments && !string.IsNullOrEmpty(options.ExternalProjectId))
                {
                    docErrors = PLogManager.DownloadPLogAttachedFiles(options.LocationsToKeep, options.FilesPath);
                }

                if (docErrors.Count == 0)
                {
                    // The document scan runs for pLog only when ImportDocuments is set, and always
                    // for the AGS 3.1, AGS 4 and AGS 4 NZ formats.
                    if ((format == SourceFormat.pLog && options.ImportDocuments) || (format == SourceFormat.AGS31 || format == SourceFormat.AGS4 || format == SourceFormat.AGS4_NZ))
                    {
                        // An empty path means there is no Documents folder holding CSV files, and
                        // the scan is skipped.
                        string documentsPath = GetCSVDocumentsPath(options.FilesPath);

                        if (!string.IsNullOrEmpty(documentsPath))
                        {
                            bool docsFound = false;

                            Dictionary<string, ReadResult> results = null;

                            // Target is exposed on the result only on this path, after document
                            // lookup has been requested.
                            if (target != null)
                                importResult.Target = target;

                            //***Confusing code warning***
                            //The method GetDocumentCounts takes in a ModelTable and ReadResult - both variables that are required in terms of naming
                            //The model table contains a dictionary of document file paths that exist on the file system that exist for specific location in the Location information table
                            //ReadResult contains a dictionary of fileindex (exact same file path as in ModelTable) which justs give an INDEX for the file and it's associated Location ID -> generally unnecessary 
                            ServiceLocator.Manager.Import.Documents.TryGetEntries(documentsPath, out results, target, options.LocationsToKeep);
                            // Results are walked in the dictionary's enumeration order. Errors are
                            // gathered until the first result with entries sets docsFound and ends
                            // the loop. For example, [A with errors, B with entries] keeps A's
                            // errors and sets docsFound, and those errors then return the result
                            // with FileErrors below.
                            foreach (var val in results)
                            {
                                if (val.Value.ValidationErrors.Count > 0)
                                {
                                    docErrors.AddRange(val.Value.ValidationErrors);
                                    docsFound = false;
                                }
                                else if (val.Value.Entries.Count() > 0)
                                {
                                    docsFound = true;
                                    break;
                                }
                            }

                            if (docsFound)
                            {
                                // Only entries whose stored instance belongs to an object in
                                // ModelTable are kept for import.
                                var entities = GetDocumentToImportEntities(importResult.ModelTable, results);

                                importResult.DocumentsImportLocation = documentsPath;
                                importResult.DocumentsToImport = entities;
                                importResult.DocumentCounts = GetDocumentCounts(importResult.ModelTable, results);
                            }
                        }
                    }
                }

                // Download or document read errors are returned as FileErrors, with progress set
                // to the final step.
                if (docErrors != null && docErrors.Count > 0)
                {
                    importResult.FileErrors = docErrors;
                    ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_FINAL_STEP, INITIAL_FINAL_STEP));
                    return importResult;
                }


                ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_FINAL_STEP, INITIAL_FINAL_STEP));

                if (options.ExternalProjectId != null)
                {
                    importResult.ExternalProjectId = options.ExternalProjectId;
                }

                //Dont try and import anything... just inform user how many documents
                //are available for import.
                return importResult;
            }
            // Reached only when validation ran and the format check failed. Temporary locations
            // are cleaned up before the exception is thrown.
            AttemptTemporaryLocationCleanup();
            throw new ImportException(ImportException.Type.IncompatibleSourceFormat,
                "The specified file does not conform to the expected file format: " + path);
        }

        /// <summary>
        /// Returns "&lt;csvFilesPath&gt;/Documents" only when that folder exists and holds at least
        /// one file matching CSV_FILTER. Null or empty input, a missing folder, or no match all
        /// give an empty string, which the caller reads as no documents.
        /// </summary>
        private string GetCSVDocumentsPath(string csvFilesPath)
        {
            string path = string.Empty;

            if (!string.IsNullOrEmpty(csvFilesPath))
            {
                string documentPath = Path.Combine(csvFilesPath, "Documents");

                if (Directory.Exists(documentPath))
                {
                    var csvFiles = Directory.GetFiles(documentPath, CSV_FILTER);
                    if (csvFiles.Length > 0)
                    {
                        path = documentPath;
                    }
                }
            }
            return path;
        }

        #endregion public methods

        #region event handlers

        /// <summary>
        /// For use in unit tests, for now
        /// </summary>
        public void InvokeImportProgressChanged(object sender, ImportProgressChangeEventArgs args)
        {
            // The null-conditional call makes this a no-op when nothing is subscribed.
            ImportProgressChanged?.Invoke(sender, args);
        }

        #endregion event handlers

        #region non public methods
        /// <summary>
        /// Copies one units table from the source data into target and returns its name, or null. A
        /// table already in target is not copied again. When the source has both tables,
        /// CSV_UNITS_FILE_NAME is checked last and wins, so only that one is copied. The caller
        /// removes the returned table after conversion.
        /// </summary>
        private static string CopyUnitsTableFromDataToTarget(DataSet data, DataSet target)
        {
            // Check for units table
            string unitsTableName = null;

            if (data.Tables.Contains("UNITS_STORE") && !target.Tables.Contains("UNITS_STORE"))
            {
                unitsTableName = "UNITS_STORE";
            }

            if (data.Tables.Contains(CSV_UNITS_FILE_NAME) && !target.Tables.Contains(CSV_UNITS_FILE_NAME))
            {
                unitsTableName = CSV_UNITS_FILE_NAME;
            }

            if (unitsTableName != null)
            {
                // A copy is added because a DataTable can belong to only one DataSet. The source
                // table stays in data.
                target.Tables.Add(data.Tables[unitsTableName].Copy());
            }

            return unitsTableName;
        }

        /// <summary>
        /// Converts each mapped decimal column whose source unit differs from the unit its
        /// property is configured with, reading the source units from the units table copied into
        /// target. A key column is converted in the tables of the entities that carry that key as
        /// well, where they do not map it from a source of their own. Units that cannot be
        /// converted are added to the result's UnitConversionErrors.
        /// </summary>
        private void ConvertUnits(ImportPreparationResult importResult, SourceFormat format, Mappings mappings, DataSet target)
        {
            // Without a units table nothing names a source unit.
            if (!target.Tables.Contains("UNITS_STORE") && !target.Tables.Contains(CSV_UNITS_FILE_NAME))
            {
                // Without a units table nothing names a source unit, so no column is converted and
                // no error is recorded.
                return;
            }

            ISourceUnitLocator locator = GetSourceUnitLocator(format);
            // The reverse lookup maps a target table name to its mapped fields, each with the
            // input details the locator needs to find that field's source unit.
            var lookupTable = locator.GetReverseLookupTable(mappings);

            // A list snapshot of the tables is iterated, so loop order does not depend on the live
            // collection.
            foreach (DataTable table in target.Tables.Cast<DataTable>().ToList())
            {
                EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(table.TableName);
                // Tables that are not model entities, or that no mapping writes to, are left
                // unconverted.
                if (entity == null || !lookupTable.ContainsKey(table.TableName))
                {
                    continue;
                }

                foreach (KeyValuePair<string, FieldInputDetails> field in lookupTable[table.TableName])
                {
                    PropertyDefinition property = ServiceLocator.CPM.Model.GetProperty(entity, field.Key);
                    // Only existing decimal columns whose property has a configured unit can be
                    // converted. All other fields are skipped silently.
                    if (property == null || property.Type != DataType.Decimal || !property.uui_unitDefinition.HasValue || !table.Columns.Contains(field.Key))
                    {
                        continue;
                    }

                    string sourceUnitValue = locator.LocateUnit(target, field.Value);
                    if (string.IsNullOrWhiteSpace(sourceUnitValue))
                    {
                        // A field with no recorded source unit is assumed to be in the configured
                        // unit already.
                        continue;
                    }

                    var sourceUnit = ServiceLocator.CPM.Unit.GetUnitFromValue(sourceUnitValue, null);
                    // No conversion is needed when the source unit resolves to the property's own
                    // unit.
                    if (sourceUnit != null && sourceUnit.Id == property.uui_unitDefinition.Value)
                    {
                        continue;
                    }

                    Func<decimal?, decimal?> converter = null;
                    // This default message stands for an unknown unit. It is replaced by the
                    // exception message when the unit exists but no conversion function can be
                    // built. Null DecimalPlaces counts as 0.
                    string error = "Unit " + sourceUnitValue + " is not defined in the project's configuration";
                    if (sourceUnit != null)
                    {
                        try
                        {
                            converter = ServiceLocator.CPM.Unit.GetUnitConversionFunction(sourceUnit.Id, property.uui_unitDefinition.Value, property.DecimalPlaces ?? 0);
                        }
                        catch (HBBaseException ex)
                        {
                            error = ex.Message;
                        }
                    }

                    // A missing converter records an error keyed "Table.Field" and moves to the
                    // next field, so every failing unit is reported in one pass.
                    if (converter == null)
                    {
                        if (importResult.UnitConversionErrors == null)
                        {
                            importResult.UnitConversionErrors = new ValidationErrors();
                        }
                        importResult.UnitConversionErrors.Add(new ValidationError(table.TableName + "." + field.Key, error, sourceUnitValue));
                        continue;
                    }

                    ConvertUnitsForDataTableColumn(table, field.Key, converter);

                    // Key values are also copied into related entities, so the same conversion is
                    // applied there to keep the keys matching. Entities that map the field from a
                    // source of their own are left to their own pass, so no column is converted
                    // twice.
                    if (property.IsKeyColumn)
                    {
                        foreach (string entityName in GetAllEntityNamesThatMayIncludeKeyFieldFromEntity(entity))
                        {
                            if (target.Tables.Contains(entityName) && target.Tables[entityName].Columns.Contains(field.Key)
                                && !(lookupTable.ContainsKey(entityName) && lookupTable[entityName].ContainsKey(field.Key)))
                            {
                                ConvertUnitsForDataTableColumn(target.Tables[entityName], field.Key, converter);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each parseable value in the column with the converter's output. Null and DBNull
        /// cells are left unchanged, as are values decimal.TryParse rejects under the current
        /// culture. For example, "2.5" becomes 2500 if the converter multiplies by 1000. ReadOnly
        /// is cleared first so the cells can be written.
        /// </summary>
        private void ConvertUnitsForDataTableColumn(DataTable table, string columnName, Func<decimal?, decimal?> UnitConverter)
        {
            table.Columns[columnName].ReadOnly = false;

            foreach (DataRow row in table.Rows)
            {
                object cellValue = row[columnName];

                decimal convertedValue;

                //Convert values
                if (cellValue != null && cellValue != DBNull.Value && decimal.TryParse(cellValue.ToString(), out convertedValue))
                {
                    row[columnName] = UnitConverter(convertedValue);
                }
            }
        }

        #region private method GetAllEntityNamesThatMayIncludeKeyFieldFromEntity
        /// <summary>
        /// Returns the entity names of all the entities that my include a key attribute from this entity.
        /// Includes:
        /// Parents/Grandparents etc. of the entity
        /// Entities that reference this entity / regardless of whether or not the reference is the key
        /// </summary>
        /// <param name="entity">Entity definition of the entity who's key attributes we need to find</param>
        /// <returns></returns>
        private HashSet<string> GetAllEntityNamesThatMayIncludeKeyFieldFromEntity(EntityDefinition entity)
        {
            // Gathers names recursively from GetChildrenForEntity, plus the entities owning
            // reference properties that point at this entity. The HashSet removes duplicates
            // across recursion levels.
            HashSet<string> namesOfEntitiesThatMayIncludeKeyFieldFromEntity = new HashSet<string>();

            IEnumerable<EntityDefinition> parents = ServiceLocator.CPM.Model.GetChildrenForEntity(entity, false);
            // Each referencing property is resolved to the entity that declares it, through the
            // property's uui_entityDefinition.
            IEnumerable<EntityDefinition> dependents = ServiceLocator.CPM.Model.GetReferencePropertyThatReferenceEntity(entity)
                .Select(p => ServiceLocator.CPM.Model.GetEntity(p.uui_entityDefinition));

            Dictionary<string, EntityDefinition> dependentsDictionary = new Dictionary<string, EntityDefinition>();

            foreach (var dependent in dependents)
            {
                // Keying by entity name collapses several references from the same entity into one
                // entry.
                dependentsDictionary[dependent.EntityName] = dependent;
            }


            //Wiping dynamic parent key attributes could potentially cause problem, but limiting this to limited entities for now
            foreach (var parent in parents)
            {
                namesOfEntitiesThatMayIncludeKeyFieldFromEntity.Add(parent.EntityName);

                //Now get all the parents of this parent entity, till we have no parents
                foreach (var nthParent in GetAllEntityNamesThatMayIncludeKeyFieldFromEntity(parent))
                {
                    namesOfEntitiesThatMayIncludeKeyFieldFromEntity.Add(nthParent);
                }
            }

            //Now add all the dependents also because these have a 1:1 relationship with locationinformation
            foreach (var dependent in dependentsDictionary.Values)
            {
                namesOfEntitiesThatMayIncludeKeyFieldFromEntity.Add(dependent.EntityName);
            }

            return namesOfEntitiesThatMayIncludeKeyFieldFromEntity;
        }
        #endregion

        /// <summary>
        /// AutoCAD, PocketSi and Strater read source units with the AGS locator. The AGS formats,
        /// CSV, pLog, VisualSoil and gINT use the CSV locator. Any other format throws
        /// NotImplementedException, but only once a units table exists, because ConvertUnits
        /// returns before this call otherwise.
        /// </summary>
        private ISourceUnitLocator GetSourceUnitLocator(SourceFormat format)
        {
            ISourceUnitLocator locator = null;
            switch (format)
            {
                case SourceFormat.AutoCAD:
                case SourceFormat.PocketSi:
                case SourceFormat.Strater:
                    locator = new AgsSourceUnitLocator();
                    break;
                case SourceFormat.AGS31:
                case SourceFormat.AGS4:
                case SourceFormat.AGS4_NZ:
                case SourceFormat.CSV:
                case SourceFormat.pLog:
                case SourceFormat.VisualSoil:
                case SourceFormat.gINT:
                    locator = new CsvSourceUnitLocator();  // Because Ags no longer contains the desired unit information
                    break;
                default:
                    throw new NotImplementedException();
            }
            return locator;
        }

        /// <summary>
        /// Each result key is a file path whose name, without extension, names an entity. For
        /// example, ".../Location.csv" gives "Location". Entries are kept only when their
        /// StoredInstanceId is a guid in that entity's ModelTable. Files naming no entity in
        /// ModelTable add nothing.
        /// </summary>
        private IList<DocumentEntry> GetDocumentToImportEntities(Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> modelTable,
      Dictionary<string, ReadResult> resultTable)
        {
            IList<DocumentEntry> entiresToImport = new List<DocumentEntry>();
            string filePath = null;
            foreach (string key in resultTable.Keys.ToArray())
            {
                filePath = key;
                string entityName = Path.GetFileNameWithoutExtension(filePath);

                Dictionary<Guid, IList<DynamicModel>> innerDictionary = null;
                if (modelTable.TryGetValue(entityName, out innerDictionary))
                {

                    foreach (DocumentEntry entry in resultTable[filePath].Entries)
                    {
                        if (innerDictionary.Keys.Contains(entry.StoredInstanceId.Value))
                        {
                            entiresToImport.Add(entry);
                        }
                    }
                }
            }
            return entiresToImport;
        }

        /// <summary>
        /// Removes the project input group so as no project information is processed
        /// </summary>
        private static void RemoveProjectInputGroup(Mappings mappings)
        {
            // A mapping key is marked when any of its output groups is "Project", compared
            // case-sensitively. The input group and table entry with that name are then removed.
            // Removal happens after the scan, so the Tables dictionary is not changed while it is
            // being enumerated.
            var mapKeysToRemove = new HashSet<string>();

            foreach (string mapKey in mappings.Tables.Keys)
            {
                foreach (OutputGroup group in mappings.Tables[mapKey])
                {
                    if (string.Equals(group.Group, "Project"))
                    {
                        mapKeysToRemove.Add(mapKey);
                        break;
                    }
                }
            }

            foreach (string inputGroupName in mapKeysToRemove)
            {
                // Input groups are matched by name to the marked mapping key. A name with no
                // matching input group still has its table entry removed.
                var inputGroup = mappings.InputGroups.FirstOrDefault(group => string.Equals(group.Group, inputGroupName));
                if (inputGroup != null)
                {
                    mappings.InputGroups.Remove(inputGroup);
                }

                if (mappings.Tables.ContainsKey(inputGroupName))
                {
                    mappings.Tables.Remove(inputGroupName);
                }
            }
        }
        #endregion non public methods
    }
}
