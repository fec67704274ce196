namespace Cydaria.HolebaseSI.Model.TaskService.Options
{
    /// <summary>
    /// Holds the checksum of the uploaded file; per the documented order, enqueueing follows import
    /// and simulation.
    /// </summary>
    public class ImportQueueOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportQueueOptions"/> class.
        /// </summary>
        public ImportQueueOptions() { }
        /// <summary>
        /// File Checksum (order of execution - Import -> Simulate -> Enqueue).
        /// </summary>
        /// <value>
        /// The file checksum.
        /// </value>
        public string FileChecksum { get; set; }
    }
}
