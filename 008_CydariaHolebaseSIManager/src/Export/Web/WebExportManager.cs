/*
 * Runs a project export through the web service and saves the result to a local path. Export turns
 * the desktop format, mapping, location and group choices, transmission details and search
 * definition into web export options held in _options. WebExport then submits those options and
 * waits while the queued task is polled. It reads the final status and, on success, downloads the
 * produced zip into the user temp directory and unpacks it to the target. GetAvailableLocations
 * and GetLocationGroups query the current project for selectable locations and location groups,
 * and GetExportMappings lists its export transfer mappings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.DTO;
using Cydaria.HolebaseSI.Manager.Export.Utilities;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;

using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Export;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Web.Configuration;

using Cydaria.HoleBASESI.CoreResources.Manager;
using Cydaria.HoleBASESI.CoreResources.UI.Import;

using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.Export;
using Cydaria.HoleBASESI.Web.Model.Query;
using Cydaria.HoleBASESI.Web.Model.Query.Searching;
using Cydaria.HoleBASESI.Web.SDK.Configuration.Templates;
using Cydaria.HoleBASESI.Web.SDK.Query.Handlers;
using Cydaria.HoleBASESI.Web.SDK.Transfer.Projects;
using Cydaria.HoleBASESI.Web.SDK.Transfer.Documents;

using Microsoft.SqlServer.Types;
using ExportOptions = Cydaria.HoleBASESI.Web.Model.Export.ExportOptions;
using ModelNames = Cydaria.HoleBASESI.Web.Model.ModelNames;
using Projection = Cydaria.HoleBASESI.Web.Model.Query.Projection;

namespace Cydaria.HolebaseSI.Manager.Export.Web
{
    public class WebExportManager : AbstractExportManager
    {
        /// <summary>
        /// Export writes this field, and WebExport reads its Format again when choosing between the
        /// Bravia and AGS single-file branches, so Export must have set it first.
        /// </summary>
        private Cydaria.HoleBASESI.Web.Model.Export.ExportOptions _options;
        private const string FIELD_STATUS = "Status";
        private const string STATUS_COMPLETED_WITH_ERRORS = "CompletedWithErrors";
        private const string STATUS_COMPLETED = "Completed";
        private const string STATUS_PENDING = "Pending";
        private const string STATUS_FAILED = "Failed";
        private const string STATUS_PROGRESS = "Progress";
        private const string FIELD_DOCUMENT = "Document";

        public WebExportManager()
        {
            // Seven stage messages in order, with the submitting text in the first two positions.
            // Position 4 holds the downloading text and position 5 the writing text, the same
            // numbers WebExport raises around the download and unpack steps.
            _messages = new string[] { ExportResources.ExportStageSubmitting, ExportResources.ExportStageSubmitting,
                ExportResources.ExportStagePending, ExportResources.ExportStageRunning,
                ExportResources.ExportStageDownloading, ExportResources.ExportStageWriting, ExportResources.ExportStageFinished };
        }

        /// <summary>
        /// Gets the web mappings for the current project and converts each with DTOConverter. The
        /// Select is lazy, so each conversion runs only when the caller enumerates the result.
        /// CurrentProjectID is nullable and is read with .Value, so calling this with no current
        /// project throws InvalidOperationException.
        /// </summary>
        public async override Task<IEnumerable<WebTransferMapping>> GetExportMappings()
        {
            TransferMapper mapper = new TransferMapper();
            IEnumerable<Cydaria.HoleBASESI.Web.Model.ConfigurationPack.WebTransferMapping> webMappingList = await mapper.GetExportTransferMappingAsync(ServiceLocator.Manager.Project.CurrentProjectID.Value);
            return webMappingList.Select(mapping => DTOConverter.FromDTO(mapping));
        }

        public override IList<Cydaria.HolebaseSI.Manager.Export.Utilities.LocationEntry> GetAvailableLocations()
        {
            // Queries every Location in the current project, projecting the six fields that are
            // copied into each LocationEntry below.
            EntityQuery query = new EntityQuery();
            query.Entity = ModelNames.Location.EntityName;
            query.Projects = new List<Guid> { ServiceLocator.Manager.Project.CurrentProjectID.Value };
            query.Projections.Add(new Projection() { Entity = query.Entity, Property = ModelNames.Location.LOCATION_ID });
            query.Projections.Add(new Projection() { Entity = query.Entity, Property = ModelNames.Location.TYPE });
            query.Projections.Add(new Projection() { Entity = query.Entity, Property = ModelNames.Location.GROUND_LEVEL });
            query.Projections.Add(new Projection() { Entity = query.Entity, Property = ModelNames.Location.FINAL_DEPTH });
            query.Projections.Add(new Projection() { Entity = query.Entity, Property = ModelNames.Location.START_DATE });
            query.Projections.Add(new Projection() { Entity = query.Entity, Property = ModelNames.Location.END_DATE });

            EntityQueryHandler handler = new EntityQueryHandler();
            // .Result blocks the calling thread until the server replies. A failed query surfaces
            // as an AggregateException rather than the original exception.
            List<WebEntity> webEntities = handler.EntityQueryAsync(query).Result;

            List<Cydaria.HolebaseSI.Manager.Export.Utilities.LocationEntry> locations = new List<Cydaria.HolebaseSI.Manager.Export.Utilities.LocationEntry>();

            foreach (WebEntity we in webEntities)
            {
                // Each result is read through keys of the form "LocationDetails." plus a field
                // name. A null value for any of them becomes a null field on the entry.
                object locationIdObj = we.Properties["LocationDetails.LocationID"];
                object locationTypeObj = we.Properties["LocationDetails.LocationType"];
                object finalDepthObj = we.Properties["LocationDetails.FinalDepth"];
                object groundLevelObj = we.Properties["LocationDetails.GroundLevel"];
                object startDateObj = we.Properties["LocationDetails.DateStart"];
                object endDateObj = we.Properties["LocationDetails.DateEnd"];

                // Numbers go through Convert.ToDecimal, so any convertible numeric type is
                // accepted. Dates are unboxed with a direct cast, so they must already be DateTime
                // values, or an InvalidCastException is thrown.
                locations.Add(new Cydaria.HolebaseSI.Manager.Export.Utilities.LocationEntry()
                {
                    Id = we.Id,
                    LocationId = locationIdObj == null ? null : locationIdObj.ToString(),
                    Type = locationTypeObj == null ? null : locationTypeObj.ToString(),
                    GroundLevel = groundLevelObj == null ? null : (decimal?)Convert.ToDecimal(groundLevelObj),
                    FinalDepth = finalDepthObj == null ? null : (decimal?)Convert.ToDecimal(finalDepthObj),
                    StartDate = startDateObj == null ? null : (DateTime?)startDateObj,
                    EndDate = endDateObj == null ? null : (DateTime?)endDateObj
                });
            }

            return locations;
        }

        public async override Task<IList<LocationGroupEntry>> GetLocationGroups()
        {
            List<LocationGroupEntry> allGroups = new List<LocationGroupEntry>();
            // A placeholder group with Guid.Empty and no locations always comes first, labelled
            // with the WizardLocationStepGroupNone resource, ahead of the real groups.
            allGroups.Add(new LocationGroupEntry(Guid.Empty, ImportWizard.WizardLocationStepGroupNone, new Guid[0]));
            // Two queries are made: one for group names, and one for link rows that pair a group
            // id with a location id. The links are then matched to their groups in memory.
            EntityQuery groupQuery = new EntityQuery();
            groupQuery.Entity = "LocationGroup";
            groupQuery.Projects = new List<Guid> { ServiceLocator.Manager.Project.CurrentProjectID.Value };

            groupQuery.Projections.Add(new Projection()
            {
                Entity = groupQuery.Entity,
                Property = "GroupName"
            });

            List<WebEntity> groupEntityList = await new EntityQueryHandler().EntityQueryAsync(groupQuery);
            EntityQuery groupLinkQuery = new EntityQuery();

            groupLinkQuery.Entity = "LocationGroupLink";
            groupLinkQuery.Projects = new List<Guid> { ServiceLocator.Manager.Project.CurrentProjectID.Value };

            groupLinkQuery.Projections.Add(new Projection()
            {
                Entity = groupLinkQuery.Entity,
                Property = "uui_LocationGroup"
            });

            groupLinkQuery.Projections.Add(new Projection()
            {
                Entity = groupLinkQuery.Entity,
                Property = "uui_LocationDetails"
            });

            List<WebEntity> locationGroupLinkResult = await new EntityQueryHandler().EntityQueryAsync(groupLinkQuery);

            foreach (WebEntity we in groupEntityList)
            {
                List<Guid> locationIds = new List<Guid>();
                // Matching compares the link's group value with the group's Id as strings, so both
                // must render in the same Guid text form. Each group rescans every link, so 3
                // groups and 50 links make 150 comparisons.
                foreach (WebEntity r in locationGroupLinkResult.Where(n => n.Properties["LocationGroupLink.LocationGroup"].ToString() == we.Id.ToString()))
                {
                    // The linked location id is parsed from its text with new Guid, which throws
                    // FormatException if the text is not a valid Guid.
                    locationIds.Add(new Guid(r.Properties["LocationGroupLink.LocationDetails"].ToString()));
                }
                // we.Id.Value requires every group entity to have an id. The LocationGroupEntry
                // constructor copies locationIds into its own HashSet, which drops any duplicate
                // links.
                allGroups.Add(new LocationGroupEntry(we.Id.Value, we.Properties["LocationGroup.GroupName"].ToString(), locationIds));
            }
            return allGroups;
        }

        public async override Task<ValidationErrors> Export(
            Guid projectId,
            SourceFormat format,
            Guid? inputMapping,
            string filePath,
            Cydaria.HolebaseSI.Model.Export.TransmissionOptions transmissionOptions,
            IEnumerable<EntityDefinition> groups = null,
            IEnumerable<Cydaria.HolebaseSI.Manager.Export.Utilities.LocationEntry> locations = null,
            bool filePerLocation = false,
            bool exportDocuments = false,
            Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition searchDefinition = null,
            DataSet prereadSource = null)
        {
            // The value returned by VerifyFileExtension, not filePath itself, becomes the output
            // path passed to WebExport.
            string fileName = VerifyFileExtension(filePath, format);

            _options = new Cydaria.HoleBASESI.Web.Model.Export.ExportOptions();

            // Only these four formats map to a web file format. Any other SourceFormat throws
            // ExportException before any request is sent.
            switch (format)
            {
                case SourceFormat.AGS31:
                    _options.Format = ExportOptions.FileFormat.Ags31File;
                    break;
                case SourceFormat.AGS4:
                    _options.Format = ExportOptions.FileFormat.Ags4File;
                    break;
                case SourceFormat.BGSFile:
                    _options.Format = ExportOptions.FileFormat.BGSFile;
                    break;
                case SourceFormat.BraviaZipFile:
                    _options.Format = ExportOptions.FileFormat.BraviaZipFile;
                    break;
                default:
                    throw new ExportException(ExportException.Type.UnexpectedCondition, "Cannot recognise format: " + format.ToString());
            }

            // When no mapping is given, Mapping keeps whatever default the new ExportOptions
            // object has.
            if (inputMapping.HasValue)
            {
                _options.Mapping = inputMapping.Value;
            }

            if (locations != null)
            {
                // Every supplied location must carry an Id, since le.Id.Value throws
                // InvalidOperationException for an entry whose Id is null.
                foreach (Cydaria.HolebaseSI.Manager.Export.Utilities.LocationEntry le in locations)
                {
                    _options.Locations.Add(le.Id.Value);
                }
            }

            if (groups != null)
            {
                foreach (EntityDefinition g in groups)
                {
                    _options.Groups.Add(g.Id);
                }
            }

            // The transmission details are copied field by field into the web model, and Status is
            // converted to text with ToString.
            _options.TransmissionOptions = new Cydaria.HoleBASESI.Web.Model.Export.TransmissionOptions()
            {
                Producer = transmissionOptions.Producer,
                Recipient = transmissionOptions.Recipient,
                Description = transmissionOptions.Description,
                Remarks = transmissionOptions.Remarks,
                IssueSequenceNumber = transmissionOptions.IssueSequenceNumber,
                Status = transmissionOptions.Status.ToString()
            };

            _options.IncludeDocuments = exportDocuments;
            _options.FilePerLocation = filePerLocation;

            if (searchDefinition != null)
            {
                _options.SearchDefinition = DTOConverter.ToDTO(searchDefinition);
            }

            return await WebExport(_options, fileName);
        }

        private async Task<ValidationErrors> WebExport(Cydaria.HoleBASESI.Web.Model.Export.ExportOptions exportOptions, string path)
        {
            // Progress runs from initialising to preparing before the request, then 4 and 5 around
            // the download and unpack, then finished. Every call passes EXPORT_STAGE_FINISHED as
            // the maximum and zero for both minor values.
            RaiseProgressEvent(EXPORT_STAGE_INITIALISING, EXPORT_STAGE_FINISHED, 0, 0);

            ExportOptions options = exportOptions;
            ValidationErrors exportErrors = new ValidationErrors();
            ProjectExporter projectExporter = new ProjectExporter();

            RaiseProgressEvent(EXPORT_STAGE_PREPARING, EXPORT_STAGE_FINISHED, 0, 0);

            //Start 
            QueuedTaskResponse exportResponse = await projectExporter.ExportAsync(ServiceLocator.Manager.Project.CurrentProjectID.Value, options);
            // Validation messages from the submission are kept even if the task later succeeds, so
            // a completed export can still return a non-null error list.
            exportErrors.AddRange(new ValidationErrors(exportResponse.ValidationResponse));

            try
            {
                // Polling runs on a thread-pool task and is waited on with .Result, blocking this
                // method until polling ends. An exception from polling is only logged, and the
                // status request below still runs and decides the outcome.
                var result = Task.Run(async () => { return await ServiceLocator.Manager.Task.PollTaskAsync(exportResponse.TaskId); }).Result;
            }
            catch (Exception e)
            {
                Log.Error("Error polling task.", e);
            }

            //Handle status
            StatusResponse statusResponse = await projectExporter.GetStatusAsync(ServiceLocator.Manager.Project.CurrentProjectID.Value, exportResponse.TaskId);
            // Pending or in-progress is reported as a failure; any other status than failed or
            // completed with errors is treated as success.
            string status = statusResponse.Details[FIELD_STATUS].ToString();

            // With CompletedWithErrors, each error string from the server is added, and no
            // document is downloaded.
            if (status == STATUS_COMPLETED_WITH_ERRORS)
            {
                foreach (string e in statusResponse.Errors)
                {
                    exportErrors.Add(new ValidationError(e, ValidationStatus.Error, ValidationSource.System));
                }
            }
            else if (status == STATUS_FAILED)
            {
                Log.Error("Web export failed for task {0}", exportResponse.TaskId);
                exportErrors.Add(new ValidationError(ExportResources.WebExportFailed, ValidationStatus.Error, ValidationSource.System));
            }
            else if (status == STATUS_PENDING || status == STATUS_PROGRESS)
            {
                // This is logged apart from Failed so the unfinished status appears in the log,
                // but the caller gets the same WebExportFailed error.
                Log.Error("Web export task {0} did not finish, status {1}", exportResponse.TaskId, status);
                exportErrors.Add(new ValidationError(ExportResources.WebExportFailed, ValidationStatus.Error, ValidationSource.System));
            }
            else
            //Completed, or completed with warnings
            {
                //Get document
                Guid doc = new Guid(statusResponse.Details[FIELD_DOCUMENT].ToString());
                DocumentDownloader downloader = new DocumentDownloader();

                RaiseProgressEvent(4, EXPORT_STAGE_FINISHED, 0, 0);

                // The user temp directory is created on demand so the FileStream below can open a
                // file inside it.
                if (!Directory.Exists(ServiceLocator.UserTempDataDirectory))
                {
                    Directory.CreateDirectory(ServiceLocator.UserTempDataDirectory);
                }

                // The downloaded zip is named after the export task id.
                string tempPath = Path.Combine(ServiceLocator.UserTempDataDirectory,
                    exportResponse.TaskId.ToString());

                using (FileStream fs = new FileStream(tempPath, FileMode.Create))
                {
                    // The download is waited on inside the using block, so the whole document is
                    // written before the stream closes and the zip is read.
                    downloader.DownloadAsync(doc, fs).Wait();
                    fs.Close();
                }

                RaiseProgressEvent(5, EXPORT_STAGE_FINISHED, 0, 0);

                // For a target of C:\out\site.ags, justFilename is "site" and directory is
                // C:\out\site, the folder that receives the unpacked files in the multi-file case.
                string justFilename = Path.GetFileNameWithoutExtension(path);
                string directory = Path.Combine(Path.GetDirectoryName(path), justFilename);

                // When files are split per location or documents are included, the whole zip is
                // unpacked into that folder, and no single file is written at path.
                if (options.FilePerLocation || options.IncludeDocuments)
                {
                    //One file per location
                    ZipUtil.UnZipFiles(tempPath, directory, null, true);
                }
                else
                {
                    //Only one file
                    if (_options.Format == ExportOptions.FileFormat.BraviaZipFile)
                    {
                        // Single-file exports unpack into a sibling temp folder named after the
                        // temp path plus "1". The one expected entry, Export.zip for Bravia, is
                        // then moved to the target path.
                        string tempDir = tempPath + "1";
                        ZipUtil.UnZipFiles(tempPath, tempDir, null, true);

                        // File.Move throws IOException when the destination exists, so any
                        // existing file at path is deleted first.
                        if (System.IO.File.Exists(path))
                        {
                            System.IO.File.Delete(path);
                        }

                        VeriftyDirectory(path);
                        System.IO.File.Move(tempDir + "\\Export.zip", path);
                        // Directory.Delete without recursion succeeds only if the folder is empty,
                        // which holds when the zip contained just the moved entry.
                        System.IO.Directory.Delete(tempDir);
                    }
                    else
                    {
                        string tempDir = tempPath + "1";
                        ZipUtil.UnZipFiles(tempPath, tempDir, null, true);

                        if (System.IO.File.Exists(path))
                        {
                            System.IO.File.Delete(path);
                        }

                        VeriftyDirectory(path);
                        // Same steps as the Bravia branch, except that the expected entry is
                        // Export.ags.
                        System.IO.File.Move(tempDir + "\\Export.ags", path);
                        System.IO.Directory.Delete(tempDir);
                    }
                }

                RaiseProgressEvent(EXPORT_STAGE_FINISHED, EXPORT_STAGE_FINISHED, 0, 0);
            }

            // An empty error list becomes null, so a null return means the export finished with
            // nothing to report.
            if (exportErrors.Count == 0)
            {
                exportErrors = null;
            }

            return exportErrors;
        }
    }
}
