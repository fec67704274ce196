using System;
using System.Threading;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Common.Concurrency
{
    /// <summary>
    /// Starts background work that takes one argument, typed, so callers need no casts of the task
    /// state.
    /// </summary>
    public static class Tasks
    {
        public static Task<TResult> StartNew<TParameter, TResult>(Func<TParameter, TResult> function, TParameter parameter, TaskScheduler taskScheduler)
        {
            return Task.Factory.StartNew(state => function((TParameter)state), parameter, CancellationToken.None, TaskCreationOptions.None, taskScheduler);
        }

        public static Task<TResult> StartNew<TParameter, TResult>(Func<TParameter, TResult> function, TParameter parameter, CancellationToken cancellationToken)
        {
            return Task.Factory.StartNew(state => function((TParameter)state), parameter, cancellationToken, TaskCreationOptions.None, TaskScheduler.Default);
        }

        public static Task<TResult> GetCompletedTask<TResult>(TResult result)
        {
            return Task.FromResult(result);
        }

        /// <summary>
        /// Logs the task's exception if it faults. The task itself is left as it is, so its callers
        /// still see the fault.
        /// </summary>
        public static void OnFaultedLogError(this Task task)
        {
            task.ContinueWith(faulted => Log.Error("Background task failed", faulted.Exception), CancellationToken.None,
                TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.Default);
        }

        /// <summary>
        /// Runs the function on the task's result once the task has completed; a faulted or
        /// cancelled task leaves the returned task cancelled.
        /// </summary>
        public static Task<TResult> OnRanToCompletion<T, TResult>(this Task<T> task, Func<T, TResult> function, CancellationToken cancellationToken, TaskScheduler taskScheduler)
        {
            return task.ContinueWith(completed => function(completed.Result), cancellationToken,
                TaskContinuationOptions.OnlyOnRanToCompletion, taskScheduler);
        }
    }
}
