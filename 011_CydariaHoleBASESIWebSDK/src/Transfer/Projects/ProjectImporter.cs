namespace Cydaria.HoleBASESI.Web.SDK.Transfer.Projects
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using Cydaria.HoleBASESI.Web.Model;
    using Cydaria.HoleBASESI.Web.Model.Import;
    using Cydaria.HoleBASESI.Web.SDK;
    using Cydaria.HoleBASESI.Web.SDK.Common;
    using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
    using Cydaria.HoleBASESI.Web.SDK.OAuth;
    using Newtonsoft.Json;

    /// <summary>
    /// The ProjectImporter class provides a method to transfer the Post Request Body to the Web API, specifically containing metadata definitions for Project Entities (including preview: Project Records and related Documents) or actual records in either CSV or XML format.
    /// </summary>
    /// <example>
    /// <para>This is an example of how to import Project records to the Web API.</para>
    /// <code source="Examples\ExampleProjectImport.cs"/>
    /// <para>This is an example of how to preview the Project records and related Documents to be imported to the Web API </para>
    /// <code source="Examples\ExampleProjectImport2.cs"/>
    /// <para>This is an example of just enqueuing records to be imported on the server.</para>
    /// <code source="Examples\ExampleProjectEnqueueImport.cs"/>
    /// </example>
    public class ProjectImporter
    {
        /// <summary>
        /// The import path: performs asynchronous Project Import via POST Method. 
        /// Import is a long-running process and returns an <see cref="QueuedTaskResponse"/> containing a task identifier (for status checking).
        /// </summary>
        private const string IMPORT_PATH = "/api/transfer/projects/{0}/Import";

        /// <summary>
        /// The import enqueue path: performs asynchronous Project Import via POST Method. 
        /// Import is a long-running process and returns an <see cref="QueuedTaskResponse" />.containing a task identifier (for status checking).
        /// The task has no defined expiry.
        /// </summary>
        private const string IMPORT_ENQUEUE_PATH = "/api/transfer/projects/{0}/Import/Enqueue";

        /// <summary>
        /// The validated import enqueue path: performs asynchronous Project Import via POST Method. 
        /// Import is a long-running process and returns an <see cref="QueuedTaskResponse"/> containing a task identifier (for status checking).
        /// The task has no defined expiry.
        /// </summary>
        private const string IMPORT_VALIDATED_ENQUEUE_PATH = "api/transfer/projects/{0}/Import/ValidatedEnqueue";

        /// <summary>
        /// The pre-validated import path: performs an asynchronous Project Import 
        /// of a previously performed Import Preview via POST method.
        /// Import is a long-running process and returns an <see cref="QueuedTaskResponse" /> containing a task identifier 
        /// (for status checking).
        /// </summary>
        private const string IMPORT_PREVALIDATED_PATH = "/api/transfer/projects/{0}/Import/{1}";

        /// <summary>
        /// The status check path: retrieves a status report for the import pointed to by the GUID.
        /// A 3xx response code indicates the request is still being processed (and a header containing the
        /// number of seconds to wait for the next status check). A 400 response code indicates a failed
        /// task.
        /// </summary>
        private const string IMPORT_STATUS_PATH = "/api/transfer/projects/{0}/Import/{1}/Report";

        /// <summary>
        /// The import start path: starts an enqueued import via POST method.
        /// </summary>
        private const string IMPORT_START_OPTION_PATH = " /api/transfer/projects/{0}/Import/{1}/Start";

        /// <summary>
        /// Unlike most paths here, this one has no leading slash. How it joins WebAPIURL therefore
        /// depends on how Http combines host and path.
        /// </summary>
        private const string IMPORT_PLOG = "api/transfer/projects/{0}/Import/PLog";

        private const string IMPORT_PLOG_REPORT = "api/transfer/projects/{0}/Import/PLog/{1}/Report";

        /// <summary>
        /// These are public mutable fields, not constants, and nothing shown assigns them to
        /// CsvDelimiter or CsvQuote. Those properties stay null unless the caller sets them.
        /// </summary>
        public string DEFAULT_CSV_DELIMITER = ",";
        public string DEFAULT_CSV_QUOTE = "\"";

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether <see cref="ProjectImporter" /> should import preview documents.
        /// </summary>
        /// <value><c>true</c> if [import documents]; otherwise, <c>false</c>.</value>
        public bool ImportDocuments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether <see cref="ProjectImporter" /> should import preview data.
        /// </summary>
        /// <value><c>true</c> if [import project data]; otherwise, <c>false</c>.</value>
        public bool ImportProjectData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [overwrite with blanks] during the update process.
        /// </summary>
        /// <value><c>true</c> if [overwrite with blanks]; otherwise, <c>false</c>.</value>
        public bool OverwriteWithBlanks { get; set; }

        /// <summary>
        /// Gets or sets the CSV delimiter.
        /// </summary>
        /// <value>The CSV delimiter.</value>
        public string CsvDelimiter { get; set; }

        /// <summary>
        /// Gets or sets the CSV quote.
        /// </summary>
        /// <value>The CSV quote.</value>
        public string CsvQuote { get; set; }
        #endregion Public Properties

        /// <summary>
        /// Start Import of other Entities.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="importOptions">The import options.</param>
        /// <returns>QueuedTaskResponse.</returns>
        public async Task<QueuedTaskResponse> ImportAsync(Guid projectId, ImportOptions importOptions)
        {
            // This routes through the generic helper with ImportType.Import, so the options are
            // serialised as JSON and posted to IMPORT_PATH.
            return await ImportAsync<QueuedTaskResponse>(projectId, importOptions, ImportType.Import);
        }

        /// <summary>
        /// Asynchronously imports a previously validated import entry into the
        /// specified project.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="importEntryId">The identifier of the entry import task or preview to perform.</param>
        /// <returns>The <see cref="QueuedTaskResponse"/> instance for use by the status check path</returns>
        public async Task<QueuedTaskResponse> PrevalidatedImportAsync(Guid projectId, Guid importEntryId)
        {
            // Only the PrevalidatedImport type needs importEntryId. Passing it here means the null
            // check in GetPath cannot fire for this call.
            string path = GetPath(projectId, ImportType.PrevalidatedImport, importEntryId);

            // No body is sent. The server uses the earlier preview identified in the path rather
            // than fresh options.
            return await Http.GetDeserializedResponseAsync<QueuedTaskResponse>(
                CydariaSDK.WebAPIURL,
                path,
                HttpVerb.Post,
                CydariaSDK.AccessCredentials
                );
        }

        /// <summary>
        /// Asynchronously enqueues an import of Data to the specified project.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="importOptions">The import options.</param>
        /// <returns>A <see cref="QueuedImportResponse"/> for the enqueued import.</returns>
        public async Task<QueuedImportResponse> EnqueueImportAsync(Guid projectId, ImportOptions importOptions)
        {
            // This deserialises into QueuedImportResponse rather than QueuedTaskResponse. The
            // enqueued import is started later through StartImportAsync.
            return await ImportAsync<QueuedImportResponse>(projectId, importOptions, ImportType.Enqueue);
        }

        /// <summary>
        /// Asynchronously enqueues a validated import of Data to the
        /// specified project.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="importOptions">The import options.</param>
        /// <returns>The <see cref="QueuedTaskResponse"/> instance for use by the status check path</returns>
        public async Task<QueuedTaskResponse> ValidatedEnqueueImportAsync(Guid projectId, ImportOptions importOptions)
        {
            // This shares the Import flow but targets the ValidatedEnqueue path and returns a
            // QueuedTaskResponse.
            return await ImportAsync<QueuedTaskResponse>(projectId, importOptions, ImportType.ValidatedEnqueue);
        }

        /// <summary>
        /// Gets Import status.
        /// </summary>
        /// <param name="project">Project the Import is applied to.</param>
        /// <param name="importTaskId">The Import TaskId to check.</param>
        /// <returns>ImportStatus Response.</returns>
        public async Task<ImportStatusResponse> GetStatusAsync(Guid project, Guid importTaskId)
        {
            // The report path puts the project first and the task id second. It differs from the
            // PLog report path, so the two status methods are not interchangeable.
            var path = string.Format(IMPORT_STATUS_PATH, project, importTaskId);

            return await GetAsync<ImportStatusResponse>(path);
        }

        /// <summary>
        /// Asynchronous start an enqueued import.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="importId">The import identifier.</param>
        /// <param name="options">The options.</param>
        /// <returns>The <see cref="QueuedTaskResponse"/> instance for the started import.</returns>
        public async Task<QueuedTaskResponse> StartImportAsync(Guid projectId, Guid importId, ImportStartOptions options)
        {
            // The format string begins with a space, so the formatted path does too. Any change to
            // how Http joins host and path must keep that in mind.
            var path = string.Format(IMPORT_START_OPTION_PATH, projectId, importId);

            // The start options are serialised to JSON as the POST body, as with the other POST
            // calls.
            return await Http.GetDeserializedResponseAsync<QueuedTaskResponse>(
                CydariaSDK.WebAPIURL,
                path,
                HttpVerb.Post,
                CydariaSDK.AccessCredentials,
                JsonConvert.SerializeObject(options)
                );
        }

        /// <summary>
        /// Import PLog as a asynchronous operation.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="importOptions">The import options.</param>
        /// <returns>The <see cref="QueuedTaskResponse"/> instance for the PLog import.</returns>
        public async Task<QueuedTaskResponse> ImportPLogAsync(Guid projectId, PLogImportOptions importOptions)
        {
            // PLogImportOptions is passed as object, so whatever Json.NET serialises from it
            // becomes the body.
            return await ImportAsync<QueuedTaskResponse>(projectId, importOptions, ImportType.PLog);
        }

        /// <summary>
        /// Asynchronously requests the server to provide the status of an import.
        /// </summary>
        /// <param name="project">Project the PLog Import is applied to.</param>
        /// <param name="taskId">The PLog import TaskId to check.</param>
        /// <returns>A <see cref="PLogImportStatusResponse"/> indicating the status of the import process.</returns>
        public async Task<PLogImportStatusResponse> GetPLogStatusAsync(Guid project, Guid taskId)
        {
            // This uses the PLog report path, not IMPORT_STATUS_PATH, so a PLog task id should be
            // checked only here.
            var path = string.Format(IMPORT_PLOG_REPORT, project, taskId);

            return await GetAsync<PLogImportStatusResponse>(path);
        }

        /// <summary>
        /// Posts the import options to the path for the specified import type.
        /// </summary>
        /// <typeparam name="T">The (programme supplied) result expected.</typeparam>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="importOptions">The import options.</param>
        /// <param name="importType">Type of the import.</param>
        /// <returns>
        /// The deserialized response of the import request.
        /// </returns>
        private async Task<T> ImportAsync<T>(Guid projectId, object importOptions, ImportType importType)
            where T : new()
        {
            // A null options object serialises to the JSON literal "null" and is still posted.
            string jsonOptions = JsonConvert.SerializeObject(importOptions);

            // GetPath is called without an entry id. Passing PrevalidatedImport through this
            // helper would therefore always throw ArgumentNullException.
            string path = GetPath(projectId, importType);

            // Any transport or deserialisation failure propagates to the caller, because nothing
            // is caught here.
            return await PostAsync<T>(path, jsonOptions);
        }

        #region Http

        /// <summary>
        /// Posts to a generated path.
        /// </summary>
        /// <typeparam name="T">The (programme supplied) result expected.</typeparam>
        /// <param name="url">The url.</param>
        /// <param name="postData">The post data.</param>
        /// <returns>The POST response.</returns>
        private async Task<T> PostAsync<T>(string url, string postData)
        {
            // Unlike GetAsync, this method has no new() constraint, although its caller
            // ImportAsync does.
            return await Http.GetDeserializedResponseAsync<T>(
                CydariaSDK.WebAPIURL,
                url,
                HttpVerb.Post,
                CydariaSDK.AccessCredentials,
                postData
                );
        }

        /// <summary>
        /// Send a get response on a predefined URL.
        /// </summary>
        /// <typeparam name="T">The (programme supplied) result expected.</typeparam>
        /// <param name="url">The URL.</param>
        /// <returns>The GET response.</returns>
        private async Task<T> GetAsync<T>(string url)
            where T : new()
        {
            return await Http.GetDeserializedResponseAsync<T>(
                CydariaSDK.WebAPIURL,
                url,
                HttpVerb.Get,
                CydariaSDK.AccessCredentials
                );
        }

        /// <summary>
        /// The types of imports that the procedural importer supports.
        /// </summary>
        private enum ImportType
        {
            /// <summary>
            /// Perform an enqueued import.
            /// </summary>
            Enqueue,

            /// <summary>
            /// Enqueue Validated import.
            /// </summary>
            ValidatedEnqueue,

            /// <summary>
            /// Perform an import from a pre-validated import entry.
            /// </summary>
            PrevalidatedImport,

            /// <summary>
            /// Perform an import from a stream.
            /// </summary>
            Import,

            /// <summary>
            /// Perform a PLog import.
            /// </summary>
            PLog,
        }

        /// <summary>
        /// Generates the HTTP endpoint path for the specified import type.
        /// </summary>
        /// <param name="project">The project to use in the path.</param>
        /// <param name="importType">Type of the import.</param>
        /// <param name="importEntryId">An optional ID to generate a pre-validated import entry path.</param>
        /// <returns>A path string.</returns>
        /// <exception cref="ArgumentNullException">Prevalidated import without an import entry identifier.</exception>
        /// <exception cref="ArgumentException">importType - An unknown import type.</exception>
        private static string GetPath(Guid project, ImportType importType, Guid? importEntryId = null)
        {
            // Every branch below either assigns the path or throws, so the empty initial value is
            // never returned.
            var path = string.Empty;

            switch (importType)
            {
                case ImportType.Enqueue:
                    path = string.Format(IMPORT_ENQUEUE_PATH, project);
                    break;

                case ImportType.ValidatedEnqueue:
                    path = string.Format(IMPORT_VALIDATED_ENQUEUE_PATH, project);
                    break;

                case ImportType.Import:
                    path = string.Format(IMPORT_PATH, project);
                    break;

                case ImportType.PrevalidatedImport:
                    // The parameter defaults to null, so a caller that omits it reaches this
                    // check.
                    if (importEntryId == null)
                    {
                        // The single argument is used as the parameter name by this constructor,
                        // so the text shows up as ParamName rather than as the message.
                        throw new ArgumentNullException("Prevalidated import: ImportEntryId is null.");
                    }

                    path = string.Format(IMPORT_PREVALIDATED_PATH, project, importEntryId.Value);
                    break;

                case ImportType.PLog:
                    path = string.Format(IMPORT_PLOG, project);
                    break;

                default:
                    // This catches values cast to ImportType that are outside the declared
                    // members.
                    throw new ArgumentException(string.Format("Unknown ImportType: {0}", importType));
            }

            return path;
        }
        #endregion Http
    }
}
