using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    /// <summary>
    /// Distance helpers for polylines. Every method expects at least two vertices, otherwise the
    /// segment array is empty or too small to allocate.
    /// </summary>
    public static class LineShapeExtensions
    {
        #region Private methods

        private static int GetClosestSegment(LineShape[] segments, PointShape pointShape, GeographyUnit geographyUnit, DistanceUnit distanceUnit)
        {
            int index = 0;
            // When two segments are equally close, the strict comparison keeps the first one. With
            // an empty array the result is 0, and any caller that indexes with it will fail.
            double minDistance = double.MaxValue;

            for (int i = 0; i < segments.Length; i++)
            {
                // ReSharper disable once RedundantCast - needed as methods are defined in both BaseShape and LineShape and the LineShape versions are not abstract therefore it is ambiguous even though they are equivalent (GetClosestPointTo) or return different value (GetDistanceTo)
                double distance = (segments[i].GetClosestPointTo((BaseShape)pointShape, geographyUnit)).GetDistanceTo(pointShape, geographyUnit, distanceUnit);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    index = i;
                }
            }

            return index;
        }

        #endregion

        #region Public methods

        public static double GetDistanceAlong(this LineShape lineShape, PointShape pointShape, GeographyUnit geographyUnit, DistanceUnit distanceUnit)
        {
            return GetDistanceAlong(lineShape.GetSegments(), pointShape, geographyUnit, distanceUnit);
        }

        /// <summary>
        /// Adds up the full lengths of all segments before the closest one, then the partial
        /// distance along that segment. For example, with segments of 10 and 10 and a point
        /// projecting 4 along the second, the result is 14. Lengths are measured point to point,
        /// not along the line.
        /// </summary>
        public static double GetDistanceAlong(LineShape[] segments, PointShape pointShape, GeographyUnit geographyUnit, DistanceUnit distanceUnit)
        {
            // Find the closest segment
            int closestSegmentIndex = GetClosestSegment(segments, pointShape, geographyUnit, distanceUnit);

            double distance = 0;

            for (int i = 0; i < segments.Length; i++)
            {
                LineShape segment = segments[i];

                if (i == closestSegmentIndex)
                {
                    PointShape closetPointShape = segment.GetClosestPointTo((BaseShape)pointShape, geographyUnit);

                    // ReSharper disable once RedundantCast, needed as methods are defined in both BaseShape and LineShape and the LineShape versions are not abstract therefore it is ambiguous even though they are equivalent (GetClosestPointTo) or return different value (GetDistanceTo)
                    PointShape startOfSegmentShape = new PointShape(segment.Vertices[0]);
                    distance += startOfSegmentShape.GetDistanceTo(closetPointShape, geographyUnit, distanceUnit);
                    // Segments after the closest one must not be counted.
                    break;
                }

                // ReSharper disable once RedundantCast - needed as methods are defined in both BaseShape and LineShape and the LineShape versions are not abstract therefore it is ambiguous even though they are equivalent (GetClosestPointTo) or return different value (GetDistanceTo)
                distance += new PointShape(segment.Vertices[0]).GetDistanceTo(new PointShape(segment.Vertices[1]), geographyUnit, distanceUnit);
            }

            return distance;
        }

        public static double GetDistanceToClosestSegment(this LineShape lineShape, PointShape pointShape, GeographyUnit geographyUnit, DistanceUnit distanceUnit)
        {
            return GetDistanceToClosestSegment(lineShape.GetSegments(), pointShape, geographyUnit, distanceUnit);
        }

        public static double GetDistanceToClosestSegment(LineShape[] segments, PointShape pointShape, GeographyUnit geographyUnit, DistanceUnit distanceUnit)
        {
            // Find the closest segment
            int closestSegmentIndex = GetClosestSegment(segments, pointShape, geographyUnit, distanceUnit);

            // ReSharper disable once RedundantCast, needed as methods are defined in both BaseShape and LineShape and the LineShape versions are not abstract therefore it is ambiguous even though they are equivalent (GetClosestPointTo) or return different value (GetDistanceTo)
            return (segments[closestSegmentIndex].GetClosestPointTo((BaseShape)pointShape, geographyUnit)).GetDistanceTo(pointShape, geographyUnit, distanceUnit);
        }

        public static double[] GetLengths(this LineShape lineShape, GeographyUnit geographyUnit, DistanceUnit distanceUnit)
        {
            // One length is returned per segment, so the array has one fewer element than there
            // are vertices.
            double[] lengths = new double[lineShape.Vertices.Count - 1];

            for (int i = 0; i < lengths.Length; i++)
            {
                // ReSharper disable once RedundantCast - needed as methods are defined in both BaseShape and LineShape and the LineShape versions are not abstract therefore it is ambiguous even though they are equivalent (GetClosestPointTo) or return different value (GetDistanceTo)
                PointShape pointShapeA = new PointShape(lineShape.Vertices[i]);
                PointShape pointShapeB = new PointShape(lineShape.Vertices[i + 1]);
                double distance = pointShapeA.GetDistanceTo(pointShapeB, geographyUnit, distanceUnit);
                lengths[i] = distance;
            }

            return lengths;
        }

        public static LineShape[] GetSegments(this LineShape lineShape)
        {
            // A LineShape with fewer than two vertices makes this array allocation throw, or fail
            // when the first vertex is read.
            LineShape[] segments = new LineShape[lineShape.Vertices.Count - 1];

            // The two-vertex buffer is reused, and each new segment is built from its current
            // contents. Every segment needs its own two vertices for this to work.
            Vertex[] vertices = new Vertex[2];
            vertices[0] = lineShape.Vertices[0];

            for (int i = 1; i < lineShape.Vertices.Count; i++)
            {
                vertices[1] = lineShape.Vertices[i];

                segments[i - 1] = new LineShape(vertices);
                // The end of one segment becomes the start of the next, so consecutive segments
                // share a vertex.
                vertices[0] = vertices[1];
            }

            return segments;
        }

        #endregion
    }
}
