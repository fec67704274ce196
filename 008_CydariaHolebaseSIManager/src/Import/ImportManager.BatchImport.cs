/*
 * Runs a batch import over every file in one directory and reports progress and messages through
 * the batch-import events. For each file it validates with a format validator, finds the projects
 * stored in the file, and imports each project in turn. Each project is validated again, created
 * or reopened, opened, then imported in two stages: a preparation pass and a database pass. The
 * AGS function processor's set of valid projects is shared state that holds only the current
 * project and is emptied after each file. Once all files are done, all database indexes are
 * rebuilt. Further helpers unpack Key Logbook or zipped CSV selections, list the current project's
 * locations, and build a tree of importable groups.
 */
namespace Cydaria.HolebaseSI.Manager.Import
{
    #region using statements
    using UI = Cydaria.HoleBASESI.CoreResources.UI;
    using Cydaria.HolebaseSI.Manager.Common.Exceptions;
    using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using Cydaria.HolebaseSI.Manager.Export.Utilities;
    using Cydaria.HolebaseSI.Manager.Import.Common;
    using Cydaria.HolebaseSI.Manager.Import.Events;
    using Cydaria.HolebaseSI.Manager.Import.Formats;
    using Cydaria.HolebaseSI.Manager.Import.Formats.AGS;
    using Cydaria.HolebaseSI.Manager.Import.Formats.CSV;
    using Cydaria.HolebaseSI.Manager.Import.Formats.KeyLogbook;
    using Cydaria.HolebaseSI.Manager.Import.Validation;
    using Cydaria.HolebaseSI.Manager.Import.Validation.AGS;
    using Cydaria.HolebaseSI.Manager.IOC;
    using Cydaria.HolebaseSI.Manager.Persistance;
    using Cydaria.HolebaseSI.Model;
    using Cydaria.HolebaseSI.Model.BoreholeLogs;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
    using Cydaria.HolebaseSI.Model.Documents;
    using Cydaria.HolebaseSI.Model.Dynamic;
    using Cydaria.HolebaseSI.Model.Import;
    using Cydaria.HolebaseSI.Model.Import.Validation;
    using NHibernate.Criterion;
    using NHibernate.Transform;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    #endregion using statements

    public partial class ImportManager
    {
        #region methods

