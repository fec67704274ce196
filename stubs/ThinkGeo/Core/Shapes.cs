// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): the shape classes.
// Planar geometry that the project computes with (well-known text and binary, bounding boxes,
// centres, buffers, unions, intersection tests, distances) is done for real by NetTopologySuite;
// no renderer.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Utilities;
using NetTopologySuite.Operation.Buffer;
using NetTopologySuite.Operation.Distance;
using NetTopologySuite.Operation.Union;

namespace ThinkGeo.MapSuite.Core
{
    public enum BufferCapType
    {
        Round,
        Square,
        Butt
    }

    public enum QueryType
    {
        Intersects
    }

    [Serializable]
    public abstract class BaseShape
    {
        public string Id { get; set; }

        public BaseShape CloneDeep()
        {
            return CloneDeepCore();
        }

        protected virtual BaseShape CloneDeepCore()
        {
            var clone = Nts.ToShape(ToGeometry());
            clone.Id = Id;
            return clone;
        }

        internal abstract Geometry ToGeometry();

        public static BaseShape CreateShapeFromWellKnownData(string wellKnownText)
        {
            return Nts.ToShape(Nts.ReadWkt(wellKnownText));
        }

        public static BaseShape CreateShapeFromWellKnownData(byte[] wellKnownBinary)
        {
            return Nts.ToShape(Nts.ReadWkb(wellKnownBinary));
        }

        public string GetWellKnownText()
        {
            return Nts.WriteWkt(ToGeometry());
        }

        public byte[] GetWellKnownBinary()
        {
            return Nts.WriteWkb(ToGeometry());
        }

        public RectangleShape GetBoundingBox()
        {
            var envelope = ToGeometry().EnvelopeInternal;
            return new RectangleShape(envelope.MinX, envelope.MaxY, envelope.MaxX, envelope.MinY);
        }

        /// <summary>
        /// The centroid of an area, the middle of the bounding box of anything else.
        /// </summary>
        public virtual PointShape GetCenterPoint()
        {
            var geometry = ToGeometry();
            if (geometry.Dimension == Dimension.Surface)
            {
                var centroid = geometry.Centroid;
                return new PointShape(centroid.X, centroid.Y);
            }
            var centre = geometry.EnvelopeInternal.Centre;
            return new PointShape(centre.X, centre.Y);
        }

        public Feature GetFeature()
        {
            return new Feature(this);
        }

        public bool Intersects(BaseShape targetShape)
        {
            return ToGeometry().Intersects(targetShape.ToGeometry());
        }

        public MultipolygonShape Buffer(double distance, int quadrantSegments, GeographyUnit shapeUnit, DistanceUnit distanceUnit)
        {
            return Buffer(distance, quadrantSegments, BufferCapType.Round, shapeUnit, distanceUnit);
        }

        /// <summary>
        /// The distance is a ground distance, turned into the shape's own units first.
        /// </summary>
        public MultipolygonShape Buffer(double distance, int quadrantSegments, BufferCapType bufferCapType, GeographyUnit shapeUnit, DistanceUnit distanceUnit)
        {
            var endCapStyle = bufferCapType == BufferCapType.Round ? EndCapStyle.Round : bufferCapType == BufferCapType.Square ? EndCapStyle.Square : EndCapStyle.Flat;
            var buffer = ToGeometry().Buffer(Units.ToMapUnits(distance, distanceUnit, shapeUnit), quadrantSegments, endCapStyle);
            return MultipolygonShape.From(buffer);
        }

        public double GetDistanceTo(BaseShape targetShape, GeographyUnit shapeUnit, DistanceUnit distanceUnit)
        {
            var nearest = DistanceOp.NearestPoints(ToGeometry(), targetShape.ToGeometry());
            return Units.Distance(nearest[0].X, nearest[0].Y, nearest[1].X, nearest[1].Y, shapeUnit, distanceUnit);
        }

        /// <summary>
        /// The point of this shape nearest to the target shape.
        /// </summary>
        public PointShape GetClosestPointTo(BaseShape targetShape, GeographyUnit shapeUnit)
        {
            var nearest = DistanceOp.NearestPoints(ToGeometry(), targetShape.ToGeometry());
            return new PointShape(nearest[0].X, nearest[0].Y);
        }

