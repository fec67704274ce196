using System;

namespace Cydaria.HolebaseSI.Model.TaskService.Options
{
    /// <summary>
    /// Transmission header details attached to an export. All members are plain settable values
    /// with defaults of null or zero.
    /// </summary>
    [Serializable]
    public class TransmissionOptions
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TransmissionOptions() { }  //parameterless constructor is required for WCF to link up so that each prop is set to default value on construction.

        /// <summary>
        /// Gets or sets the producer.
        /// </summary>
        /// <value>The producer.</value>
        public String Producer { get; set; }

        /// <summary>
        /// Gets or sets the recipient.
        /// </summary>
        /// <value>The recipient.</value>
        public String Recipient { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the remarks 
        /// </summary>
        /// <value>The remarks.</value>
        public String Remarks { get; set; }

        /// <summary>
        /// Gets or sets the issue sequence no.
        /// </summary>
        /// <value>The sequence number.</value>
        public int IssueSequenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public String   Status{ get; set; }
    }
}
