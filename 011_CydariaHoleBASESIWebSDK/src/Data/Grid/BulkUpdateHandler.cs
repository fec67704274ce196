using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using Cydaria.HoleBASESI.Web.SDK.Common.JSON;
using System;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.Requests.Grid;
using Newtonsoft.Json;

namespace Cydaria.HoleBASESI.Web.SDK.Data.Grid
{
    /// <summary>
    /// Starts bulk updates of a project grid and reads their status.
    /// </summary>
    public class BulkUpdateHandler
    {
        private const string BULKUPDATE_REQUEST_PATH = "api/data/projects/{0}/bulkupdate";
        private const string BULKUPDATE_STATUS_PATH = "api/data/projects/{0}/bulkupdate/{1}";
        
        /// <summary>
        /// Bulk updates all Boreholes/Sections etc in a specified grid (all data and/or related entity data such as Assay). The update occurs asynchronously, with a status handle returned;
        /// progress is shown in the PCM within the Project on the 'Bulk Operations' page.
        /// </summary>
        /// <param name="projectId">Id of project containing the grid to be updated</param>
        /// <param name="bulkUpdateOptions">Bulk Update options</param>
        /// <returns>The status response which can be passed to GetStatusAsync to check the completion of the bulk update</returns>
        public async Task<QueuedTaskResponse> BulkUpdateAsync(Guid projectId, GridBulkUpdateOptions bulkUpdateOptions)
        {
            // Returns once the server has queued the update, not when it completes. Pass the
            // returned handle to GetStatusAsync to follow progress.
            return await Http.GetDeserializedResponseAsync<QueuedTaskResponse>(CydariaSDK.WebAPIURL,
                 string.Format(BULKUPDATE_REQUEST_PATH, projectId),
                 HttpVerb.Post,
                 CydariaSDK.AccessCredentials,
                JsonConvert.SerializeObject(bulkUpdateOptions));
        }

        /// <summary>
        /// Gets the status of a running bulk update.
        /// </summary>
        /// <param name="projectId">Id of project containing the grid being updated</param>
        /// <param name="bulkUpdateId">The status handle of the bulk update</param>
        /// <returns>The bulk update status response</returns>
        public async Task<StatusResponse> GetStatusAsync(Guid projectId, Guid bulkUpdateId)
        {

            // Each call makes a single status request; nothing here waits or polls until
            // completion.
            return await Http.GetDeserializedResponseAsync<StatusResponse>(CydariaSDK.WebAPIURL,
                    string.Format(BULKUPDATE_STATUS_PATH, projectId, bulkUpdateId),
                    HttpVerb.Get,
                    CydariaSDK.AccessCredentials);
        }
    }
}
