/*
 * Carries profile strip headers with their style component, an optional maximum depth and height
 * for scaling, and ordered strata keyed by location Guid. The strata dictionary starts empty,
 * while StripHeaders stays null until it is assigned.
 */
using Cydaria.HoleBASESI_CAD.Manager.Style;
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public class StripHeaderStyleMetadata
    {
        public List<ProfileStripHeader> StripHeaders { get; set; }
        public Strip2dComponent StyleComponent { get; set; }
        public double? ScaleMaxDepth { get; set; }
        public double? ScaleMaxHeight { get; set; }

        private Dictionary<Guid, List<OrderedStrata>> _orderedStrata = new Dictionary<Guid, List<OrderedStrata>>();
        public Dictionary<Guid, List<OrderedStrata>> OrderedStrata { get => _orderedStrata; set => _orderedStrata = value; }

        public StripHeaderStyleMetadata()
        {
        }
    }
}