        /// <summary>
        /// Processes the files one at a time in the order Directory.GetFiles returns them, and
        /// reports progress as files done out of total. A failing file or project is reported and
        /// skipped, and the loop goes on to the next one.
        /// </summary>
        public void BatchImport(string directory, SourceFormat format, MapCoordinateSystem mapCoordinateSystem, Guid configurationPack
            , XMLMappingDefinition mappingXml, bool storeFiles)
        {
            // A missing directory is the only case that throws before any event is raised.
            if (!Directory.Exists(directory))
            {
                throw new ImportException(ImportException.Type.InvalidPath, "Path does not exist: " + directory);
            }

            var files = Directory.GetFiles(directory);
            var file = string.Empty;

            BatchImportProgressChanged(this, new BatchImportProgressChangedEventArgs(0, files.Length));

            string projectId = null;
            string projectName = null;
            DynamicModel project;
            ImportPreparationResult prepResult = null;

            // An empty directory returns here, so the index rebuild at the end does not run.
            if (files.Length == 0)
            {
                BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.NoFilesFound, directory), BatchImportProcessMessageEventArgs.MessageType.Error));
                return;
            }

            BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.DirectoryNotification, directory), BatchImportProcessMessageEventArgs.MessageType.Information));

            string fileName = null;
            IFormatValidator validator = null;
            IFormatConverter converter = null;
            Tuple<ImportEntry, IEnumerable<Document>> importEntryDoc = null;
            
            for (int i = 0; i < files.Length; i++)
            {
                file = files[i];
                fileName = Path.GetFileName(file);
                // Reset for each file, so an import-history entry stored for one file is never
                // reused for a different file.
                importEntryDoc = null;
                BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.ProcessingFileXofY, fileName, i + 1, files.Length), BatchImportProcessMessageEventArgs.MessageType.Information));

                // The validator is chosen from the format, the file and the mapping. Its parsed
                // data is passed on to the converter, to project discovery and to the import.
                validator = GetValidator(format, file, mappingXml);
                ValidationResult validationResult = null;

                try
                {
                    // IsValid fills validationResult with entries and, where the format supplies
                    // it, the parsed data set. All of its entries are logged, whether or not the
                    // file is valid.
                    var isValid = validator.IsValid(out validationResult);

                    LogValidationMessages(validationResult);

                    if (isValid)
                    {
                        converter = GetConverter(format, file);
                        // Hands the already parsed data set to the converter, so the file is not
                        // read a second time.
                        if (validationResult.Data != null)
                        {
                            converter.SetDataSet(file, validationResult.Data);
                        }

                        converter = new AgsConverter(file);
                        var dsProject = this.Locations.GetProjectDataSet();

                        // Finds the projects that the file's data holds under the given mapping.
                        // If none are found, an information message is raised and the project loop
                        // below does not run, so nothing is imported from the file.
                        var projects = GetStoredProjects(format, file, validationResult.Data, mappingXml);
                        if(projects.Count() == 0)
                        {
                            BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(UI.Import.BatchImport.NoProjectsFound, BatchImportProcessMessageEventArgs.MessageType.Information));
                        }

                        // Copies the file-level entries into a separate list. The set itself is
                        // cleared for each project, so this copy is what keeps the file's original
                        // entries available.
                        var fileEntries = validationResult.Entries.ToList();

                        foreach (var p in projects)
                        {
                            // Limits the AGS function processor to the current project ID only, so
                            // that checks run for this project treat just it as valid.
                            AgsFunctionProcessor.ValidProjects.Clear();
                            projectId = p.ProjectId;
                            projectName = p.ProjectName;
                            AgsFunctionProcessor.ValidProjects.Add(projectId);

                            BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.DiscoveredProject, projectId), BatchImportProcessMessageEventArgs.MessageType.Information));

                            // Resets the service locator against the chosen configuration pack
                            // before each project, so each project starts from a fresh service
                            // state.
                            ServiceLocator.Reset(false, configurationPack);

                            // The additional validation writes into the shared validationResult,
                            // so it is first reset to the file's own entries; entries from earlier
                            // projects in the same file do not stay in it.
                            validationResult.Entries.Clear();
                            validationResult.Entries.UnionWith(fileEntries);
                            BatchValidator.PerformAdditionalValidation(mappingXml, validationResult, validator);

                            // A project counts as valid only when no Error-type entry remains
                            // after the additional validation. Warnings alone never block the
                            // import.
                            var valid = !validationResult.Entries.Any(entry => entry.Type == ValidationResultEntry.EntryType.Error);

                            // Warnings are reported for every project, including projects that
                            // then fail on errors.
                            RaiseMessageEventForValidationResults(validationResult.Entries.Where(entry => entry.Type == ValidationResultEntry.EntryType.Warning)
                                , UI.Import.BatchImport.ProjectValidationWarning, BatchImportProcessMessageEventArgs.MessageType.Warning);

                            // An invalid project is skipped before it is created or opened, so no
                            // CloseProject call is needed for it.
                            if (!valid)
                            {
                                LogValidationMessages(validationResult);

                                RaiseMessageEventForValidationResults(validationResult.Entries.Where(entry => entry.Type == ValidationResultEntry.EntryType.Error)
                                    , UI.Import.BatchImport.ProjectValidationError, BatchImportProcessMessageEventArgs.MessageType.Error);

                                BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.FileValidationErrorsForProject, fileName, p.ProjectId), BatchImportProcessMessageEventArgs.MessageType.Error));

                                continue;
                            }

                            // A blank project name falls back to the project ID, so a project with
                            // ID "P1" and no name is created as "P1".
                            if(string.IsNullOrWhiteSpace(projectName))
                            {
                                projectName = projectId;
                            }

                            // When no stored project has this ID, a new one is created with the
                            // chosen coordinate system and configuration pack and registered with
                            // the project manager.
                            if ((project = GetProject(projectId)) == null)
                            {
                                BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(UI.Import.BatchImport.CreatingProject, BatchImportProcessMessageEventArgs.MessageType.Information));
                                project = CreateProject(projectId, projectName, mapCoordinateSystem, configurationPack);

                                ServiceLocator.Manager.Project.AddProject(project);
                            }
                            else
                            {
                                BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(UI.Import.BatchImport.ProjectExists, BatchImportProcessMessageEventArgs.MessageType.Warning));

                                // An existing project is reused only if its stored coordinate
                                // system matches the chosen one. Object.Equals compares the stored
                                // value with the ID by value and also copes with a null stored
                                // value.
                                var coordinateSystemId = project["uui_MapCoordinateSystem"];
                                if (!Object.Equals(coordinateSystemId, mapCoordinateSystem.Id))
                                {
                                    BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(UI.Import.BatchImport.CoordinateSystemDoesNotMatchExistingProject, BatchImportProcessMessageEventArgs.MessageType.Error));

                                    continue;
                                }

                                // The same rule applies to the configuration pack. On either
                                // mismatch, an error is raised and the project is skipped without
                                // being opened.
                                var configPackId = project["uui_ConfigPack"];
                                if (!Object.Equals(configPackId, configurationPack))
                                {
                                    BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(UI.Import.BatchImport.ConfigurationPackDoesNotMatchExistingProject, BatchImportProcessMessageEventArgs.MessageType.Error));

                                    continue;
                                }
                            }

                            // The configuration pack is loaded only when the project's HasData
                            // flag is missing or false. A missing flag counts as false.
                            if (!(project["HasData"] as bool?).GetValueOrDefault(false))
                            {
                                ServiceLocator.Manager.Project.LoadProjectConfigPack(project);
                            }

                            BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(UI.Import.BatchImport.OpeningProject, BatchImportProcessMessageEventArgs.MessageType.Information));
                            ServiceLocator.Manager.Project.OpenProject(project.Id);

                            // The ID filter limits the import to rows of the current project, so a
                            // file holding several projects is imported once per project, each
                            // time with only that project's data.
                            var processImportOptions = new ImportOptions { ProcessProject = true, AllowProjectIdOverwrite = true, ConfigureMap = true };
                            processImportOptions.ProjectIdFilter = new HashSet<string>
                            {
                                projectId
                            };

                            // The first call only prepares the import, which yields a result
                            // carrying validation errors and missing picklists. Database changes
                            // happen only in the second call, and only if preparation found no
                            // errors.
                            prepResult = ServiceLocator.Manager.Import.Import(project.Id, format, mappingXml, file, validationResult.Data, processImportOptions);

                            BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(UI.Import.BatchImport.PreparingImport, BatchImportProcessMessageEventArgs.MessageType.Information));

                            if (!prepResult.HasErrors)
                            {
                                BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(UI.Import.BatchImport.PerformingDatabaseChanges, BatchImportProcessMessageEventArgs.MessageType.Information));
                                // Applies the prepared changes using the snapshot setting from the
                                // options built above.
                                ServiceLocator.Manager.Import.Import(prepResult, processImportOptions.Snapshot, false);

                                BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(UI.Import.BatchImport.UpdatingImportHistory, BatchImportProcessMessageEventArgs.MessageType.Information));

                                // Records the file in the import history as imported, with the
                                // current user and the storeFiles choice. The documents argument
                                // lets later projects from the same file refer to the stored
                                // documents rather than storing the file again.
                                Func<List<Document>, Tuple<ImportEntry, IEnumerable<Document>>> storeEntry = (documents) =>
                                {
                                    return ImportEntryUtilities.StoreEntry(
                                        "HoleBASE"
                                        , string.Empty
                                        , new[] { file }
                                        , ServiceLocator.Manager.Auth.CurrentUserId
                                        , HolebaseSI.Model.Import.ImportStatus.Imported 
                                        , storeFiles 
                                        , documents
                                        , true
                                    ); 
                                };

                                // Only the first successful project in a file keeps its stored
                                // entry and documents. Entries for later projects in the same file
                                // are stored using those documents and their return value is
                                // discarded.
                                if (importEntryDoc != null) //didnt copy over keys since file already stored
                                {
                                    storeEntry(new List<Document>(importEntryDoc.Item2));
                                }
                                else
                                {
                                    importEntryDoc = storeEntry(null);
                                }
                                
                                BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.ImportedFile ,fileName), BatchImportProcessMessageEventArgs.MessageType.Success));
                            }
                            else
                            {
                                // Missing picklists and validation errors are reported on their
                                // own, so a result with both raises two failure messages.
                                if (prepResult.MissingPicklists.Count > 0)
                                {
                                    BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.PreparationFailedMissingPicklists, fileName), BatchImportProcessMessageEventArgs.MessageType.Error));
                                }

                                if (prepResult.ValidationErrors.Count > 0)
                                {
                                    // ValidationErrors is nested as group, then data row, then
                                    // entries. Errors are removed as duplicates by group
                                    // description, message and value. For example, the same bad
                                    // value on three rows of one group is logged and reported
                                    // once.
                                    var existingErrorMessages = new HashSet<Tuple<string, string, string>>();
                                    Tuple<string, string, string> messageTuple = null;

                                    foreach (var groupId in prepResult.ValidationErrors.Keys)
                                    {
                                        foreach (var dataRow in prepResult.ValidationErrors[groupId].Keys)
                                        {
                                            foreach (var validationErrorEntry in prepResult.ValidationErrors[groupId][dataRow])
                                            {
                                                // A null value is shown as an empty string, so it
                                                // still forms a stable key for removing duplicates.
                                                messageTuple = Tuple.Create(ServiceLocator.CPM.Model.GetEntity(groupId).Description ,validationErrorEntry.Message, validationErrorEntry.Value?.ToString() ?? string.Empty);

                                                if(!existingErrorMessages.Contains(messageTuple))
                                                {
                                                    existingErrorMessages.Add(messageTuple);

                                                    Log.Information($"Batch Import Validation File {fileName} Project: {projectId} Group: {messageTuple.Item1}: Error: {messageTuple.Item2} Value: {messageTuple.Item3}");

                                                    BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.ModelValidationError, messageTuple.Item1, messageTuple.Item2, messageTuple.Item3), BatchImportProcessMessageEventArgs.MessageType.Error));
                                                }
                                            }
                                        }
                                    }

                                    BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.PreparationFailedValidationErrors, fileName), BatchImportProcessMessageEventArgs.MessageType.Error));
                                }
                            }

                            // Reached after every import attempt, successful or not, but not for
                            // projects skipped with continue, since those were never opened.
                            ServiceLocator.Manager.Project.CloseProject();
                        }
                    }
                    else
                    {
                        BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.InvalidFile, fileName), BatchImportProcessMessageEventArgs.MessageType.Error));
                    }
                }
                catch (HBBaseException hbException)
                {
                    Log.Error("Unexpected exception during batch import {0}", hbException, file);

                    BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(UI.Import.BatchImport.GenericImportError, fileName, hbException.Message), BatchImportProcessMessageEventArgs.MessageType.Information));
                }
                finally
                {
                    // Empties the shared valid-project set after each file, even on failure, so no
                    // project ID carries over into the next file or later work.
                    AgsFunctionProcessor.ValidProjects.Clear();
                }

                BatchImportProgressChanged(this, new BatchImportProgressChangedEventArgs(i + 1, files.Length));
            }

            // The index rebuild runs once after all files. Its progress is forwarded through the
            // batch progress event while the handler is subscribed.
            BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(UI.Import.ImportWizard.BatchImportIndexRebuild, BatchImportProcessMessageEventArgs.MessageType.Information));

            var indexingProgressHandler = new ProcessFeedbackHandler(BatchImportIndexingProgress);
            ServiceLocator.DirectSQLManager.IndexRebuildProgress += indexingProgressHandler;
            ServiceLocator.DirectSQLManager.RebuildAllIndexes();
            ServiceLocator.DirectSQLManager.IndexRebuildProgress -= indexingProgressHandler;
            // Sets progress to its maximum to mark the whole batch as finished.
            BatchImportProgressChanged(this, new BatchImportProgressChangedEventArgs(MAXIMUM_PROGRESS, MAXIMUM_PROGRESS));
        }

        private void RaiseMessageEventForValidationResults(IEnumerable<ValidationResultEntry> entries, string messageFormat, BatchImportProcessMessageEventArgs.MessageType type)
        {
            var additionalInfo = new List<string>();
            string buildAdditional = null;

            foreach (var entry in entries)
            {
                if (entry.Line != 0)
                {
                    additionalInfo.Add(string.Format(UI.Import.BatchImport.MessageLine, entry.Line));
                }

                if (!String.IsNullOrWhiteSpace(entry.Position))
                {
                    additionalInfo.Add(string.Format(UI.Import.BatchImport.MessagePosition, entry.Position));
                }

                if (additionalInfo.Count > 0)
                {
                    buildAdditional = string.Format(UI.Import.BatchImport.MessageAdditionalDetails, string.Join(HQL_UPDATE_SET_DELIMITER, additionalInfo.ToArray()));
                }

                BatchImportMessageRaised(this, new BatchImportProcessMessageEventArgs(string.Format(messageFormat, entry.Message + buildAdditional), type));

                // Cleared for each entry so details never carry over from one entry to the next.
                additionalInfo.Clear();
                buildAdditional = null;
            }
        }

        /// <summary>
        /// Writes every entry to the log at error level, whatever the entry's type.
        /// </summary>
        private static void LogValidationMessages(ValidationResult validationResult)
        {
            foreach (var msg in validationResult.Entries)
            {
                Log.Error("Batch Import Validation: " + msg.ToString());
            }
        }

        /// <summary>
        /// Forwards the index rebuild's percent complete as progress out of MAXIMUM_PROGRESS.
        /// </summary>
        private void BatchImportIndexingProgress(object o, PrcoessEventArgs e)
        {
            BatchImportProgressChanged(this, new BatchImportProgressChangedEventArgs(e.PercentComplete, MAXIMUM_PROGRESS));
        }

        /// <summary>
        /// Turns a selected path into the list of files to import and reports whether that worked.
        /// Key Logbook exports and, when decompressCsvZip is true, CSV ".zip" archives are
        /// extracted first. Any other case, including a null sourceFormat, returns the path
        /// unchanged in a one-item list.
        /// </summary>
        public bool TryPrepareFileSelection(SourceFormatDetails sourceFormat, string path, string extension, out List<string> extractedPath, bool decompressCsvZip = true)
        {
            extractedPath = new List<string>();

            if (sourceFormat != null && sourceFormat.Description.Equals(ImportSourceKeyLogbook.Description))
            {
                //Extract to temporary directory then update paths to new location
                var kExport = new KeyLogbookExport(path);
                // Each extraction goes to a new folder under the temporary path, named by a
                // generated comb GUID, so separate extractions never share a folder.
                var tmpDir = Path.Combine(GetTemporaryPath(), ServiceLocator.Persistance.GenerateGuidComb().ToString());

                Directory.CreateDirectory(tmpDir);

                if (kExport.TryExtract(tmpDir))
                {
                    var ags4File = default(string);
                    var isValid = kExport.TryLocateAgs4File(tmpDir, out ags4File);
                    // The located AGS4 path is added even when it could not be found, so callers
                    // must check the return value before using the list.
                    extractedPath.Add(ags4File);
                    return isValid;
                }
                else
                {
                    // A failed extraction sets the output list to null rather than leaving it
                    // empty.
                    extractedPath = null;
                    return false;
                }
            }
            else if (sourceFormat != null && decompressCsvZip)
            {
                // A CSV selection that is not a ".zip" falls through and is returned as it stands.
                if (sourceFormat.Format.Equals(ImportSourceCSV.Format) && extension == ".zip")
                {
                    var cExport = new CSVZipExport(path);
                    var tmpDir = Path.Combine(GetTemporaryPath(), ServiceLocator.Persistance.GenerateGuidComb().ToString());

                    Directory.CreateDirectory(tmpDir);

                    if (cExport.TryExtract(tmpDir))
                    {
                        List<string> filesInDir = default(List<string>);
                        var isValid = cExport.TryLocateCSVFile(tmpDir, out filesInDir);
                        // Replaces the list with every CSV file found in the extracted folder.
                        extractedPath = filesInDir;
                        return isValid;
                    }
                    else
                    {
                        extractedPath = null;
                        return false;
                    }
                }
            }
            
            extractedPath.Add(path);
            return true;
        }

        /// <summary>
        /// Lists the current project's locations as light objects holding only the entity ID and
        /// location ID. AliasToBean fills the BasicLocation properties whose names match the
        /// projection aliases.
        /// </summary>
        public IEnumerable<BasicLocation> GetBasicLocations()
        {
            var query = DetachedCriteria.ForEntityName(ModelNames.Location.EntityName)
               .Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID))
               .SetProjection(Projections.ProjectionList()
               .Add(Projections.Alias(Projections.Id(), TEMPORARY_TABLE_ID))
               .Add(Projections.Alias(Projections.Property(ModelNames.Location.LOCATION_ID), "LocationId"))
               ).SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean<BasicLocation>());

            return ServiceLocator.Persistance.List<BasicLocation>(query);
        }

        /// <summary>
        /// Builds a tree of importable groups starting below the Project entity. The root entry is
        /// only a container, so just its children are returned.
        /// </summary>
        public IList<GroupEntry> GetGroups(List<string> importTables)
        {
            var projectEntity = ServiceLocator.CPM.Model.GetEntity("Project");
            var hierarchy = ServiceLocator.CPM.Model.GetHierarchy(projectEntity);

            var root = new GroupEntry();
            root = GetEntitiesFromHierarchy(root, hierarchy, importTables);

            return root.Children;
        }

        /// <summary>
        /// Adds, as children of root, each direct child entity of the hierarchy that is neither a
        /// view nor static and whose entity name is in importTables. It recurses into children that
        /// have their own children. An excluded entity cuts off its whole subtree, even when
        /// descendants of it are listed in importTables.
        /// </summary>
        private GroupEntry GetEntitiesFromHierarchy(GroupEntry root, HierarchyEntityDefinition hierarchy, List<string> importTables)
        {
            // The ParentEntity check keeps only direct children, so deeper entities are added only
            // through the recursion.
            foreach (var childEntity in hierarchy.ChildrenEntities.Where(c => c.ParentEntity == hierarchy))
            {
                if (!childEntity.Entity.IsView && !childEntity.Entity.IsStatic)
                {
                    if (importTables.Contains(childEntity.Entity.EntityName))
                    {
                        var childEntry = new GroupEntry() { Id = childEntity.Id, Name = childEntity.EntityName, DisplayName = childEntity.Entity.Title };

                        if (childEntity.ChildrenEntities.Count() > 0)
                        {
                            root.Children.Add(GetEntitiesFromHierarchy(childEntry, childEntity, importTables));
                        }
                        else
                        {
                            root.Children.Add(childEntry);
                        }
                    }
                }
            }

            return root;
        }

        #endregion methods
    }
}
