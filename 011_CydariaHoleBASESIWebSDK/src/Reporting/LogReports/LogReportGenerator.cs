/*
 * Queues log reports and reads their progress. GenerateAsync posts the options as JSON and returns
 * the queued task's id and its recommended polling interval in milliseconds. That task id is what
 * GetStatusAsync takes to read the task's status details and errors.
 */
using System;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.Reporting;
using Cydaria.HoleBASESI.Web.SDK.Common;
using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
using Cydaria.HoleBASESI.Web.SDK.Common.JSON;

namespace Cydaria.HoleBASESI.Web.SDK.Reporting.LogReports
{
    /// <summary>
    /// Queues log reports on the web service and reads their status by task id. A finished
    /// report's status details name its document.
    /// </summary>
    public class LogReportGenerator
    {
        private const string LOG_REPORTS_PATH = "/api/reporting/LogReports";
        private const string LOG_REPORT_STATUS_PATH = "/api/reporting/LogReports/{0}";

        public async Task<QueuedTaskResponse> GenerateAsync(LogReportOptions options)
        {
            return await Http.GetDeserializedResponseAsync<QueuedTaskResponse>(CydariaSDK.WebAPIURL, LOG_REPORTS_PATH, HttpVerb.Post,
                CydariaSDK.AccessCredentials, JSONSerialization.SerializeObject(options)).ConfigureAwait(false);
        }

        /// <summary>
        /// The task id fills the {0} placeholder in the status path; the call is a GET with no
        /// body.
        /// </summary>
        public async Task<StatusResponse> GetStatusAsync(Guid taskId)
        {
            return await Http.GetDeserializedResponseAsync<StatusResponse>(CydariaSDK.WebAPIURL, string.Format(LOG_REPORT_STATUS_PATH, taskId),
                HttpVerb.Get, CydariaSDK.AccessCredentials).ConfigureAwait(false);
        }
    }
}
