// Stand-in for the CAD host's entities (not the real API): the drawing objects the plug-in makes,
// kept as plain data. Curves are straight-segment paths whose measuring, closest-point and
// intersection members compute for real (intersections in plan); nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max)
        {
            MinPoint = new Point3d(Math.Min(min.X, max.X), Math.Min(min.Y, max.Y), Math.Min(min.Z, max.Z));
            MaxPoint = new Point3d(Math.Max(min.X, max.X), Math.Max(min.Y, max.Y), Math.Max(min.Z, max.Z));
        }

        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }

        internal void AddPoint(Point3d p) => this = new Extents3d(
            new Point3d(Math.Min(MinPoint.X, p.X), Math.Min(MinPoint.Y, p.Y), Math.Min(MinPoint.Z, p.Z)),
            new Point3d(Math.Max(MaxPoint.X, p.X), Math.Max(MaxPoint.Y, p.Y), Math.Max(MaxPoint.Z, p.Z)));

        internal static Extents3d? Of(IEnumerable<Point3d> points)
        {
            Extents3d? ext = null;
            foreach (var p in points)
            {
                if (ext.HasValue) { var e = ext.Value; e.AddPoint(p); ext = e; }
                else ext = new Extents3d(p, p);
            }
            return ext;
        }
    }

    public enum LineWeight
    {
        ByLayer = -1,
        LineWeight040 = 40
    }

    public enum Intersect
    {
        OnBothOperands = 0,
        ExtendArgument = 2,
        ExtendBoth = 3
    }

    public abstract class Entity : DBObject
    {
        private string _layer = "0";

        public string Layer
        {
            get => _layer;
            set { _layer = value; OnModified(); }
        }

        /// <summary>The layer record of this entity's database with the entity's layer name.</summary>
        public ObjectId LayerId
        {
            get
            {
                var db = Database ?? HostApplicationServices.WorkingDatabase;
                var lt = (LayerTable)db.LayerTableId.Object;
                return lt.Has(_layer) ? lt[_layer] : ObjectId.Null;
            }
            set => Layer = ((LayerTableRecord)value.Object).Name;
        }

        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);

        public int ColorIndex
        {
            get => Color.ColorIndex;
            set => Color = Color.FromColorIndex(ColorMethod.ByAci, (short)value);
        }

        public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;
        public bool Visible { get; set; } = true;
        public ObjectId MaterialId { get; set; }

        /// <summary>Takes the current layer and the defaults of the database.</summary>
        public void SetDatabaseDefaults()
        {
            // Only the layer is set here; color, linetype and lineweight keep their values.
            // AutoCAD's SetDatabaseDefaults takes those from the database as well.
            var db = Database ?? HostApplicationServices.WorkingDatabase;
            if (db != null) Layer = ((LayerTableRecord)db.Clayer.Object).Name;
        }

        /// <summary>The corner points of the entity, or none for an unbounded one.</summary>
        internal virtual IEnumerable<Point3d> ExtentPoints => Enumerable.Empty<Point3d>();

        public Extents3d? Bounds => Extents3d.Of(ExtentPoints);

        public Extents3d GeometricExtents => Bounds ?? throw new Runtime.Exception(ErrorStatus.InvalidInput, "no extents");

        /// <summary>
        /// The base only marks the entity modified. A subclass that does not override it, such as
        /// Ray, keeps its geometry unmoved, whereas AutoCAD transforms every entity.
        /// </summary>
        public virtual void TransformBy(Matrix3d transform) => OnModified();
    }

    /// <summary>A curve held as a path of straight segments through its vertices.</summary>
    public abstract class Curve : Entity
    {
        /// <summary>The vertices of the path; a closed curve repeats its first vertex at the end.</summary>
        internal abstract IList<Point3d> Path { get; }

        /// <summary>True for a line that runs on without end past its last point (Ray).</summary>
        internal virtual bool UnboundedEnd => false;

        internal override IEnumerable<Point3d> ExtentPoints => Path;

        public virtual Point3d StartPoint => Path[0];
        public virtual Point3d EndPoint => Path[Path.Count - 1];

        public virtual double Length
        {
            get
            {
                var p = Path;
                double l = 0;
                for (int i = 1; i < p.Count; i++) l += p[i - 1].DistanceTo(p[i]);
                return l;
            }
        }

        /// <summary>
        /// Area enclosed by the path in its own plane (closing it if it is open); a path that does
        /// not lie in one plane has no area and throws.
        /// </summary>
        public virtual double Area
        {
            get
            {
                var p = Path;
                var n = new Vector3d(0, 0, 0);
                for (int i = 0; i < p.Count; i++)
                {
                    n += (p[i] - Point3d.Origin).CrossProduct(p[(i + 1) % p.Count] - Point3d.Origin);
                }
                var unit = n.GetNormal();
                if (n.Length > 1e-9 && p.Any(q => Math.Abs((q - p[0]).DotProduct(unit)) > 1e-6))
                {
                    throw new Runtime.Exception(ErrorStatus.InvalidInput, "the curve is not planar");
                }
                return n.Length / 2;
            }
        }

        public Point3d GetPointAtDist(double dist)
        {
            var p = Path;
            if (dist < -1e-9 || dist > Length + 1e-9) throw new Runtime.Exception(ErrorStatus.InvalidInput, "distance off the curve");
            for (int i = 1; i < p.Count; i++)
            {
                var seg = p[i - 1].DistanceTo(p[i]);
                if (dist <= seg || i == p.Count - 1)
                    return seg == 0 ? p[i] : p[i - 1] + (p[i] - p[i - 1]) * (Math.Min(dist, seg) / seg);
                dist -= seg;
            }
            return p[0];
        }

        public double GetDistAtPoint(Point3d point)
        {
            var p = Path;
            double d = 0;
            for (int i = 1; i < p.Count; i++)
            {
                var seg = new LineSegment3d(p[i - 1], p[i]);
                if (seg.IsOn(point)) return d + p[i - 1].DistanceTo(point);
                d += seg.Length;
            }
            throw new Runtime.Exception(ErrorStatus.InvalidInput, "point not on the curve");
        }

        public Point3d GetClosestPointTo(Point3d givenPoint, bool extend) => Closest(givenPoint, extend, false);

        /// <summary>Closest point seen along the direction; only the plan view (z axis) is used here.</summary>
        public Point3d GetClosestPointTo(Point3d givenPoint, Vector3d direction, bool extend) => Closest(givenPoint, extend, true);

        private Point3d Closest(Point3d given, bool extend, bool inPlan)
        {
            var segs = Segments(extend);
            Point3d best = StartPoint;
            double bestD = double.MaxValue;
            foreach (var s in segs)
            {
                var c = s.ClosestTo(given, inPlan);
                var d = inPlan ? Flat(c).DistanceTo(Flat(given)) : c.DistanceTo(given);
                if (d < bestD) { bestD = d; best = c; }
            }
            return best;
        }

        internal static Point3d Flat(Point3d p) => new Point3d(p.X, p.Y, 0);

        /// <summary>The path's segments; extending lets the first and last of an open path run on without end.</summary>
        internal List<Seg> Segments(bool extend)
        {
            var p = Path;
            var open = extend && !(p.Count > 2 && p[0] == p[p.Count - 1]);
            var list = new List<Seg>();
            for (int i = 1; i < p.Count; i++)
                list.Add(new Seg(p[i - 1], p[i], open && i == 1, (open || UnboundedEnd) && i == p.Count - 1));
            return list;
        }

        /// <summary>Crossings of the two paths in plan; each point lies on this curve (its height).</summary>
        public void IntersectWith(Entity entityPointer, Intersect intersectType, Point3dCollection points, IntPtr thisGraphicSystemMarker, IntPtr otherGraphicSystemMarker)
        {
            if (!(entityPointer is Curve other)) return;
            var mine = Segments(intersectType == Intersect.ExtendBoth);
            var theirs = other.Segments(intersectType == Intersect.ExtendArgument || intersectType == Intersect.ExtendBoth);
            foreach (var a in mine)
                foreach (var b in theirs)
                    if (a.CrossInPlan(b, out var pt) && !points.Any(q => q.IsEqualTo(pt, Tolerance.Global)))
                        points.Add(pt);
        }

        /// <summary>The plane of the path: through its start, normal to its first two directions (the z axis for a straight one).</summary>
        public Plane GetPlane()
        {
            var p = Path;
            for (int i = 2; i < p.Count; i++)
            {
                var n = (p[1] - p[0]).CrossProduct(p[i] - p[1]);
                if (n.Length > 1e-9) return new Plane(p[0], n.Z < 0 ? -n : n);
            }
            return new Plane(p.Count > 0 ? p[0] : Point3d.Origin, Vector3d.ZAxis);
        }

        /// <summary>The path moved along the direction onto the plane, as a 3d polyline.</summary>
        public Curve GetProjectedCurve(Plane planeToProjectOn, Vector3d projectDirection)
        {
            var n = planeToProjectOn.Normal;
            var pts = new Point3dCollection(Path.Select(p =>
                p + projectDirection * ((planeToProjectOn.PointOnPlane - p).DotProduct(n) / projectDirection.DotProduct(n))).ToArray());
            // The result is always a Polyline3d here, whatever the source curve. AutoCAD returns a
            // curve of a matching kind, for example a Line for a Line.
            return new Polyline3d(Poly3dType.SimplePoly, pts, false);
        }

        /// <summary>The path moved sideways by the offset in plan (positive to the right), joined at mitres.</summary>
        public DBObjectCollection GetOffsetCurves(double offsetDist)
        {
            var p = Path;
            var pts = new List<Point3d>();
            for (int i = 0; i < p.Count; i++)
            {
                var before = i > 0 ? Normal2d(p[i - 1], p[i]) : Normal2d(p[i], p[i + 1]);
                var after = i < p.Count - 1 ? Normal2d(p[i], p[i + 1]) : before;
                var n = (before + after);
                n = n.Length == 0 ? before : n.GetNormal();
                var cos = n.DotProduct(before);
                pts.Add(p[i] + n * (offsetDist / (Math.Abs(cos) < 1e-9 ? 1 : cos)));
            }
            // The result is always one lightweight Polyline here. AutoCAD returns offset curves of
            // the source's own kind, for example a Line for a Line.
            var pl = new Polyline();
            for (int i = 0; i < pts.Count; i++) pl.AddVertexAt(i, new Point2d(pts[i].X, pts[i].Y), 0, -1, -1);
            pl.Elevation = p[0].Z;
            return new DBObjectCollection { pl };
        }

        private static Vector3d Normal2d(Point3d a, Point3d b)
        {
            var d = new Vector3d(b.X - a.X, b.Y - a.Y, 0).GetNormal();
            return new Vector3d(d.Y, -d.X, 0);
        }

        /// <summary>A straight piece of a path, possibly running on without end at either side.</summary>
        internal struct Seg
        {
            public Seg(Point3d a, Point3d b, bool openA, bool openB) { A = a; B = b; OpenA = openA; OpenB = openB; }

            public Point3d A, B;
            public bool OpenA, OpenB;

            private double Clamp(double t) => Math.Max(OpenA ? double.MinValue : 0, Math.Min(OpenB ? double.MaxValue : 1, t));

            public Point3d At(double t) => A + (B - A) * t;

            public Point3d ClosestTo(Point3d p, bool inPlan)
            {
                var d = B - A;
                if (inPlan) d = new Vector3d(d.X, d.Y, 0);
                var w = p - A;
                if (inPlan) w = new Vector3d(w.X, w.Y, 0);
                var len2 = d.DotProduct(d);
                return At(len2 == 0 ? 0 : Clamp(w.DotProduct(d) / len2));
            }

            public bool CrossInPlan(Seg o, out Point3d point)
            {
                point = A;
                double dx = B.X - A.X, dy = B.Y - A.Y, ex = o.B.X - o.A.X, ey = o.B.Y - o.A.Y;
                var den = dx * ey - dy * ex;
                if (Math.Abs(den) < 1e-12) return false;
                double fx = o.A.X - A.X, fy = o.A.Y - A.Y;
                var t = (fx * ey - fy * ex) / den;
                var u = (fx * dy - fy * dx) / den;
                const double eps = 1e-9;
                if ((!OpenA && t < -eps) || (!OpenB && t > 1 + eps) || (!o.OpenA && u < -eps) || (!o.OpenB && u > 1 + eps)) return false;
                point = At(t);
                return true;
            }
        }
    }

    public class Line : Curve
    {
        public Line() { }

        public Line(Point3d pointer1, Point3d pointer2)
        {
            StartPoint = pointer1;
            EndPoint = pointer2;
        }

        public new Point3d StartPoint { get; set; }
        public new Point3d EndPoint { get; set; }

        internal override IList<Point3d> Path => new[] { StartPoint, EndPoint };

        public override void TransformBy(Matrix3d transform)
        {
            StartPoint = StartPoint.TransformBy(transform);
            EndPoint = EndPoint.TransformBy(transform);
            base.TransformBy(transform);
        }
    }

    /// <summary>A line with a base point that runs on without end in its direction.</summary>
    public class Ray : Curve
    {
        /// <summary>
        /// Ray does not override TransformBy, so moving it here leaves BasePoint and UnitDir
        /// unchanged. AutoCAD transforms both.
        /// </summary>
        public Point3d BasePoint { get; set; }
        public Vector3d UnitDir { get; set; } = Vector3d.XAxis;

        internal override IList<Point3d> Path => new[] { BasePoint, BasePoint + UnitDir };
        internal override bool UnboundedEnd => true;
        internal override IEnumerable<Point3d> ExtentPoints => Enumerable.Empty<Point3d>();
    }

    /// <summary>A plan polyline at an elevation; vertices are 2d points, all segments straight.</summary>
    public class Polyline : Curve
    {
        private List<Point2d> _vertices = new List<Point2d>();
        private bool _closed;

        public Polyline() { }

        public Polyline(int vertices) { }

        public int NumberOfVertices => _vertices.Count;
        public double Elevation { get; set; }
        /// <summary>
        /// Path ignores Normal, so vertices always lie parallel to the XY plane at Elevation.
        /// AutoCAD places them in the plane that the normal defines.
        /// </summary>
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        public bool Closed
        {
            get => _closed;
            set { _closed = value; OnModified(); }
        }

        internal override string DxfName => "LWPOLYLINE";

        internal override IList<Point3d> Path
        {
            get
            {
                var pts = _vertices.Select(v => new Point3d(v.X, v.Y, Elevation)).ToList();
                if (_closed && pts.Count > 1) pts.Add(pts[0]);
                return pts;
            }
        }

        /// <summary>
        /// The bulge and both widths are dropped, so every segment stays straight. AutoCAD stores
        /// these values and draws an arc segment for a nonzero bulge.
        /// </summary>
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            _vertices.Insert(index, pt);
            OnModified();
        }

        public void RemoveVertexAt(int index)
        {
            _vertices.RemoveAt(index);
            OnModified();
        }

        internal void SetPointAt(int index, Point2d pt)
        {
            _vertices[index] = pt;
            OnModified();
        }

        public Point2d GetPoint2dAt(int index) => _vertices[index];

        public Point3d GetPoint3dAt(int index) => new Point3d(_vertices[index].X, _vertices[index].Y, Elevation);

        public LineSegment3d GetLineSegmentAt(int index) =>
            new LineSegment3d(GetPoint3dAt(index), GetPoint3dAt((index + 1) % _vertices.Count));

        /// <summary>Appends the other curve's vertices where it meets this polyline's end (or start).</summary>
        public void JoinEntity(Entity secondaryEntity)
        {
            var other = ((Curve)secondaryEntity).Path.Select(p => new Point2d(p.X, p.Y)).ToList();
            if (other.Count == 0) return;
            var tol = Tolerance.Global;
            if (_vertices.Count == 0) { _vertices.AddRange(other); }
            else if (_vertices[_vertices.Count - 1].IsEqualTo(other[0], tol)) _vertices.AddRange(other.Skip(1));
            else if (_vertices[_vertices.Count - 1].IsEqualTo(other[other.Count - 1], tol)) { other.Reverse(); _vertices.AddRange(other.Skip(1)); }
            else if (_vertices[0].IsEqualTo(other[other.Count - 1], tol)) _vertices.InsertRange(0, other.Take(other.Count - 1));
            else if (_vertices[0].IsEqualTo(other[0], tol)) { other.Reverse(); _vertices.InsertRange(0, other.Take(other.Count - 1)); }
            else throw new Runtime.Exception(ErrorStatus.InvalidInput, "curves do not meet");
            OnModified();
        }

        public override void TransformBy(Matrix3d transform)
        {
            var moved = Path.Take(_vertices.Count).Select(p => p.TransformBy(transform)).ToList();
            _vertices = moved.Select(p => new Point2d(p.X, p.Y)).ToList();
            if (moved.Count > 0) Elevation = moved[0].Z;
            base.TransformBy(transform);
        }

        protected override void CopyState() => _vertices = new List<Point2d>(_vertices);
    }

    /// <summary>A 2d polyline of vertex objects. None is made here; the type is only tested for.</summary>
    public class Polyline2d : Curve
    {
        /// <summary>
        /// The path is empty here, so StartPoint and EndPoint throw and Length is zero. AutoCAD's
        /// Polyline2d has real vertices.
        /// </summary>
        internal override IList<Point3d> Path => new Point3d[0];
    }

    public enum Poly3dType
    {
        SimplePoly = 0
    }

    public class PolylineVertex3d : Entity
    {
        public PolylineVertex3d(Point3d position) { Position = position; }
        internal Point3d Position { get; set; }
        internal override IEnumerable<Point3d> ExtentPoints => new[] { Position };
    }

    /// <summary>A 3d polyline; its vertices are objects it owns, reached by id.</summary>
    public class Polyline3d : Curve
    {
        private List<PolylineVertex3d> _vertices = new List<PolylineVertex3d>();
        private bool _closed;

        public Polyline3d() { }

        public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed)
        {
            foreach (Point3d p in vertices) _vertices.Add(new PolylineVertex3d(p));
            _closed = closed;
        }

        public bool Closed
        {
            get => _closed;
            set { _closed = value; OnModified(); }
        }

        internal override string DxfName => "POLYLINE";

        internal override IList<Point3d> Path
        {
            get
            {
                var pts = _vertices.Where(v => !v.IsErased).Select(v => v.Position).ToList();
                if (_closed && pts.Count > 1) pts.Add(pts[0]);
                return pts;
            }
        }

        public ObjectId AppendVertex(PolylineVertex3d vertexToAppend)
        {
            _vertices.Add(vertexToAppend);
            OnModified();
            return Database == null ? ObjectId.Null : Database.Add(vertexToAppend, ObjectId);
        }

        public override void TransformBy(Matrix3d transform)
        {
            foreach (var v in _vertices) v.Position = v.Position.TransformBy(transform);
            base.TransformBy(transform);
        }

        protected override void CopyState() => _vertices = _vertices.Select(v => new PolylineVertex3d(v.Position)).ToList();
    }

    public class Circle : Curve
    {
        /// <summary>
        /// The normal is ignored, and the circle always lies parallel to the XY plane. AutoCAD
        /// orients the circle by its normal and exposes Center, Radius and Normal as public
        /// properties.
        /// </summary>
        public Circle(Point3d center, Vector3d normal, double radius)
        {
            Center = center;
            Radius = radius;
        }

        private Point3d Center { get; set; }
        private double Radius { get; set; }

        /// <summary>The circle as 64 chords in plan.</summary>
        internal override IList<Point3d> Path =>
            Enumerable.Range(0, 65).Select(i => Center + new Vector3d(Math.Cos(i * Math.PI / 32), Math.Sin(i * Math.PI / 32), 0) * Radius).ToList();

        public override double Length => 2 * Math.PI * Radius;
        public override double Area => Math.PI * Radius * Radius;

        public override void TransformBy(Matrix3d transform)
        {
            Radius *= transform.ScaleFactor;
            Center = Center.TransformBy(transform);
            base.TransformBy(transform);
        }
    }
}
