/*
 * Request body for a project export: format, mapping, location and group selections, transmission
 * details, an optional search, and flags for documents and one file per location.
 */
using System;
using System.Collections.Generic;
using Cydaria.HoleBASESI.Web.Model.Query.Searching;

namespace Cydaria.HoleBASESI.Web.Model.Export
{
    /// <summary>
    /// What a project export writes. Empty Locations and Groups lists mean everything.
    /// </summary>
    public class ExportOptions
    {
        /// <summary>
        /// Both lists start non-null so ids can be added in place; TransmissionOptions and
        /// SearchDefinition are not created here and stay null until set.
        /// </summary>
        public ExportOptions()
        {
            Locations = new List<Guid>();
            Groups = new List<Guid>();
        }

        /// <summary>
        /// Nullable, so a request may leave the format out.
        /// </summary>
        public FileFormat? Format { get; set; }

        public Guid Mapping { get; set; }

        public IList<Guid> Locations { get; set; }

        public IList<Guid> Groups { get; set; }

        public TransmissionOptions TransmissionOptions { get; set; }

        public SearchDefinition SearchDefinition { get; set; }

        public bool IncludeDocuments { get; set; }

        public bool FilePerLocation { get; set; }

        public enum FileFormat
        {
            Ags31File,
            Ags4File,
            BGSFile,
            BraviaZipFile
        }
    }
}
