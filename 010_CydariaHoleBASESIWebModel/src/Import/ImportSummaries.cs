using System;

namespace Cydaria.HoleBASESI.Web.Model.Import
{
    /// <summary>
    /// What an import does to one group (table): records added, updated and left as they were.
    /// </summary>
    public class GroupStatistics
    {
        public string Group { get; set; }

        public Guid GroupId { get; set; }

        public int Additions { get; set; }

        public int Updates { get; set; }

        public int Unaffected { get; set; }

        public int Documents { get; set; }
    }

    /// <summary>
    /// The main details of a location found in an import.
    /// </summary>
    public class BasicLocationEntry
    {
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
