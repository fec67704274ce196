using System;

namespace Cydaria.HolebaseSI.Model.TaskService.Options
{
    /// <summary>
    /// Abstract containing all the common options that any task may require.
    /// </summary>
    [Serializable]
    public abstract class AbstractTaskOptions : ITaskOptions
    {
        /// <summary>
        /// This suffix is stripped from the concrete class name to form the task type name.
        /// </summary>
        private const string OPTIONS_SUFFIX = "Options";

        public AbstractTaskOptions()
        {
        }

        public virtual string Type
        {
            // Replace removes every occurrence, not just a trailing one. For example,
            // ExportOptions gives Export and ImportOptions gives Import, so renaming a subclass
            // changes its task type.
            get { return GetType().Name.Replace(OPTIONS_SUFFIX, String.Empty); }
        }
    }
}
