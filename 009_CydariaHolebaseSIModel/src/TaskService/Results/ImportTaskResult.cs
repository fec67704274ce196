/*
 * Result of an import task: a required source id plus optional related ids.
 */
using System;

namespace Cydaria.HolebaseSI.Model.TaskService.Results
{
    [Serializable]
    public class ImportTaskResult : AbstractTaskResults
    {
        public ImportTaskResult()
        {
        }

        public Guid Source { get; set; }

        /// <summary>
        /// This and the following ids stay null until the task sets them.
        /// </summary>
        public Guid? PreparationResult { get; set; }

        public Guid? StartOptions { get; set; }

        public Guid? CombinedDataSet { get; set; }
    }
}
