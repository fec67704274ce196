using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Export.Utilities
{
    /// <summary>
    /// Wrap for the data representation for a location group object.
    /// </summary>
    public class LocationGroupEntry
    {
        /// <summary>
        /// Name and ID are fixed at construction; the location set can be replaced.
        /// </summary>
        public Guid GroupId { get; private set; }
        public string Name { get; private set; }
        public HashSet<Guid> Locations { get; set; }

        /// <summary>
        /// Create a location group entry holding its own copy of the location ids.
        /// </summary>
        public LocationGroupEntry(Guid locationGroupId, string name, IEnumerable<Guid> locationIds)
        {
            GroupId = locationGroupId;
            Name = name;
            // Duplicate location IDs collapse into one entry.
            Locations = new HashSet<Guid>(locationIds);
        }
    }
}
