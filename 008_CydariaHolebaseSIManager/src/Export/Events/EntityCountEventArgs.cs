using System;

namespace Cydaria.HolebaseSI.Manager.Export.Events
{
    /// <summary>
    /// Event Arguments for an Entity Count event
    /// </summary>
    public class EntityCountEventArgs : EventArgs
    {
        /// <summary>
        /// Progress out of MaximumProgress, e.g. 3 of 10 entities counted.
        /// </summary>
        public int Progress { get; set; }
        public int  MaximumProgress { get; set; }
    }
}
