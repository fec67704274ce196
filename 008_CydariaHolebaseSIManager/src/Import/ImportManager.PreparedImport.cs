/*
 * Runs a prepared import into the current project and provides helpers for the files and documents
 * attached to imported records. Import first compares the audit log's latest Task or Document date
 * with the preparation's validation time. It then takes the import lock through StartImportProcess
 * and can take a snapshot first. It builds update and insert lists from the preparation's model
 * tables, updates, then persists, then runs map sync, reindexing and document or file storage, in
 * that order. If an HBBaseException occurs it restores the snapshot, and FinishImportProcess runs
 * in every case. The helpers map entities to filesets, filesets to files on disk, count documents
 * per entity, collect the mapped destination headers per output group, and merge sample key fields
 * from a temporary table into the models.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Import.Documents;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.Preparation;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Files;
using Cydaria.HolebaseSI.Model.License;
using Cydaria.HolebaseSI.Model.Snapshots;
using DocumentEntry = Cydaria.HolebaseSI.Model.Import.Files.DocumentEntry;

namespace Cydaria.HolebaseSI.Manager.Import
{
    public partial class ImportManager
    {
        #region Methods

        private void SyncSampleKeys(Dictionary<Guid, IList<DynamicModel>> data, string tempTableName)
        {
            // Returns only the samples whose stored row differs from the temporary table in depth
            // top, reference, sample id or type. Type is compared by the pick list's Value text,
            // because the temporary table holds type as text. A null depth on one side only counts
            // as a difference, while for the text columns null and '' count as equal. Columns
            // alternate stored then temporary (1/2, 3/4, 5/6, 7/8), and the reads below rely on
            // that order. A ']' in the table name is doubled to keep the bracketed identifier
            // intact.
            string sql = $@"
    
                SELECT s.[Id], 
                       s.[DepthTop], 
                       T.[DepthTop], 
                       s.[Type], 
                       T.[Type], 
                       s.[SampleReference], 
                       T.[SampleReference], 
                       s.[SampleId],
                       T.[SampleId]
                       
                FROM COR_SampleInformation s
                INNER JOIN [{tempTableName?.Replace("]", "]]")}] t ON t.Id = s.Id
                LEFT JOIN CPM_PickList pl ON pl.Id = s.[Type]
                WHERE
                    (s.[DepthTop] != t.[DepthTop] 
					or (s.DepthTop is null and t.[DepthTop] is not null)
					or (s.DepthTop is not null and t.[DepthTop] is null)
					)
                OR
                    isnull(s.[SampleReference],'') != isnull(t.[SampleReference],'')					
                OR
                    isnull(pl.Value,'') != isnull(t.[Type],'')					
                OR 
                    isnull(s.[SampleId],'') != isnull(t.[SampleId],'')

            ";

            // The pick list group behind the sample Type property is used to turn the temporary
            // table's type text into a pick list Id.
            var sampleTypeProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.SampleInformation.EntityName, ModelNames.SampleInformation.Type);
            var grp = ServiceLocator.CPM.PickList.GetGroupDefinition(sampleTypeProperty);

            // Projecting an empty list yields an empty List of an anonymous type, so the loop
            // below can add items of exactly this shape.
            var updatedSamples = new List<object>().Select(t => new { Id = default(Guid), SampleId = (string)null, DepthTop = default(decimal?), Type = default(Guid?), SampleReference = (string)null }).ToList();
            // All rows are loaded into memory and the database reader is disposed before any row
            // is processed or any pick list lookup runs.
            var results = new DataTable();
            using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(sql))
            {
                results.Load(reader);
            }
            using (IDataReader reader = results.CreateDataReader())
            {
                while (reader.Read())
                {
                    var sampleId = reader.GetGuid(0);

                    // Each field prefers the stored value and falls back to the temporary table's
                    // value only when the stored one is DBNull. For example, a stored DepthTop of
                    // null with a temporary value of 2.5 gives 2.5.
                    decimal? depthTop = null;
                    if (reader[1] != DBNull.Value)
                    {
                        depthTop = reader.GetDecimal(1);
                    }
                    else if (reader[2] != DBNull.Value)
                    {
                        depthTop = reader.GetDecimal(2);
                    }

                    Guid? type = null;
                    if (reader[3] != DBNull.Value)
                    {
                        type = reader.GetGuid(3);
                    }
                    else if (reader[4] != DBNull.Value)
                    {
                        // If the text matches no pick list entry in the group, type stays null.
                        var pickListText = reader.GetString(4);
                        var pickList = ServiceLocator.CPM.PickList.GetPickListFromValue(grp, pickListText);
                        if (pickList != null)
                        {
                            type = pickList.Id;
                        }
                    }

                    string sampleReference = null;
                    if (reader[5] != DBNull.Value)
                    {
                        sampleReference = reader.GetString(5);
                    }
                    else if (reader[6] != DBNull.Value)
                    {
                        sampleReference = reader.GetString(6);
                    }

                    string actualSampleId = null;
                    // Sample id also skips a stored value that is only whitespace. For example, a
                    // stored "  " with a temporary value "S1" gives "S1".
                    if (reader[7] != DBNull.Value && !string.IsNullOrWhiteSpace(reader[7].ToString()))
                    {
                        actualSampleId = reader.GetString(7);
                    }
                    else if (reader[8] != DBNull.Value && !string.IsNullOrWhiteSpace(reader[8].ToString()))
                    {
                        actualSampleId = reader.GetString(8);
                    }
                    updatedSamples.Add(new { Id = sampleId, SampleId = actualSampleId, DepthTop = depthTop, Type = type, SampleReference = sampleReference });
                }
            }

            foreach (var sample in updatedSamples)
            {
                // The indexer requires every Id returned by the query to be a key in data, and
                // each model listed under that Id is updated.
                foreach (var model in data[sample.Id])
                {
                    // The sample id is written whenever it is known, even when the other three
                    // fields are skipped below.
                    if (sample.SampleId != null)
                    {
                        model[ModelNames.SampleInformation.SampleId] = sample.SampleId;
                    }

                    // When depth, type and reference all resolved to null, the model's existing
                    // values are kept. Otherwise all three are overwritten, nulls included. For
                    // example, depth null with reference "R1" sets the model's DepthTop to null.
                    if (!sample.DepthTop.HasValue)
                    {
                        if (!sample.Type.HasValue && sample.SampleReference == null)
                        {
                            continue;
                        }
                    }

                    model[ModelNames.SampleInformation.DepthTop] = sample.DepthTop;
                    model[ModelNames.SampleInformation.Type] = sample.Type;
                    model[ModelNames.SampleInformation.SampleReference] = sample.SampleReference;
                }
            }
        }

        /// <summary>
        /// For each entity table, this collects the distinct filesets its objects point to and adds
        /// up the attachments found for each one. For example, two objects sharing fileset "A",
        /// which has 3 files, add 3 once, not 6. A fileset missing from filesetTable adds 0.
        /// </summary>
        private Dictionary<string, int> GetDocumentCounts(Dictionary<string, Dictionary<Guid, string>> entityTable, Dictionary<string, List<FileAttachment>> filesetTable)
        {
            Dictionary<string, int> docCounts = new Dictionary<string, int>();
            int tempCountHolder = 0;
            HashSet<string> tempSet = new HashSet<string>();

            foreach (string key in entityTable.Keys)
            {
                tempSet.Clear();
                tempCountHolder = 0;

                foreach (Guid guid in entityTable[key].Keys)
                {
                    tempSet.Add(entityTable[key][guid]);
                }

                foreach (string fileset in tempSet)
                {
                    if (filesetTable.ContainsKey(fileset))
                    {
                        tempCountHolder += filesetTable[fileset].Count;
                    }
                }

                docCounts[key] = tempCountHolder;
            }

            return docCounts;
        }

        /// <summary>
        /// Takes the first Project row that has a file reference and returns it, but only if it is
        /// not blank. Otherwise it returns null.
        /// </summary>
        private string GetProjectFileSet(DataSet target)
        {
            var matches = target.Tables["Project"].Select($"{FILES_ASSOCIATED_FILE_REFERENCE} is not null");
            if (matches.Length > 0)
            {
                string fileset = matches.First()[FILES_ASSOCIATED_FILE_REFERENCE].ToString();

                if (!string.IsNullOrWhiteSpace(fileset))
                {
                    return fileset;
                }
            }

            return null;
        }

        /// <summary>
        /// Groups file rows by their fileset reference and keeps only attachments that exist on
        /// disk and pass the extension size limit. A fileset key is created before its files are
        /// checked, so a fileset whose files are all missing or too large maps to an empty list.
        /// Rows with a blank reference are ignored.
        /// </summary>
        private Dictionary<string, List<FileAttachment>> GetFileTable(DataTable dataTable)
        {
            Dictionary<string, List<FileAttachment>> filetable = new Dictionary<string, List<FileAttachment>>();

            string fileset = null;
            // Registered document extensions are keyed in lower case so they can match the
            // lower-cased file extension below.
            Dictionary<string, DocumentExtension> extensions = ServiceLocator.Manager.Document.GetDocumentExtension().ToDictionary(extension => extension.Extension.ToLower());

            FileAttachment file = null;
            string sourcePath = null;
            string extension = null;

            foreach (DataRow dataRow in dataTable.Rows)
            {
                fileset = dataRow[FILES_ASSOCIATED_FILE_REFERENCE].ToString();
                if (!string.IsNullOrWhiteSpace(fileset))
                {
                    if (!filetable.ContainsKey(fileset))
                    {
                        filetable[fileset] = new List<FileAttachment>();
                    }

                    sourcePath = dataRow[FILES_SOURCE].ToString();
                    if (!string.IsNullOrWhiteSpace(sourcePath))
                    {
                        // The stored source is replaced by the real location under
                        // FILE_SUBDIRECTORY/fileset/filename next to the source file.
                        sourcePath = ImportManager.GetFilePath(sourcePath, fileset, dataRow[FILES_FILENAME].ToString());
                        if(File.Exists(sourcePath))
                        { 
                        file = new FileAttachment(sourcePath,
                            dataRow[FILES_DESCRIPTION].ToString(),
                            dataRow[FILES_PROGRAM_NAME].ToString(),
                            dataRow[FILES_DOCUMENT_TYPE].ToString(),
                            dataRow[FILES_FILE_DATE].ToString(),
                            dataRow[FILES_REMARKS].ToString(),
                            dataRow[FILES_ASSOCIATED_FILE_REFERENCE].ToString()
                            );

                        extension = file.Extension.ToLower();
                        // Only registered extensions are kept, and the file's Length must be
                        // strictly below that extension's FileSize. A file exactly at the limit is
                        // dropped.
                        if (extensions.ContainsKey(extension) && file.Length < extensions[extension].FileSize)
                        {
                            filetable[fileset].Add(file);
                        }
                        }
                    }
                }
            }

            return filetable;
        }

        /// <summary>
        /// Builds the path from the source's directory. For example, a source of C:\data\export.xml
        /// with fileset FS1 and file a.pdf gives C:\data\&lt;FILE_SUBDIRECTORY&gt;\FS1\a.pdf.
        /// </summary>
        private static string GetFilePath(string sourcePath, string fileset, string filename)
        {
            return Path.Combine(Path.GetDirectoryName(sourcePath), FILE_SUBDIRECTORY, fileset, filename);
        }

        /// <summary>
        /// Scans every table that has a file reference column and maps table name → OBJECT_ID →
        /// fileset. Tables with no referencing rows get no entry, and a later row with the same
        /// OBJECT_ID overwrites the earlier one.
        /// </summary>
        private Dictionary<string, Dictionary<Guid, string>> GetEntityFileSetTable(DataSet target)
        {
            //entity - name point to --> guid of the model / fileset
            Dictionary<string, Dictionary<Guid, string>> entityTable = new Dictionary<string, Dictionary<Guid, string>>();

            // A DataTable.Select filter that drops both null and empty references.
            string filesetFilter = $"{FILES_ASSOCIATED_FILE_REFERENCE} is not null and {FILES_ASSOCIATED_FILE_REFERENCE} <> ''";

            foreach (DataTable dataTable in target.Tables)
            {
                if (dataTable.Columns.Contains(FILES_ASSOCIATED_FILE_REFERENCE))
                {
                    foreach (var row in dataTable.Select(filesetFilter))
                    {
                        if (!entityTable.ContainsKey(dataTable.TableName))
                        {
                            entityTable[dataTable.TableName] = new Dictionary<Guid, string>();
                        }

                        // OBJECT_ID is cast directly to Guid, so every matching row must carry a
                        // non-null Guid there.
                        entityTable[dataTable.TableName][(Guid)row["OBJECT_ID"]] = row[FILES_ASSOCIATED_FILE_REFERENCE].ToString();
                    }
                }
            }

            return entityTable;
        }

        /// <summary>
        /// Adds the files table with its fixed column set to the data set. DataTableCollection.Add
        /// fails if a table named FILES_TABLE already exists, so this runs once per data set.
        /// </summary>
        private void CreateFilesTable(DataSet target)
        {
            DataTable fileHeader = target.Tables.Add(FILES_TABLE);
            fileHeader.Columns.Add("OBJECT_ID", typeof(Guid));
            fileHeader.Columns.Add(FILES_ASSOCIATED_FILE_REFERENCE, typeof(string));
            fileHeader.Columns.Add(FILES_FILENAME, typeof(string));
            fileHeader.Columns.Add(FILES_DESCRIPTION, typeof(string));
            fileHeader.Columns.Add(FILES_FILETYPE, typeof(string));
            fileHeader.Columns.Add(FILES_PROGRAM_NAME, typeof(string));
            fileHeader.Columns.Add(FILES_DOCUMENT_TYPE, typeof(string));
            fileHeader.Columns.Add(FILES_FILE_DATE, typeof(string));
            fileHeader.Columns.Add(FILES_REMARKS, typeof(string));
            fileHeader.Columns.Add(FILES_SOURCE, typeof(string));
        }


        /// <summary>
        /// For each source that has mappings, this gathers, per output group, the destination
        /// fields that depend on a header the source actually used. Copy fields match their Source
        /// header exactly. Evaluate fields are split on the known expression delimiters, and the
        /// destination is added if any token equals a used header. Each group of a mapped source
        /// gets a set, even when it stays empty.
        /// </summary>
        private Dictionary<string, HashSet<string>> GetMappedHeaders(Mappings mappings, IDictionary<string, IList<string>> sourceUsedHeaders)
        {
            Dictionary<string, HashSet<string>> mappedHeaders = new Dictionary<string, HashSet<string>>();

            foreach (string sourceName in sourceUsedHeaders.Keys)
            {
                if (mappings.Tables.ContainsKey(sourceName))
                {
                    foreach (OutputGroup group in mappings.Tables[sourceName])
                    {
                        if (!mappedHeaders.ContainsKey(group.Group))
                        {
                            mappedHeaders.Add(group.Group, new HashSet<string>());
                        }

                        foreach (OutputGroupRow row in group.Rows)
                        {
                            foreach (OutputGroupRowField field in row.Fields)
                            {
                                if (field.Mode == OutputGroupRowField.MappingMode.Evaluate)
                                {
                                    string[] expressionParts = field.Expression.Split(TimestampValidator.KNOWN_EXPRESSION_DELIMITERS, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (var part in expressionParts)
                                    {
                                        if (sourceUsedHeaders[sourceName].Contains(part))
                                        {
                                            mappedHeaders[group.Group].Add(field.Destination);
                                            // One matching token is enough, so the remaining
                                            // tokens are skipped.
                                            break;
                                        }
                                    }
                                }
                                else if (field.Mode == OutputGroupRowField.MappingMode.Copy)
                                {
                                    if (sourceUsedHeaders[sourceName].Contains(field.Source))
                                    {
                                        mappedHeaders[group.Group].Add(field.Destination);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return mappedHeaders;

        }

        /// <summary>
        /// Sets preparation.Result to one of DatabaseChangesDetected, ProjectLocked, Success or
        /// Error. Only the HBBaseException path and the lock are handled here, and any other
        /// exception propagates after the lock is released.
        /// </summary>
        public void Import(ImportPreparationResult preparation, bool importDocuments = false, bool takeSnapshot = false)
        {
            //Check the audit for duplicate records
            var latestEntry = ServiceLocator.Audit.GetMaximumDate(new string[] { "Task", "Document" });
            _errorOccurred = false;

            // Compare the latest timestamp with that of the preparation model
            if (latestEntry > preparation.ValidationCompletionTimestamp)
            {
                preparation.Result = ImportPreparationResult.ImportResult.DatabaseChangesDetected;
            }

            // Start import process
            else if (ServiceLocator.Manager.Import.StartImportProcess())
            {
                Snapshot snapshot = null;

                try
                {
                    #region Snapshot

                    // A snapshot is taken only when snapshots are enabled globally and the caller
                    // asked for one. Otherwise snapshot stays null, and the error path can only
                    // log.
                    if (ServiceLocator.EnableSnapshot && takeSnapshot)
                    {
                        ServiceLocator.Manager.Snapshot.ProgressFeedback += Snapshot_ProgressFeedback;
                        snapshot = ServiceLocator.Manager.Snapshot.CreateSnapShot(SnapshotType.Incremental, "Before Import", true);
                    }

                    #endregion

                    // Remove 'unused' models.
                    Log.Debug("Update existing items...");

                    Log.Debug("Removing unused DynamicModel instances...");

                    List<DynamicModel> toPersist = new List<DynamicModel>();
                    List<DynamicModel> toUpdate = new List<DynamicModel>();

                    #region BGS Import

                    // Create historic project if it doesn't exist
                    if (preparation.BGSProject != null)
                    {
                        // An existing historic project with the same reference is reused. A new
                        // one is built from the BGS details, tied to the current project and
                        // persisted on its own before the main lists.
                        DynamicModel historicProject = ServiceLocator.Manager.BGSImport.GetHistoricProject(preparation.BGSProject.Reference);

                        if (historicProject == null)
                        {
                            historicProject = new DynamicModel(ModelNames.HistoricProject.EntityName);
                            historicProject.Set("Reference", preparation.BGSProject.Reference);
                            historicProject.Set("uui_Project", ServiceLocator.Manager.Project.CurrentProjectID.Value);
                            historicProject.Set("Title", preparation.BGSProject.Title);
                            historicProject.Set("Location", preparation.BGSProject.Location);
                            historicProject.Set("ClientName", preparation.BGSProject.ClientName);
                            historicProject.Set("ContractorName", preparation.BGSProject.ContractorName);
                            historicProject.Set("Engineer", preparation.BGSProject.Engineer);
                            historicProject.Set("Memo", preparation.BGSProject.Memo);
                            PersistModel(new List<DynamicModel>() { historicProject });
                        }

                        //Associate the locations with the new Historice Project
                        foreach (var locationModel in preparation.ModelTable[ModelNames.Location.EntityName])
                        {
                            foreach (var dm in locationModel.Value)
                            {
                                dm.Set("uui_HistoricProject", historicProject.Id);
                            }
                        }

                        // Add fileset to new Historic Project fileset list
                        if (preparation.EntityToFileSetTable.ContainsKey("Project"))
                        {
                            // The first Project fileset is re-keyed under the historic project's
                            // Id, and the Project key is removed so files attach to the historic
                            // project instead. Dictionary.Add throws if a HistoricProject key
                            // already exists.
                            var fileSetId = preparation.EntityToFileSetTable["Project"].Values.First();
                            preparation.EntityToFileSetTable.Add(ModelNames.HistoricProject.EntityName, new Dictionary<Guid, string>()
                                                                                                        {
                                                                                                            {historicProject.Id, fileSetId}
                                                                                                        });
                            preparation.EntityToFileSetTable.Remove("Project");
                        }
                    }

                    #endregion

                    #region Building import data

                    // Update items
                    foreach (string entity in preparation.ModelTable.Keys)
                    {
                        // ToUpdateItems values are keys into ModelTable, and only keys present
                        // there are added. New item keys are looked up directly, so each one must
                        // exist in ModelTable.
                        if (preparation.ToUpdateItems.ContainsKey(entity) && preparation.ToUpdateItems[entity].Count > 0)
                        {
                            foreach (var kvp in preparation.ToUpdateItems[entity])
                            {
                                if (preparation.ModelTable[entity].ContainsKey(kvp.Value))
                                {
                                    toUpdate.AddRange(preparation.ModelTable[entity][kvp.Value]);
                                }
                            }
                        }

                        // New items
                        if (preparation.NewItems.ContainsKey(entity))
                        {
                            foreach (var newItem in preparation.NewItems[entity])
                            {
                                toPersist.AddRange(preparation.ModelTable[entity][newItem]);
                            }
                        }
                    }

                    #endregion

                    #region Model Update Mode
                    Log.Debug("Persisting new items model into database...");
                    ImportProgressChanged.Invoke(this, new ImportProgressChangeEventArgs(IMPORT_STEP_ADDING, IMPORT_STEP_FINAL));

                    // Updates run first and inserts follow only if updates succeed. A failure at
                    // either stage sets Error and skips maps, reindexing and documents.
                    if (UpdateModel(preparation.Mode, preparation.SourceHeaders, toUpdate))
                    {
                        if (PersistModel(toPersist))
                        {
                            //Perform the geometry and locations sync
                            if (preparation.ConfigureMap)
                            {
                                ImportProgressChanged.Invoke(this, new ImportProgressChangeEventArgs(IMPORT_STEP_MAPS, IMPORT_STEP_FINAL));
                                PerformMapUpdates(toPersist, toUpdate);
                            }

                            //Perform reindexing of layers
                            if (ServiceLocator.ProductCode == ProductCode.SpatialImporter || ServiceLocator.ProductCode == ProductCode.MobileDesktop)
                            {
                                ImportProgressChanged.Invoke(this, new ImportProgressChangeEventArgs(IMPORT_STEP_INDEXING, IMPORT_STEP_FINAL));
                                PerformReindexing();
                            }

                            //Begin [File Import]
                            if (importDocuments)
                            {
                                // If a documents folder was given and exists, documents are read
                                // from it. Otherwise the attachments gathered in FilesetTable are
                                // stored against the imported models.
                                if (!string.IsNullOrEmpty(preparation.DocumentsImportLocation) && Directory.Exists(preparation.DocumentsImportLocation))
                                {
                                    this.ImportDocuments(preparation);
                                }
                                else
                                {
                                    StoreFiles(preparation.EntityToFileSetTable, preparation.FilesetTable, preparation.ModelTable);
                                }
                            }
                            //End [File Import]

                            preparation.Result = ImportPreparationResult.ImportResult.Success;
                        }
                        else
                        {
                            preparation.Result = ImportPreparationResult.ImportResult.Error;
                            Log.Error("Could not persist the model.");
                        }
                    }
                    else
                    {
                        preparation.Result = ImportPreparationResult.ImportResult.Error;
                        Log.Error("Could not update the model.");
                    }
                    // The completed step is reported after both the success and failure branches,
                    // but not when an exception was thrown.
                    ImportProgressChanged.Invoke(this, new ImportProgressChangeEventArgs(IMPORT_STEP_COMPLETED, IMPORT_STEP_FINAL));
                    #endregion

                }
                catch (HBBaseException ex)
                {
                    _errorOccurred = true;
                    ImportProgressChanged.Invoke(this, new ImportProgressChangeEventArgs(IMPORT_STEP_ERROR_CONDITION, IMPORT_STEP_FINAL));
                    Log.Error("Could not perform the import. Restoring snapshot.", ex);
                    // Restoring the snapshot undoes the partial import. Without one, the error is
                    // only logged.
                    if (snapshot != null)
                    {
                        ServiceLocator.Manager.Snapshot.RestoreSnapShot(snapshot);
                        Log.Error("Restored snapshot");
                    }
                    else
                    {
                        Log.Error("Could not use snapshot.");
                    }
                    preparation.Result = ImportPreparationResult.ImportResult.Error;
                }
                finally
                {
                    // This runs after success and after any exception.
                    ServiceLocator.Manager.Import.FinishImportProcess();
                }

                // Set the last updated time on the project.
                if (preparation.Result == ImportPreparationResult.ImportResult.Success && !string.IsNullOrWhiteSpace(preparation.ExternalProjectId))
                {
                    var utcNow = DateTime.UtcNow;

                    // Update Project entity
                    var entity = ServiceLocator.Manager.Project.GetProject(ServiceLocator.Manager.Project.CurrentProjectID.Value);
                    entity.Set("PLogLastUpdated", utcNow);
                    entity.Set("ExternalId", preparation.ExternalProjectId);

                    // Update in core plugin Project object
                    ServiceLocator.Manager.Project.CurrentProject.Set("PLogLastUpdated", utcNow);
                    ServiceLocator.Manager.Project.CurrentProject.Set("ExternalId", preparation.ExternalProjectId);

                    ServiceLocator.Manager.Project.UpdateProject(entity);
                }
            }

            else
            {
                preparation.Result = ImportPreparationResult.ImportResult.ProjectLocked;
            }

        }
        /// <summary>
        /// Each document file name, without its extension, is used as an entity name in ModelTable.
        /// Only entries whose StoredInstanceId belongs to an imported model of that entity are
        /// imported. A file with no matching entity passes an empty list.
        /// </summary>
        private void ImportDocuments(ImportPreparationResult preparationResult)
        {
            if (preparationResult.DocumentsToImport != null)
            {
                Dictionary<string, ReadResult> resultTable = null;
                DataSet target = preparationResult.Target;
                string documentsPath = preparationResult.DocumentsImportLocation;

                if (Directory.Exists(documentsPath))
                {
                    // TryGetEntries reads every document file in the folder into a table keyed by
                    // path. A false return is only logged.
                    if (ServiceLocator.Manager.Import.Documents.TryGetEntries(documentsPath, out resultTable, target))
                    {
                        string path = null;
                        #region Info

                        foreach (string dfile in resultTable.Keys.ToArray())
                        {
                            path = dfile;
                            string modcode = Path.GetFileNameWithoutExtension(path);
                            IList<DocumentEntry> documents = new List<DocumentEntry>();

                            Dictionary<Guid, IList<DynamicModel>> models;
                            if (preparationResult.ModelTable.TryGetValue(modcode, out models))
                            {
                                foreach (DocumentEntry entry in resultTable[path].Entries)
                                {
                                    // StoredInstanceId is read with .Value, so every entry must
                                    // carry an id.
                                    if (models.Keys.Contains(entry.StoredInstanceId.Value))
                                    {
                                        documents.Add(entry);
                                    }
                                }
                            }

                            // A failure on one file is logged and the loop continues with the next
                            // file.
                            try
                            {
                                ServiceLocator.Manager.Import.Documents.Import(documents, ServiceLocator.Manager.Project.HasCurrentProject);
                            }
                            catch (Exception ex)
                            {
                                Log.Error("Could not import {0}", ex, path);
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        Log.Error("Could not get files to import.");
                    }
                }
                else
                {
                    Log.Error("Documents folder does not exist {0}.", documentsPath);
                }
            }
        }

        /// <summary>
        /// Every entity in modelTable starts at 0, so entities with no documents still appear. Each
        /// entry whose StoredInstanceId is among that entity's model keys adds 1. For example,
        /// Location.txt with 5 entries, 3 of them for imported Locations, gives Location = 3.
        /// </summary>
        private Dictionary<string, int> GetDocumentCounts(Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> modelTable, Dictionary<string, ReadResult> resultTable)
        {
            Dictionary<string, int> docCounts = new Dictionary<string, int>();

            foreach (var key in modelTable.Keys.ToArray())
            {
                docCounts.Add(key, 0);
            }

            foreach (var path in resultTable.Keys)
            {
                string sourceName = Path.GetFileNameWithoutExtension(path);
                ReadResult readResult = null;
                if (resultTable.TryGetValue(path, out readResult))
                {
                    Dictionary<Guid, IList<DynamicModel>> models = null;

                    // The file name might not have a match - eg. if someone repurposed the LogFile export for SYSLOG.txt
                    if (modelTable.TryGetValue(sourceName, out models))
                    {
                        foreach (DocumentEntry entry in readResult.Entries)
                        {
                            if (models.Keys.Contains(entry.StoredInstanceId.Value))
                            {
                                if (docCounts.TryGetValue(sourceName, out int count))
                                {
                                    docCounts[sourceName]++;
                                }
                            }
                        }
                    }
                }
            }

            return docCounts;
        }
        #endregion
    }
}
