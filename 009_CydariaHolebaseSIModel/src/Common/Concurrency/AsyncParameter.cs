/*
 * Wraps a CancellationToken so callers can check cancellation or throw on it. It starts as
 * CancellationToken.None, which never reports cancellation, until the setter replaces it.
 */
using System.Threading;

namespace Cydaria.HolebaseSI.Model.Common.Concurrency
{
    public class AsyncParameter
    {
        private CancellationToken _cancellationToken;

        public AsyncParameter()
        {
            _cancellationToken = CancellationToken.None;
        }

        public CancellationToken CancellationToken
        {
            get { return _cancellationToken; }
            set { _cancellationToken = value; }
        }

        public bool IsCancellationRequested
        {
            get { return _cancellationToken.IsCancellationRequested; }
        }

        /// <summary>
        /// Throws OperationCanceledException once the held token has been cancelled.
        /// </summary>
        public void ThrowIfCancellationRequested()
        {
            _cancellationToken.ThrowIfCancellationRequested();            
        }
    }
}
