/*
 * Stores imported file attachments as versioned documents, creates default document picklist
 * values when they are missing, and rebuilds indexes after an import. Also starts imports on a
 * background worker, bulk-updates existing records through HQL, validates imported models,
 * combines source files per format and reads project identity from source data. Progress for every
 * stage goes out through ImportProgressChanged. ImportAsync attaches a handler to it for the
 * length of one import and turns each event into a single overall percentage for the worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

using Cydaria.HolebaseSI.Manager;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Manager.Import.Formats;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.Formats.CSV;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using Cydaria.HolebaseSI.Manager.Import.Formats.AGS;
using Cydaria.HolebaseSI.Manager.Import.Formats.gINT;
using Cydaria.HolebaseSI.Manager.Import.Formats.Geodasy;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Import.Locations;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Manager.Common.Validation.Validators;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Import.Documents;
using Cydaria.HolebaseSI.Model.Import.Files;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Manager.Import
{
    public partial class ImportManager
    {
        /// <summary>
        /// Attaches every file listed for an imported record to that record as a document.
        /// entityTable maps entity name to model id to fileset name, and filesetTable maps fileset
        /// name to its files. A file whose name is already linked to the same record gets a new
        /// version that keeps the old ParentVersionId, so linked file "log.pdf" at version 2 is
        /// saved again as version 3. A new file name starts at version 1 with a fresh
        /// ParentVersionId.
        /// </summary>
        private void StoreFiles(
            Dictionary<string, Dictionary<Guid, string>> entityTable,
            Dictionary<string, List<FileAttachment>> filesetTable,
            Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> modelTable)
        {
            // Resolved once before the loops. Either call can add a picklist entry to the
            // configuration when the value does not exist yet.
            var categoryGuid = GetDefaultPicklistValue(DOCUMENT_METADATA_PROPERTY_CATEGORY, DOCUMENT_METADATA_PROPERTY_CATEGORY_VALUE);
            var statusGuid = GetDefaultPicklistValue(DOCUMENT_METADATA_PROPERTY_STATUS, "Undefined");
            var definition = default(EntityDefinition);
            Dictionary<string, DocumentEntityLinkData> files = new Dictionary<string, DocumentEntityLinkData>();
            var metadata = default(DocumentMetaData);
            int version = 0;
            Guid? parentVersionId = null;

            // Progress for this step is counted in bytes. ProgressCounter grows by each file's
            // length only after that file is saved, so each event reports the bytes stored before
            // the file it names.
            long TotalFileSize = GetTotalFileSize(filesetTable, entityTable);
            long ProgressCounter = 0;

            // Both checks must come before the .Value reads below, which would otherwise throw
            // InvalidOperationException on an empty nullable.
            if (!ServiceLocator.Manager.Project.CurrentProjectID.HasValue)
            {
                throw new HBBaseException("Cannot store files. No Current Project");
            }

            if (!ServiceLocator.Manager.Auth.HasCurrentUser)
            {
                throw new HBBaseException("Cannot store files. No Current User");
            }
            var currentProjectId = ServiceLocator.Manager.Project.CurrentProjectID.Value;
            var currentUserId = ServiceLocator.Manager.Auth.CurrentUserId.Value;

            foreach (var entityName in entityTable.Keys)
            {
                definition = ServiceLocator.CPM.Model.GetEntity(entityName);

                // Entity names unknown to the configuration model are skipped. GetTotalFileSize
                // skips the same names, so they are not counted in the total either.
                if (definition != null)
                {
                    foreach (var modelId in entityTable[entityName].Keys)
                    {
                        var existingLinks = ServiceLocator.Manager.Document.GetDocumentsEntityLinkData(
                            DocumentType.objectAttachedDoc, definition, modelId);
                        
                        // The lookup is shared across records and rebuilt here, so links from the
                        // previous record cannot mark a file as an existing version.
                        files.Clear();

                        foreach (var existingFile in existingLinks)
                        {
                            // Indexer assignment rather than Add, so two links with the same file
                            // name do not throw. The one read last wins.
                            files[existingFile.FileName] = existingFile;
                        }

                        // Throws KeyNotFoundException if a record refers to a fileset name that is
                        // not in filesetTable.
                        foreach (var file in filesetTable[entityTable[entityName][modelId]])
                        {
                            // Files missing from disk are skipped without error. Their length is
                            // still part of TotalFileSize, so the last reported position can be
                            // lower than the total.
                            if (File.Exists(file.Path))
                            {
                                version = 1;
                                parentVersionId = null;

                                // Matching is by exact file name against the record's existing
                                // links, case included.
                                if (files.ContainsKey(file.Filename))
                                {
                                    var existingLinkdate = files[file.Filename];
                                    metadata = ServiceLocator.Manager.Document.GetDocumentMetaData(existingLinkdate.DocumentId);
                                    parentVersionId = metadata.ParentVersionId;
                                    version = metadata.Version + 1;
                                }

                                // Covers both a brand-new file and existing metadata without a
                                // ParentVersionId. A comb GUID then becomes the id shared by later
                                // versions.
                                if (!parentVersionId.HasValue)
                                {
                                    parentVersionId = ServiceLocator.Persistance.GenerateGuidComb();
                                }

                                metadata = new DocumentMetaData
                                {
                                    uui_Project = currentProjectId,
                                    Name = Path.GetFileNameWithoutExtension(file.Path),
                                    FileName = file.Filename,
                                    Description = file.Description,
                                    Version = version,
                                    FileFSETReference = file.Reference,
                                    ParentProgram = file.ProgramName,
                                    ParentVersionId = parentVersionId.Value,
                                    Type = DocumentType.objectAttachedDoc,
                                    FileSize = file.Length,
                                    Extension = file.Extension,
                                    IncludeInAGSExport = true,
                                    Secured = false,
                                    UserUploaded = currentUserId,
                                    DateUploaded = DateTime.Now,
                                    uui_Category = categoryGuid,
                                    uui_Status = statusGuid
                                };

                                // Raised before the save, with the file name as the parameter, so
                                // a listener sees which file is being stored.
                                ImportProgressChanged(this, new ImportProgressChangeEventArgs(
                                        IMPORT_STEP_STORING_FILES,
                                        IMPORT_STEP_FINAL,
                                        ProgressCounter,
                                        TotalFileSize )
                                { ProgressParameter = file.Filename });


                                // The link is created before the content is saved. The whole file
                                // is read into memory, and Wait blocks until the asynchronous save
                                // ends, so a save failure surfaces here as an AggregateException.
                                ServiceLocator.Manager.Document.LinkDocument(modelId, entityName, metadata);
                                ServiceLocator.Manager.Document.SaveDocumentAsync(metadata, File.ReadAllBytes(file.Path)).Wait();

                                ProgressCounter += file.Length;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums file lengths over the same entity, record and fileset traversal as StoreFiles.
        /// Files are counted whether or not they exist on disk. The result is the maximum for that
        /// step's progress.
        /// </summary>
        private long GetTotalFileSize(Dictionary<string, List<FileAttachment>> filesetTable, Dictionary<string, Dictionary<Guid, string>> entityTable)
        {
            long result = 0;
            foreach (var entityName in entityTable.Keys)
            {
                if (ServiceLocator.CPM.Model.GetEntity(entityName) != null)
                {
                    foreach (var modelId in entityTable[entityName].Keys)
                    {
                        foreach (var file in filesetTable[entityTable[entityName][modelId]])
                        {
                            result += file.Length;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Collects the known DocumentExtension for each distinct extension in the filesets that
        /// were used. Extensions unknown to the document manager are left out, and the first lookup
        /// for an extension is kept. Keys compare case-sensitively, so ".PDF" and ".pdf" are
        /// separate entries.
        /// </summary>
        private static Dictionary<string, DocumentExtension> GetAvailableExtensions
            (Dictionary<string, List<FileAttachment>> filesetTable, HashSet<string> usedFilesets)
        {
            var extension = default(DocumentExtension);
            var results = new Dictionary<string, DocumentExtension>();

            foreach (var fileset in usedFilesets)
            {
                foreach (var file in filesetTable[fileset])
                {
                    extension = ServiceLocator.Manager.Document.GetExtensionByExtension(file.Extension);

                    if (extension != null && !results.ContainsKey(file.Extension))
                    {
                        results.Add(file.Extension, extension);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Returns the Id of the document-property picklist entry whose value equals value. If
        /// there is none, one is created with value as both of its text arguments, in the same
        /// project and config pack as the property's picklist group.
        /// </summary>
        private static Guid GetDefaultPicklistValue(string property, string value)
        {
            // string.Equals is ordinal and case-sensitive here, so "undefined" would not match an
            // existing "Undefined" and a new entry would be created.
            var defaultPicklist = GetPicklists(property).FirstOrDefault(picklist => string.Equals(picklist.Value, value));

            // The property definition is only needed on this creation path. A property missing
            // from the DocumentMetaData model stops the import with an ArgumentNull
            // ImportException.
            if (defaultPicklist == null)
            {
                var propertyDefinition = ServiceLocator.CPM.Model.GetProperty(typeof(DocumentMetaData).Name, property);

                if (propertyDefinition == null)
                {
                    throw new ImportException(
                        ImportException.Type.ArgumentNull,
                        $"Could not find document property definition : {property}");
                }

                var groupDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(propertyDefinition);

                defaultPicklist = new PickList(value, value, groupDefinition)
                {
                    DisableConfigPackIdReset = true,
                    uui_Project = groupDefinition.uui_Project,
                    uui_ConfigPack = groupDefinition.uui_ConfigPack,
                };

                // When other projects already hold this picklist, it is merged from them, and a
                // failed merge throws. Otherwise the entry is added as new.
                if (ServiceLocator.CPM.PickList.GetProjectsWhichContainPickList(defaultPicklist).Count > 0)
                {
                    if (!ServiceLocator.CPM.PickList.MergePickListFromProjects(defaultPicklist))
                    {
                        throw new PickListCPMException(PickListCPMException.ErrorType.Other, "Unable to merge picklist : " + defaultPicklist);
                    }
                }

                else
                {
                    ServiceLocator.CPM.PickList.AddPickList(defaultPicklist);
                }
            }

            return defaultPicklist.Id;
        }

        /// <summary>
        /// Lists the picklist entries of the group behind the named DocumentMetaData property.
        /// </summary>
        private static PickList[] GetPicklists(string name)
        {
            var definition = ServiceLocator.CPM.Model.GetEntity(typeof(DocumentMetaData).Name);
            var group = ServiceLocator.CPM.PickList.GetGroupDefinition(ServiceLocator.CPM.Model.GetProperty(definition, name));
            return ServiceLocator.CPM.PickList.GetPickListsForGroup(group, false);
        }

        /// <summary>
        /// Rebuilds indexes unless the global setting DISABLE_REINDEXING_AFTERIMPORT is "true",
        /// compared case-insensitively, so "TRUE" disables it too.
        /// </summary>
        private void PerformReindexing()
        {
            ProcessFeedbackHandler SnapshotManagerHandling = new ProcessFeedbackHandler(DirectSQLManager_IndexRebuildProgress);
            bool reindex = true;
            if (ServiceLocator.GlobalConfiguration.ContainsKey("DISABLE_REINDEXING_AFTERIMPORT") && ServiceLocator.GlobalConfiguration.GetConfiguration("DISABLE_REINDEXING_AFTERIMPORT").ToLower() == "true")
            {
                reindex = false;
            }
            if (reindex)
            {
                // The progress handler is attached only around the rebuild call, so rebuild
                // progress reaches import listeners as the indexing step only during this import.
                ServiceLocator.DirectSQLManager.IndexRebuildProgress += SnapshotManagerHandling;
                ServiceLocator.DirectSQLManager.RebuildIndexesOverThreshHold();
                ServiceLocator.DirectSQLManager.IndexRebuildProgress -= SnapshotManagerHandling;
            }

        }

        /// <summary>
        /// Passes the percent complete as progress out of MAXIMUM_PROGRESS within the indexing
        /// step.
        /// </summary>
        private void DirectSQLManager_IndexRebuildProgress(object o, PrcoessEventArgs e)
        {
            ImportProgressChanged(this, new ImportProgressChangeEventArgs(IMPORT_STEP_INDEXING, IMPORT_STEP_FINAL, (long)e.PercentComplete, MAXIMUM_PROGRESS));
        }

        /// <summary>
        /// After an error, both the current step and the step count are set to the rollback
        /// constant, so the snapshot's progress is reported as rollback progress instead of
        /// snapshot progress.
        /// </summary>
        private void Snapshot_ProgressFeedback(object o, PrcoessEventArgs e)
        {

            ImportProgressChanged(this, new ImportProgressChangeEventArgs(_errorOccurred ? ImportManager.IMPORT_STEP_ERROR_ROLLBACK : IMPORT_STEP_SNAPSHOT, _errorOccurred ? ImportManager.IMPORT_STEP_ERROR_ROLLBACK : IMPORT_STEP_FINAL, (long)e.PercentComplete, MAXIMUM_PROGRESS));

        }

        /// <summary>
        /// Runs Import on a BackgroundWorker and returns at once. The caller's handlers get
        /// percentage progress and completion, and e.Result holds Import's return value. The import
        /// runs against the current project, not the projectID argument.
        /// </summary>
        public void ImportAsync(Guid projectID, SourceFormat format, XMLMappingDefinition mappingXML,
            Dictionary<string, DataSet> pathDataTable, ProgressChangedEventHandler progressHandler,
            RunWorkerCompletedEventHandler completionHandler, ImportOptions options)
        {
            Log.Debug("ImportAsync()");

            BackgroundWorker worker = new BackgroundWorker();
            worker.ProgressChanged += progressHandler;
            worker.RunWorkerCompleted += completionHandler;
            worker.WorkerReportsProgress = true;

            worker.DoWork += (sender, e) =>
            {
                // Only the first key of pathDataTable is passed as the path, while every DataSet
                // is passed. An empty dictionary throws ArgumentOutOfRangeException inside the
                // worker.
                var paths = new List<string>(pathDataTable.Keys);
                var path = paths[0];

                EventHandler<ImportProgressChangeEventArgs> changeHandler = (progressSender, ea) =>
                {
                    // Finished steps give the base share. Example with a maximum of 100: step 3 of
                    // 10 gives 30, and sub-progress of 50 out of 200 adds a quarter of the step's
                    // 10 points, giving 32.
                    int progress = (int)(((double)ea.CurrentStep / (double)ea.StepCount) * MAXIMUM_PROGRESS);

                    // Sub-progress is only added when a step maximum is given, which also avoids
                    // dividing by zero.
                    if (ea.CurrentStepMaximumProgress > 0)
                    {
                        int stepProgress = (int)((1d / (double)ea.StepCount) * MAXIMUM_PROGRESS);
                        double subStepProgress =
                            ((double)ea.CurrentStepProgress / (double)ea.CurrentStepMaximumProgress);
                        progress += (int)(stepProgress * subStepProgress);
                    }
                    worker.ReportProgress(progress, ea);
                };

                // Attached only for this import and removed in finally, so repeated imports do not
                // pile up handlers that report to finished workers.
                this.ImportProgressChanged += changeHandler;

                try
                {
                    e.Result = Import(ServiceLocator.Manager.Project.CurrentProjectID.Value, format, mappingXML, path, options,
                        pathDataTable.Values);

                }
                catch (HBBaseException ex)
                {
                    Log.Error("Could not perform import.", ex);

                    // Rethrown after logging, so the worker passes the exception to the completion
                    // handler as e.Error. Other exception types reach e.Error too, but without
                    // this log entry.
                    throw;
                }
                finally
                {
                    this.ImportProgressChanged -= changeHandler;
                }
            };

            worker.RunWorkerAsync();
        }


        /// <summary>
        /// Recalculates the current project's map centroid after the import. Needs a current
        /// project, or the .Value read throws.
        /// </summary>
        private void PerformMapUpdates(IEnumerable<DynamicModel> insertItems,
            IEnumerable<DynamicModel> updateItems)
        {
            var currentProjectId = ServiceLocator.Manager.Project.CurrentProjectID.Value;
            
            ServiceLocator.Manager.Map.UpdateProjectCentroid(currentProjectId);
        }

        /// <summary>
        /// For each entity with items to update, counts the rows stored for the current project
        /// that the update leaves alone. Example: 120 stored rows and 20 to update give 100.
        /// Subtraction results below zero are clamped to 0.
        /// </summary>
        private static Dictionary<string, int> GetUnaffectedCounts(ImportPreparationResult preparationResult)
        {
            if (preparationResult == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "preparationResult");
            }

            Dictionary<string, int> itemResults = new Dictionary<string, int>();
            Dictionary<string, int> results = new Dictionary<string, int>();

            foreach (string key in preparationResult.ToUpdateItems.Keys)
            {

                if (!itemResults.ContainsKey(key))
                {
                    itemResults[key] = 0;
                }

                itemResults[key] += preparationResult.ToUpdateItems[key].Keys.Count;
            }

            var currentProjectId = ServiceLocator.Manager.Project.CurrentProjectID;

            foreach (string key in itemResults.Keys)
            {
                // The Project entity is filtered on TEMPORARY_TABLE_ID instead of the configured
                // project-id property, because the filter value is the current project's id.
                var attribute = key == "Project"
                    ? TEMPORARY_TABLE_ID
                    : ServiceLocator.CPM.Model.ProjectIdPropertyName;

                results[key] = Math.Max(0, ServiceLocator.Persistance.Count<int>(DetachedCriteria.ForEntityName(key).Add(Restrictions.Eq(attribute, currentProjectId))) - itemResults[key]);
            }

            return results;
        }
        /// <summary>
        /// Overwrites existing rows with imported values: one HQL update per entity, run with one
        /// parameter set per row. The SET clause covers every non-key property. A row is updated
        /// only when its target id maps to exactly one imported model. Progress is reported after
        /// every entity, including skipped ones.
        /// </summary>
        private void PerformModelUpdates(Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> modelTable,
            Dictionary<string, Dictionary<Guid, Guid>> itemUpdateTable)
        {
            if (itemUpdateTable == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "itemUpdateTable");
            }

            var cpm = ServiceLocator.CPM.Model;
            var properties = default(PropertyDefinition[]);
            var parameterList = new List<IDictionary<string, object>>();
            var parameterMap = default(Dictionary<string, object>);
            var setBuilder = new StringBuilder();
            var property = default(PropertyDefinition);
            var columnName = default(string);
            var paramName = default(string);
            var hqlSetModifier = default(string);
            var model = default(DynamicModel);

            ImportProgressChanged(this, new ImportProgressChangeEventArgs(IMPORT_STEP_UPDATING,
                IMPORT_STEP_FINAL));

            // clone dictionary keys
            var keys = itemUpdateTable.Keys.ToArray();
            var dictKey = default(string);

            // Loops over the copied key array, so the step number in progress events (updateRows +
            // 1 of keys.Length) is stable.
            for (int updateRows = 0; updateRows < keys.Length; updateRows++)
            {
                dictKey = keys[updateRows];

                if (modelTable.ContainsKey(dictKey) && modelTable[dictKey].Values.Count > 0)
                {
                    // Entities with no entry or no models in modelTable skip all HQL work but
                    // still report progress below.
                    properties = cpm.GetPropertiesForEntity(cpm.GetEntity(dictKey));

                    // The builder, parameter list and SET text are shared across entities and must
                    // be reset, or clauses and rows from the previous entity would leak into this
                    // update.
                    hqlSetModifier = null;
                    parameterList.Clear();
                    setBuilder.Clear();

                    // create hql and bind variable.
                    foreach (var property2 in properties)
                    {
                        property = property2;
                        if (!property.IsKeyColumn)
                        {
                            if (setBuilder.Length > 0)
                            {
                                setBuilder.Append(HQL_UPDATE_SET_DELIMITER);
                            }

                            columnName = property.PropertyName;
                            // Parameter names are the lower-cased property names. The parameter
                            // maps below use the same lower-casing so every placeholder has a
                            // value.
                            paramName = columnName.ToLower();

                            setBuilder.Append(string.Format(PROPERTY_ENTRY, columnName, paramName));
                        }
                    }

                    if (setBuilder.Length > 0)
                    {
                        hqlSetModifier = setBuilder.ToString();

                        foreach (var item in itemUpdateTable[dictKey])
                        {
                            // get sample of models containing column data
                            if (modelTable[dictKey].ContainsKey(item.Value) &&
                                modelTable[dictKey][item.Value].Count == 1)
                            {
                                // Rows whose id maps to zero or several models are left out of
                                // this update.
                                model = modelTable[dictKey][item.Value].First();
                                parameterList.Add(parameterMap = new Dictionary<string, object>());

                                // Binds the id of the row to update under HQL_INSTANCE_ID. Each
                                // non-key property value is then copied from the matching model.
                                parameterMap[HQL_INSTANCE_ID] = item.Value;

                                foreach (var property3 in properties)
                                {
                                    if (!property3.IsKeyColumn)
                                    {
                                        parameterMap[property3.PropertyName.ToLower()] =
                                            model[property3.PropertyName];
                                    }
                                }

                            }
                        }

                        // With no eligible rows, no update statement runs for this entity.
                        if (parameterList.Count > 0)
                        {
                            // A single call carries all parameter sets. The entity name comes
                            // straight from the dictionary key and is used as the HQL entity.
                            ServiceLocator.Persistance.ExecuteUpdate(
                                $"update {dictKey} set {hqlSetModifier} where Id = :id", parameterList.ToArray());
                        }
                    }
                }

                ImportProgressChanged(this, new ImportProgressChangeEventArgs(IMPORT_STEP_UPDATING,
                    IMPORT_STEP_FINAL, updateRows + 1, keys.Length)
                { ProgressParameter = dictKey });
            }
        }
        
        /// <summary>
        /// Validates every imported model once against database and local rules on parent ids and
        /// key fields. Only models with errors are returned, grouped by model type, and progress is
        /// reported for each validated model.
        /// </summary>
        private Dictionary<string, Dictionary<DynamicModel, ValidationErrors>> Validate
            (Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> modelTable)
        {
            // The HashSet removes models that appear under more than one key or id, so each is
            // validated once.
            var results = new Dictionary<string, Dictionary<DynamicModel, ValidationErrors>>();
            var updateItemsList = new HashSet<DynamicModel>();

            // do not convert to SelectMany as triple nested foreach
            foreach (var portionOfModelResult in modelTable.Values)
            {
                foreach (var portionOfModelAffectedResult in portionOfModelResult.Values)
                {
                    foreach (var model in portionOfModelAffectedResult)
                    {
                        if (!updateItemsList.Contains(model))
                        {
                            updateItemsList.Add(model);
                        }
                    }
                }
            }

            // The same rule set is used for both the database check and the local check.
            var validator = DefaultValidator.DatabaseAndLocal(Validations.ParentIdAndKeyField, Validations.ParentIdAndKeyField);
            var validationResultDictionary = ServiceLocator.Manager.Model.Validate(updateItemsList, validator);

            int i = 0;
            foreach (KeyValuePair<DynamicModel, ValidationErrors> vde in validationResultDictionary)
            {
                if (vde.Value.HasValidationErrors)
                {
                    Dictionary<DynamicModel, ValidationErrors> modelErrorDictionary = null;
                    // A type's error dictionary is created only when its first failing model
                    // appears, so types without errors are absent from the result.
                    if (!results.TryGetValue(vde.Key.Type, out modelErrorDictionary))
                    {
                        results[vde.Key.Type] =
                            modelErrorDictionary = new Dictionary<DynamicModel, ValidationErrors>();
                    }

                    modelErrorDictionary.Add(vde.Key, vde.Value);
                }

                // Progress counts every validated model, valid or not, against the total number of
                // results.
                ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_VALIDATION,
                    INITIAL_FINAL_STEP, ++i, validationResultDictionary.Count));
            }

            return results;
        }

        /// <summary>
        /// Merges several source files into one DataSet through the converter for the chosen
        /// format. The converter fills result. options must not be null even when only CSV uses its
        /// delimiter and quote.
        /// </summary>
        public DataSet CombineFiles(IEnumerable<string> sourceFiles, out ValidationResult result,
            SourceFormat format, FormatOptions options)
        {
            if (options == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "options");
            }

            // AGS 3.1, AGS 4 and EBASE 3.11 share one converter. Any format without a case throws
            // UnrecognisedFormat with the format's name.
            switch (format)
            {
                case SourceFormat.AGS31:
                case SourceFormat.AGS4:
                case SourceFormat.EBASE3_11:
                    return new AgsConverter().CombineFiles(sourceFiles, out result);
                case SourceFormat.CSV:
                    return new CsvConverter(options.CsvDelimiter, options.CsvQuote).CombineFiles(sourceFiles, out result);
                case SourceFormat.gINT:
                    return new GintConverter(null).CombineFiles(sourceFiles, out result);
                case SourceFormat.Geodasy:
                    return new GeodasyConverter(null).CombineFiles(sourceFiles, out result);
                default:
                    throw new ImportException(ImportException.Type.UnrecognisedFormat, format.ToString());
            }
        }

        /// <summary>
        /// Reads project id and name from the source data. AGS-family formats read the first row of
        /// the project table and throw if it has no rows. gINT and Geodasy run the mapping into a
        /// fresh project DataSet and return each Project row. Other formats return an empty list.
        /// </summary>
        private IEnumerable<SimpleProjectDetails> GetStoredProjects(SourceFormat format, string path, DataSet sourceData, XMLMappingDefinition mappingXml)
        {
            var results = new List<SimpleProjectDetails>();

            switch (format)
            {
                case SourceFormat.AGS31:
                case SourceFormat.AGS4:
                case SourceFormat.EBASE3_11:
                    // The "as string" casts give null for DBNull or non-string cells instead of
                    // throwing.
                    var row = sourceData.Tables[PROJ_AGS_TABLE].Rows[0];
                    results.Add(new SimpleProjectDetails
                    {
                        ProjectId = row[AGS_PROJ_ID] as string,
                        ProjectName = row[AGS_PROJ_NAME] as string
                    });
                    break;
                case SourceFormat.gINT:
                case SourceFormat.Geodasy:
                    // Mapping writes into a new, empty project DataSet, so only projects found in
                    // this source appear in the result.
                    var projectData = Locations.GetProjectDataSet();

                    var processor = new MappingProcessor(Mappings.Read(mappingXml), sourceData, projectData);

                    processor.Process();

                    foreach (DataRow projectRow in projectData.Tables["Project"].Rows)
                    {
                        results.Add(new SimpleProjectDetails
                        {
                            ProjectId = projectRow["ProjectID"] as string,
                            ProjectName = projectRow["ProjectTitle"] as string
                        });
                    }
                    break;
            }

            return results;
        }
    }
}
