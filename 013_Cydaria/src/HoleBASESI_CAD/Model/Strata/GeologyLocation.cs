/*
 * Plain holder for one geology interval at a location, recording depths and levels for top and
 * base, a thickness and an optional inclination.
 */
using System;

namespace Cydaria.HoleBASESI_CAD.Model.Strata
{
    public class GeologyLocation
    {
        public Guid Id { get; set; }
        public string LocationId { get; set; }
        public decimal DepthTop { get; set; }
        public decimal DepthBase { get; set; }
        public decimal LevelTop { get; set; }
        public decimal LevelBase { get; set; }
        public decimal Thickness { get; set; }
        public decimal? Inclination { get; set; }
    }
}
