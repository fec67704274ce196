using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.TaskService.Options
{
    /// <summary>
    /// Represents a task that comprises an export operation.
    /// </summary>
    [Serializable]
    public class ExportOptions : AbstractTaskOptions
    {
        /// <summary>
        /// Both lists start empty, so an export with no locations or groups yields empty lists
        /// rather than null, while TransmissionOptions stays null until set.
        /// </summary>
        public ExportOptions()
        {
            Locations = new List<Guid>();
            Groups = new List<Guid>();
        }

        /// <summary>
        /// The format of data requested.
        /// </summary>
        /// <value>The format.</value>
        public string Format { get; set; }

        /// <summary>
        /// Gets or sets the mapping.
        /// </summary>
        /// <value>The mapping.</value>
        public Guid Mapping { get; set; }

        /// <summary>
        /// The unique identifers of the locations in the hierarchy to export data associated with and any parents.
        /// </summary>
        /// <value>The locations.</value>
        public IList<Guid> Locations { get; set; }

        /// <summary>
        /// Gets or sets the groups.
        /// </summary>
        public IList<Guid> Groups { get; set; }

        /// <summary>
        /// Gets or sets the transmission options.
        /// </summary>
        /// <value>The transmission options.</value>
        public TransmissionOptions TransmissionOptions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include documents].
        /// </summary>
        /// <value><c>true</c> if [include documents]; otherwise, <c>false</c>.</value>
        public bool IncludeDocuments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [file per location].
        /// </summary>
        /// <value><c>true</c> if [file per location]; otherwise, <c>false</c>.</value>
        public bool FilePerLocation { get; set; }
    }
}
