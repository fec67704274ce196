namespace Cydaria.HolebaseSI.Model.TaskService.Options
{
    /// <summary>
    /// Carries the checksum of an uploaded import file so it can be matched against the file when
    /// the import is finalised.
    /// </summary>
    public class ImportFinalisationOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportFinalisationOptions"/> class.
        /// </summary>
        public ImportFinalisationOptions() { }
        /// <summary>
        /// File Checksum (order of execution - Import -> Simulate -> Enqueue).
        /// </summary>
        /// <value>
        /// The file checksum.
        /// </value>
        public string FileChecksum { get; set; }
    }
}
