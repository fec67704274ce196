/*
 * Pairs a location, given by optional Guid, text id and type, with an optional style Guid.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Reporting.LocationStyles
{
    public class LocationStyleLink
    {
        public Guid? Location { get; set; }
        public string LocationId { get; set; }
        public string LocationType { get; set; }
        public Guid? Style { get; set; }        
    }
}
