using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata


{
    /// <summary>
    /// Utility class to hold the strata geology information for creating stratum surfaces
    /// </summary>
    public class Geology
    {
        /// <summary>
        /// Nullable, so a stratum may have no identifier.
        /// </summary>
        public Guid? StratumId { get; set; }

        public string StratumName { get; set; }

        /// <summary>
        /// Top and base surfaces bound the stratum and may refer to existing surfaces.
        /// </summary>
        public ExistingStratumSurface TopSurface { get; set; }

        public ExistingStratumSurface BaseSurface { get; set; }

        public bool Hatch { get; set; }

        
    }
}
