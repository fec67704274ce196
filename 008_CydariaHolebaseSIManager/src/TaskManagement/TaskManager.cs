/*
 * Wraps a task client so server-side tasks can be polled, described and cancelled. PollTaskAsync
 * subscribes to the client's progress event only for the length of one poll. Each client update
 * goes through ParseTaskStatus, which gets its text from GetStatusMessage, and is then raised
 * again as TaskPollProgressChanged. Every public call makes its own TaskClient, so the manager
 * keeps no per-task state beyond its event subscribers. Failures while polling are logged and
 * rethrown, while failures while cancelling are logged and returned as false.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.TaskManagement.Events;
using Cydaria.HoleBASESI.CoreResources.UI.Task;
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.SDK.Tasks;
using System;
using System.Threading.Tasks;
using TaskStatus = Cydaria.HoleBASESI.Web.Model.TaskStatus;

namespace Cydaria.HolebaseSI.Manager.TaskManagement
{
    public class TaskManager
    {
        /// <summary>
        /// Carrier for the values ParseTaskStatus derives from a status; only that method fills it,
        /// and the progress handler copies its fields into the outgoing event args.
        /// </summary>
        public class TaskProgressDetails
        {
            public bool IsCancellable { get; set; }
            public bool IsIndeterminate { get; set; }
            public string Message { get; set; }
            public bool Error { get; set; }
        }

        /// <summary>
        /// Fired to give updates on the status of a polling task.
        /// </summary>
        public event EventHandler<TaskProgressEventArgs> TaskPollProgressChanged;

        /// <summary>
        /// Poll a task for result while receiving update events
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns>TaskStatusResponse of the task</returns>
        public async Task<TaskStatusResponse> PollTaskAsync(Guid taskId)
        {
            // A fresh client per poll means the handler attached below receives updates only for
            // this call's task.
            var taskClient = GetTaskClient();

            TaskStatusResponse response = null;
            try
            {
                // Subscribing before the await ensures updates raised during the poll reach
                // TaskPollProgressChanged.
                taskClient.PollTaskProgressChanged += TaskClient_PollTaskProgressChanged;
                response = await taskClient.PollTaskAsync(taskId).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError($"Unable to poll task: {taskId}.", e);
                // The caller still sees the failure; logging here records which task id could not
                // be polled.
                throw e;
            }
            finally
            {
                // Detaching in finally runs on success and failure alike, so the client stops
                // forwarding updates to this manager once the poll ends.
                taskClient.PollTaskProgressChanged -= TaskClient_PollTaskProgressChanged;
            }

            return response;
        }

        private void TaskClient_PollTaskProgressChanged(object sender, TaskProgressChangedEventArgs e)
        {
            // Message and flags are derived from the status, while Progress, Status and TaskId are
            // copied straight from the client's event.
            var status = ParseTaskStatus(e.Status);

            var eventArgs = new TaskProgressEventArgs()
            {
                Progress = e.Progress,
                Message = status.Message,
                IsIndeterminate = status.IsIndeterminate,
                IsCancellable = status.IsCancellable,
                Status = e.Status,
                Error = status.Error,
                TaskId = e.TaskId
            };

            // With no subscribers the update is simply dropped.
            TaskPollProgressChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Turn a status response into a String that can be given to the user
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public string GetStatusMessage(TaskStatus status)
        {
            var message = string.Empty;
            // Each listed status maps to one resource string, e.g. TaskStatus.TimedOut gives
            // TaskResources.TaskTimedOut.
            switch (status)
            {
                case TaskStatus.Running:
                    message = TaskResources.TaskRunning;
                    break;
                case TaskStatus.Completed:
                    message = TaskResources.TaskCompleted;
                    break;
                case TaskStatus.CompletedWithErrors:
                    message = TaskResources.TaskCompletedWithErrors;
                    break;
                case TaskStatus.Launched:
                    message = TaskResources.TaskLaunched;
                    break;
                case TaskStatus.Pending:
                    message = TaskResources.TaskPending;
                    break;
                case TaskStatus.Cancelled:
                    message = TaskResources.TaskCancelled;
                    break;
                case TaskStatus.Failed:
                    message = TaskResources.TaskFailed;
                    break;
                case TaskStatus.TimedOut:
                    message = TaskResources.TaskTimedOut;
                    break;
                case TaskStatus.Preparing:
                    message = TaskResources.TaskPreparing;
                    break;
                // Reached by a value outside the listed members, such as an integer cast to
                // TaskStatus; it is logged and a generic server-response message is returned
                // rather than the empty string.
                default:
                    ServiceLocator.GlobalLogger.LogError($"Unknown TaskStatus: {status}.");
                    message = TaskResources.ServerDidNotRespondAsExpected;
                    break;
            }

            return message;
        }

        /// <summary>
        /// Attempt to cancel a task. Returns whether it is successful or not.
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public async Task<bool> TryCancelTaskAsync(Guid taskId)
        {
            ServiceLocator.GlobalLogger.LogInfo($"Attempting to cancel task {taskId}");
            // True means only that CancelTaskAsync finished without throwing; because client
            // creation is inside the try as well, any exception there also yields false.
            var success = true;
            try
            {
                await GetTaskClient().CancelTaskAsync(taskId).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                ServiceLocator.GlobalLogger.LogError("Unable to cancel task.", e);
                success = false;
            }
            return success;
        }

        private TaskClient GetTaskClient()
        {
            return new TaskClient();
        }

        /// <summary>
        /// Builds the message and the three flags for one status; the progress handler calls it for
        /// every update the client raises.
        /// </summary>
        private TaskProgressDetails ParseTaskStatus(TaskStatus status)
        {
            var details = new TaskProgressDetails()
            {
                Message = GetStatusMessage(status)
            };

            switch (status)
            {
                case TaskStatus.Pending: // Pending -> Cancelling from server so we can cancel in preparing
                    details.IsIndeterminate = true;
                    details.IsCancellable = true;
                    break;
                case TaskStatus.Preparing:
                case TaskStatus.Launched: // Launched -> if we were to cancel, then there will be nothing to handle the cancel in time
                    details.IsIndeterminate = true;
                    details.IsCancellable = false;
                    break;
                // Determinate and not cancellable; Error stays false for these, so only TimedOut,
                // Failed and unknown values set the Error flag.
                case TaskStatus.Running:
                case TaskStatus.Cancelled:
                case TaskStatus.CompletedWithErrors:
                case TaskStatus.Completed:
                    details.IsIndeterminate = false;
                    details.IsCancellable = false;
                    break;
                case TaskStatus.TimedOut:
                case TaskStatus.Failed:
                    details.IsIndeterminate = false;
                    details.IsCancellable = false;
                    details.Error = true;
                    break;
                // An unknown value is logged here and again inside GetStatusMessage, so it appears
                // twice in the log, and it is reported as an error.
                default:
                    ServiceLocator.GlobalLogger.LogError($"Unknown TaskStatus: {status}.");
                    details.IsIndeterminate = false;
                    details.IsCancellable = false;
                    details.Error = true;
                    break;
            }

            return details;
        }

    }
}
