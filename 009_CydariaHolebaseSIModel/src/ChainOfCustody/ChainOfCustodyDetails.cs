using System;

namespace Cydaria.HolebaseSI.Model.ChainOfCustody
{
    /// <summary>
    /// Details of a sample dispatch for chain of custody.
    /// </summary>
    public class ChainOfCustodyDetails
    {
        /// <summary>
        /// Default constructor assumes dispatch time is now
        /// </summary>
        public ChainOfCustodyDetails()
        {
            DateDispatched = DateTime.Now;
        }

        /// <summary>
        /// Number of samples
        /// </summary>
        public int NumberOfSamples { get; set; }
        /// <summary>
        /// Number of containers
        /// </summary>
        public decimal NumberofContainers { get; set; }
        /// <summary>
        /// Batch reference number
        /// </summary>
        public String BatchReference { get; set; }
        /// <summary>
        /// Any additional remarks
        /// </summary>
        public String Remarks { get; set; }
        /// <summary>
        /// Reference to check during processing
        /// </summary>
        public String Reference { get; set; }
        /// <summary>
        /// Contact dealing with samples
        /// </summary>
        public String SamplesTo { get; set; }
        /// <summary>
        /// Who initiated sample dispatch
        /// </summary>
        public String SamplesFrom { get; set; }
        /// <summary>
        /// When samples dispatched
        /// </summary>
        public DateTime DateDispatched { get; set; }

        /// <summary>
        /// Create a new result object with the same values as this one.
        /// </summary>
        /// <returns>A new result object.</returns>
        public ChainOfCustodyDetails Clone()
        {
            // This is a shallow copy. All the fields are values or immutable strings, so the copy
            // is independent.
            return (ChainOfCustodyDetails)MemberwiseClone();
        }

        /// <summary>
        /// Compares this result object to another
        /// </summary>
        /// <param name="other">Object to compare</param>
        /// <returns>True if the two objects responses are equal</returns>
        public bool IsMemberwiseEqual(ChainOfCustodyDetails other)
        {
            // Every field is compared. Other must not be null, and DateDispatched has to match
            // exactly, including ticks and Kind.
            return (BatchReference == other.BatchReference &&
                    DateDispatched == other.DateDispatched &&
                    NumberofContainers == other.NumberofContainers &&
                    NumberOfSamples == other.NumberOfSamples &&
                    Remarks == other.Remarks &&
                    Reference == other.Reference &&
                    SamplesTo == other.SamplesTo &&
                    SamplesFrom == other.SamplesFrom);
        }

    }
}
