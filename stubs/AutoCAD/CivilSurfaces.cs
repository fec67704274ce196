// Stand-in for the civil layer's TIN surfaces (not the real API): a surface is a list of
// operations (points, point groups, breaklines, boundaries, pasted surfaces); its points are
// triangulated (Delaunay, in plan) and elevations are interpolated on the triangles for real.
// Breaklines add their vertices but do not constrain the triangles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AcException = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract class SurfaceOperation
    {
        internal TinSurface Surface { get; set; }

        /// <summary>Moves this operation one place earlier in the surface's list.</summary>
        public void MoveUp()
        {
            var ops = Surface.OperationList;
            var i = ops.IndexOf(this);
            if (i <= 0) return;
            ops.RemoveAt(i);
            ops.Insert(i - 1, this);
        }
    }

    internal sealed class SurfaceOperationAddPoints : SurfaceOperation
    {
        internal List<Point3d> Points { get; } = new List<Point3d>();
    }

    public class SurfaceOperationAddPointGroup : SurfaceOperation
    {
        public ObjectId PointGroupId { get; internal set; }
    }

    internal sealed class SurfaceOperationPasteSurface : SurfaceOperation
    {
        internal ObjectId SurfaceId { get; set; }
    }

    public class SurfaceBreakline
    {
        internal SurfaceBreakline(Point3d[] vertices) { Vertices = new Point3dCollection(vertices); }
        public Point3dCollection Vertices { get; }
    }

    public class SurfaceOperationAddBreakline : SurfaceOperation, IEnumerable<SurfaceBreakline>
    {
        internal List<SurfaceBreakline> Breaklines { get; } = new List<SurfaceBreakline>();

        public SurfaceBreaklineType BreaklineType { get; internal set; }
        public string Description { get; set; } = string.Empty;
        public double MidOrdinateDistance { get; internal set; }
        public double MaximumDistance { get; internal set; }
        public double WeedingDistance { get; internal set; }
        public double WeedingAngle { get; internal set; }
        public SurfaceBreakline this[int index] => Breaklines[index];

        public IEnumerator<SurfaceBreakline> GetEnumerator() => Breaklines.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SurfaceBoundary
    {
        internal SurfaceBoundary(Point3d[] vertices) { Vertices = new Point3dCollection(vertices); }
        public Point3dCollection Vertices { get; }

        /// <summary>Inside the closed outline in plan (even-odd rule).</summary>
        internal bool Contains(double x, double y)
        {
            bool inside = false;
            var v = Vertices;
            for (int i = 0, j = v.Count - 1; i < v.Count; j = i++)
                if ((v[i].Y > y) != (v[j].Y > y) && x < (v[j].X - v[i].X) * (y - v[i].Y) / (v[j].Y - v[i].Y) + v[i].X)
                    inside = !inside;
            return inside;
        }
    }

    public class SurfaceOperationAddBoundary : SurfaceOperation, IEnumerable<SurfaceBoundary>
    {
        private readonly List<SurfaceBoundary> _boundaries = new List<SurfaceBoundary>();

        internal SurfaceOperationAddBoundary(SurfaceBoundaryType type, double midOrdinateDistance, string name)
        {
            BoundaryType = type;
            MidOrdinateDistance = midOrdinateDistance;
            Name = name;
        }

        public string Name { get; set; }
        public SurfaceBoundaryType BoundaryType { get; }
        public double MidOrdinateDistance { get; }
        public int Count => _boundaries.Count;
        public SurfaceBoundary this[int index] => _boundaries[index];

        internal void Add(Point3d[] outline) => _boundaries.Add(new SurfaceBoundary(outline));

        public IEnumerator<SurfaceBoundary> GetEnumerator() => _boundaries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SurfaceOperationCollection
    {
        private readonly List<SurfaceOperation> _ops;

        internal SurfaceOperationCollection(List<SurfaceOperation> ops) { _ops = ops; }

        public int Count => _ops.Count;
        public SurfaceOperation this[int index] => _ops[index];
    }

    /// <summary>One kind of a surface's operations, and the member that adds more of them.</summary>
    public abstract class SurfaceDefinition<T> where T : SurfaceOperation
    {
        internal SurfaceDefinition(TinSurface surface) { Surface = surface; }

        internal TinSurface Surface { get; }

        private List<T> Items => Surface.OperationList.OfType<T>().ToList();

        public int Count => Items.Count;
        public T this[int index] => Items[index];

        internal T Added(T op)
        {
            op.Surface = Surface;
            Surface.OperationList.Add(op);
            Surface.Invalidate();
            return op;
        }
    }

    public class SurfaceDefinitionBoundaries : SurfaceDefinition<SurfaceOperationAddBoundary>
    {
        internal SurfaceDefinitionBoundaries(TinSurface surface) : base(surface) { }

        /// <summary>
        /// The midOrdinateDistance and useNonDestructiveBreakline arguments are ignored here. Each
        /// outline is just the curve's vertex path. The civil layer instead uses the mid-ordinate
        /// distance to tessellate arcs, and the flag to make the boundary edges non-destructive.
        /// </summary>
        public SurfaceOperationAddBoundary AddBoundaries(ObjectIdCollection boundaryEntities, double midOrdinateDistance, SurfaceBoundaryType boundaryType, bool useNonDestructiveBreakline)
        {
            var op = new SurfaceOperationAddBoundary(boundaryType, midOrdinateDistance, "Boundary" + (Count + 1));
            foreach (ObjectId id in boundaryEntities) op.Add(((Curve)id.GetObject(OpenMode.ForRead)).Path.ToArray());
            return Added(op);
        }

        public SurfaceOperationAddBoundary AddBoundaries(Point3dCollection points, double midOrdinateDistance, SurfaceBoundaryType boundaryType, bool useNonDestructiveBreakline)
        {
            var op = new SurfaceOperationAddBoundary(boundaryType, midOrdinateDistance, "Boundary" + (Count + 1));
            op.Add(points.ToArray());
            return Added(op);
        }

        public SurfaceOperationAddBoundary AddBoundaries(Point2dCollection points, double midOrdinateDistance, SurfaceBoundaryType boundaryType, bool useNonDestructiveBreakline) =>
            AddBoundaries(new Point3dCollection(points.Select(p => new Point3d(p.X, p.Y, 0)).ToArray()), midOrdinateDistance, boundaryType, useNonDestructiveBreakline);
    }

    public class SurfaceDefinitionBreaklines : SurfaceDefinition<SurfaceOperationAddBreakline>
    {
        internal SurfaceDefinitionBreaklines(TinSurface surface) : base(surface) { }

        /// <summary>
        /// The mid-ordinate, maximum, weeding-distance and weeding-angle values are only stored.
        /// The breakline keeps exactly the curve's path vertices, whereas the civil layer uses
        /// these values to tessellate arcs, supplement long segments and weed close vertices.
        /// </summary>
        private SurfaceOperationAddBreakline Add(ObjectIdCollection entities, SurfaceBreaklineType type, double midOrdinate, double maxDist, double weedingDistance, double weedingAngle)
        {
            var op = new SurfaceOperationAddBreakline
            {
                BreaklineType = type,
                MidOrdinateDistance = midOrdinate,
                MaximumDistance = maxDist,
                WeedingDistance = weedingDistance,
                WeedingAngle = weedingAngle
            };
            foreach (ObjectId id in entities) op.Breaklines.Add(new SurfaceBreakline(((Curve)id.GetObject(OpenMode.ForRead)).Path.ToArray()));
            return Added(op);
        }

        public SurfaceOperationAddBreakline AddStandardBreaklines(ObjectIdCollection entities, double midOrdinateDistance, double maximumDistance, double weedingDistance, double weedingAngle) =>
            Add(entities, SurfaceBreaklineType.Standard, midOrdinateDistance, maximumDistance, weedingDistance, weedingAngle);

        public SurfaceOperationAddBreakline AddNonDestructiveBreaklines(ObjectIdCollection entities, double midOrdinateDistance) =>
            Add(entities, SurfaceBreaklineType.NonDest, midOrdinateDistance, 0, 0, 0);
    }

    public class SurfaceDefinitionPointGroups : SurfaceDefinition<SurfaceOperationAddPointGroup>
    {
        internal SurfaceDefinitionPointGroups(TinSurface surface) : base(surface) { }

        public SurfaceOperationAddPointGroup AddPointGroup(ObjectId pointGroupId) => Added(new SurfaceOperationAddPointGroup { PointGroupId = pointGroupId });
    }

    /// <summary>A triangulated surface. See the file header.</summary>
    public class TinSurface : CivilEntity
    {
        private List<SurfaceOperation> _operations = new List<SurfaceOperation>();
        private List<Point3d[]> _triangles;

        internal List<SurfaceOperation> OperationList => _operations;

        public SurfaceOperationCollection Operations => new SurfaceOperationCollection(_operations);
        public SurfaceDefinitionBoundaries BoundariesDefinition => new SurfaceDefinitionBoundaries(this);
        public SurfaceDefinitionBreaklines BreaklinesDefinition => new SurfaceDefinitionBreaklines(this);
        public SurfaceDefinitionPointGroups PointGroupsDefinition => new SurfaceDefinitionPointGroups(this);

        internal override string DxfName => "AECC_TIN_SURFACE";

        internal override IList<Point3d> Path => DataPoints().ToList();

        /// <summary>A new empty surface in the drawing's model space.</summary>
        public static ObjectId Create(Database database, string surfaceName)
        {
            var ms = (BlockTableRecord)database.ModelSpaceId.GetObject(OpenMode.ForWrite);
            return ms.AppendEntity(new TinSurface { Name = surfaceName });
        }

        public void AddVertex(Point3d location) => AddVertices(new Point3dCollection(new[] { location }));

        public void AddVertices(Point3dCollection points)
        {
            var op = new SurfaceOperationAddPoints { Surface = this };
            op.Points.AddRange(points.Cast<Point3d>());
            _operations.Add(op);
            Invalidate();
        }

        public void PasteSurface(ObjectId surfaceId)
        {
            _operations.Add(new SurfaceOperationPasteSurface { Surface = this, SurfaceId = surfaceId });
            Invalidate();
        }

        internal void Invalidate()
        {
            _triangles = null;
            OnModified();
        }

        /// <summary>
        /// Rebuild only drops the cached triangles, and they are rebuilt from the operations on the
        /// next elevation query. So a point group or pasted surface changed since the last query
        /// shows up then, and not at the moment Rebuild is called.
        /// </summary>
        public void Rebuild() => Invalidate();

        /// <summary>The points the operations give, taken as they are now (point groups and pasted surfaces included).</summary>
        private IEnumerable<Point3d> DataPoints()
        {
            foreach (var op in _operations)
            {
                switch (op)
                {
                    case SurfaceOperationAddPoints add:
                        foreach (var p in add.Points) yield return p;
                        break;
                    case SurfaceOperationAddPointGroup group:
                        var pg = (PointGroup)group.PointGroupId.GetObject(OpenMode.ForRead);
                        foreach (var n in pg.GetPointNumbers())
                            yield return ((CogoPoint)pg.Document.CogoPoints.GetPointByPointNumber(n).GetObject(OpenMode.ForRead)).Location;
                        break;
                    case SurfaceOperationAddBreakline breaklines:
                        foreach (var b in breaklines.Breaklines) foreach (Point3d p in b.Vertices) yield return p;
                        break;
                    case SurfaceOperationPasteSurface paste:
                        if (!paste.SurfaceId.IsErased)
                            foreach (var p in ((TinSurface)paste.SurfaceId.GetObject(OpenMode.ForRead)).DataPoints()) yield return p;
                        break;
                }
            }
        }

        private List<Point3d[]> Triangles => _triangles ?? (_triangles = Triangulate(DataPoints()));

        /// <summary>Whether the plan point is inside the boundaries: within an outer one (if any) and not hidden.</summary>
        private bool InsideBoundaries(double x, double y)
        {
            var ops = _operations.OfType<SurfaceOperationAddBoundary>().ToList();
            var outer = ops.Where(o => o.BoundaryType == SurfaceBoundaryType.Outer || o.BoundaryType == SurfaceBoundaryType.DataClip).SelectMany(o => o).ToList();
            if (outer.Count > 0 && !outer.Any(b => b.Contains(x, y))) return false;
            bool shown = true;
            foreach (var o in ops.Where(o => o.BoundaryType == SurfaceBoundaryType.Hide || o.BoundaryType == SurfaceBoundaryType.Show))
                if (o.Any(b => b.Contains(x, y))) shown = o.BoundaryType == SurfaceBoundaryType.Show;
            return shown;
        }

        internal bool TryElevationAt(double x, double y, out double z)
        {
            z = 0;
            if (!InsideBoundaries(x, y)) return false;
            foreach (var t in Triangles)
            {
                double d = (t[1].Y - t[2].Y) * (t[0].X - t[2].X) + (t[2].X - t[1].X) * (t[0].Y - t[2].Y);
                if (Math.Abs(d) < 1e-12) continue;
                double a = ((t[1].Y - t[2].Y) * (x - t[2].X) + (t[2].X - t[1].X) * (y - t[2].Y)) / d;
                double b = ((t[2].Y - t[0].Y) * (x - t[2].X) + (t[0].X - t[2].X) * (y - t[2].Y)) / d;
                double c = 1 - a - b;
                const double eps = -1e-9;
                if (a >= eps && b >= eps && c >= eps)
                {
                    z = a * t[0].Z + b * t[1].Z + c * t[2].Z;
                    return true;
                }
            }
            return false;
        }

        public double FindElevationAtXY(double x, double y)
        {
            if (TryElevationAt(x, y, out var z)) return z;
            throw new PointNotOnEntityException("point is outside the surface");
        }

        /// <summary>Bowyer-Watson Delaunay triangulation in plan; later points replace earlier ones at the same place.</summary>
        private static List<Point3d[]> Triangulate(IEnumerable<Point3d> input)
        {
            var byPlace = new Dictionary<(long, long), Point3d>();
            foreach (var p in input) byPlace[((long)Math.Round(p.X * 1e6), (long)Math.Round(p.Y * 1e6))] = p;
            var pts = byPlace.Values.ToList();
            var result = new List<Point3d[]>();
            if (pts.Count < 3) return result;

            double minX = pts.Min(p => p.X), minY = pts.Min(p => p.Y), maxX = pts.Max(p => p.X), maxY = pts.Max(p => p.Y);
            double size = Math.Max(maxX - minX, maxY - minY) * 20 + 1, midX = (minX + maxX) / 2, midY = (minY + maxY) / 2;
            var super = new[] { new Point3d(midX - size, midY - size, 0), new Point3d(midX + size, midY - size, 0), new Point3d(midX, midY + size, 0) };
            var tris = new List<Point3d[]> { super };

            foreach (var p in pts)
            {
                var bad = tris.Where(t => InCircumcircle(t, p)).ToList();
                var edges = new List<(Point3d, Point3d)>();
                foreach (var t in bad)
                    for (int i = 0; i < 3; i++)
                    {
                        var e = (t[i], t[(i + 1) % 3]);
                        var shared = bad.Any(o => o != t && HasEdge(o, e.Item1, e.Item2));
                        if (!shared) edges.Add(e);
                    }
                tris.RemoveAll(bad.Contains);
                foreach (var e in edges) tris.Add(new[] { e.Item1, e.Item2, p });
            }
            result.AddRange(tris.Where(t => !t.Any(v => super.Contains(v))));
            return result;
        }

        private static bool HasEdge(Point3d[] t, Point3d a, Point3d b) => t.Contains(a) && t.Contains(b);

        private static bool InCircumcircle(Point3d[] t, Point3d p)
        {
            double ax = t[0].X - p.X, ay = t[0].Y - p.Y, bx = t[1].X - p.X, by = t[1].Y - p.Y, cx = t[2].X - p.X, cy = t[2].Y - p.Y;
            double det = (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay) + (cx * cx + cy * cy) * (ax * by - bx * ay);
            double orient = (t[1].X - t[0].X) * (t[2].Y - t[0].Y) - (t[1].Y - t[0].Y) * (t[2].X - t[0].X);
            return orient > 0 ? det > 0 : det < 0;
        }

        protected override void CopyState()
        {
            _operations = _operations.ToList();
            _triangles = null;
        }
    }
}
