/*
 * Groups the drawing object ids that make up one modelling line, namely alignment, base-curve
 * polyline, profile, two feature lines, two surfaces and a projected polyline, together with its
 * current points and its fixed locations on the profile.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class ModellingLine
    {
        public ObjectId AlignmentId { get; set; }

        public ObjectId BaseCurvePolylineId { get; set; }

        public ObjectId ProfileId { get; set; }

        public ObjectId FeatureLineId1 { get; set; }

        public ObjectId FeatureLineId2 { get; set; }

        public ObjectId SurfaceId1 { get; set; }

        public ObjectId SurfaceId2 { get; set; }

        public ObjectId ProjectedPolylineId { get; set; }
        
        public List<Point3d> CurrentPoints { get; set; }
        
        public List<FixedLocationOnProfile> FixedPoints { get; set; }
    }
}
