/*
 * Plain holder for a geology Type with a LocationsCount and min/max bounds for top, base and
 * thickness. The thickness bounds are double, while the depth bounds are decimal.
 */
using System;

namespace Cydaria.HoleBASESI_CAD.Model.Strata
{
    public class GeologyLayer
    {
        public int LocationsCount { get; set; }
        public decimal TopMin { get; set; }
        public decimal TopMax { get; set; }
        public decimal BaseMin { get; set; }
        public decimal BaseMax { get; set; }
        public string Type { get; set; }
        public Guid TypePickList { get; set; }
        public double ThicknessMin { get; set; }
        public double ThicknessMax { get; set; }
        
    }
}