        public BaseShape TranslateByOffset(double xOffsetDistance, double yOffsetDistance, GeographyUnit shapeUnit, DistanceUnit distanceUnit)
        {
            return TranslateByOffset(this, xOffsetDistance, yOffsetDistance, shapeUnit, distanceUnit);
        }

        /// <summary>
        /// A moved copy of the shape; the offsets are ground distances.
        /// </summary>
        public static BaseShape TranslateByOffset(BaseShape targetShape, double xOffsetDistance, double yOffsetDistance, GeographyUnit shapeUnit, DistanceUnit distanceUnit)
        {
            double dx = Units.ToMapUnits(xOffsetDistance, distanceUnit, shapeUnit);
            double dy = Units.ToMapUnits(yOffsetDistance, distanceUnit, shapeUnit);
            var moved = Nts.ToShape(AffineTransformation.TranslationInstance(dx, dy).Transform(targetShape.ToGeometry()));
            moved.Id = targetShape.Id;
            return moved;
        }

        public override string ToString()
        {
            return GetWellKnownText();
        }
    }

    [Serializable]
    public abstract class AreaBaseShape : BaseShape
    {
        public static MultipolygonShape Union(IEnumerable<AreaBaseShape> areaShapes)
        {
            return MultipolygonShape.From(UnaryUnionOp.Union(areaShapes.Select(s => s.ToGeometry()).ToList()));
        }
    }

    [Serializable]
    public abstract class LineBaseShape : BaseShape
    {
    }

    [Serializable]
    public abstract class PointBaseShape : BaseShape
    {
    }

    [Serializable]
    public struct Vertex
    {
        public Vertex(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Vertex(PointShape pointShape)
            : this(pointShape.X, pointShape.Y)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        internal Coordinate ToCoordinate()
        {
            return new Coordinate(X, Y);
        }
    }

    [Serializable]
    public class PointShape : PointBaseShape
    {
        public PointShape(double x, double y)
        {
            X = x;
            Y = y;
        }

        public PointShape(Vertex vertex)
            : this(vertex.X, vertex.Y)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public override PointShape GetCenterPoint()
        {
            return new PointShape(X, Y);
        }

        internal override Geometry ToGeometry()
        {
            return Nts.Factory.CreatePoint(new Coordinate(X, Y));
        }
    }

    [Serializable]
    public class MultipointShape : PointBaseShape
    {
        public Collection<PointShape> Points { get; } = new Collection<PointShape>();

        internal override Geometry ToGeometry()
        {
            return Nts.Factory.CreateMultiPoint(Points.Select(p => (Point)p.ToGeometry()).ToArray());
        }
    }

    [Serializable]
    public class LineShape : LineBaseShape
    {
        public LineShape(IEnumerable<Vertex> points)
        {
            foreach (var vertex in points)
            {
                Vertices.Add(vertex);
            }
        }

        public Collection<Vertex> Vertices { get; } = new Collection<Vertex>();

        internal override Geometry ToGeometry()
        {
            return Nts.Factory.CreateLineString(Vertices.Select(v => v.ToCoordinate()).ToArray());
        }
    }

    [Serializable]
    public class MultilineShape : LineBaseShape
    {
        public Collection<LineShape> Lines { get; } = new Collection<LineShape>();

        internal override Geometry ToGeometry()
        {
            return Nts.Factory.CreateMultiLineString(Lines.Select(l => (LineString)l.ToGeometry()).ToArray());
        }
    }

    /// <summary>
    /// A closed ring of vertices: the outline of a polygon or one of its holes.
    /// </summary>
    [Serializable]
    public class RingShape : AreaBaseShape
    {
        public Collection<Vertex> Vertices { get; } = new Collection<Vertex>();

        internal LinearRing ToRing()
        {
            var coordinates = Vertices.Select(v => v.ToCoordinate()).ToList();
            if (coordinates.Count > 0 && !coordinates[0].Equals2D(coordinates[coordinates.Count - 1]))
            {
                coordinates.Add(coordinates[0].Copy());
            }
            return Nts.Factory.CreateLinearRing(coordinates.ToArray());
        }

