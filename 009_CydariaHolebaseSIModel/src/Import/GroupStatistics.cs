/*
 * Serializable per-group tally of added, updated and unaffected rows and documents, identified by
 * group name and id.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Import
{
    [Serializable]
    public class GroupStatistics
    {
        public GroupStatistics() { }

        public string Group { get; set; }

        public Guid GroupId { get; set; }

        public int Additions { get; set; }

        public int Updates { get; set; }

        public int Unaffected { get; set; }

        public int Documents { get; set; }

    }
}
