/*
 * Gathers what an import's preparation stage produced: new and to-update items per group,
 * validation, picklist, file, pLog download and unit conversion errors, per-group counts, source
 * headers, built models and file sets, the project read from a BGS source, the document entries,
 * the target dataset and a result code.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import.BGS;
using Cydaria.HolebaseSI.Model.Import.Files;
using System;
using System.Collections.Generic;
using System.Data;

namespace Cydaria.HolebaseSI.Model.Import
{
    [Serializable]
    public class ImportPreparationResult
    {
        public ImportPreparationResult()
        {
            // Result stays Undefined until a later stage sets it to success or to one of the
            // failure codes.
            Result = ImportResult.Undefined;
        }

        public Dictionary<string, HashSet<Guid>> NewItems { get; set; }

        public Dictionary<string, Dictionary<Guid, Guid>> ToUpdateItems { get; set; }

        public bool ConfigureMap { get; set; }

        /// <summary>
        /// Only the three error maps start empty; every other collection and error list stays null
        /// until assigned, so readers must check for null.
        /// </summary>
        public Dictionary<string, Dictionary<DynamicModel, ValidationErrors>> ValidationErrors { get; set; } = new Dictionary<string, Dictionary<DynamicModel, ValidationErrors>>();

        public Dictionary<string, Dictionary<string, HashSet<string>>> MissingPicklists { get; set; } = new Dictionary<string, Dictionary<string, HashSet<string>>>();

        public Dictionary<string, Dictionary<string, Dictionary<string, ValidationErrors>>> PickListValidationErrors { get; set; } = new Dictionary<string, Dictionary<string, Dictionary<string, ValidationErrors>>>();

        public ValidationErrors FileErrors { get; set; }

        public ValidationErrors PLogDownloadErrors { get; set; }

        public ValidationErrors UnitConversionErrors { get; set; }

        public Dictionary<string, int> UnaffectedCounts { get; set; }

        public Dictionary<string, int> DocumentCounts { get; set; }

        /// <summary>
        /// Counts validation errors, missing picklists, file errors and unit conversion errors, but
        /// not picklist validation errors or pLog download errors; FileErrors and
        /// UnitConversionErrors may be null, while nulling ValidationErrors or MissingPicklists
        /// makes this throw.
        /// </summary>
        public bool HasErrors => ValidationErrors.Count > 0 || MissingPicklists.Count > 0 || (FileErrors != null && FileErrors.Count > 0) || (UnitConversionErrors != null && UnitConversionErrors.Count > 0);

        public ImportResult Result { get; set; }

        public DateTime ValidationCompletionTimestamp { get; set; }

        public ImportMode Mode { get; set; }

        public Dictionary<string, HashSet<string>> SourceHeaders { get; set; }

        public Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> ModelTable { get; set; }

        public Dictionary<string, Dictionary<Guid, string>> EntityToFileSetTable { get; set; }

        public Dictionary<string, List<FileAttachment>> FilesetTable { get; set; }

        public string ExternalProjectId { get; set; }

        public string DocumentsImportLocation { get; set; }

        public SourceFormat Format { get; set; }

        public HistoricProject BGSProject { get; set; }

        /// <summary>
        /// The list of documents entries to be imported.
        /// </summary>
        public IList<DocumentEntry> DocumentsToImport { get; set; }

        /// <summary>
        /// The target dataset.
        /// </summary>
        public DataSet Target { get; set; }

        /// <summary>
        /// Besides Success and a general Error, ProjectLocked and DatabaseChangesDetected report
        /// those two named reasons separately; Undefined is the starting value.
        /// </summary>
        public enum ImportResult
        {
            Undefined,
            Success,
            ProjectLocked,
            DatabaseChangesDetected,
            Error
        }
    }
}