        internal override Geometry ToGeometry()
        {
            return Nts.Factory.CreatePolygon(ToRing());
        }
    }

    [Serializable]
    public class PolygonShape : AreaBaseShape
    {
        public RingShape OuterRing { get; set; } = new RingShape();

        public Collection<RingShape> InnerRings { get; } = new Collection<RingShape>();

        internal override Geometry ToGeometry()
        {
            return Nts.Factory.CreatePolygon(OuterRing.ToRing(), InnerRings.Select(r => r.ToRing()).ToArray());
        }
    }

    [Serializable]
    public class MultipolygonShape : AreaBaseShape
    {
        public Collection<PolygonShape> Polygons { get; } = new Collection<PolygonShape>();

        internal static MultipolygonShape From(Geometry geometry)
        {
            var multipolygonShape = new MultipolygonShape();
            for (int i = 0; i < geometry.NumGeometries; i++)
            {
                var polygon = geometry.GetGeometryN(i) as Polygon;
                if (polygon != null && !polygon.IsEmpty)
                {
                    multipolygonShape.Polygons.Add((PolygonShape)Nts.ToShape(polygon));
                }
            }
            return multipolygonShape;
        }

        internal override Geometry ToGeometry()
        {
            return Nts.Factory.CreateMultiPolygon(Polygons.Select(p => (Polygon)p.ToGeometry()).ToArray());
        }
    }

    /// <summary>
    /// An axis-aligned rectangle given by its west, north, east and south edges.
    /// </summary>
    [Serializable]
    public class RectangleShape : AreaBaseShape
    {
        public RectangleShape(double minX, double maxY, double maxX, double minY)
        {
            UpperLeftPoint = new PointShape(minX, maxY);
            LowerRightPoint = new PointShape(maxX, minY);
        }

        public PointShape UpperLeftPoint { get; set; }

        public PointShape LowerRightPoint { get; set; }

        public PointShape LowerLeftPoint => new PointShape(UpperLeftPoint.X, LowerRightPoint.Y);

        public PointShape UpperRightPoint => new PointShape(LowerRightPoint.X, UpperLeftPoint.Y);

        public double Width => LowerRightPoint.X - UpperLeftPoint.X;

        public double Height => UpperLeftPoint.Y - LowerRightPoint.Y;

        public override PointShape GetCenterPoint()
        {
            return new PointShape((UpperLeftPoint.X + LowerRightPoint.X) / 2, (UpperLeftPoint.Y + LowerRightPoint.Y) / 2);
        }

        protected override BaseShape CloneDeepCore()
        {
            return new RectangleShape(UpperLeftPoint.X, UpperLeftPoint.Y, LowerRightPoint.X, LowerRightPoint.Y) { Id = Id };
        }

        internal override Geometry ToGeometry()
        {
            return Nts.Factory.ToGeometry(new Envelope(UpperLeftPoint.X, LowerRightPoint.X, LowerRightPoint.Y, UpperLeftPoint.Y));
        }
    }

    /// <summary>
    /// An ellipse about its centre. The project only asks whether a shape is one: nothing creates one.
    /// </summary>
    [Serializable]
    public class EllipseShape : AreaBaseShape
    {
        /// <summary>
        /// The only constructor is private and sets nothing, so no code can create an EllipseShape
        /// here and Center always stays null; ThinkGeo's EllipseShape has public constructors that
        /// take a centre and radii.
        /// </summary>
        private EllipseShape()
        {
        }

        public PointShape Center { get; }

        internal override Geometry ToGeometry()
        {
            // Every BaseShape method that goes through the geometry (well-known text, bounding
            // box, centre, intersection, buffer, distance, cloning) throws NotSupportedException
            // on an ellipse in this stub.
            throw new NotSupportedException();
        }
    }

    [Serializable]
    public class GeometryCollectionShape : BaseShape
    {
        public Collection<BaseShape> Shapes { get; } = new Collection<BaseShape>();

        internal override Geometry ToGeometry()
        {
            return Nts.Factory.CreateGeometryCollection(Shapes.Select(s => s.ToGeometry()).ToArray());
        }
    }
}
