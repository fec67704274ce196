/*
 * Parses Well-Known Text polygons and line strings into AutoCAD point collections and writes point
 * collections back as 3D line strings, using invariant-culture numbers throughout.
 */
using Autodesk.AutoCAD.Geometry;
using System;
using System.Globalization;
using System.Text;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class WellKnownTextManager
    {
        /// <summary>
        /// Returns null unless the text starts with POLYGON in any letter case; every point gets Z
        /// 0 and numbers past the second are ignored, e.g. POLYGON((0 0, 4 0, 4 3, 0 0)) gives four
        /// points.
        /// </summary>
        public static Point3dCollection GetPointsFromWKTSinglePolygon(string wkt)
        {
            if (wkt.ToUpper().StartsWith("POLYGON"))
            {
                Point3dCollection points = new Point3dCollection();
                int i = wkt.IndexOf("((");
                // Removing "))" after the first "((" drops any closing brackets, text after the first
                // ring is cut off, and entries with fewer than two numbers are skipped.
                string pointsAsString = wkt.Substring(i + 2).Replace("))", string.Empty).Trim();
                int ringEnd = pointsAsString.IndexOf(')');
                if (ringEnd >= 0)
                    pointsAsString = pointsAsString.Substring(0, ringEnd).Trim();
                string[] pointsAsStringArray = pointsAsString.Split(',');
                foreach (var item in pointsAsStringArray)
                {
                    string[] pointAsString = item.Trim().Split(' ');
                    if (pointAsString.Length > 1)
                    {
                        Point3d point = new Point3d(Convert.ToDouble(pointAsString[0], CultureInfo.InvariantCulture), Convert.ToDouble(pointAsString[1], CultureInfo.InvariantCulture), 0);
                        points.Add(point);
                    }
                }

                return points;
            }

            return null;
        }

        /// <summary>
        /// Returns null unless the text starts with LINESTRING in any letter case; every ')' is
        /// removed, and Z is read only when an entry has exactly three numbers, so LINESTRING(0 0,
        /// 10 5 2) gives (0,0,0) and (10,5,2).
        /// </summary>
        public static Point3dCollection GetPointsFromWKTLineString(string wkt)
        {
            if (wkt.ToUpper().StartsWith("LINESTRING"))
            {
                Point3dCollection points = new Point3dCollection();
                int i = wkt.IndexOf("(");
                string pointsAsString = wkt.Substring(i + 1).Replace(")", string.Empty).Trim();
                string[] pointsAsStringArray = pointsAsString.Split(',');
                foreach (var item in pointsAsStringArray)
                {
                    double z = 0;
                    string[] pointAsString = item.Trim().Split(' ');
                    if (pointAsString.Length == 3)
                        z = Convert.ToDouble(pointAsString[2], CultureInfo.InvariantCulture);
                    Point3d point = new Point3d(Convert.ToDouble(pointAsString[0], CultureInfo.InvariantCulture), Convert.ToDouble(pointAsString[1], CultureInfo.InvariantCulture), z);
                    points.Add(point);
                }

                return points;
            }

            return null;
        }

        /// <summary>
        /// Returns null for null or fewer than two points; always writes X Y Z triples in the
        /// invariant number format, as the readers above parse them.
        /// </summary>
        public static string CreateWKTLineString(Point3dCollection points)
        {
            string wkt = null;

            if (points != null && points.Count > 1)
            {
                StringBuilder sb = new StringBuilder();
                sb = sb.Append("LINESTRING(");
                foreach (Point3d point in points)
                {
                    sb.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2},", point.X, point.Y, point.Z));
                }
                // Drops the trailing comma, so points (1,2,3) and (4,5,6) give LINESTRING(1 2 3,4
                // 5 6).
                sb = sb.Remove(sb.Length - 1, 1);
                sb.Append(")");
                wkt = sb.ToString();
            }

            return wkt;
        }
    }
}
