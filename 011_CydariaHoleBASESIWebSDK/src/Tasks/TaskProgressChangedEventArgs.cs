namespace Cydaria.HoleBASESI.Web.SDK.Tasks
{
    using System;

    using Cydaria.HoleBASESI.Web.Model;

    /// <summary>
    /// This carries one status poll result for PollTaskProgressChanged.
    /// </summary>
    public class TaskProgressChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskProgressChangedEventArgs" /> class.
        /// </summary>
        public TaskProgressChangedEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskProgressChangedEventArgs" /> class.
        /// </summary>
        /// <param name="taskId">The task identifier.</param>
        /// <param name="progress">The progress.</param>
        /// <param name="status">The status.</param>
        public TaskProgressChangedEventArgs(Guid taskId, int progress, TaskStatus status)
        {
            // The values are copied straight from the response and are not validated.
            TaskId = taskId;
            // Progress has no stated range. It is whatever integer the server reports.
            Progress = progress;
            Status = status;
        }

        /// <summary>
        /// Gets or sets the progress.
        /// </summary>
        /// <value>
        /// The progress.
        /// </value>
        public int Progress
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public TaskStatus Status
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the task identifier.
        /// </summary>
        /// <value>The task identifier.</value>
        public Guid TaskId
        {
            get;
            set;
        }
    }
}
