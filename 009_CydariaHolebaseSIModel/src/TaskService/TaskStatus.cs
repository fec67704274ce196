namespace Cydaria.HolebaseSI.Model.TaskService
{
    /// <summary>
    /// Represents the status of a flattened <see cref="Task"/> that has been persisted.
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// Preparing is 0, so an unset status reads as Preparing. Reordering the members changes
        /// the stored numeric values.
        /// </summary>
        Preparing = 0,
        Pending,
        Running,
        Waiting,
        CompletedWithErrors,
        Completed
    }
}
