using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HolebaseSI.Model.TaskService.Results
{
    /// <summary>
    /// Represents the result of enqueuing an import task.
    /// </summary>
    public class ImportEnqueueResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportEnqueueResult"/> class.
        /// </summary>
        public ImportEnqueueResult()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether ChecksumMatchSuccess
        /// </summary>
        /// <value><c>true</c> if checksums match; otherwise, <c>false</c>.</value>
        public bool ChecksumMatchSuccess { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the file was correctly processed and queued; otherwise the file should be uploaded again.
        /// </summary>
        /// <value><c>true</c> if the file is queued success; otherwise, <c>false</c>.</value>
        public bool Queued { get; set; }
    }
}
