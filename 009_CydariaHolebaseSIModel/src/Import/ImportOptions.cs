/*
 * Settings steering one import: project processing, overwrite rules, skipping validation, map
 * configuration, mode, locations to keep, an external project id and filter, the files path,
 * snapshot, coordinate field and document options.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Import
{
    public class ImportOptions
    {
        public bool ProcessProject { get; set; }

        public bool AllowProjectIdOverwrite { get; set; }

        public bool OverwriteWithBlanks { get; set; }

        public bool SkipValidation { get; set; }

        public bool ConfigureMap { get; set; }

        public ImportMode ImportMode { get; set; }

        /// <summary>
        /// No property here has a default, so LocationsToKeep, ProjectIdFilter and the nullable
        /// coordinate field stay null until a caller sets them.
        /// </summary>
        public IEnumerable<string> LocationsToKeep { get; set; }

        public string ExternalProjectId { get; set; }

        public HashSet<string> ProjectIdFilter { get; set; }

        public string FilesPath { get; set; }

        public bool Snapshot { get; set; }

        public ImportCoordinateField? ImportCoordinateField { get; set; }

        public bool PLogDownloadDocuments { get; set; }

        /// <summary>
        /// Indicates if placed document files should be imported (CSV sources only).
        /// </summary>
        public bool ImportDocuments { get; set; }
    }
}
