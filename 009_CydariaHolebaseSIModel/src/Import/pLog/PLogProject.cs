using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Import.pLog
{
    /// <summary>
    /// Encapsulates a single project entry from a pLog server, with its locations.
    /// </summary>
    public class PLogProject
    {
        /// <summary>
        /// Get or set the project identifier.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Get or set the name of the project.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Get or set the project number.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Get or set when the project was last edited.
        /// </summary>
        public DateTime EditDate { get; set; }

        /// <summary>
        /// Get or set the project's locations.
        /// </summary>
        public List<PLogLocation> Locations { get; set; }
    }
}
