using Cydaria.HolebaseSI.Model.TaskService;

namespace Cydaria.HolebaseSI.Manager.TaskService.Processors
{
    /// <summary>
    /// The interface represent a task processor - a class that gets tasks from the task queue and actually
    /// performs the actions requested on database objects (e.g. importing a file)
    /// </summary>
    public interface ITaskProcessor
    {
        /// <summary>
        /// Process the task
        /// </summary>
        /// <param name="task">The task to process</param>
        void Process(Task task);
    }
}
