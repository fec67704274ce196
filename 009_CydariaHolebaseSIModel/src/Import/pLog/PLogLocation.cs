using System;

namespace Cydaria.HolebaseSI.Model.Import.pLog
{
    /// <summary>
    /// Encapsulates a single location entry from a pLog server.
    /// </summary>
    public class PLogLocation
    {
        /// <summary>
        /// Get or set the location identifier,
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Get or set the name/description of the location.
        /// </summary>
        public string LocationId { get; set; }

        /// <summary>
        /// Get or set deleted state.
        /// </summary>
        public bool Deleted { get; set; }
    }
}
