/*
 * Carries what a breakline run needs: neighbour and selected surfaces, the bounding polyline,
 * stratum name, elevation choice and site extents. The two getters prefer the neighbouring
 * stratum's surface and fall back to the selected top or base surface when the neighbour id is the
 * default ObjectId.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class LensOptions
    {
        public ObjectId SurfaceAbove { get; set; }

        public ObjectId SurfaceBelow { get; set; }

        public ObjectId TopSurface { get; set; }

        public ObjectId BaseSurface { get; set; }

        public ElevationAt ElevationAtTop { get; set; }

        public ObjectId PolylineId { get; set; }

        public string StratumType { get; set; }

        /// <summary>
        /// Set only through the constructor, so it cannot change after the options are built.
        /// </summary>
        public bool IsLense { get; private set; }

        public Point2dCollection SiteExtents { get; set; }

        public LensOptions(bool isLense)
        {
            IsLense = isLense;
        }

        public ObjectId GetTopElevationSurface()
        {
            if (SurfaceAbove != new ObjectId())
            {
                return SurfaceAbove;
            }
            return TopSurface;
        }

        public ObjectId GetBaseElevationSurface()
        {
            if (SurfaceBelow != new ObjectId())
            {
                return SurfaceBelow;
            }
            return BaseSurface;
        }
    }
}
