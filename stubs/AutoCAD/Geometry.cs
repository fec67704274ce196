// Stand-in for the CAD host's geometry types (not the real API): plain points, vectors and
// matrices that compute for real, written from what the plug-in calls.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public sealed class Tolerance
    {
        internal Tolerance(double equalPoint) { EqualPoint = equalPoint; }

        public double EqualPoint { get; }

        public static Tolerance Global { get; } = new Tolerance(1e-10);
    }

    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }

        public double X { get; }
        public double Y { get; }

        internal bool IsEqualTo(Point2d p, Tolerance t) => (p - this).Length <= t.EqualPoint;

        public static Point2d operator +(Point2d p, Vector2d v) => new Point2d(p.X + v.X, p.Y + v.Y);
        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static bool operator ==(Point2d a, Point2d b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(Point2d a, Point2d b) => !(a == b);
        public override bool Equals(object obj) => obj is Point2d p && p == this;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31);
        public override string ToString() => $"({X},{Y})";
    }

    public struct Vector2d
    {
        internal Vector2d(double x, double y) { X = x; Y = y; }

        internal double X { get; }
        internal double Y { get; }
        public double Length => Math.Sqrt(X * X + Y * Y);

        public static Vector2d operator /(Vector2d v, double f) => new Vector2d(v.X / f, v.Y / f);
        public override string ToString() => $"({X},{Y})";
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Point3d Origin => new Point3d(0, 0, 0);

        public double DistanceTo(Point3d p) => (p - this).Length;
        public Vector3d GetVectorTo(Point3d p) => p - this;
        internal Vector3d GetAsVector() => new Vector3d(X, Y, Z);
        public bool IsEqualTo(Point3d p, Tolerance t) => DistanceTo(p) <= t.EqualPoint;
        public Point3d TransformBy(Matrix3d m) => m.Apply(this);

        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static bool operator ==(Point3d a, Point3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Point3d a, Point3d b) => !(a == b);
        public override bool Equals(object obj) => obj is Point3d p && p == this;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17);
        public override string ToString() => $"({X},{Y},{Z})";
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);

        internal Vector3d GetNormal() { var l = Length; return l == 0 ? this : this / l; }
        internal double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;
        internal Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        public Vector3d Subtract(Vector3d v) => this - v;

        /// <summary>A unit vector at right angles to this one.</summary>
        public Vector3d GetPerpendicularVector()
        {
            var other = Math.Abs(X) < 0.9 * Length ? XAxis : YAxis;
            return CrossProduct(other).GetNormal();
        }

        /// <summary>
        /// Angle of the vector projected onto the plane, from the plane's x direction (0 to 2 pi).
        /// The x direction follows the arbitrary-axis rule of the drawing exchange format.
        /// </summary>
        public double AngleOnPlane(Plane plane)
        {
            var n = plane.Normal;
            var xDir = (Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64 ? YAxis : ZAxis).CrossProduct(n).GetNormal();
            var yDir = n.CrossProduct(xDir);
            var a = Math.Atan2(DotProduct(yDir), DotProduct(xDir));
            return a < 0 ? a + 2 * Math.PI : a;
        }

        public Vector3d MultiplyBy(double f) => this * f;

        /// <summary>Unsigned angle between the vectors, 0 to pi.</summary>
        public double GetAngleTo(Vector3d v) => Math.Atan2(CrossProduct(v).Length, DotProduct(v));

        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3d operator -(Vector3d a) => a * -1;
        public static Vector3d operator *(Vector3d v, double f) => new Vector3d(v.X * f, v.Y * f, v.Z * f);
        public static Vector3d operator *(double f, Vector3d v) => v * f;
        public static Vector3d operator /(Vector3d v, double f) => new Vector3d(v.X / f, v.Y / f, v.Z / f);
        public static bool operator ==(Vector3d a, Vector3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3d a, Vector3d b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector3d v && v == this;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17);
        public override string ToString() => $"({X},{Y},{Z})";
    }

    /// <summary>A 4x4 affine transform, row-major, applied to column vectors.</summary>
    public struct Matrix3d
    {
        private readonly double[] _m;

        /// <summary>From 16 values, row by row.</summary>
        public Matrix3d(double[] data) { _m = (double[])data.Clone(); }

        private double[] M => _m ?? IdentityArray();

        private static double[] IdentityArray() => new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

        internal static Matrix3d Identity => new Matrix3d(IdentityArray());

        public static Matrix3d Displacement(Vector3d v)
        {
            var m = IdentityArray();
            m[3] = v.X; m[7] = v.Y; m[11] = v.Z;
            return new Matrix3d(m);
        }

        internal static Matrix3d Scaling(Scale3d s)
        {
            var m = IdentityArray();
            m[0] = s.X; m[5] = s.Y; m[10] = s.Z;
            return new Matrix3d(m);
        }

        /// <summary>
        /// The result carries only the translated origin in this stub, unlike AutoCAD, whose
        /// CoordinateSystem3d also gives the Xaxis, Yaxis and Zaxis that the matrix maps the unit
        /// axes to.
        /// </summary>
        public CoordinateSystem3d CoordinateSystem3d =>
            new CoordinateSystem3d(Apply(Point3d.Origin));

        public static Matrix3d Scaling(double factor, Point3d center)
        {
            var m = IdentityArray();
            m[0] = m[5] = m[10] = factor;
            m[3] = center.X * (1 - factor); m[7] = center.Y * (1 - factor); m[11] = center.Z * (1 - factor);
            return new Matrix3d(m);
        }

        /// <summary>Right-handed rotation by angle about the axis through center.</summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            var u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new double[]
            {
                t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y, 0,
                t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X, 0,
                t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c, 0,
                0, 0, 0, 1
            };
            var rot = new Matrix3d(r);
            return Displacement(center.GetAsVector()) * rot * Displacement(-center.GetAsVector());
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            double[] x = a.M, y = b.M, r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
            return new Matrix3d(r);
        }

        internal Point3d Apply(Point3d p)
        {
            var m = M;
            return new Point3d(m[0] * p.X + m[1] * p.Y + m[2] * p.Z + m[3],
                               m[4] * p.X + m[5] * p.Y + m[6] * p.Z + m[7],
                               m[8] * p.X + m[9] * p.Y + m[10] * p.Z + m[11]);
        }

        internal Vector3d Apply(Vector3d v)
        {
            var m = M;
            return new Vector3d(m[0] * v.X + m[1] * v.Y + m[2] * v.Z,
                                m[4] * v.X + m[5] * v.Y + m[6] * v.Z,
                                m[8] * v.X + m[9] * v.Y + m[10] * v.Z);
        }

        /// <summary>Uniform scale part of the transform (length of the transformed x axis).</summary>
        internal double ScaleFactor => Apply(Vector3d.XAxis).Length;
    }

    public struct CoordinateSystem3d
    {
        internal CoordinateSystem3d(Point3d origin) { Origin = origin; }

        public Point3d Origin { get; }
    }

    public class LineSegment3d
    {
        internal LineSegment3d(Point3d startPoint, Point3d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }
        internal double Length => StartPoint.DistanceTo(EndPoint);

        internal bool IsOn(Point3d point) => IsOn(point, Tolerance.Global);

        /// <summary>
        /// The test here is how much longer the path through the point is than the segment, not how
        /// far the point lies from it as in AutoCAD. For example, with a segment of length 10 and a
        /// point 1e-5 off its middle, the path is longer by only about 2e-11, under the allowance
        /// max(1e-10, 1e-8), so the point counts as on.
        /// </summary>
        internal bool IsOn(Point3d point, Tolerance tolerance) =>
            StartPoint.DistanceTo(point) + point.DistanceTo(EndPoint) - Length <= Math.Max(tolerance.EqualPoint, 1e-9 * Length);
    }

    public class Point3dCollection : List<Point3d>
    {
        public Point3dCollection() { }
        public Point3dCollection(Point3d[] points) : base(points) { }
    }

    public class Point2dCollection : List<Point2d>
    {
        public Point2dCollection() { }
        public Point2dCollection(int capacity) : base(capacity) { }
    }
}
