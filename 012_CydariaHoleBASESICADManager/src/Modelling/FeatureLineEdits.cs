/*
 * Records an edit to a feature line: a middle run of vertices, flags and vertices for an extended
 * start and end, and a way to drop removed vertices from the middle run. Each vertex pairs a
 * projected 3D point with its station and elevation along the line.
 */
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class FeatureLineEdits
    {
        private List<FeatureLineVertex> _middleSegment;

        public List<FeatureLineVertex> MiddleSegment
        {
            get => _middleSegment;
            set => _middleSegment = value;
        }

        public bool ExtendedStart { get; set; }
        public bool ExtendedEnd { get; set; }
        public FeatureLineVertex Start { get; set; }
        public FeatureLineVertex End { get; set; }

        /// <summary>
        /// Removes the points
        /// </summary>
        /// <param name="removedPoints">Removed Points from the FeatureLine</param>
        internal void Remove(List<FeatureLineVertex> removedPoints)
        {
            // A null or empty removal list, or a null or empty middle segment, leaves the middle
            // segment unchanged.
            if (removedPoints?.Count > 0)
            {
                if (_middleSegment?.Count > 0)
                {
                    foreach (var removedPoint in removedPoints)
                    {
                        // FeatureLineVertex does not override Equals, so this removes the first
                        // entry that is the same object. An entry with equal coordinates is not
                        // removed.
                        _middleSegment.Remove(removedPoint);
                    }
                }
            }
        }
    }

    public class FeatureLineVertex
    {
        public Point3d ProjectedPoint { get; set; }

        public StationElevation StationElevation { get; set; }

        public FeatureLineVertex(Point3d point, double station, double elevation)
        {
            ProjectedPoint = point;
            StationElevation = new StationElevation()
            {
                Station = station,
                Elevation = elevation,
            };
        }
    }
}
