using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.Export.Utilities
{
    /// <summary>
    /// Wrap for the data representation for a group entry object.
    /// </summary>
    public class GroupEntry
    {
        /// <summary>
        /// Nodes form a tree through Children; a null Id is allowed.
        /// </summary>
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public IList<GroupEntry> Children { get; set; }

        public GroupEntry()
        {
            // Starts with an empty list so children can be added without a null check.
            Children = new List<GroupEntry>();
        }
    }
}
