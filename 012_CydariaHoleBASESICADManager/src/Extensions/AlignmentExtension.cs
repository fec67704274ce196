using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Extensions
{
    public static class AlignmentExtension
    {
        /// <summary>
        /// Gets all points where there is a change in direction in the alignment
        /// </summary>
        /// <param name="alignment"></param>
        /// <returns></returns>
        public static List<double> GetStationsAtDirectionChange(this Alignment alignment)
        {
            // Stays null when the alignment has no entities, so callers must check for null as
            // well as for an empty list.
            List<double> result = null;

            if (alignment.Entities.Count > 0)
            {
                result = new List<double>();

                // Tangent station equations mark the places where the alignment changes direction.
                var tangentStation = alignment.GetStationSet(StationTypes.TangentStaEquation);

                // The list always starts with the starting station and ends with the ending
                // station. For example, a start of 0, one equation at 120 and an end of 300 give
                // 0, 120, 300.
                result.Add(alignment.StartingStation);

                if (tangentStation != null && tangentStation.Length > 0)
                {
                    for (int j = 0; j < tangentStation.Length; j++)
                    {
                        result.Add(tangentStation[j].RawStation);
                    }
                }

                result.Add(alignment.EndingStation);
            }

            return result;
        }

        /// <summary>
        /// Gets the coordinates of a point on the alignment at the specified station.
        /// </summary>
        /// <param name="alignment"></param>
        /// <param name="station"></param>
        /// <returns>the Point3d on the alignment at the station</returns>
        public static Point3d GetPointAtDistance(this Alignment alignment, double station)
        {
            // GetPointAtDist takes a distance along the alignment, not a station. With a starting
            // station of 1000, station 1250 is 250 along.
            return alignment.GetPointAtDist(station - alignment.StartingStation);
        }

        /// <summary>
        /// Returns the true station and offset of the point onto the alignment. Returns 0, 0 if the point is not on the alignment
        /// Will work out the station for points on the alignment and nearby points within the buffer. Points further away will not be corrected.
        /// </summary>
        /// <param name="alignment"></param>
        /// <param name="point"></param>
        /// <param name="buffer">allowable offset between the point and the alignment, in meters</param>
        /// <returns></returns>
        public static (bool valid, double station, double offset) GetStationAndOffset(this Alignment alignment, CogoPoint point, double? buffer = null)
        {
            // A CogoPoint is turned into a Point3d so that both overloads share the same fallback
            // logic.
            Point3d p = new Point3d(point.Easting, point.Northing, point.Elevation);

            return GetStationAndOffset(alignment, p, buffer);
        }

        /// <summary>
        /// Returns the true station and offset of the point onto the alignment. Returns 0, 0 if the point is not on the alignment
        /// Will work out the station for points on the alignment and nearby points within the buffer. Points further away will not be corrected.
        /// </summary>
        /// <param name="alignment"></param>
        /// <param name="point"></param>
        /// <param name="buffer">allowable offset between the point and the alignment, in meters</param>
        /// <returns></returns>
        public static (bool valid, double station, double offset) GetStationAndOffset(this Alignment alignment, Point3d point, double? buffer = null)
        {
            // On failure the result is (false, 0, 0). Callers must test valid, because station 0
            // can also be a real station.
            bool valid = false;

            double station = 0;
            double offset = 0;

            try
            {
                alignment.StationOffset(point.X, point.Y, ref station, ref offset);
                valid = true;
            }
            catch (PointNotOnEntityException ex)
            {
                Log.Information("Point not on alignment. Will try to work out station and elevation from closest point 1/2", ex);

                Point3d p = new Point3d(point.X, point.Y, point.Z);

                // For a point off the alignment, the closest point on the alignment is used
                // instead, without extending the alignment.
                Point3d closest = alignment.GetClosestPointTo(p, false);

                // A closest point at the start or end means the point lies beyond the alignment's
                // ends, so no station is given for it.
                if ((closest != alignment.StartPoint) && (closest != alignment.EndPoint))
                {
                    // Z is taken from the closest point, so the distance is measured in plan only.
                    p = new Point3d(p.X, p.Y, closest.Z);

                    Vector3d dist = closest - p;

                    // A null buffer accepts any distance. Otherwise the distance must be strictly
                    // less than the buffer: with a buffer of 5, a point 5 away is rejected.
                    if (buffer == null || (buffer > dist.Length))
                    {
                        try
                        {
                            alignment.StationOffset(closest.X, closest.Y, ref station, ref offset);

                            // The offset becomes the plan distance to the closest point. It loses
                            // the left or right sign that StationOffset would give.
                            offset = dist.Length;

                            valid = true;

                            Log.Information("Point not on alignment. Station worked out from closest point 2/2", ex);
                        }
                        catch (PointNotOnEntityException ex1)
                        {
                            Log.Error("Point not on alignment. Point will be skipped 2/2", ex1);
                        }
                    }
                    else
                    {
                        Log.Information("Point not on alignment. Station worked out from the closest point. Actual location is {0} from closest point and does not meet {1} buffer capture area 2/2", dist.Length, buffer, ex);
                    }
                }
                else
                {
                    Log.Information("Point not on alignment. Closest point match start or end point on the alignment");
                }
            }

            return (valid, station, offset);
        }
    }
}
