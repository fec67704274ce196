/*
 * Pairs a step's work, a function returning its result, with the step type used in progress
 * reports and failure results.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Map.Import
{
    public class ImportStep
    {
        public ImportStep(Func<ImportStepResult> execute, ImportStepType importStepType)
        {
            Execute = execute;
            ImportStepType = importStepType;
        }

        public Func<ImportStepResult> Execute { get; private set; }

        public ImportStepType ImportStepType { get; private set; }
    }
}
