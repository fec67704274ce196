/*
 * Groups strata, surface and ground-surface profiles; HasValue is true when either list has items
 * or GroundSurface is set, treating null lists as empty.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    using System.Collections.Generic;

    public class GeotechnicalProfiles
    {
        public List<StratumProfile> StrataProfiles { get; set; }

        public List<SurfaceProfile> SurfaceProfiles { get; set; }

        public SurfaceProfile GroundSurface { get; set; }

        public bool HasValue
        {
            get
            {
                return StrataProfiles?.Count > 0 || SurfaceProfiles?.Count > 0 || GroundSurface != null;
            }
        }
    }
}
