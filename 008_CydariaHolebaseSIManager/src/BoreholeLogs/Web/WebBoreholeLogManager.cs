using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.DTO;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.BoreholeLogs;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Web.Configuration;
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.Reporting;
using Cydaria.HoleBASESI.Web.SDK.Common.Exceptions;
using Cydaria.HoleBASESI.Web.SDK.Common.JSON;
using Cydaria.HoleBASESI.Web.SDK.Configuration.System;
using Cydaria.HoleBASESI.Web.SDK.Configuration.Templates;
using Cydaria.HoleBASESI.Web.SDK.Reporting.LogReports;
using Cydaria.HoleBASESI.Web.SDK.Reporting.QuickLog;
using Cydaria.HoleBASESI.Web.SDK.Transfer.Documents;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ModelNames = Cydaria.HolebaseSI.Manager.Persistance.ModelNames;
using TaskStatus = Cydaria.HoleBASESI.Web.Model.TaskStatus;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.Web
{
    /// <summary>
    /// Provides access to Web Borehole Log settings and logic
    /// </summary>
    public class WebBoreholeLogManager
    {
        #region Constants

        private const string FILE_EXTENSION = ".pdf";

        /// <summary>
        /// Format of cloud document viewer url.
        /// </summary>
        private const string VIEWER_URL_FORMAT = "{0}/pdf/web/viewer.html?file={1}/api/transfer/documents/{2}/Download&token={3}";

        /// <summary>
        /// Gets the status of a task
        /// </summary>
        private const string STATUS = "Status";

        /// <summary>
        /// Gets the id of the document
        /// </summary>
        private const string DOCUMENT_ID = "Document";

        /// <summary>
        /// Gets the unsupported location types
        /// </summary>
        private const string UNSUPPORTED_LOCATION_TYPES = "UnsupportedLocationTypes";

        /// <summary>
        /// Gets the missing templates
        /// </summary>
        private const string MISSING_TEMPLATES = "MissingTemplates";

        /// <summary>
        /// Gets the failed locations
        /// </summary>
        private const string FAILED_LOCATIONS = "FailedLocations";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WebBoreholeLogManager"/> class.
        /// </summary>
        public WebBoreholeLogManager()
        {
        }

        public string GetTemporaryPath(Guid location)
        {
            // Each location maps to one fixed file, "<user temp dir>/<location guid>.pdf", so a
            // later call for the same location points at the same file as an earlier one.
            return Path.Combine(ServiceLocator.UserTempDataDirectory, location.ToString()) + FILE_EXTENSION;
        }

        /// <summary>
        /// Attempts a Quicklog generation asynchronously.
        /// </summary>
        /// <param name="logOptions">The log options.</param>
        /// <returns>The result from the generation attempt.</returns>
        /// <exception cref="WebBoreholeLogException">Error generating Quicklog for Location {logOptions.Location}</exception>
        public async Task<WebQuicklogGenerationResult> GenerateQuicklogAsync(LogOptions logOptions)
        {
            QuicklogDocumentResponse result;

            // Validation failures from the API become HBValidationFailedException so their details
            // survive; every other failure is wrapped with the location id.
            try
            {
                result = await AttemptQuickLogGenerationAsync(logOptions);
            }
            catch (HttpValidationException httpEx)
            {
                var validationErrors = new ValidationErrors(httpEx);
                throw new HBValidationFailedException(httpEx.Message, validationErrors);
            }
            catch (Exception ex)
            {
                throw new WebBoreholeLogException($"Error generating Quicklog for Location {logOptions.Location}", ex);
            }

            string documentUrl = null;

            // A response can report Generated without a document id; both are needed before a
            // viewer link can be built.
            if (result.Generated && result.Document.HasValue)
            {
                documentUrl = GetDocumentUrl(result.Document.Value);
            }
            else
            {
                throw new WebBoreholeLogException($"Error generating Quicklog for Location {logOptions.Location}. Document not set in response.");
            }

            // Success is always true here, because every path without a URL has already thrown.
            return new WebQuicklogGenerationResult
            {
                Success = documentUrl != null,
                ApiResponse = result,
                DocumentURL = documentUrl
            };
        }

        /// <summary>
        /// Gets the document URL.
        /// </summary>
        /// <param name="documentId">The document identifier.</param>
        /// <returns></returns>
        public string GetDocumentUrl(Guid documentId)
        {
            // The placeholders are filled in order: portal base, API server, document id, then a
            // fresh access token. The token is fetched on every call and embedded in the link.
            return string.Format(
                VIEWER_URL_FORMAT,
                GetPortalUrl(),
                GetWebApiServer(),
                documentId,
                ServiceLocator.Manager.Token.GetToken().AccessToken);
        }

        /// <summary>
        /// Tries to generate a remote Quicklog URL.
        /// </summary>
        /// <param name="location">The location for which to make the Quicklog.</param>
        /// <param name="url">Output: The URL where the document can be viewed.</param>
        /// <param name="reportResponse">Output: The web API report response.</param>
        /// <param name="template">Optional: Specified template to use. If null, will use the default template.</param>
        /// <returns><c>True</c> if the generation and viewing succeeded, <c>false</c> otherwise.</returns>
        public bool TryGenerateQuickLog(DynamicModel location, out string url, out QuicklogDocumentResponse reportResponse, Guid? template = null)
        {
            // Blocks on the async request, so a failure here is not wrapped in a
            // WebBoreholeLogException. The template argument is not passed on.
            reportResponse = AttemptQuickLogGeneration(location);

            url = null;

            if (reportResponse.Generated && reportResponse.Document.HasValue)
            {
                Log.Debug("Viewing document remotely.");
                // Uses the same viewer format and argument order as GetDocumentUrl.
                url = string.Format(VIEWER_URL_FORMAT,
                    GetPortalUrl(),
                    GetWebApiServer(),
                    reportResponse.Document,
                    ServiceLocator.Manager.Token.GetToken().AccessToken);
            }

            return url != null;
        }

        /// <summary>
        /// Tries to download and save the Quicklog to a file.
        /// </summary>
        /// <param name="location">The location for which to make the Quicklog.</param>
        /// <param name="destination">The destination file.</param>
        /// <param name="template">Optional: Specified template to use. If null, will use the default template.</param>
        /// <returns><c>True</c> if the generation and download to the specified file succeeded, <c>false</c> otherwise.</returns>
        public bool TryGenerateQuickLog(DynamicModel location, string destination, Guid? template = null)
        {
            var reportResponse = AttemptQuickLogGeneration(location);

            // Make document
            return TryDownloadQuickLog(reportResponse, destination);
        }

        /// <summary>
        /// Tries to download the generated Quicklog to a file.
        /// </summary>
        /// <param name="reportResponse">The HoleBASE SI Web API report response.</param>
        /// <param name="destination">The destination file.</param>
        /// <returns><c>True</c> if the generation and download to the specified file succeeded, <c>false</c> otherwise.</returns>
        public bool TryDownloadQuickLog(QuicklogDocumentResponse reportResponse, string destination)
        {
            if (reportResponse.Generated && reportResponse.Document.HasValue)
            {
                bool result = false;
                // Only IOException is caught. Other failures, such as the AggregateException
                // raised by Wait(), reach the caller.
                try
                {
                    // File.OpenWrite does not truncate. Without the delete, a download shorter
                    // than the old file would leave its trailing bytes in place.
                    if (File.Exists(destination))
                    {
                        File.Delete(destination);
                    }

                    using (var fileStream = File.OpenWrite(destination))
                    {
                        var downloader = new DocumentDownloader();
                        Log.Information("Starting DownloadAsync()");
                        // Blocks until the download finishes, so the stream is not disposed while
                        // data is still being written.
                        downloader.DownloadAsync(reportResponse.Document.Value, fileStream).Wait();
                        Log.Information("Finished DownloadAsync()");
                        fileStream.Close();

                        result = true;
                    }
                }
                catch (IOException ioex)
                {
                    Log.Error("Cannot generate remote log.", ioex);

                    return false;
                }

                Log.Debug("Download {0}", result);
                return result;
            }

            return false;
        }

        /// <summary>
        /// Downloads a generated Quicklog asynchronously.
        /// </summary>
        /// <param name="documentId">The document id.</param>
        /// <param name="destination">The destination file.</param>
        /// <exception cref="WebBoreholeLogException">
        /// Unable to download Quicklog: {ex.Message}
        /// or
        /// Unable to download Quicklog. Document is not available.
        /// </exception>
        public async Task DownloadQuicklogAsync(Guid? documentId, string destination)
        {
            // A null id is reported as unavailable rather than attempting a download.
            if (documentId.HasValue)
            {
                try
                {
                    // Deleting first for the same reason as TryDownloadQuickLog: OpenWrite would
                    // keep stale bytes past the end of a shorter download.
                    if (System.IO.File.Exists(destination))
                    {
                        System.IO.File.Delete(destination);
                    }

                    using (var fileStream = System.IO.File.OpenWrite(destination))
                    {
                        var downloader = new DocumentDownloader();
                        await downloader.DownloadAsync(documentId.Value, fileStream);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a failed delete or open, is wrapped with the inner
                    // message copied into this message.
                    throw new WebBoreholeLogException($"Unable to download Quicklog: {ex.Message}", ex);
                }
            }
            else
            {
                throw new WebBoreholeLogException("Unable to download Quicklog. Document is not available.");
            }
        }

        /// <summary>
        /// Gets the paper sizes available from the Web API.
        /// </summary>
        /// <returns>The available paper sizes</returns>
        /// <exception cref="WebBoreholeLogException">Error fetching available paper sizes</exception>
        public async Task<IEnumerable<WebBasicPaperSize>> GetPaperSizesAsync()
        {
            var systemOptions = new SystemOptions();

            try
            {
                var paperSizes = await systemOptions.GetPaperSizes();

                // Select is lazy, so FromDTO runs only when the caller enumerates. Conversion
                // errors then surface outside this try and are not wrapped.
                return paperSizes.Select((paperSize) =>
                {
                    return DTOConverter.FromDTO(paperSize);
                });
            }
            catch (Exception ex)
            {
                throw new WebBoreholeLogException("Error fetching available paper sizes", ex);
            }
        }

        /// <summary>
        /// Gets the log scales available from the Web API.
        /// </summary>
        /// <returns>The available log scales</returns>
        /// <exception cref="WebBoreholeLogException">Error fetching available log scales</exception>
        public async Task<IEnumerable<LogScale>> GetLogScalesAsync()
        {
            var systemOptions = new SystemOptions();

            try
            {
                return await systemOptions.GetLogScales();
            }
            catch (Exception ex)
            {
                throw new WebBoreholeLogException("Error fetching available log scales", ex);
            }
        }

        /// <summary>
        /// Gets the available Borehole Log templates for a project.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <returns>The templates</returns>
        /// <exception cref="WebBoreholeLogException">Error fetching available templates</exception>
        public async Task<IEnumerable<WebBasicDocument>> GetProjectBoreholeLogTemplatesAsync(Guid projectId)
        {
            var templater = new Templater();

            try
            {
                var templates = await templater.GetProjectBoreholeLogTemplatesAsync(projectId);
                // Lazy projection, as with the paper sizes; conversion errors are not wrapped
                // here.
                return templates.Select((document) =>
                {
                    return DTOConverter.FromDTO(document);
                });
            }
            catch (Exception ex)
            {
                throw new WebBoreholeLogException("Error fetching available templates", ex);
            }
        }

        /// <summary>
        /// Gets the log report profiles for a project.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <returns>The log report profiles</returns>
        public async Task<IEnumerable<WebLogReportProfile>> GetReportProfilesAsync(Guid projectId)
        {
            var templater = new Templater();

            // Not wrapped in a try, so API errors reach the caller in their original type.
            var reportProfiles = await templater.GetProjectLogReportProfilesAsync(projectId);
            return reportProfiles.Select((reportProfile) =>
            {
                return DTOConverter.FromDTO(reportProfile);
            });
        }

        /// <summary>
        /// Queues the log report generation.
        /// </summary>
        /// <param name="logReportOptions">The log report options.</param>
        /// <returns></returns>
        public async Task<QueuedTaskResponse> QueueLogReportGenerationAsync(LogReportOptions logReportOptions)
        {
            var logReportGenerator = new LogReportGenerator();
            return await logReportGenerator.GenerateAsync(logReportOptions);
        }

        /// <summary>
        /// Gets the log report generation status.
        /// </summary>
        /// <param name="taskResponse">The queued task response.</param>
        /// <returns>The log report status and result</returns>
        public async Task<WebLogReportGenerationResult> GetLogReportGenerationStatus(QueuedTaskResponse taskResponse)
        {
            var logGenerator = new LogReportGenerator();

            // Each call is a single poll of the task status. The caller repeats it until the
            // status is final.
            var statusResponse = await logGenerator.GetStatusAsync(taskResponse.TaskId);

            // Status is null when the response carries no Status entry; see GetTaskStatus.
            var logReportGenerationResult = new WebLogReportGenerationResult
            {
                Status = GetTaskStatus(statusResponse),
                ApiResponse = statusResponse
            };

            var progress = 0;
            if ((logReportGenerationResult.Status != TaskStatus.Completed ||
                logReportGenerationResult.Status != TaskStatus.CompletedWithErrors ||
                logReportGenerationResult.Status != TaskStatus.Cancelled) &&
                TryGetStatusProgress(statusResponse, out progress))
            {
                // Progress is left at its default when the response carries no Progress entry.
                logReportGenerationResult.Progress = progress;
            }

            // Only a full Completed counts as success. CompletedWithErrors and a null status both
            // leave Success false.
            logReportGenerationResult.Success = logReportGenerationResult.Status == TaskStatus.Completed;

            // A cancelled task keeps the three collections null and only copies the server errors.
            if (logReportGenerationResult.Status == TaskStatus.Cancelled)
            {
                string json = JSONSerialization.SerializeObject(logReportGenerationResult);
                Log.Error($"Task for log report failed {taskResponse.TaskId} - {json}");
                logReportGenerationResult.Errors = statusResponse.Errors;
            }
            else
            {
                // Each collection is null when its key is absent or its value is not a JSON array,
                // so callers must check for null, not just for empty.
                logReportGenerationResult.UnsupportedLocationTypes = ExtractUsableCollection<LogReportUnsupportedLocationType>(statusResponse, UNSUPPORTED_LOCATION_TYPES);
                logReportGenerationResult.MissingTemplates = ExtractUsableCollection<LogReportMissingTemplate>(statusResponse, MISSING_TEMPLATES);
                logReportGenerationResult.FailedLocations = ExtractUsableCollection<Guid>(statusResponse, FAILED_LOCATIONS);
                if (logReportGenerationResult.Success)
                {
                    Guid? documentId = null;
                    string documentUrl = null;

                    if (TryGetDocumentUrl(statusResponse, out documentId, out documentUrl))
                    {
                        Log.Information("Log report document: {0} URL: {1}", documentId, documentUrl);
                        logReportGenerationResult.DocumentId = documentId;
                        logReportGenerationResult.DocumentURL = documentUrl;
                    }
                    else
                    {
                        // A Completed status without a parseable document id is reported as a
                        // failure.
                        logReportGenerationResult.Success = false;
                    }
                }
                else
                {
                    logReportGenerationResult.Errors = statusResponse.Errors;
                    string json = JSONSerialization.SerializeObject(logReportGenerationResult);
                    Log.Error($"Task for log report failed {taskResponse.TaskId} - {json}");
                }
            }

            return logReportGenerationResult;
        }

        /// <summary>
        /// Gets the the cloud portal URL
        /// </summary>
        /// <returns></returns>
        public string GetPortalUrl()
        {
            // Read on every call, so a configuration change takes effect without rebuilding the
            // manager.
            return ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_PORTAL_URL");
        }

        #region Private

        /// <summary>
        /// Attempts the quick log generation asynchronously.
        /// </summary>
        /// <param name="logOptions">The log options.</param>
        /// <returns></returns>
        private async Task<QuicklogDocumentResponse> AttemptQuickLogGenerationAsync(LogOptions logOptions)
        {
            var reportGenerator = new QuickLogGenerator();
            return await reportGenerator.GenerateAsync(logOptions);
        }

        /// <summary>
        /// Executes the web request and returns the web quick log response.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        private QuicklogDocumentResponse AttemptQuickLogGeneration(DynamicModel location)
        {
            var reportGenerator = new QuickLogGenerator();
            // Only location and project are set. Template is left unset, so the service picks its
            // default.
            var logOptions = new LogOptions
            {
                Location = location.Id,
                Project = (Guid?)location[ModelNames.PROJECT_ID_PROPERTY_NAME]
            };

            Log.Debug("LogOptions Location = {0} Project {1} Template {2}", logOptions.Location, logOptions.Project, logOptions.Template);

            // Blocks the calling thread until the request completes. Failures arrive wrapped in an
            // AggregateException.
            var reportResponse = reportGenerator.GenerateAsync(logOptions).Result;

            Log.Debug("ReportResponse Generated = {0} Document {1}", reportResponse.Generated, reportResponse.Document);

            return reportResponse;
        }

        /// <summary>
        /// Gets the the web API server URL
        /// </summary>
        private static string GetWebApiServer()
        {
            return ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_API_URL");
        }

        /// <summary>
        /// Gets the task status from the response.
        /// </summary>
        /// <param name="statusResponse">The status response.</param>
        /// <returns>The task status</returns>
        /// <exception cref="BoreholeLogException">Unrecognised task status: {status}</exception>
        private TaskStatus? GetTaskStatus(StatusResponse statusResponse)
        {
            TaskStatus? result = null;
            // A missing Status key yields null rather than an error. A present but unparseable
            // value throws.
            if (statusResponse.Details.ContainsKey(STATUS))
            {
                var status = TaskStatus.Pending;
                var rawStatus = statusResponse.Details[STATUS];
                // Enum.TryParse also accepts numeric text, so "2" maps to whichever member has
                // that value.
                if (rawStatus != null && System.Enum.TryParse<TaskStatus>(rawStatus.ToString(),
                        out status))
                {
                    result = status;
                }
                else
                {
                    throw new BoreholeLogException(BoreholeLogException.ErrorType.TaskStatusUnrecognised, $"Unrecognised task status: {rawStatus}");
                }
            }
            return result;
        }

        /// <summary>
        /// Determines whether the web API task is running.
        /// </summary>
        /// <param name="statusResponse">The status response.</param>
        private bool IsReportGenerationTaskRunning(StatusResponse statusResponse)
        {
            return statusResponse.Errors.Count() == 0 &&
                statusResponse.Details.ContainsKey(STATUS) &&
                !statusResponse.Details[STATUS].ToString().StartsWith("Complete");
        }

        /// <summary>
        /// Tries to the get status progress.
        /// </summary>
        /// <param name="statusResponse">The status response.</param>
        /// <param name="progress">The progress.</param>
        /// <returns><c>True</c> if get status progress, <c>false</c> otherwise</returns>
        private bool TryGetStatusProgress(StatusResponse statusResponse, out int progress)
        {
            // int.MinValue marks "not reported", so a genuine value of int.MinValue would read as
            // absent. Convert.ToInt32 throws on non-numeric text.
            progress = int.MinValue;
            if (statusResponse.Details.ContainsKey("Progress"))
            {
                progress = Convert.ToInt32(statusResponse.Details["Progress"]);
            }

            return progress != int.MinValue;
        }

        /// <summary>
        /// Tries to the get the document Url.
        /// </summary>
        /// <param name="statusResponse">The status response.</param>
        /// <param name="documentId">Outputs the document identifier.</param>
        /// <param name="documentUrl">Outputs the document URL.</param>
        /// <returns></returns>
        private bool TryGetDocumentUrl(StatusResponse statusResponse, out Guid? documentId, out string documentUrl)
        {
            documentId = null;
            documentUrl = null;

            if (statusResponse.Details.ContainsKey(DOCUMENT_ID))
            {
                // Document id parsing goes through the string form of the detail value, so either
                // a JSON string or a Guid object parses.
                var documentGuid = new Guid();

                if (Guid.TryParse(statusResponse.Details[DOCUMENT_ID].ToString(), out documentGuid))
                {
                    documentId = documentGuid;
                    // The URL is built through the shared manager instance, not this object, but
                    // both use the same format.
                    documentUrl = ServiceLocator.Manager.BoreholeLog.Web.GetDocumentUrl(documentGuid);
                }
                else
                {
                    Log.Error("Could not extract document Id: {0}", statusResponse.Details[DOCUMENT_ID]);
                }
            }

            // Both outputs are set together or neither is, so checking either is enough.
            return documentId != null && documentUrl != null;
        }

        /// <summary>
        /// Handles the completion of the web API task.
        /// </summary>
        /// <param name="statusResponse">The status response.</param>
        /// <param name="documentUrl">Output: the URL to where the document can be viewed.</param>
        /// <returns><c>True</c> if the web API task completes succesfully, <c>false</c> otherwise</returns>
        private bool HandleTaskCompletion(StatusResponse statusResponse, out string documentUrl)
        {
            TaskStatus status;
            documentUrl = null;

            // Requires no errors, a parseable Status of exactly Completed, and a Document entry;
            // CompletedWithErrors fails here.
            if (statusResponse.Errors.Count() == 0 &&
                statusResponse.Details.ContainsKey(STATUS) &&
                System.Enum.TryParse<TaskStatus>(statusResponse.Details[STATUS].ToString(), out status) &&
                status == TaskStatus.Completed &&
                statusResponse.Details.ContainsKey(DOCUMENT_ID))
            {
                var documentId = new Guid();

                if (Guid.TryParse(statusResponse.Details[DOCUMENT_ID].ToString(), out documentId))
                {
                    documentUrl = ServiceLocator.Manager.BoreholeLog.Web.GetDocumentUrl(documentId);
                }
                else
                {
                    Log.Error("Could not extract document Id: {0}", statusResponse.Details[DOCUMENT_ID]);
                }
            }
            else
            {
                Log.Error("Could not generate log.");
            }

            return documentUrl != null;
        }

        /// <summary>
        /// Extracts the collection from the status response.
        /// </summary>
        /// <typeparam name="T">The type of object in the collection</typeparam>
        /// <param name="statusResponse">The status response.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private static IEnumerable<T> ExtractUsableCollection<T>(StatusResponse statusResponse, string key)
        {
            IEnumerable<T> result = null;

            if (statusResponse.Details.ContainsKey(key))
            {
                var rawValue = statusResponse.Details[key];

                // Anything other than a JSON array, including a JSON null, is logged and yields
                // null.
                if (rawValue is JArray resultsAsJsonArray)
                {
                    // ToObject throws if an element cannot be converted to T, for example a
                    // non-Guid string for FailedLocations.
                    result = resultsAsJsonArray.ToObject<IEnumerable<T>>();
                }
                else
                {
                    Log.Error("rawValue is not JArray {0}", rawValue);
                }
            }

            return result;
        }

        #endregion
    }
}
