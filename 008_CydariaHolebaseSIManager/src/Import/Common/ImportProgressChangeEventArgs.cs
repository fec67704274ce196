using System;

namespace Cydaria.HolebaseSI.Manager.Import.Common
{
    /// <summary>
    /// Progress of an import: the current step out of the step count, with the progress made within
    /// that step (a zero maximum means the step gives no sub-progress).
    /// </summary>
    public class ImportProgressChangeEventArgs : EventArgs
    {
        public int CurrentStep { get; private set; }
        public int StepCount { get; private set; }
        public long CurrentStepProgress { get; private set; }
        public long CurrentStepMaximumProgress { get; private set; }

        /// <summary>
        /// Text shown with the step, such as the group being mapped.
        /// </summary>
        public string ProgressParameter { get; set; }

        public ImportProgressChangeEventArgs(int currentStep, int stepCount, long currentStepProgress = 0, long currentStepMaximumProgress = 0)
        {
            CurrentStep = currentStep;
            StepCount = stepCount;
            CurrentStepProgress = currentStepProgress;
            CurrentStepMaximumProgress = currentStepMaximumProgress;
        }
    }
}
