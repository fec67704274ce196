/*
 * Serializable container for the output of preparing an import: location entries, validation
 * results, missing picklists, model validation errors and group statistics. Every sequence starts
 * empty, so consumers can enumerate any property without a null check unless a setter assigns
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HolebaseSI.Model.TaskService.Results
{
    [Serializable]
    public class ImportPreparationWrapper
    {
        public ImportPreparationWrapper()
        {
            // Enumerable.Empty yields a read-only empty sequence, so to add items assign a new
            // collection rather than casting and mutating.
            Locations = Enumerable.Empty<BasicLocationEntry>();
            ValidationResults = Enumerable.Empty<ValidationResultEntry>();
            MissingPicklists = Enumerable.Empty<MissingPicklist>();
            ModelValidationErrors = Enumerable.Empty<ModelValidationError>();
            GroupStatistics = Enumerable.Empty<GroupStatistics>();
        }

        public IEnumerable<BasicLocationEntry> Locations { get; set; }

        public IEnumerable<ValidationResultEntry> ValidationResults { get; set; }

        public IEnumerable<MissingPicklist> MissingPicklists { get; set; }

        public IEnumerable<ModelValidationError> ModelValidationErrors { get; set; }

        public IEnumerable<GroupStatistics> GroupStatistics { get; set; }
    }
}
