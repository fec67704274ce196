/*
 * Carries a location's details for data entry. The constructor sets the inherited Entity
 * identifier together with the location identifier, type and an optional final depth, and all of
 * them stay settable.
 */
using System;

namespace Cydaria.HolebaseSI.Model.DataEntry
{
    /// <summary>
    /// Details about a location, used for data entry
    /// </summary>
    public class DataEntryLocationDetails : Entity
    {
        public string LocationId { get; set; }

        public string Type { get; set; }
        public decimal? FinalDepth { get; set; }

        public DataEntryLocationDetails(Guid id, string locationId, string type, decimal? finalDepth) : base()
        {
            this.Id = id;
            this.LocationId = locationId;
            this.Type = type;
            this.FinalDepth = finalDepth;
        }
    }
}
