/*
 * Holds four lists of alignment ids, grouped by how a cross-section run treated them, and derives
 * a follow-up set of statistics from a chosen subset of those ids.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    /// <summary>
    /// Store information about new and updated cross sections
    /// </summary>
    public class CrossSectionStats
    {
        public List<ObjectId> NewCrossSections { get; set; }

        public List<ObjectId> UpdatedCrossSections { get; set; }

        public List<ObjectId> IgnoredCrossSections { get; set; }

        public List<ObjectId> UneffectedCrossSections { get; set; }

        public CrossSectionStats()
        {
            NewCrossSections = new List<ObjectId>();
            UpdatedCrossSections = new List<ObjectId>();
            IgnoredCrossSections = new List<ObjectId>();
            UneffectedCrossSections = new List<ObjectId>();
        }

        /// <summary>
        /// Given a list of alignment ids, return the new cross section information for those alignments
        /// </summary>
        public CrossSectionStats GetNewStatistics(List<ObjectId> alignmentIds)
        {
            var newStats = new CrossSectionStats();
            foreach (var id in alignmentIds)
            {
                // Ids that were new or ignored count as new, and ids that were updated or in
                // UneffectedCrossSections count as updated. An id found in none of the lists is
                // dropped, and an id passed twice is added twice.
                if (NewCrossSections.Contains(id) || IgnoredCrossSections.Contains(id))
                {
                    newStats.NewCrossSections.Add(id);
                }
                else if (UpdatedCrossSections.Contains(id) || UneffectedCrossSections.Contains(id))
                {
                    newStats.UpdatedCrossSections.Add(id);
                }
            }

            // The ignored and UneffectedCrossSections lists carry over minus the given ids. With
            // IgnoredCrossSections {A, B} and ids [A], the result has NewCrossSections [A] and
            // IgnoredCrossSections [B].
            newStats.IgnoredCrossSections = IgnoredCrossSections.Except(alignmentIds).ToList();
            newStats.UneffectedCrossSections = UneffectedCrossSections.Except(alignmentIds).ToList();
            return newStats;
        }

        public IEnumerable<ObjectId> GetModifiedAlignmentIds()
        {
            // Union drops duplicates, so an id that is in both lists is returned once.
            return NewCrossSections.Union(UpdatedCrossSections);
        }
    }
}
