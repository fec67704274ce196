namespace Cydaria.HoleBASESI.Web.Model.Export
{
    /// <summary>
    /// The transmission details written into an exported file.
    /// </summary>
    public class TransmissionOptions
    {
        public string Producer { get; set; }

        public string Recipient { get; set; }

        public string Description { get; set; }

        public string Remarks { get; set; }

        public bool External { get; set; }

        public int IssueSequenceNumber { get; set; }

        public string Status { get; set; }
    }
}
