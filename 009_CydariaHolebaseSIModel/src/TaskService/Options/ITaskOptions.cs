namespace Cydaria.HolebaseSI.Model.TaskService.Options
{
    /// <summary>
    /// Represents the data required in order to perform a task.
    /// </summary>
    public interface ITaskOptions
    {
        /// <summary>
        /// Identifies the kind of task these options describe.
        /// </summary>
        string Type { get; }
    }
}
