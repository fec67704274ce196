/*
 * Holds one location's id, type, ground level, final depth, dates, and coordinates as both
 * easting/northing and latitude/longitude; every non-string value is nullable, so a missing value
 * stays null.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Import
{
    /// <summary>
    /// The main values of one location found while preparing an import.
    /// </summary>
    [Serializable]
    public class BasicLocationEntry
    {
        /// <summary>
        /// The empty constructor leaves every property null.
        /// </summary>
        public BasicLocationEntry() { }

        public string LocationId { get; set; }

        public string Type { get; set; }

        public decimal? GroundLevel { get; set; }

        public decimal? FinalDepth { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public decimal? Easting { get; set; }

        public decimal? Northing { get; set; }

        public decimal? Latitude { get; set; }

        public decimal? Longitude { get; set; }
    }
}
