namespace Cydaria.HoleBASESI.Web.SDK.Tasks
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using Cydaria.HoleBASESI.Web.Model;
    using Cydaria.HoleBASESI.Web.SDK;
    using Cydaria.HoleBASESI.Web.SDK.Common;
    using Cydaria.HoleBASESI.Web.SDK.Common.Communication;
    using Cydaria.HoleBASESI.Web.SDK.Common.Logging;
    using Cydaria.HoleBASESI.Web.SDK.OAuth;
    using TaskStatus = Cydaria.HoleBASESI.Web.Model.TaskStatus;

    /// <summary>
    /// This client cancels server tasks and polls their status by task id alone, with no project in
    /// the path.
    /// </summary>
    public class TaskClient
    {
        /// <summary>
        /// The cancel task URL path.
        /// </summary>
        private const string CANCEL_PATH = "/api/task/{0}/Cancel";

        /// <summary>
        /// The status task URL path.
        /// </summary>
        private const string STATUS_PATH = "/api/task/{0}/Status";

        /// <summary>
        /// This is the fixed delay between status polls while a task is still running.
        /// </summary>
        private const int INTERVAL_MILLISECONDS = 1000;

        /// <summary>
        /// Occurs when the polling progress changes (i.e. the return value of the <c>GetStatusAsync</c> task changes)
        /// </summary>
        public event EventHandler<TaskProgressChangedEventArgs> PollTaskProgressChanged = (s, e) => { };

        /// <summary>
        /// Cancels the specified task with the task identifier.
        /// </summary>
        /// <param name="taskId">The task identifier.</param>
        public async Task CancelTaskAsync(Guid taskId)
        {
            var url = string.Format(CANCEL_PATH, taskId);

            // Cancel is sent as a GET, and the response body is discarded.
            await Http.GetStringResponseAsync(
                CydariaSDK.WebAPIURL,
                url,
                HttpVerb.Get,
                CydariaSDK.AccessCredentials
                ).ConfigureAwait(false);
        }

        /// <summary>
        /// This fetches the current status once. PollTaskAsync calls it repeatedly.
        /// </summary>
        public async Task<TaskStatusResponse> GetStatusAsync(Guid taskId)
        {
            var path = string.Format(STATUS_PATH, taskId);

            return await Http.GetDeserializedResponseAsync<TaskStatusResponse>(
                CydariaSDK.WebAPIURL,
                path,
                HttpVerb.Get,
                CydariaSDK.AccessCredentials
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// Polling function that asynchronously runs a status check on a long-running task.
        /// </summary>
        /// <param name="taskId">The task identifier to poll.</param>
        /// <returns>A <see cref="TaskStatusResponse"/> indicating the status polling process</returns>
        public async Task<TaskStatusResponse> PollTaskAsync(Guid taskId)
        {
            bool polling = true;
            TaskStatusResponse response = null;

            while (polling)
            {
                // A failed request propagates and ends polling. A null response would throw when
                // its Progress is read.
                response = await GetStatusAsync(taskId).ConfigureAwait(false);

                // The event is raised on every poll, including the final one, even when the status
                // has not changed.
                this.PollTaskProgressChanged(this, new TaskProgressChangedEventArgs(taskId, response.Progress, response.Status));
                polling = ContinuePolling(response.Status);

                if (polling)
                {
                    // There is no overall timeout, so a task that stays Queued or Running keeps
                    // the loop going indefinitely.
                    await Task.Delay(INTERVAL_MILLISECONDS);
                }
            }
            
            return response;
        }

        /// <summary>
        /// Checks whether a polling operation loop should continue depending on the progress of the operation.
        /// </summary>
        /// <param name="status">The current known task status.</param>
        /// <returns>
        ///   <c>true</c> if the task is still running; otherwise, <c>false</c> 
        /// if the task is finished or its status is unknown.
        /// </returns>
        private bool ContinuePolling(TaskStatus status)
        {
            var continuePolling = true;

            switch (status)
            {
                case TaskStatus.Preparing:
                case TaskStatus.Pending:
                case TaskStatus.Launched:
                case TaskStatus.Running:
                // Cancelling is not terminal, so polling continues until the server reports
                // Cancelled or another end state.
                case TaskStatus.Cancelling:
                    continuePolling = true;        // Indicates this task is still running 
                    break;
                case TaskStatus.Completed:
                case TaskStatus.Cancelled:
                case TaskStatus.CompletedWithErrors:
                case TaskStatus.Failed:
                case TaskStatus.TimedOut:
                    continuePolling = false;        // Indicates server has finished running this task 
                    break;
                default:
                    Log.LogInfo(string.Format("Unknown TaskStatus: {0}.", status));
                    // An unknown status stops polling instead of looping forever. The last
                    // response is returned as it stands.
                    continuePolling = false;
                    break;
            }

            return continuePolling;
        }
    }
}
