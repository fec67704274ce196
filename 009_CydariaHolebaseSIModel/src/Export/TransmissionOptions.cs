using System;

namespace Cydaria.HolebaseSI.Model.Export
{
    /// <summary>
    /// Producer, recipient and issue details carried with an export.
    /// </summary>
    [Serializable]
    public class TransmissionOptions
    {
        /// <summary>
        /// The transmission originator details.
        /// </summary>
        public string Producer { get; set; }

        /// <summary>
        /// The recipient details.
        /// </summary>
        public string Recipient { get; set; }

        /// <summary>
        /// A description of the transmission
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Any remarks to accompany the transmission
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// Indicates if the external counter should be targetted or the internal counter
        /// should be targetted for transmission.
        /// </summary>
        public bool External { get; set; }

        /// <summary>
        /// The issue sequence number (as maintained by the 
        /// recipient) - only valid when External is true.
        /// </summary>
        public int IssueSequenceNumber { get; set; }

        /// <summary>
        /// A message which indicates transmission status information.
        /// </summary>
        public string Status { get; set; }

    }
}
