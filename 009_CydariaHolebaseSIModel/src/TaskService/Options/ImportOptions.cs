using System;

namespace Cydaria.HolebaseSI.Model.TaskService.Options
{
    /// <summary>
    /// Represensts a task that imports files.
    /// </summary>
    [Serializable]
    public class ImportOptions : AbstractTaskOptions
    {
        /// <summary>
        /// Parameter-less constructor is required for WCF to link up so that each prop is set to default value on construction.
        /// </summary>
        public ImportOptions() { }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>The format.</value>
        public string Format { get; set; }

        /// <summary>
        /// Gets or sets the mapping.
        /// </summary>
        /// <value>The mapping.</value>
        public Guid Mapping { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [import documents].
        /// </summary>
        /// <value><c>true</c> if [import documents]; otherwise, <c>false</c>.</value>
        public bool ImportDocuments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [import project data].
        /// </summary>
        /// <value><c>true</c> if [import project data]; otherwise, <c>false</c>.</value>
        public bool ImportProjectData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the target is to be overwritten
        /// with empty values from the source when an id match exists.
        /// </summary>
        /// <value><c>true</c> if target is to be overwritten with empty values; otherwise, <c>false</c>.</value>
        public bool OverwriteWithEmptyValues { get; set; }

        /// <summary>
        /// Gets or sets the CSV delimiter.
        /// </summary>
        public string CsvDelimiter { get; set; }
        
        /// <summary>
        /// Gets or sets the CSV quote char.
        /// </summary>
        public string CsvQuote { get; set; }

        /// <summary>
        /// Gets or sets the external project identifier - default projects will import into the current project or into the project that matches this remote project id.  
        /// </summary>
        /// <value>
        /// The external project id.
        /// </value>
        public string ExternalProjectId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this options are just for simulating an import - i.e. we're going to stop the import after our transmission has completed and clean up after us as if nothing ever happened (but warnings / errors we forward).
        /// </summary>
        /// <value>
        ///   <c>true</c> if simulate; otherwise, <c>false</c>.
        /// </value>
        public bool Simulate { get; set; }
    }
}
