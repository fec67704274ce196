using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.TaskService.Results
{
    /// <summary>
    /// Represents the result of working on a task.
    /// </summary>
    public interface ITaskResult
    {
        /// <summary>
        /// Implementers expose a mutable list so a worker can append messages while the task runs.
        /// </summary>
        IList<String> Errors { get; }

        IList<String> Warnings { get; }
    }
}
