using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.TaskService;
using Cydaria.HolebaseSI.Model.TaskService.Options;
using Cydaria.HolebaseSI.Model.TaskService.Results;
using System;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model;


namespace Cydaria.HolebaseSI.Manager.TaskService.Processors
{
    /// <summary>
    /// Processors are created by TaskManager from the task type name, so subclasses need a public
    /// parameterless constructor.
    /// </summary>
    public abstract class AbstractTaskProcessor : ITaskProcessor
    {
        #region ITaskProcessor Members

        public abstract void Process(Task task);

        #endregion

        #region Methods

        /// <param name="task">A task to being processing.</param>
        /// <returns><see cref="true"/> if the task was successfully assigned the Running status. Otherwise, <see cref="false"/>.</returns>
        public virtual bool ChangeToRunningStatus(Task task)
        {
            task.Started = DateTime.Now;
            // The in-memory task keeps the Running status and start time even when the update
            // below returns false.
            task.Status = TaskStatus.Running;

            return ServiceLocator.Manager.Tasks.TryUpdateTask(task);
        }


        /// <param name="task">A task that has finished processing.</param>
        /// <returns><see cref="true"/> if the task was successfully assigned the Completed or Failed status. Otherwise, <see cref="false"/>.</returns>
        public virtual bool ChangeToCompletedStatus(Task task, ITaskResult result, bool successful = true)
        {
            task.Completed = DateTime.Now;
            // Failure maps to CompletedWithErrors. There is no separate failed status.
            task.Status = successful ? TaskStatus.Completed : TaskStatus.CompletedWithErrors;

            // Results are serialised onto the task first, so status and results go out in one
            // update. A null result throws TaskException here.
            ServiceLocator.Manager.Tasks.SetResults(task, result);

            return ServiceLocator.Manager.Tasks.TryUpdateTask(task);
        }


        #endregion
    }
}
