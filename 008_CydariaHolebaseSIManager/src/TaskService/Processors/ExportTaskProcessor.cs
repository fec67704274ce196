/*
 * Runs an export task from end to end. It reads the task's serialised export options and resolves
 * the mapping and export format. It then marks the task running, exports the chosen entities and
 * locations into a file in a fresh temporary directory, zips that directory and saves the zip as a
 * document. Finally it records the result and final status on the task. While the export runs,
 * export progress events are turned into a percentage on the task.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Common.Validation;
using Cydaria.HolebaseSI.Manager.Export;
using Cydaria.HolebaseSI.Manager.Export.Events;
using Cydaria.HolebaseSI.Manager.Export.Utilities;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.TaskService;
using Cydaria.HolebaseSI.Model.TaskService.Options;
using Cydaria.HolebaseSI.Model.TaskService.Results;
using Cydaria.Shared.IO.Compression;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using NHibernate.Criterion;
using TransmissionOptions = Cydaria.HolebaseSI.Model.Export.TransmissionOptions;


namespace Cydaria.HolebaseSI.Manager.TaskService.Processors
{
    public class ExportTaskProcessor : AbstractTransferTaskProcessor
    {
        #region Declarations

        private const string ZIP_EXTENSION = ".zip";
        private const string DEFAULT_EXPORT_FILENAME = "Export.ags";

        #endregion

        #region | Construction |


        public ExportTaskProcessor()
            : base()
        {
        }


        #endregion

        #region | Methods |


        /// <summary>
        /// Missing options or an unrecognised format end the task as completed with errors without
        /// ever marking it running. A failed document save is reported in the result's errors. On
        /// success, the saved document's Id is stored in the result.
        /// </summary>
        public override void Process(Task task)
        {
            ITaskOptions options = null;
            ExportOptions exportOptions = null;

            ExportTaskResult result = new ExportTaskResult();

            if (ServiceLocator.Manager.Tasks.TryGetOptions(task, out options))
            {
                exportOptions = options as ExportOptions;
            }

            if (exportOptions == null)
            {
                result.Errors.Add(TaskResources.OptionsAreNull);
                ChangeToCompletedStatus(task, result, false);
                return;
            }

            // Open the project
            ServiceLocator.Manager.Project.OpenProject(task.Project.Value);

            XMLMappingDefinition mappingDefinition = ServiceLocator.CPM.XMLMapping.GetMapping(exportOptions.Mapping);
            // Picks the first export format whose XMLType is non-zero and equals the mapping's
            // type, so a format with an XMLType of zero can never match.
            var format = ExportManager.GetExportFormats().FirstOrDefault(f => f.XMLType != 0x0 && f.XMLType == mappingDefinition.Type);

            if (format == null)
            {
                result.Errors.Add(String.Format(TaskResources.SourceFormatIsUnrecognised, mappingDefinition.Id, "(null)"));
                ChangeToCompletedStatus(task, result, false);
                return;
            }

            // Each run gets a new Guid-named directory, and the whole directory is what gets
            // zipped later.
            string tempDirectory = Path.Combine(ServiceLocator.UserTempDataDirectory, Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempDirectory);

            string filename = Path.Combine(tempDirectory, DEFAULT_EXPORT_FILENAME);

            // The task options carry their own transmission settings, which are copied field by
            // field into the export model's TransmissionOptions type that the export call takes.
            TransmissionOptions transmissionOptions = new TransmissionOptions();

            transmissionOptions.Producer = exportOptions.TransmissionOptions.Producer;
            transmissionOptions.Recipient = exportOptions.TransmissionOptions.Recipient;
            transmissionOptions.Description = exportOptions.TransmissionOptions.Description;
            transmissionOptions.Remarks = exportOptions.TransmissionOptions.Remarks;
            transmissionOptions.IssueSequenceNumber = exportOptions.TransmissionOptions.IssueSequenceNumber;
            transmissionOptions.Status = exportOptions.TransmissionOptions.Status;

            // Assign running status. Exceptions within the following block cause the task to be abandoned.
            ChangeToRunningStatus(task);

            // Track progress            
            var progressEventHandler = GetProgressEventHandler(task);
            ServiceLocator.Manager.Export.ExportProgressChanged += progressEventHandler;

            IEnumerable<EntityDefinition> entityDefinitions = null;

            // With no selected groups, every entity in the model is exported. Otherwise the
            // selected groups are widened with their non-Project parents; any ids that do not
            // resolve to an entity stay in the set but are dropped by ToEntityDefinitions.
            if (exportOptions.Groups.Count() == 0)
            {
                entityDefinitions = ServiceLocator.CPM.Model.GetAllEntities();
            }
            else
            {
                HashSet<Guid> selectedGroups = new HashSet<Guid>(exportOptions.Groups);
                foreach (var parentGroup in GetMultipleParents(selectedGroups))
                {
                    selectedGroups.Add(parentGroup);
                }
                entityDefinitions = ToEntityDefinitions(selectedGroups);
            }
            
            // Export        
            ServiceLocator.Manager.Export.Export(
                task.Project.Value,
                format.Format,
                mappingDefinition.Id,
                filename,
                transmissionOptions,
                entityDefinitions,
                ToLocationEntries(exportOptions.Locations, exportOptions.FilePerLocation),
                exportOptions.FilePerLocation,
                exportOptions.IncludeDocuments, //include documents
                null); // search definition

            // Compress
            #region files
            Document document;
            // The document and the zip are named "Task " followed by the task Id, and the zip
            // holds the whole temporary directory.
            bool successful = TryStoreFile(tempDirectory, string.Format("Task {0}", task.Id), out document);

            if (successful)
            {
                result.Document = document.Id;
            }
            else
            {
                result.Errors.Add(TaskResources.DocumentCannotBeSaved);
                successful = false;
            }
            #endregion
            // REmove this task from the event registry.
            ChangeToCompletedStatus(task, result, successful);
            ServiceLocator.Manager.Export.ExportProgressChanged -= progressEventHandler;
        }


        /// <summary>
        /// Returns a closure over the task, so the same delegate instance can be both subscribed
        /// and unsubscribed. Each event recomputes the percentage and passes the task to the task
        /// manager.
        /// </summary>
        private EventHandler<ExportProgressEventArgs> GetProgressEventHandler(Task task)
        {
            return (sender, e) =>
            {
                task.Progress = GetProgress(e.Progress, e.MaximumProgress, e.MinorProgress, e.MaximumMinorProgress);

                ServiceLocator.Manager.Tasks.UpdateProgress(task);
            };
        }


        /// <summary>
        /// Combines a major step and a fractional minor step into a rounded percentage, with the
        /// minor fraction scaled to the width of one major step. For example, major 2 of 4 and
        /// minor 1 of 2 give 0.5 + 0.5 / 4 = 0.625, which is 62.5, and Math.Round rounds that to
        /// even, giving 62. A minor maximum of zero leaves only the major fraction.
        /// </summary>
        private static int GetProgress(int majorCurrent, int majorMaximum, int minorCurrent, int minorMaximum)
        {
            double result = (double)majorCurrent / majorMaximum;

            if (minorMaximum > 0)
            {
                double minorResult = ((double)minorCurrent) / minorMaximum;
                minorResult = minorResult / majorMaximum;
                result = result + minorResult;
            }

            result = result * 100;

            Console.WriteLine(result);

            return (int)Math.Round(result);
        }


        /// <summary>
        /// Zips the export directory and stores the archive as an active, version 1 document,
        /// waiting synchronously for the save. Any exception is logged and reported as false, with
        /// a null document.
        /// </summary>
        private bool TryStoreFile(string path, string name, out Document document)
        {
            document = null;

            try
            {
                const string zipExtension = ".zip";

                ZipUtil util = new ZipUtil();

                // The zip is written next to the directory, not inside it, so it is not part of
                // its own archive. For a directory temp/guid and the name Task X, the file is
                // temp/Task X.zip.
                string zipFile = Path.Combine(System.IO.Directory.GetParent(path).FullName, name + zipExtension);

                util.ZipDirectory(new DirectoryInfo(path), zipFile, null, 9);

                document = new Document
                {
                    Type = DocumentType.webApiGenerated,
                    Name = name,
                    Description = "Test",
                    FileName = "export.zip",
                    FileSize = new FileInfo(zipFile).Length,
                    Extension = "zip"
                };
                document.IsActive = true;
                document.Version = 1;

                ServiceLocator.Manager.Document.SaveDocumentAsync(document, File.ReadAllBytes(zipFile)).Wait();

                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Cannot save document.", ex);

                return false;
            }
        }


        /// <summary>
        /// Resolves group ids to entity definitions, skipping ids the model does not know.
        /// </summary>
        private IEnumerable<EntityDefinition> ToEntityDefinitions(IEnumerable<Guid> groupIds)
        {
            List<EntityDefinition> result = new List<EntityDefinition>();
            EntityDefinition def = null;

            foreach (var id in groupIds)
            {
                def = ServiceLocator.CPM.Model.GetEntity(id);

                if (def != null)
                {
                    result.Add(def);
                }
            }

            return result;
        }


        /// <summary>
        /// With assignLocationIds set, each entry also gets the location's LocationID, read from
        /// the database. Otherwise entries carry only the Id and keep the input order.
        /// </summary>
        private IEnumerable<LocationEntry> ToLocationEntries(IEnumerable<Guid> locationIds, bool assignLocationIds)
        { 
            if (assignLocationIds)
            {
                Guid sessionId = Guid.NewGuid();

                // The ids are saved as Temporary rows tagged with a fresh session Guid, so the
                // location query can filter on them through a subquery instead of a literal list.
                Temporary[] temporaries = locationIds.Select(locationId => new Temporary(locationId, sessionId)).ToArray();

                ServiceLocator.Persistance.Save(temporaries);

                DetachedCriteria locationQuery = DetachedCriteria.ForEntityName(ModelNames.Location.EntityName, "location");
               
                DetachedCriteria tempQuery = DetachedCriteria.For<Temporary>("temporary")
                    .Add(Restrictions.Eq("temporary.Session", sessionId))
                    .SetProjection(Projections.Property("temporary.Key"));

                locationQuery.Add(Subqueries.PropertyIn("location.Id", tempQuery));
                locationQuery.SetProjection(
                    Projections.ProjectionList()
                        .Add(Projections.Property("location.Id"))
                        .Add(Projections.Property("location.LocationID")));

                DetachedCriteria[] criteria = new DetachedCriteria[] { locationQuery };

                // Only one criteria is passed, so the first result list holds its rows. Each row
                // is an object array of Id and LocationID, in projection order.
                var results = (ArrayList)(ServiceLocator.Persistance.List(criteria)[0]);

                // The session's temporary rows are removed once the location rows have been read.
                // A location id with no matching database row produces no entry.
                ServiceLocator.Persistance.HardDelete(temporaries);

                List<LocationEntry> entries = new List<LocationEntry>();

                foreach (object[] row in results)
                {
                    entries.Add(new LocationEntry { Id = (Guid)row[0], LocationId = (string)row[1] });
                }

                return entries;
            }

            return locationIds.Select(location => new LocationEntry { Id = location }).ToList();
        }

        #endregion
    }
}
