/*
 * Request body naming the uploaded document, the mapping and the source format, with an origin
 * label and flags for importing documents and project data.
 */
using System;

namespace Cydaria.HoleBASESI.Web.Model.Import
{
    /// <summary>
    /// Imports an uploaded document into a project through a mapping.
    /// </summary>
    public class ImportOptions
    {
        public Guid Document { get; set; }

        public Guid Mapping { get; set; }

        /// <summary>
        /// Not nullable, so a request that omits it gets AGS31, the enum's first member.
        /// </summary>
        public FileFormat Format { get; set; }

        public string Origin { get; set; }

        public bool ImportDocuments { get; set; }

        public bool ImportProjectData { get; set; }

        public string ExternalProjectId { get; set; }

        public enum FileFormat
        {
            AGS31,
            AGS4,
            CSV,
            AGS4_NZ,
            gINT,
            pLog,
            Geodasy,
            RapidCPT
        }
    }
}
