/*
 * Manages the task queue kept through the persistence service. Tasks are built in memory, saved by
 * QueueTask, taken oldest pending first, and run by a processor found by reflection from the
 * task's type name. Options and results travel inside the task as BinaryFormatter byte arrays:
 * SetOptions and SetResults write them, and TryGetOptions and TryGetResults read them back.
 * Processors call TryUpdateTask to persist status changes, and the remaining queries count or load
 * rows by status or id.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.TaskService.Processors;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.TaskService;
using Cydaria.HolebaseSI.Model.TaskService.Options;
using Cydaria.HolebaseSI.Model.TaskService.Results;
using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.TaskService
{
    public class TaskManager
    {
        #region | Declarations |


        /// <summary>
        /// The task's Type is inserted here, so a task of type Export resolves to a class named
        /// ExportTaskProcessor.
        /// </summary>
        private const string TASK_PROCESSOR_FORMAT = "{0}TaskProcessor";


        #endregion

        #region | Construction |


        public TaskManager()
        {
        }


        #endregion

        #region | Methods |


        /// <summary>
        /// Without a start time every task is returned; otherwise only tasks created at or after
        /// that time.
        /// </summary>
        public IList<Task> GetTasks(DateTime? fromCreationTime = null)
        {
            DetachedCriteria tasks = DetachedCriteria.For<Task>();

            if (fromCreationTime.HasValue)
            {
                tasks = tasks.Add(Restrictions.Ge("Created", fromCreationTime.Value));
            }

            return ServiceLocator.Persistance.List<Task>(tasks);
        }


        /// <summary>
        /// Returns the oldest Pending task by creation time, or null when none is pending.
        /// </summary>
        public Task GetNextPendingTask()
        {
            DetachedCriteria tasks = DetachedCriteria.For<Task>()
                .Add(Restrictions.Eq("Status", TaskStatus.Pending))
                .AddOrder(Order.Asc("Created"))
                .SetMaxResults(1);

            return ServiceLocator.Persistance.List<Task>(tasks).FirstOrDefault();
        }


        public void SetStatus(Task task, TaskStatus status)
        {
            task.Status = status;
            ServiceLocator.Persistance.Update(task);
        }


        /// <summary>
        /// Counts rows with Running status, so any running task, in any project, makes this true.
        /// </summary>
        public bool IsTaskRunning()
        {
            DetachedCriteria criteria = DetachedCriteria.For<Task>()
                .Add(Restrictions.Eq("Status", TaskStatus.Running))
                .SetProjection(Projections.RowCount());

            return ServiceLocator.Persistance.Load<int>(criteria) > 0;
        }


        private DetachedCriteria GetTaskCriteria(Guid taskId)
        {
            DetachedCriteria criteria = DetachedCriteria.For<Task>();
            criteria.Add(Restrictions.IdEq(taskId));

            return criteria;
        }


        /// <summary>
        /// True when a task row with this id exists, checked by a row count instead of loading the
        /// entity.
        /// </summary>
        public bool IsTaskAvailable(Guid taskId)
        {
            DetachedCriteria criteria = GetTaskCriteria(taskId);
            criteria.SetProjection(Projections.RowCount());

            return ServiceLocator.Persistance.Load<int>(criteria) > 0;
        }


        public Task GetTask(Guid taskId)
        {
            DetachedCriteria criteria = GetTaskCriteria(taskId);
            return ServiceLocator.Persistance.Load<Task>(criteria);
        }


        /// <summary>
        /// When no processor class matches the task type, nothing is done with the task.
        /// </summary>
        public void ProcessTask(Task task)
        {
            var processor = LocateTaskProcessor(task);
            if (processor != null)
            {
                processor.Process(task);
            }
        }


        /// <summary>
        /// Scans every type in this assembly for one that implements ITaskProcessor and whose
        /// simple name matches the formatted name; if several match, the last one found is created.
        /// Activator.CreateInstance needs that class to have a public parameterless constructor.
        /// </summary>
        private ITaskProcessor LocateTaskProcessor(Task task)
        {
            Type type = typeof(ITaskProcessor);

            ITaskProcessor result = null;

            string typeName = string.Format(TASK_PROCESSOR_FORMAT, task.Type);

            foreach (Type t in this.GetType().Assembly.GetTypes())
            {
                if (type.IsAssignableFrom(t) && t.Name.Equals(typeName))
                {
                    result = (ITaskProcessor)Activator.CreateInstance(t);
                }
            }
            return result;
        }


        public void ResetQueue()
        {
            // Deletes every task row, whatever its status, through direct SQL instead of the
            // persistence layer.
            ServiceLocator.DirectSQLManager.ExecuteNonQuery("delete from SYS_Task");
        }


        /// <summary>
        /// Throws for a null task. A task with no option bytes, or with bytes that do not
        /// deserialise to ITaskOptions, is logged and yields false with null options.
        /// </summary>
        public bool TryGetOptions(Task task, out ITaskOptions taskOptions)
        {
            if (task == null)
            {
                throw new TaskException(TaskException.ExceptionType.ArgumentNull, "Task");
            }

            taskOptions = null;

            if (task == null || task.Options == null || task.Options.Length == 0)
            {
                Log.Error("No Options value exists for this task instance {0}", task == null ? Guid.Empty : task.Id);
            }
            else
            {
                if (!TryDeserialise(task.Options, out taskOptions))
                {
                    Log.Error("Could not deserialise options.");
                }
            }
            return taskOptions != null;
        }


        /// <summary>
        /// Deserialises a byte array to a specific type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="serialisedData">Byte array.</param>
        /// <param name="value">Instanc value.</param>
        /// <returns><see cref="True"/> if the instance value could be converted to the specified type.</returns>
        public bool TryDeserialise<T>(byte[] serialisedData, out T value)
        {
            // Succeeds only when the bytes deserialise to an instance of T; an object of another
            // type leaves value at its default. Only IOException is caught, so other
            // deserialisation errors reach the caller.
            value = default(T);

            try
            {
                var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                using (var ms = new System.IO.MemoryStream(serialisedData))
                {
                    var result = bf.Deserialize(ms);
                    if (result is T)
                    {
                        value = (T)result;                        
                    }
                }
            }
            catch (System.IO.IOException ioEx)
            {
                Log.Error("Could not deserialise byte array.", ioEx);
            }

            return value != null;
        }


        /// <summary>
        /// Missing or empty result bytes give false without trying to deserialise.
        /// </summary>
        public bool TryGetResults(Task task, out ITaskResult result)
        {
            if (task.Results == null || task.Results.Length == 0)
            {
                result = null;
                return false;
            }

            return TryDeserialise(task.Results, out result);
        }

            
        /// <summary>
        /// True only when the task row still exists, its results deserialise, and either generic
        /// results are accepted or the result is not a GenericTaskResult.
        /// </summary>
        public bool IsResultAvailable(Task task, bool acceptGenericResult = false)
        {
            bool available = false;

            if (IsTaskAvailable(task.Id))
            {
                ITaskResult result = null;
                if (TryGetResults(task, out result))
                {
                    available = acceptGenericResult || !(result is GenericTaskResult);
                }
            }

            return available;
        }


        /// <summary>
        /// Builds the task in memory only; QueueTask must be called to save it. Passing options
        /// also sets the task type, which later selects the processor.
        /// </summary>
        public Task CreateTask(Guid projectId, ITaskOptions options = null, TaskStatus initialStatus = TaskStatus.Pending)
        {
            Task result = new Task
            {
                Project = projectId,
                Status = initialStatus
            };

            if (options != null)
            {
                SetOptions(result, options);
            }

            return result;
        }


        public void SetOptions(Task task, ITaskOptions options)
        {
            if (task == null)
            {
                throw new TaskException(TaskException.ExceptionType.ArgumentNull, "task");
            }

            if (options == null)
            {
                throw new TaskException(TaskException.ExceptionType.ArgumentNull, "options");
            }

            // The options' Type becomes the task Type that LocateTaskProcessor uses to choose a
            // processor class.
            task.Type = options.Type;
            task.Options = Serialise(options);
        }


        public void SetResults(Task task, ITaskResult results)
        {
            if (task == null)
            {
                throw new TaskException(TaskException.ExceptionType.ArgumentNull, "task");
            }

            if (results == null)
            {
                throw new TaskException(TaskException.ExceptionType.ArgumentNull, "results");
            }

            // This overwrites any earlier results. The caller still has to persist the task, as
            // ChangeToCompletedStatus does through TryUpdateTask.
            task.Results = Serialise(results);
        }


        /// <summary>
        /// Serialises an object instance to a byte array for storage within a <see cref="Task"/>.
        /// </summary>
        /// <param name="instance">An object instance.</param>
        /// <returns>A byte array.</returns>
        public byte[] Serialise(object instance)
        {
            // ToArray copies the whole written buffer whatever the stream position, so
            // TryDeserialise reads back the complete object graph.
            using (var ms = new System.IO.MemoryStream())
            {
                var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, instance);
                ms.Flush();
                return ms.ToArray();
            }
        }


        /// <summary>
        /// Updates an existing task.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <returns><see cref="true"/> of the <paramref name="task"/> was successfully updated. Otherwise, <see cref="False"/>.</returns>
        /// <remarks>No event information is provided to indicate whether the task was updated successfully also.</remarks>
        public bool TryUpdateTask(Task task)
        {
            // Exceptions other than ApplicationException are not caught and pass to the caller.
            if (task == null)
            {
                Log.Error("Task cannot be updated because it is null.");
                return false;
            }

            try
            {
                ServiceLocator.Persistance.Update(task);
                return true;
            }
            catch (ApplicationException aEx)
            {
                Log.Error("Task could not be updated.", aEx);
                return false;
            }
        }


        public void UpdateProgress(Task task, int? progress = null)
        {
            if (progress.HasValue)
            {
                task.Progress = progress.Value;
            }
        }


        /// <summary>
        /// Once saved, the task is visible to GetNextPendingTask whenever its status is Pending.
        /// </summary>
        public void QueueTask(Task task)
        {
            if (task == null)
            {
                throw new TaskException(TaskException.ExceptionType.ArgumentNull, "task");
            }

            ServiceLocator.Persistance.Save(task);
        }

        #endregion
    }
}
