/*
 * Carries the result of checking one stratum: a top flag, a StratumState and, when built from a
 * surface comparison, that report and a change flag. The first constructor sets the state as
 * given, and the second derives it from the change flag.
 */
using Cydaria.HoleBASESI_CAD.Model.Strata;

namespace Cydaria.HoleBASESI_CAD.Manager.DatabaseSynchronisation
{
    public class StrataUpdateReport
    {
        public StratumState State => _state;
        public SurfaceUpdateReport Report => _report;

        public bool IsTop => _isTop;

        public bool HasChanges => _hasChanges;

        private StratumState _state;
        private SurfaceUpdateReport _report;
        private bool _isTop;
        private bool _hasChanges;
        /// <summary>
        /// Report stays null and HasChanges stays false when a report is built this way.
        /// </summary>
        public StrataUpdateReport(bool isTop, StratumState state)
        {
            _isTop = isTop;
            _state = state;
        }
        public StrataUpdateReport(bool isTop, SurfaceUpdateReport report, bool hasChanges)
        {
            _isTop = isTop;
            _report = report;
            _hasChanges = hasChanges;

            // The state follows the flag: true gives OutOfDate and false gives UpToDate.
            _state = hasChanges ? StratumState.OutOfDate : StratumState.UpToDate;
        }
    }
}
