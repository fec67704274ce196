using System;

namespace Cydaria.HolebaseSI.Model.TaskService.Results
{
    /// <summary>
    /// A container class comprising the possible results of a export task.
    /// </summary>
    [Serializable]
    public class ExportTaskResult : AbstractTaskResults
    {
        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        /// <value>The document.</value>
        public Guid Document { get; set; }
    }
}
