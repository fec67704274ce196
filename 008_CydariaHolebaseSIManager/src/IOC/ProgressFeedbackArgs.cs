using System;

namespace Cydaria.HolebaseSI.Manager.IOC
{
    /// <summary>
    /// Delegate description for ProcessFeedbackHandler.
    /// </summary>
    [Serializable]
    public delegate void ProcessFeedbackHandler(object o, PrcoessEventArgs e);
}
