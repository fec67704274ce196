/*
 * Flat data holder for a location: Guid, text id, optional type Guid with type name, decimal
 * ground level and final depth, and optional start and end dates.
 */
using System;
namespace Cydaria.HolebaseSI.Model.Project
{
    public class SimpleLocation
    {
        public SimpleLocation()
        {
        }

        public Guid Id { get; set; }

        public string LocationId { get; set; }

        public Guid? TypeId { get; set; }

        public string Type { get; set; }

        public decimal GroundLevel { get; set; }

        public decimal FinalDepth { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }
    }
}
