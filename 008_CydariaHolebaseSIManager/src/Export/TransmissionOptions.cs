/*
 * Carries transmission details as independent settable properties, with no validation and no
 * defaults beyond the type defaults (null strings, false, zero).
 */
namespace Cydaria.HolebaseSI.Manager.Export
{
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
