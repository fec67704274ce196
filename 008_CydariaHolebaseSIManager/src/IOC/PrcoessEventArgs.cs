namespace Cydaria.HolebaseSI.Manager.IOC
{
    using System;

    /// <inheritdoc />
    /// <summary>
    ///     Contains event arguments for messages and progress
    /// </summary>
    [Serializable]
    public class PrcoessEventArgs : EventArgs
    {
        /// <summary>
        ///     The message
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public string Message;

        /// <summary>
        ///     The progress
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public int PercentComplete;

        /// <summary>
        ///     Constructor for messages with no progress.
        /// </summary>
        /// <param name="message">Message to send.</param>
        public PrcoessEventArgs(string message)
        {
            Message = message;
            // A value of -1 marks the message as having no progress, so it can be told apart from
            // 0%.
            PercentComplete = -1;
        }

        /// <summary>
        ///     Constructor for messages with progress, either calculated by the caller, or progress in a question such as i/Max*100.
        /// </summary>
        /// <param name="message">Message to send</param>
        /// <param name="percentComplete">Progress as a percent 0-100</param>
        public PrcoessEventArgs(string message, int percentComplete)
        {
            Message = message;
            PercentComplete = percentComplete;
        }

        /// <summary>
        ///     Constructor to calculate progress taking into account of multiple steps. For example, Load/Process/Save could be 0,
        ///     1 or 2 for each Stage and then use the percentage
        ///     to calculate how complete the overall process is.
        /// </summary>
        /// <param name="message">Message to send</param>
        /// <param name="stageNo">This stage between 0 and totalStages - 1</param>
        /// <param name="totalStages">The total number of stages in the process</param>
        /// <param name="percentageComplete">Percentage completion of this stage, between 0 and 100</param>
        public PrcoessEventArgs(string message, int stageNo, int totalStages, int percentageComplete)
        {
            // Each finished stage adds an equal share of 100. For example, stage 1 of 3 at 50%
            // gives 33.33 + 50 × (1/3) = 50.
            double stageP = Convert.ToDouble(stageNo) / Convert.ToDouble(totalStages) * 100;
            // A zero totalStages makes these values infinite or NaN, and Convert.ToInt32 then
            // throws OverflowException.
            double totalP = 1.0 / Convert.ToDouble(totalStages);
            double stageC = Convert.ToDouble(percentageComplete) * totalP;
            stageP = stageP + stageC;
            Message = message;
            // Convert.ToInt32 rounds to the nearest whole number, with halves going to the even
            // value, rather than truncating. Stage and percentage inputs are not clamped, so
            // results can fall outside 0-100.
            PercentComplete = Convert.ToInt32(stageP);
        }
    }
}
