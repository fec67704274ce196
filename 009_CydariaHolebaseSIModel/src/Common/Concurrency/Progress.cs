/*
 * Delivers progress values on the synchronization context captured when the instance is built, so
 * handlers run there rather than on the reporting thread. Report(T) posts the value, and the
 * private Report(object) then calls the optional action, followed by the ProgressChanged event.
 * With no current context, a plain SynchronizationContext is used, and its Post queues the work to
 * the thread pool.
 */
using System;
using System.Threading;

namespace Cydaria.HolebaseSI.Model.Common.Concurrency
{
    /// <summary>
    /// This class is an implementation of IProgress.
    /// </summary>
    /// <typeparam name="T">The type of progress event.</typeparam>
    public class Progress<T> : IProgress<T>
    {
        private readonly SynchronizationContext _synchronizationContext;
        private readonly Action<T> _action;

        public Progress(Action<T> action)
            : this()
        {
            _action = action;
        }

        public Progress()
        {
            _synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
        }

        public event EventHandler<ProgressEventArgs<T>> ProgressChanged;

        protected virtual void OnProgressChanged(T progress)
        {
            // The handler is copied first, so a handler removed on another thread between the
            // check and the call cannot leave it null.
            var progressChanged = ProgressChanged;
            if(progressChanged != null)
            {
                var progressEventArgs = new ProgressEventArgs<T>(progress);
                progressChanged(this, progressEventArgs);
            }
        }

        private void Report(object state)
        {
            var progress = (T) state;
            if (_action != null)
                _action(progress);

            OnProgressChanged(progress);
        }

        public void Report(T value)
        {
            _synchronizationContext.Post(Report, value);
        }
    }
}
