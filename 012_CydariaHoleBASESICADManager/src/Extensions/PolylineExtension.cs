/*
 * Reads and writes polyline vertices as 3d points. It can list all vertices, find the first vertex
 * at a given X or equal to a given point, and insert a point collection as vertices.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Extensions
{
    public static class PolylineExtension
    {
        public static List<Point3d> GetPoint3dList(this Polyline polyline)
        {
            List<Point3d> result = new List<Point3d>();

            for (int i = 0; i < polyline.NumberOfVertices; i++)
            {
                result.Add(polyline.GetPoint3dAt(i));
            }

            return result;
        }

        /// <summary>
        /// The X comparison is inclusive (&lt;=) against Tolerance.Global.EqualPoint and returns
        /// the first matching vertex, or null when none matches.
        /// </summary>
        public static Point3d? GetPoint3dAtX(this Polyline polyline, double x)
        {
            Point3d? point3d;
            point3d = null;

            for (int i = 0; i < polyline.NumberOfVertices; i++)
            {
                Point3d p = polyline.GetPoint3dAt(i);

                if (Math.Abs(p.X - x) <= Tolerance.Global.EqualPoint)
                {
                    point3d = p;
                    break;
                }
            }

            return point3d;
        }

        /// <summary>
        /// Compares with the Point3d == operator and returns the first matching index, or -1 when
        /// no vertex matches.
        /// </summary>
        public static int GetPointIndexAt(this Polyline polyline, Point3d point)
        {
            int result = -1;

            for (int i = 0; i < polyline.NumberOfVertices; i++)
            {
                if (polyline.GetPoint3dAt(i) == point)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts each point at index i with Z dropped, bulge 0 and widths -1. On an empty
        /// polyline the vertices end up in collection order; on a polyline that already has
        /// vertices, they take indexes 0 to n-1, ahead of the old ones.
        /// </summary>
        public static void AddPoints(this Polyline polyline, Point3dCollection points)
        {
            for (int i = 0; i < points.Count; i++)
            {
                polyline.AddVertexAt(i, new Point2d(points[i].X, points[i].Y), 0, -1, -1);
            }
        }
    }
}
