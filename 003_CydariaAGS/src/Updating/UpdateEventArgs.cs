/*
 * Carries a single update-progress state to event handlers. The state is fixed in the constructor
 * and exposed read-only through State.
 */
using System;

namespace Cydaria.AGS.Updating
{
    public class UpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Lists the stages and outcomes an update can report, from checking for an update to the
        /// update being applied.
        /// </summary>
        public enum UpdateState 
        {
            CheckingForUpdate,
            ComparingDates,
            DownloadingUpdate,
            PerformingUpdate,
            NoUpdatesNeeded,
            CouldNotImport,
            NoUpdatesAvailable,
            MalformedFeed,
            MissingFeed,
            UpdateApplied
        };

        UpdateState _updateState;

        public UpdateEventArgs(UpdateState updateState)
        {
            this._updateState = updateState;
        }

        public UpdateState State
        {
            get { return _updateState; }
        }

    }
}
