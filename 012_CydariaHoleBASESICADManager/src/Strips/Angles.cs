using Autodesk.AutoCAD.Geometry;
using CV = Autodesk.Civil.DatabaseServices;
using System;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    /// <summary>
    /// Borehole direction data for one location; angles are in degrees, as
    /// GetProjectedOrientationAndInclination converts Orientation with ToRadians.
    /// </summary>
    public class OrientationAndInclination
    {
        public Guid LocationId { get; set; }
        public double Inclination { get; set; }
        public double Orientation { get; set; }
    }

    public static class Angles
    {              
        /// <summary>
        /// Returns the alignment direction in radians at the station, or null when orientation is
        /// missing, the hole is vertical (inclination 90), or no entity spans the station.
        /// </summary>
        public static double? GetAlignmentDirectionAtStation(this OrientationAndInclination orientation, CV.Alignment alignment, double station)
        {
            // Use alignmentDirectionInRadians to determine in the correct direction (angle) we should display the inclined boreholes
            // i.e. from well to badly laid out roads
            double? alignmentDirectionInRadians = null;
            // A vertical borehole has no projected lean, so no direction is looked up.
            if (orientation != null && orientation.Inclination != 90)
            {
                foreach (CV.AlignmentEntity entity in alignment.Entities)
                {
                    // Every entity is cast to AlignmentCurve; an entity that is not a curve is
                    // skipped here.
                    CV.AlignmentCurve currentEntity = entity as CV.AlignmentCurve;
                    // Both ends are inclusive, so a station on a shared boundary takes the first
                    // entity in the collection.
                    if (currentEntity != null && currentEntity.StartStation <= station && currentEntity.EndStation >= station)
                    {
                        // deal with the current entity here:
                        if (currentEntity is CV.AlignmentArc)
                        {
                            CV.AlignmentArc arc = currentEntity as CV.AlignmentArc;
                            // Fraction of the arc length covered, 0 at the start and 1 at the end.
                            var distFromStartOfArc = (station - arc.StartStation) / arc.Length;
                            var dd = arc.EndDirection - arc.StartDirection;
                            // Interpolates from StartDirection by that fraction; for example start
                            // 1.0, end 0.6 and halfway gives -0.4 × 0.5 + 1.0 = 0.8.
                            alignmentDirectionInRadians = (dd * distFromStartOfArc) + arc.StartDirection;
                            if (
                                    alignmentDirectionInRadians > Math.PI &&
                                    arc.ChordDirection < Math.PI)
                            {
                                // Folds the result back by π when it passes π while the chord
                                // points below π.
                                alignmentDirectionInRadians = alignmentDirectionInRadians - Math.PI;
                            }
                        }
                        else if (currentEntity is CV.AlignmentLine)
                        {
                            alignmentDirectionInRadians = (currentEntity as CV.AlignmentLine).Direction;
                        }
                        // Stops at the first matching entity; a station spanned by an entity that
                        // is neither arc nor line stays null.
                        break;
                    }                    
                }
            }
                        
            return alignmentDirectionInRadians;
        }
                 
        /// <summary>
        /// Returns the projected borehole angle in radians and, through verticalExaggeration, the
        /// scaled length of the projected unit line. Both are unchanged apart from the alignment
        /// adjustment when inclination is 90.
        /// </summary>
        public static double GetProjectedOrientationAndInclination(OrientationAndInclination inclinedLocation, double alignmentDirectionInRadians, ref double verticalExaggeration)
        {
            // First rotate Line by the Inclination value [North (0-360) is not included] around a Vertical Axis through Origin
            double inclination = inclinedLocation.Inclination;
            // -90 adjustment to current Inclination angle to have it in the correct position in the 3D space
            inclination = -(inclination + 90);

            // this converts the orientation into radians so we have two angles in radians!
            double orientationInRadians = NumericExtensions.ToRadians(inclinedLocation.Orientation);


            // We ALSO adjust the main orientation angle by the given angle of the alignment as a projected angle.... 
            orientationInRadians -= alignmentDirectionInRadians;

            // Vertical holes skip projection, so verticalExaggeration keeps its input value.
            if (inclinedLocation.Inclination != 90)
            {
                Point3d topPoint = new Point3d(0, 1, 0);
                
                // Next rotate around an HORIZONATL plane to have a vertical line displaying the INCLINATION of the projection set correctly (e.g. yellow tinck line in example - see example XML)
                Point3d rotatedTopPt = topPoint.TransformBy(Matrix3d.Rotation(inclination.ToRadians(), Vector3d.XAxis, Point3d.Origin));
                // Only the vertical component is stretched by the exaggeration; X and Z keep their
                // unit lengths.
                double vertVectorLenNew = rotatedTopPt.Y * verticalExaggeration;
                Point3d vertVector = new Point3d(rotatedTopPt.X, vertVectorLenNew, rotatedTopPt.Z);

                // Now rotate by the orientation so the the vertical line is displaying the orientation (e.g. lime geen in example)
                Point3d fp = vertVector.TransformBy(Matrix3d.Rotation((orientationInRadians - NumericExtensions.ToRadians(90)), Vector3d.YAxis, Point3d.Origin));
                // This is our vector representing the INCLINED borehole, note that x,y,z is now CHANGED but really highst point is same on north-south and height axis
                Point3d ffp = new Point3d(fp.X, fp.Y, 0); // fp + projected vector

                // Angle from vertical of the projected line in the section plane; Atan gives only
                // −π/2..π/2, so the half turn is added below.
                orientationInRadians = Math.Atan(ffp.X / vertVectorLenNew);

                // These inclination ranges point the other way, so the angle is turned by π.
                if (inclinedLocation.Inclination > 180 || (inclinedLocation.Inclination < 0 && inclinedLocation.Inclination > -180))
                {
                    orientationInRadians = orientationInRadians + Math.PI;
                }               

                // Length of the projected line in the X-Y plane, which replaces the caller's
                // exaggeration.
                verticalExaggeration = ffp.DistanceTo(Point3d.Origin);
            }
            return orientationInRadians;
        }
    }
}
