using System;

namespace Cydaria.HolebaseSI.Manager.LocationGroup
{
    /// <summary>
    /// One location group of the current project as LocationGroupManager lists it: its size and
    /// whether its bounds are drawn on the map. Filled by name from the summary query's columns.
    /// </summary>
    public class LocationGroupSummary
    {
        public Guid Id { get; set; }

        public string GroupName { get; set; }

        public int LocationsCount { get; set; }

        /// <summary>
        /// True when the group has a bounds layer on the map.
        /// </summary>
        public bool HasMapLayerDefinition { get; set; }

        /// <summary>
        /// True when a legend group shows that bounds layer.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// The legend group's order; null without a bounds layer.
        /// </summary>
        public int? LayerOrder { get; set; }
    }
}
