namespace Cydaria.HoleBASESI.Web.SDK.Transfer.Projects
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;

    using Cydaria.HoleBASESI.Web.Model;
    using Cydaria.HoleBASESI.Web.Model.Export;
    using Cydaria.HoleBASESI.Web.SDK;
    using Cydaria.HoleBASESI.Web.SDK.Common;
    using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
    using Cydaria.HoleBASESI.Web.SDK.OAuth;

    using Newtonsoft.Json;

    /// <summary>
    /// Performs File Transfer for Project Exports.
    /// </summary>
    public class ProjectExporter
    {
        /// <summary>
        /// The <c>Project Export</c> path is a POST method accepting export options as the request body.
        /// </summary>
        /// <remarks>
        /// See <see cref="ExportOptions"/> for export option descriptions.
        /// </remarks>
        private const string EXPORT_PATH = "api/transfer/projects/{0}/Export";

        /// <summary>
        /// The <c>Project Export</c> status path is a GET method returning the status of an export.
        /// </summary>
        private const string EXPORT_STATUS_PATH = "api/transfer/projects/{0}/Export/{1}";

        /// <summary>
        /// Exports asynchronous.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="exportOptions">The export options.</param>
        /// <returns>The <see cref="QueuedTaskResponse"/> instance for the export request.</returns>
        public async Task<QueuedTaskResponse> ExportAsync(Guid projectId, ExportOptions exportOptions)
        {
            // The project GUID is formatted in the default "D" form, for example
            // "api/transfer/projects/1b4e28ba-2fa1-11d2-883f-0016d3cca427/Export".
            var path = string.Format(EXPORT_PATH, projectId);

            // The options object is serialised to JSON as the POST body. The returned task
            // identifier is the exportId that GetStatusAsync expects.
            return await Http.GetDeserializedResponseAsync<QueuedTaskResponse>(
                CydariaSDK.WebAPIURL,
                path,
                HttpVerb.Post,
                CydariaSDK.AccessCredentials,
                JsonConvert.SerializeObject(exportOptions)
                );
        }

        /// <summary>
        /// Gets the status of the specified project export.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="exportId">The export identifier.</param>
        /// <returns>The <see cref="StatusResponse"/> instance for the export request.</returns>
        public async Task<StatusResponse> GetStatusAsync(Guid projectId, Guid exportId)
        {
            // Both GUIDs go into the path in order, project first and export second. Swapping them
            // would address a different resource.
            var path = string.Format(EXPORT_STATUS_PATH, projectId, exportId);

            return await Http.GetDeserializedResponseAsync<StatusResponse>(
                CydariaSDK.WebAPIURL,
                path,
                HttpVerb.Get,
                CydariaSDK.AccessCredentials
                );
        }
    }
}
