using System;
using Cydaria.HoleBASESI.Web.Model.Validation;

namespace Cydaria.HoleBASESI.Web.Model
{
    /// <summary>
    /// Returned when the server queues a task: the id to poll it by, how often to poll, and the
    /// validation messages raised when the request was accepted.
    /// </summary>
    public class QueuedTaskResponse
    {
        public QueuedTaskResponse()
        {
            ValidationResponse = new ValidationResponse();
        }

        public Guid TaskId { get; set; }

        /// <summary>
        /// In milliseconds.
        /// </summary>
        public int RecommendedPollingInterval { get; set; }

        public ValidationResponse ValidationResponse { get; set; }
    }
}
