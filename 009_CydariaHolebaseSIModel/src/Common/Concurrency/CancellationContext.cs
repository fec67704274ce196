/*
 * Base for work that reacts to cancellation. The constructor registers the abstract OnCancelled on
 * the given token, and CancelCancellation passes that registration to Disposable.Dispose under a
 * lock.
 */
using System.Threading;

namespace Cydaria.HolebaseSI.Model.Common.Concurrency
{
    public abstract class CancellationContext
    {
        private CancellationTokenRegistration? _cancellationTokenRegistration;
        private readonly object _cancelCancellationLock;

        protected CancellationContext(CancellationToken cancellationToken)
        {
            _cancelCancellationLock = new object();
            // If the token is already cancelled, Register runs OnCancelled right here, before any
            // derived constructor body.
            _cancellationTokenRegistration = cancellationToken.Register(OnCancelled);            
        }

        protected abstract void OnCancelled();

        protected void CancelCancellation()
        {
            lock(_cancelCancellationLock)
                Disposable.Dispose(ref _cancellationTokenRegistration);
        }
    }
}
