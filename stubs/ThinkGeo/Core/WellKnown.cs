// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): reading and writing
// shapes as well-known text and binary, handed on to NetTopologySuite.
using System;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace ThinkGeo.MapSuite.Core
{
    internal static class Nts
    {
        internal static readonly GeometryFactory Factory = new GeometryFactory();

        internal static Geometry ReadWkt(string wellKnownText)
        {
            return new WKTReader(Factory.GeometryServices).Read(wellKnownText);
        }

        internal static Geometry ReadWkb(byte[] wellKnownBinary)
        {
            return new WKBReader(Factory.GeometryServices).Read(wellKnownBinary);
        }

        internal static string WriteWkt(Geometry geometry)
        {
            return new WKTWriter().Write(geometry);
        }

        internal static byte[] WriteWkb(Geometry geometry)
        {
            return new WKBWriter().Write(geometry);
        }

        internal static BaseShape ToShape(Geometry geometry)
        {
            switch (geometry)
            {
                case Point point:
                    return new PointShape(point.X, point.Y);
                case LineString lineString:
                    return new LineShape(lineString.Coordinates.Select(ToVertex));
                case Polygon polygon:
                    var polygonShape = new PolygonShape { OuterRing = ToRing(polygon.Shell) };
                    foreach (var hole in polygon.Holes)
                    {
                        polygonShape.InnerRings.Add(ToRing(hole));
                    }
                    return polygonShape;
                case MultiPoint multiPoint:
                    var multipointShape = new MultipointShape();
                    foreach (Point p in multiPoint.Geometries)
                    {
                        multipointShape.Points.Add(new PointShape(p.X, p.Y));
                    }
                    return multipointShape;
                case MultiLineString multiLineString:
                    var multilineShape = new MultilineShape();
                    foreach (LineString l in multiLineString.Geometries)
                    {
                        multilineShape.Lines.Add((LineShape)ToShape(l));
                    }
                    return multilineShape;
                case MultiPolygon multiPolygon:
                    return MultipolygonShape.From(multiPolygon);
                case GeometryCollection collection:
                    var collectionShape = new GeometryCollectionShape();
                    foreach (var g in collection.Geometries)
                    {
                        collectionShape.Shapes.Add(ToShape(g));
                    }
                    return collectionShape;
                default:
                    throw new NotSupportedException(geometry.GeometryType);
            }
        }

        private static Vertex ToVertex(Coordinate coordinate)
        {
            return new Vertex(coordinate.X, coordinate.Y);
        }

        private static RingShape ToRing(LineString ring)
        {
            var ringShape = new RingShape();
            foreach (var coordinate in ring.Coordinates)
            {
                ringShape.Vertices.Add(ToVertex(coordinate));
            }
            return ringShape;
        }
    }
}
