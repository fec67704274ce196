/*
 * Runs a DoWork handler once on a dedicated background thread with a chosen COM apartment state.
 * Progress and completion callbacks are posted back to the SynchronizationContext captured in the
 * constructor. Cancellation is cooperative: CancelAsync only sets a flag that the handler has to
 * poll through IsCancelled. DoWork and RunWorkerCompleted must be assigned before RunWorkerAsync,
 * which packs their current values into the state passed to the thread.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Cydaria.HolebaseSI.Manager.BackgroundThread
{
    public sealed class BackgroundThread
    {
        private SynchronizationContext _synchronizationContext;
        private Thread _thread;
        /// <summary>
        /// volatile so that the worker thread sees a cancel request made on another thread.
        /// </summary>
        private volatile bool _isCancelled;

        public bool IsCancelled
        {
            get { return _isCancelled; }
        }

        public DoWorkEventHandler DoWork { get; set; }
        public ProgressChangedEventHandler Progress { get; set; }
        public RunWorkerCompletedEventHandler RunWorkerCompleted { get; set; }

        public BackgroundThread(ApartmentState apartmentState)
        {
            // Captured on the constructing thread; ReportProgress and completion post to it, so
            // the object must be created on a thread that has a context.
            _synchronizationContext = SynchronizationContext.Current;
            _thread = new Thread(DoWorker) { IsBackground = true };
            _thread.SetApartmentState(apartmentState);
        }

        public void SetThreadName(string name)
        {
            _thread.Name = name;
        }

        public void CancelAsync()
        {
            _isCancelled = true;
        }

        public void ReportProgress(int percentProgress, object userState)
        {
            // Progress is read at the time of each call, not at start, and the handler runs later
            // on the context's thread.
            _synchronizationContext.Post(
                Progresser,
                Tuple.Create(this, Progress, percentProgress, userState));
        }

        private static void Progresser(object state)
        {
            var tuple = state as Tuple<BackgroundThread, ProgressChangedEventHandler, int, object>;
            tuple.Item2(tuple.Item1, new ProgressChangedEventArgs(tuple.Item3, tuple.Item4));
        }

        public void RunWorkerAsync(object state)
        {
            _thread.Start(Tuple.Create(this, DoWork, state, RunWorkerCompleted, _synchronizationContext));
        }

        private static void DoWorker(object state)
        {
            var tuple = state as Tuple<BackgroundThread, DoWorkEventHandler, object, RunWorkerCompletedEventHandler, SynchronizationContext>;

            DoWorkEventArgs doWorkEventArgs = new DoWorkEventArgs(tuple.Item3);

            // Exceptions from the handler are caught and handed to the completion callback instead
            // of ending the thread unhandled.
            Exception exception = null;

            try
            {
                tuple.Item2(tuple.Item1, doWorkEventArgs);
            }
            catch (Exception e)
            {
                exception = e;
            }
            finally
            {
                // Posted from finally so completion is reported after success and failure alike,
                // carrying the Result the handler set.
                tuple.Item5.Post(
                    RunWorkerCompleteder,
                    Tuple.Create(tuple.Item1, tuple.Item4, doWorkEventArgs.Result, exception));
            }
        }

        private static void RunWorkerCompleteder(object state)
        {
            var tuple = state as Tuple<BackgroundThread, RunWorkerCompletedEventHandler, object, Exception>;
            // Cancelled reflects the flag when the completion callback runs, not any Cancel value
            // set on the DoWork arguments.
            tuple.Item2(tuple.Item1, new RunWorkerCompletedEventArgs(tuple.Item3, tuple.Item4, tuple.Item1._isCancelled));
        }

    }
}
