/*
 * Plain data record that ties a stratum surface identifier to a drawing object id, along with its
 * name, display state and colour index.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    public class ExistingStratumSurface
    {
        public StratumSurfaceId StratumId { get; set; }

        public ObjectId SurfaceId { get; set; }

        public string SurfaceName { get; set; }

        public bool Visible { get; set; }

        public bool OutOfDate { get; set; }

        public int ColourIndex { get; set; }


    }
}
