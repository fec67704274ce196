using System;

namespace Cydaria.HolebaseSI.Model.Import.pLog
{
    /// <summary>
    /// Encapsulates a single datamap entry from a pLog server.
    /// </summary>
    public class DataMap
    {
        /// <summary>
        /// Get or set the datamap identifier.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Get or set the name of the datamap.
        /// </summary>
        public string Name { get; set; }
    }
}
