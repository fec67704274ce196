/*
 * Converts between AutoCAD point collections and SQL Server spatial geometries: one method reads
 * the vertices of a single valid geometry, the other builds a line string or polygon from points.
 */
using Autodesk.AutoCAD.Geometry;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Microsoft.SqlServer.Types;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class SqlGeometryManager
    {
        /// <summary>
        /// Returns null for a null, SQL-null, invalid or multi-part geometry; only the invalid case
        /// is logged.
        /// </summary>
        public static Point3dCollection GetPointsFromSingleGeometry(SqlGeometry geometry)
        {
            Point3dCollection points = null;

            if (geometry != null && !geometry.IsNull)
            {
                if (geometry.STIsValid())
                {
                    if (geometry.STNumGeometries() == 1)
                    {
                        points = new Point3dCollection();
                        bool hasz = geometry.HasZ;
                        double z;

                        SqlGeometry g = null;

                        for (int i = 0; i < geometry.STNumPoints(); i++)
                        {
                            g = new SqlGeometry();
                            // STPointN counts from 1, hence i + 1.
                            g = geometry.STPointN(i + 1);

                            // Geometries without Z get elevation 0.
                            z = hasz ? g.Z.Value : 0;
                            double x = g.STX.Value, y = g.STY.Value;

                            Point3d p = new Point3d(x, y, z);

                            points.Add(p);
                        }
                    }
                }
                else
                {
                    Log.Information("Could not restore geometry. geometry is not valid", geometry.ToString());
                }
            }

            return points;
        }

        public static SqlGeometry CreateGeometry(Point3dCollection points)
        {
            SqlGeometry geometry = null;

            // Fewer than two points, or null, give a null geometry.
            if (points != null && points.Count > 1)
            {
                // Identical first and last points make a polygon ring, otherwise a line string.
                bool isClosed = points[0] == points[points.Count - 1];

                SqlGeometryBuilder geoBuilder = new SqlGeometryBuilder();
                geoBuilder.SetSrid(0);
                geoBuilder.BeginGeometry(isClosed ? OpenGisGeometryType.Polygon : OpenGisGeometryType.LineString);
                // Z values go into the figure and M is left null; e.g. (0,0,0), (5,0,0), (5,5,0),
                // (0,0,0) builds a triangular polygon.
                geoBuilder.BeginFigure(points[0].X, points[0].Y, points[0].Z, null);

                for (int i = 1; i < points.Count; i++)
                {
                    geoBuilder.AddLine(points[i].X, points[i].Y, points[i].Z, null);
                }

                geoBuilder.EndFigure();
                geoBuilder.EndGeometry();

                geometry = geoBuilder.ConstructedGeometry;
            }

            return geometry;
        }
    }
}
