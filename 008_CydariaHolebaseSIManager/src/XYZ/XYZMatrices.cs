/*
 * Rotates a 3D point about a centre point, first about the X axis by the inclination and then
 * about the Z axis by the orientation, with both angles in degrees. The public array overload
 * wraps the values in WPF Point3D types and unwraps the result, so callers work with plain double
 * triples.
 */
namespace Cydaria.HolebaseSI.Manager.XYZ
{
    using System.Windows.Media.Media3D;

    public static class XYZMatrices
    {
        /// <summary>
        /// Both arrays must hold at least three values, read as X, Y and Z.
        /// </summary>
        public static double[] ApplyRotationAndOrientation(double[] originalPoint, double inclinationInDegrees, double orientationInDegrees, double[] centrePoint)
        {
            Point3D point = XYZMatrices.ApplyRotationAndOrientation(
                                    new Point3D(originalPoint[0], originalPoint[1], originalPoint[2]),
                                    inclinationInDegrees,
                                    orientationInDegrees,
                                    new Point3D(centrePoint[0], centrePoint[1], centrePoint[2]));

            return new double[] { point.X, point.Y, point.Z };
        }

        private static Point3D ApplyRotationAndOrientation(Point3D point, double inclinationDegrees, double orientationDegrees, Point3D centrePoint)
        {
            Matrix3D inclinationMatrix = new Matrix3D();
            inclinationMatrix.RotateAt(new Quaternion(new Vector3D(1, 0, 0), inclinationDegrees), centrePoint);

            // Inclination transformation
            Point3D inclinedOffset = Point3D.Multiply(point, inclinationMatrix);

            // An orientation of exactly 0.0 skips the second rotation, so the inclined point is
            // returned alone; with the inclination also 0, the point comes back unchanged.
            if (orientationDegrees != 0.0)
            {
                // Orientation transformation
                Matrix3D orientationMatrix = new Matrix3D();
                orientationMatrix.RotateAt(new Quaternion(new Vector3D(0, 0, 1), orientationDegrees), centrePoint);
                Point3D orientatedOffset = Point3D.Multiply(inclinedOffset, orientationMatrix);

                return orientatedOffset;
            }
            else
            {
                return inclinedOffset;
            }
        }
    }
}
