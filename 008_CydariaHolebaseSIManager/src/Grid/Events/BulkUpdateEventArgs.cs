/*
 * Carries the current and maximum progress counts of a bulk update.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Grid.Events
{
    public class BulkUpdateEventArgs : EventArgs
    {
        public int Progress { get; set; }
        public int MaximumProgress { get; set; }
    }
}
