// Stand-in for more of the CAD host's drawing objects (not the real API): hatches, text, block
// references, solids, tables, groups and materials, kept as plain data with their extents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Scale3d
    {
        public Scale3d(double factor) : this(factor, factor, factor) { }

        public Scale3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static bool operator ==(Scale3d a, Scale3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Scale3d a, Scale3d b) => !(a == b);
        public override bool Equals(object obj) => obj is Scale3d s && s == this;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17);
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum AttachmentPoint
    {
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 3,
        MiddleLeft = 4,
        MiddleCenter = 5,
        MiddleRight = 6,
        BottomLeft = 7,
        BottomCenter = 8,
        BottomRight = 9
    }

    public enum AnnotativeStates
    {
        NotApplicable = 0,
        False = 1
    }

    public enum HatchPatternType
    {
        UserDefined = 0,
        PreDefined = 1,
        CustomDefined = 2
    }

    public enum HatchLoopTypes
    {
        Default = 0,
        Outermost = 16
    }

    public enum HatchObjectType
    {
        HatchObject = 0
    }

    /// <summary>A hatch: a pattern filling the loops of boundary objects it was given.</summary>
    public class Hatch : Entity
    {
        private List<Point3d[]> _loops = new List<Point3d[]>();

        public bool Associative { get; set; }
        public double Elevation { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public Point2d Origin { get; set; }
        public double PatternAngle { get; set; }
        public double PatternScale { get; set; } = 1;
        public HatchObjectType HatchObjectType { get; set; }

        internal override IEnumerable<Point3d> ExtentPoints => _loops.SelectMany(l => l);

        /// <summary>
        /// The pattern type and name are dropped in this stub; AutoCAD keeps them as the hatch's
        /// PatternType and PatternName.
        /// </summary>
        public void SetHatchPattern(HatchPatternType patternType, string patternName) => OnModified();

        /// <summary>Adds the outline of each boundary object (curves or text) as a loop.</summary>
        public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjIds)
        {
            // The loop type is ignored in this stub, unlike AutoCAD, which records it for each
            // loop.
            foreach (ObjectId id in dbObjIds)
            {
                var e = (Entity)id.GetObject(OpenMode.ForRead);
                _loops.Add(e is Curve c ? c.Path.ToArray() : e.ExtentPoints.ToArray());
            }
            OnModified();
        }

        /// <summary>
        /// The pattern lines are not worked out in this stub, so the hatch's extents come only from
        /// its loop points; AutoCAD computes the fill here.
        /// </summary>
        public void EvaluateHatch(bool underEstimateNumLines) { }

        public override void TransformBy(Matrix3d transform)
        {
            _loops = _loops.Select(l => l.Select(p => p.TransformBy(transform)).ToArray()).ToList();
            base.TransformBy(transform);
        }

        protected override void CopyState() => _loops = _loops.ToList();
    }

    /// <summary>Paragraph text. Its measured size assumes characters 0.6 of the height wide and lines 5/3 apart.</summary>
    public class MText : Entity
    {
        public Point3d Location { get; set; }
        public string Contents { get; set; } = string.Empty;
        public double Width { get; set; }
        public double Height { get; set; }
        public double TextHeight { get; set; } = 0.2;
        public AttachmentPoint Attachment { get; set; } = AttachmentPoint.TopLeft;
        public ObjectId TextStyleId { get; set; }
        public AnnotativeStates Annotative { get; set; }

        private double CharWidth => TextHeight * 0.6;

        /// <summary>The lines of text after wrapping at the width (if any).</summary>
        private List<string> Lines
        {
            get
            {
                var lines = new List<string>();
                var perLine = Width > 0 ? Math.Max(1, (int)(Width / CharWidth)) : int.MaxValue;
                foreach (var raw in Contents.Replace("\\P", "\n").Split('\n'))
                {
                    var rest = raw;
                    while (rest.Length > perLine) { lines.Add(rest.Substring(0, perLine)); rest = rest.Substring(perLine); }
                    lines.Add(rest);
                }
                return lines;
            }
        }

        public double ActualWidth => Contents.Length == 0 ? 0 : Lines.Max(l => l.Length) * CharWidth;

        public double ActualHeight => Contents.Length == 0 ? 0 : TextHeight + (Lines.Count - 1) * TextHeight * 5 / 3;

        internal override IEnumerable<Point3d> ExtentPoints
        {
            get
            {
                if (Contents.Length == 0) return Enumerable.Empty<Point3d>();
                int a = (int)Attachment - 1;
                double w = ActualWidth, h = ActualHeight;
                double left = Location.X - w * (a % 3) / 2, top = Location.Y + h * (a / 3) / 2;
                return new[] { new Point3d(left, top - h, Location.Z), new Point3d(left + w, top, Location.Z) };
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            Location = Location.TransformBy(transform);
            TextHeight *= transform.ScaleFactor;
            Width *= transform.ScaleFactor;
            base.TransformBy(transform);
        }
    }

    /// <summary>A block definition placed at a position, with scale and rotation.</summary>
    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
        }

        /// <summary>
        /// Position, BlockTableRecord and Rotation are private in this stub, while AutoCAD exposes
        /// them as public properties.
        /// </summary>
        private Point3d Position { get; set; }
        private ObjectId BlockTableRecord { get; }
        public Scale3d ScaleFactors { get; set; } = new Scale3d(1);
        private double Rotation { get; set; }

        private Matrix3d BlockTransform =>
            Matrix3d.Displacement(Position.GetAsVector()) * Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Point3d.Origin) * Matrix3d.Scaling(ScaleFactors);

        /// <summary>The block's entities' extents, placed; a block without extents gives its position.</summary>
        internal override IEnumerable<Point3d> ExtentPoints
        {
            get
            {
                var block = (BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead);
                var transform = BlockTransform;
                var pts = block.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<Entity>()
                    .SelectMany(e => e.ExtentPoints).Select(p => p.TransformBy(transform)).ToList();
                return pts.Count > 0 ? pts : new List<Point3d> { Position };
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            Position = Position.TransformBy(transform);
            var f = transform.ScaleFactor;
            ScaleFactors = new Scale3d(ScaleFactors.X * f, ScaleFactors.Y * f, ScaleFactors.Z * f);
            var x = transform.Apply(Vector3d.XAxis);
            Rotation += Math.Atan2(x.Y, x.X);
            base.TransformBy(transform);
        }
    }

    /// <summary>A 3d solid; only a frustum (cylinder or cone along z) is made here, kept as its bounding corners.</summary>
    public class Solid3d : Entity
    {
        private Point3d[] _corners = new Point3d[0];

        public Solid3d() { }

        internal Solid3d(IEnumerable<Point3d> corners) { _corners = corners.ToArray(); }

        public string Material { get; set; } = "ByLayer";

        internal override IEnumerable<Point3d> ExtentPoints => _corners;

        /// <summary>Centred on the origin, height along z.</summary>
        public void CreateFrustum(double height, double xRadius, double yRadius, double topXRadius)
        {
            double r = Math.Max(xRadius, topXRadius), ry = Math.Max(yRadius, topXRadius * yRadius / Math.Max(xRadius, 1e-12)), h = height / 2;
            _corners = new[] { -1, 1 }.SelectMany(sx => new[] { -1, 1 }.SelectMany(sy => new[] { -1, 1 }.Select(sz => new Point3d(sx * r, sy * ry, sz * h)))).ToArray();
            OnModified();
        }

        public override void TransformBy(Matrix3d transform)
        {
            _corners = _corners.Select(p => p.TransformBy(transform)).ToArray();
            base.TransformBy(transform);
        }

        protected override void CopyState() => _corners = _corners.ToArray();
    }

    public enum CellAlignment
    {
        MiddleCenter = 5
    }

    public class Cell
    {
        public object Value { get; set; }
        public Color BackgroundColor { get; set; }
        public ObjectId BlockTableRecordId { get; set; }
        public CellAlignment Alignment { get; set; }
        public string ToolTip { get; set; }
    }

    public class Row
    {
        public string Style { get; set; } = "Data";
        public double Height { get; set; } = 1;
    }

    public class Column
    {
        public double Width { get; set; } = 1;
    }

    public class RowsCollection : IEnumerable<Row>
    {
        internal List<Row> Items { get; } = new List<Row>();
        public int Count => Items.Count;
        public Row this[int index] => Items[index];
        public IEnumerator<Row> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ColumnsCollection
    {
        internal List<Column> Items { get; } = new List<Column>();
        public int Count => Items.Count;
        public Column this[int index] => Items[index];
    }

    public class CellRange
    {
        private readonly Table _table;
        internal CellRange(Table table) { _table = table; }
        public Cell this[int row, int column] => _table.CellAt(row, column);
    }

    /// <summary>A grid of cells below its position (top left corner).</summary>
    public class Table : Entity
    {
        private List<List<Cell>> _cells = new List<List<Cell>>();

        public Table() { Cells = new CellRange(this); }

        public ObjectId TableStyle { get; set; }
        public Point3d Position { get; set; }
        public RowsCollection Rows { get; private set; } = new RowsCollection();
        public ColumnsCollection Columns { get; private set; } = new ColumnsCollection();
        public CellRange Cells { get; private set; }

        internal Cell CellAt(int row, int column) => _cells[row][column];

        public void SetSize(int rows, int columns)
        {
            Rows.Items.Clear();
            Columns.Items.Clear();
            _cells.Clear();
            InsertColumns(0, 1, columns);
            InsertRows(0, 1, rows);
        }

        public void InsertRows(int row, double height, int rows)
        {
            for (int i = 0; i < rows; i++)
            {
                Rows.Items.Insert(row, new Row { Height = height });
                _cells.Insert(row, Columns.Items.Select(c => new Cell()).ToList());
            }
        }

        public void InsertColumns(int column, double width, int columns)
        {
            for (int i = 0; i < columns; i++)
            {
                Columns.Items.Insert(column, new Column { Width = width });
                foreach (var r in _cells) r.Insert(column, new Cell());
            }
        }

        public void GenerateLayout() { }

        internal override IEnumerable<Point3d> ExtentPoints =>
            new[] { Position, Position + new Vector3d(Columns.Items.Sum(c => c.Width), -Rows.Sum(r => r.Height), 0) };

        public override void TransformBy(Matrix3d transform)
        {
            Position = Position.TransformBy(transform);
            base.TransformBy(transform);
        }

        protected override void CopyState()
        {
            _cells = _cells.Select(r => r.ToList()).ToList();
            Cells = new CellRange(this);
            var rows = new RowsCollection();
            rows.Items.AddRange(Rows.Items);
            Rows = rows;
            var cols = new ColumnsCollection();
            cols.Items.AddRange(Columns.Items);
            Columns = cols;
        }
    }

    /// <summary>A named set of objects.</summary>
    public class Group : DBObject
    {
        private List<ObjectId> _ids = new List<ObjectId>();

        public Group() { }

        /// <summary>
        /// Both arguments are ignored in this stub, unlike AutoCAD, which sets the group's
        /// Description and Selectable from them.
        /// </summary>
        public Group(string description, bool selectable) { }

        public void Append(ObjectId id) => _ids.Add(id);

        public void Append(ObjectIdCollection ids) => _ids.AddRange(ids.Cast<ObjectId>());

        public void InsertAt(int index, ObjectIdCollection ids) => _ids.InsertRange(index, ids.Cast<ObjectId>());

        public void Clear() => _ids.Clear();

        private ObjectId[] GetAllEntityIds() => _ids.Where(id => !id.IsErased).ToArray();

        public void SetVisibility(bool visibility)
        {
            foreach (var id in GetAllEntityIds())
                if (id.GetObject(OpenMode.ForWrite) is Entity e) e.Visible = visibility;
        }

        protected override void CopyState() => _ids = _ids.ToList();
    }

    public class Material : DBObject
    {
        public string Name { get; set; }
    }

    public class LoftProfile
    {
        public LoftProfile(Entity entity) { Entity = entity; }
        internal Entity Entity { get; }
    }

    public class LoftOptions { }

    public class LoftOptionsBuilder
    {
        public bool Ruled { get; set; }
        /// <summary>
        /// Ruled is not carried into the result in this stub; AutoCAD's builder passes it on to the
        /// loft options.
        /// </summary>
        public LoftOptions ToLoftOptions() => new LoftOptions();
    }

    /// <summary>A surface lofted through cross sections; it keeps their points for its extents.</summary>
    public class LoftedSurface : Entity
    {
        private Point3d[] _points = new Point3d[0];

        internal override IEnumerable<Point3d> ExtentPoints => _points;

        public void CreateLoftedSurface(LoftProfile[] crossSectionCurves, LoftProfile[] guideCurves, LoftProfile pathCurve, LoftOptions loftOptions)
        {
            if (crossSectionCurves == null || crossSectionCurves.Length < 2)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "a loft needs two cross sections");
            // The guide curves, path curve and options are ignored in this stub; only the cross
            // sections' extent points are kept. AutoCAD uses all of them to shape the surface.
            _points = crossSectionCurves.SelectMany(c => c.Entity.ExtentPoints).ToArray();
            OnModified();
        }

        /// <summary>A solid holding the surface's points moved across it in plan by the thickness (half each way for both sides).</summary>
        public Solid3d Thicken(double thickness, bool bothSides)
        {
            var along = _points.Length > 1 ? _points[_points.Length - 1] - _points[0] : new Vector3d();
            var across = new Vector3d(-along.Y, along.X, 0);
            if (thickness <= 0 || across.Length == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "nothing to thicken");
            across = across.GetNormal() * thickness;
            var start = bothSides ? -0.5 : 0.0;
            return new Solid3d(_points.SelectMany(p => new[] { p + across * start, p + across * (start + 1) }));
        }

        public override void TransformBy(Matrix3d transform)
        {
            _points = _points.Select(p => p.TransformBy(transform)).ToArray();
            base.TransformBy(transform);
        }
    }
}
