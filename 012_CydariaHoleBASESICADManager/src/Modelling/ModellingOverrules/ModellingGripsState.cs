/*
 * Per-polyline grip data: profile-view vertical points plus rounded fixed and direction-change X
 * positions, filled by ModellingGripsData.
 */
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    public class ModellingGripsState
    {
        public List<Point3d> VerticalPoints { get; set; }
        public List<double> FixedPoints { get; internal set; }
        public List<double> DirectionChangePoints { get; internal set; }
    }
}
