using System;

namespace Cydaria.HolebaseSI.Manager.Export.Utilities
{
    /// <summary>
    /// Wrap for the data representation for a location entry object.
    /// </summary>
    public class LocationEntry
    {
        /// <summary>
        /// The export reads Id.Value, so entries chosen for export need an Id.
        /// </summary>
        public Guid? Id { get; set; }
        /// <summary>
        /// Nullable values stay null when the service returned no value.
        /// </summary>
        public string LocationId { get; set; }
        public string Type { get; set; }
        public decimal? GroundLevel { get; set; }
        public decimal? FinalDepth { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
