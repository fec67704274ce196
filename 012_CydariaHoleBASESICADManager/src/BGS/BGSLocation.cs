using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Cydaria.HoleBASESI_CAD.Manager.BGS
{
    /// <summary>
    /// A borehole built from a cross section: its position and the geology layers found beneath it.
    /// </summary>
    public class BGSLocation
    {
        public Point3d Location { get; set; }
        public List<BGSGeology> Geologies { get; set; }
    }
}
