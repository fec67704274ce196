/*
 * Places a borehole location on a profile view: its drawing point, X and Z position on the view,
 * and raw station along the alignment. The static helpers work on lists of these: GetXPositions
 * and GetFixedStations extract positions or stations, and GetFixedPointsForStrata clones each
 * point whose location has a given stratum and shifts the clone's X to allow for an inclined hole.
 * Clone copies the point by value but shares the Location reference.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using System.Linq;
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class FixedLocationOnProfile : ICloneable
    {
        /// <summary>
        /// Backing field for PositionZ; the property passes values through unchanged.
        /// </summary>
        private double _positionZ;
        public Location Location { get; set; }
        public Point3d Point { get; set; }
        public double PositionX { get; set; }

        public double PositionZ { 
            get
            {
                return _positionZ;
            } 
            set
            {
                _positionZ = value;
            }
        }

        /// <summary>
        /// With a null or empty strataName every PositionX is returned in list order; otherwise
        /// only points whose Location has a geology whose Type equals strataName exactly.
        /// </summary>
        public static List<double> GetXPositions(List<FixedLocationOnProfile> points, string strataName = null)
        {
            List<double> positions = new List<double>();
            if (string.IsNullOrEmpty(strataName))
            {
                foreach (var point in points)
                {
                    positions.Add(point.PositionX);
                }
            }
            else
            {
                foreach (var point in points)
                {
                    if (point.Location.Geologies.FirstOrDefault(x => x.Type.Equals(strataName)) != null)
                    {
                        positions.Add(point.PositionX);
                    }
                }
            }
            return positions;
        }

        /// <summary>
        /// Points without the named stratum are dropped and the rest are cloned, so input points
        /// are never modified. A clone is shifted only when its location has an inclination record
        /// not equal to 90 and an alignment direction is found at its station, which then needs
        /// RawStation set. Offset = depth (Base if isBase, else Top) × exaggeration × sin(projected
        /// inclination in radians); e.g. depth 10, exaggeration 2, inclination π/6 gives 10 × 2 ×
        /// 0.5 = 10, moving PositionX from 100 to 90.
        /// </summary>
        public static List<FixedLocationOnProfile> GetFixedPointsForStrata(List<FixedLocationOnProfile> points, string strataName, double profileViewVerticalExaggeration, Alignment alignment, bool isBase)
        {
            List<FixedLocationOnProfile> fixedPointsForStrata = new List<FixedLocationOnProfile>();
            foreach (var point in points)
            {
                var geology = point.Location.Geologies.FirstOrDefault(x => x.Type.Equals(strataName));
                if (geology != null)
                {
                    var fixedPoint = point.Clone() as FixedLocationOnProfile;

                    // Only the first inclination and orientation record of the location is used.
                    var locationAngles = point.Location.InclinationAndOrientations.FirstOrDefault();
                    var locationOrientationAndInclination = locationAngles != null ? new OrientationAndInclination 
                        {
                            LocationId = locationAngles.LocationId,
                            Inclination = Convert.ToDouble(locationAngles.Inclination),
                            Orientation = Convert.ToDouble(locationAngles.Orientation)
                        }: null;
                    if (locationOrientationAndInclination != null)
                    {
                        // An inclination of exactly 90 skips the shift; the comparison is an exact
                        // floating-point match.
                        if (locationOrientationAndInclination.Inclination != 90d)
                        {
                            var angleFromAlignment = Angles.GetAlignmentDirectionAtStation(locationOrientationAndInclination, alignment, point.RawStation.Value);
                            if (angleFromAlignment.HasValue)
                            {
                                // Copied because the projection call may change it by ref, and the
                                // caller's value must stay the same for the next point.
                                var localVerticalExaggeration = profileViewVerticalExaggeration;
                                double? projectedInclination = Angles.GetProjectedOrientationAndInclination(locationOrientationAndInclination, angleFromAlignment.Value, ref localVerticalExaggeration);

                                var xOffset = Convert.ToDouble(isBase ? geology.Base: geology.Top) * localVerticalExaggeration * Math.Sin(projectedInclination.Value);

                                fixedPoint.PositionX -= xOffset;
                            }
                        }
                    }

                    fixedPointsForStrata.Add(fixedPoint);
                }
            }
            return fixedPointsForStrata;
        }

        /// <summary>
        /// A null list gives an empty result, and points without a station are skipped, so indexes
        /// in the result need not match the input list.
        /// </summary>
        public static List<double> GetFixedStations(List<FixedLocationOnProfile> points)
        {
            List<double> stations = new List<double>();
            if (points != null)
            {
                foreach (var point in points)
                {
                    if (point.RawStation.HasValue)
                    {
                        stations.Add(point.RawStation.Value);
                    }
                }
            }

            return stations;
        }

        /// <summary>
        /// Station along the alignment; null when not set, which GetFixedStations skips.
        /// </summary>
        public double? RawStation { get; set; }

        /// <summary>
        /// Location is shared with the original, while Point is rebuilt from its coordinates.
        /// </summary>
        public object Clone()
        {
            return new FixedLocationOnProfile
            {
                Location = Location,
                Point = new Point3d(Point.X, Point.Y, Point.Z),
                PositionX = PositionX,
                PositionZ = PositionZ,
                RawStation = RawStation
            };
        }
    }
}
