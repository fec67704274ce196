using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.TaskService.Results
{
    /// <summary>
    /// Abstract containing all the common results that any task may produce.
    /// </summary>
    [Serializable]
    public abstract class AbstractTaskResults : ITaskResult
    {
        /// <summary>
        /// Both lists are created here, and their setters are private, so Errors and Warnings are
        /// never null on a constructed instance.
        /// </summary>
        public AbstractTaskResults()
        {
            Errors = new List<String>();
            Warnings = new List<String>();
        }

        /// <summary>
        /// A collection of errors.
        /// </summary>
        /// <value>The errors.</value>
        public IList<String> Errors { get; private set; }

        /// <summary>
        /// A collection of warnings.
        /// </summary>
        /// <value>The warnings.</value>
        public IList<String> Warnings { get; private set; }
    }
}
