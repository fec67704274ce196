using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    /// <summary>
    /// Holder for Geology and Location filters for strata creation
    /// </summary>
    public class GeologyLocationFilters
    {
        /// <summary>
        /// Search filter criteria for the strata creation
        /// </summary>
        public Filter Filter { get; set; }

        /// <summary>
        /// Location filter criteria for the strata creation
        /// </summary>
        public FilterGroup PreFilter { get; set; }
    }
}
