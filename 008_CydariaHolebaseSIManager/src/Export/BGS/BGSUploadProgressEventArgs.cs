using System;

namespace Cydaria.HolebaseSI.Manager.Export.BGS
{
    /// <summary>
    /// Progress details raised while uploading. The constructor never sets MaximumProgress, so it
    /// stays zero unless assigned afterwards.
    /// </summary>
    public class BGSUploadProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The current progress 
        /// </summary>
        public int Progress { get; set; }

        /// <summary>
        /// The maximum value for the progress
        /// </summary>
        public int MaximumProgress { get; set; }

        /// <summary>
        /// The minor progress;
        /// </summary>
        public int MinorProgress { get; set; }

        /// <summary>
        /// The maximum minor progress
        /// </summary>
        public int MaximumMinorProgress { get; set; }

        /// <summary>
        /// The current progress message
        /// </summary>
        public string ProgressMessage { get; set; }

        /// <summary>
        /// No range checks are made, so progress values may exceed their maximums or be negative.
        /// </summary>
        public BGSUploadProgressEventArgs(int progress, string progressMessage, int minorProgress, int maximumMinorProgress) : base()
        {
            this.Progress = progress;
            this.ProgressMessage = progressMessage;
            this.MinorProgress = minorProgress;
            this.MaximumMinorProgress = maximumMinorProgress;
        }
    }
}
