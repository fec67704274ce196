using System;

namespace Cydaria.HolebaseSI.Manager.Export.Events
{
    /// <summary>
    /// Event Arguments for an Export Progress event
    /// </summary>
    public class ExportProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Major stage out of MaximumProgress, with an optional minor count inside the current
        /// stage.
        /// </summary>
        public int Progress { get; set; }
        public int MaximumProgress { get; set; }
        public int MinorProgress { get; set; }
        public int MaximumMinorProgress { get; set; }
    }
}
