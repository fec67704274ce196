/*
 * A BackgroundWorker that records the thread running DoWork so that Abort can raise a
 * ThreadAbortException in it. OnDoWork catches that abort, marks the work as cancelled and resets
 * the abort, so the worker completes as cancelled instead of failing.
 */
using System.ComponentModel;
using System.Threading;

namespace Cydaria.HolebaseSI.Manager.BackgroundThread
{
    public class AbortableBackgroundWorker : BackgroundWorker
    {
        private Thread workerThread;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            workerThread = Thread.CurrentThread;
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                e.Cancel = true; //We must set Cancel property to true!
                System.Threading.Thread.ResetAbort(); //Prevents ThreadAbortException propagation
            }
            finally
            {
                // Cleared when the work ends, so a later Abort call finds no thread and does
                // nothing.
                workerThread = null;
            }
        }

        public void Abort()
        {
            Thread thread = workerThread;
            if (thread != null)
            {
                thread.Abort();
                workerThread = null;
            }
        }
    }
}
