using System;
using System.Data.SqlTypes;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Microsoft.SqlServer.Types;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    /// <summary>
    /// "Borrowed" from NetTopologySuite.IO
    /// </summary>
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// Reports the index of the first occurrence in this instance of a specified String.
        /// </summary>
        /// <param name="stringBuilder"></param>
        /// <param name="value"></param>
        /// <param name="stringComparison"></param>
        /// <returns></returns>
        public static int IndexOf(this System.Text.StringBuilder stringBuilder, string value,
            StringComparison stringComparison)
        {
            return IndexOf(stringBuilder, value, 0, stringComparison);
        }

        /// <summary>
        /// Reports the index of the first occurrence in this instance of a specified String.
        /// </summary>
        /// <param name="stringBuilder"></param>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <param name="stringComparison"></param>
        /// <returns></returns>
        public static int IndexOf(this System.Text.StringBuilder stringBuilder, string value,
            int startIndex, StringComparison stringComparison)
        {
            int result = -1;
            // Matching is done one character at a time under the given comparison. A negative
            // startIndex returns -1.
            for (int i = startIndex; 0 <= startIndex && i < stringBuilder.Length; i++)
            {
                bool found = false;
                // The inner loop counts a position past the end of the builder as a mismatch.
                for (int j = 0; j < value.Length; j++)
                {
                    found = j + i < stringBuilder.Length && string.Equals(stringBuilder[j + i].ToString(), value[j].ToString(), stringComparison);
                    if (!found)
                    {
                        break;
                    }
                }

                if (found)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Reprojects SqlGeometry values through their WKT form, since ThinkGeo Projection only works
    /// on BaseShape.
    /// </summary>
    public static class ProjectionExtensions
    {
        /// <summary>
        /// Converts to external projection.
        /// </summary>
        /// <param name="projection">The projection.</param>
        /// <param name="sqlGeometry">The SQL geometry.</param>
        /// <returns></returns>
        public static SqlGeometry ConvertToExternalProjection(this Projection projection, SqlGeometry sqlGeometry)
        {
            return ConvertToProjection(projection, sqlGeometry, false);
        }

        /// <summary>
        /// Converts to internal projection.
        /// </summary>
        /// <param name="projection">The projection.</param>
        /// <param name="sqlGeometry">The SQL geometry.</param>
        /// <returns></returns>
        public static SqlGeometry ConvertToInternalProjection(this Projection projection, SqlGeometry sqlGeometry)
        {
            return ConvertToProjection(projection, sqlGeometry, true);
        }

        /// <summary>
        /// Converts to projection.
        /// </summary>
        /// <param name="projection">The projection.</param>
        /// <param name="sqlGeometry">The SQL geometry.</param>
        /// <param name="internal">The internal.</param>
        /// <returns></returns>
        private static SqlGeometry ConvertToProjection(this Projection projection, SqlGeometry sqlGeometry, bool @internal)
        {
            // Returns null when the input is null, when it has no WKT, or when any step throws. A
            // failure is logged, not rethrown.
            SqlGeometry result = null;
            if (sqlGeometry != null)
            {
                try
                {
                    SqlChars sqlChars = sqlGeometry.STAsText();
                    if (sqlChars != null)
                    {
                        SqlString sqlString = sqlChars.ToSqlString();
                        string wkt = sqlString.ToString();
                        if (wkt != null)
                        {
                            // The projection is opened here if needed and always closed after a
                            // success, even if the caller had opened it. On an exception it is
                            // left open.
                            if (!projection.IsOpen)
                            {
                                projection.Open();
                            }

                            BaseShape shape = BaseShape.CreateShapeFromWellKnownData(wkt);
                            shape = @internal ? projection.ConvertToInternalProjection(shape) : projection.ConvertToExternalProjection(shape);

                            wkt = shape.GetWellKnownText();
                            // The source SRID is kept even though the coordinates have changed
                            // projection. MakeValid repairs any geometry the reprojection has made
                            // invalid.
                            result = SqlGeometry.STGeomFromText(
                                new SqlChars(wkt.ToCharArray()),
                                sqlGeometry.STSrid.Value);
                            result = result.MakeValid();
                            projection.Close();
                        }
                    }
                }
                catch (Exception x)
                {
                    string type = @internal ? "internal" : "external";
                    Log.Error("Coordinate projection failed for {0} ({1}), for {2}", x, projection, type, sqlGeometry);
                }
            }

            return result;
        }
    }
}
