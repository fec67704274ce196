using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Common.Searching;

namespace Cydaria.HolebaseSI.Model.Export
{
    [Serializable]
    public class ExportOptions
    {
        /// <summary>
        /// Both lists start empty, which means export everything, so callers need not assign them.
        /// </summary>
        public ExportOptions()
        {
            Locations = new List<Guid>();
            Groups = new List<Guid>();
        }

        /// <summary>
        /// The export file format to be used.
        /// </summary>
        public FileFormat? Format { get; set; }

        /// <summary>
        /// The mapping To be used for this export
        /// </summary>
        public Guid Mapping { get; set; }

        /// <summary>
        /// A list of location IDs to be exported. An empty list will indicate that all items should be exported.
        /// </summary>
        public IList<Guid> Locations { get; set; }

        /// <summary>
        /// A list of group IDs to be exported. An empty list will indicate that all items should be exported.
        /// </summary>
        public IList<Guid> Groups { get; set; }

        /// <summary>
        /// The export transmission optinos.
        /// </summary>
        public TransmissionOptions TransmissionOptions { get; set; }

        /// <summary>
        /// The search definition.
        /// </summary>
        public SearchDefinition SearchDefinition { get; set; }

        /// <summary>
        /// Indicates if documents should be exported.
        /// </summary>
        public bool IncludeDocuments { get; set; }

        /// <summary>
        /// Indicates whether the export should be split into one file per location or all locations in one file.
        /// </summary> 
        public bool FilePerLocation { get; set; }

        /// <summary>
        /// Member order fixes the underlying values, so reordering would change any serialized or
        /// stored values.
        /// </summary>
        public enum FileFormat
        {
            AGS31,
            AGS4,
            CSV,
            AGS4_NZ
        }
    }
}
