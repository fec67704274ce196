/*
 * Event arguments carrying one progress value of any type, fixed at construction.
 */
namespace Cydaria.HolebaseSI.Model.Common
{
    using System;
    
    public class ProgressEventArgs<T> : EventArgs
    {
        private readonly T _progress;

        public ProgressEventArgs(T progress)
        {
            _progress = progress;
        }

        public T Progress
        {
            get { return _progress; }
        }
    }
}
