using System;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <remark>
    /// Index into the list of Geometry Types currently supported by SQL Server 2008 
    /// </remark>
    [Flags]
    public enum SqlGeometryType
    {
        /// <summary>
        /// Flags is applied, but values such as 7 and 20 combine bits; test with equality rather
        /// than HasFlag.
        /// </summary>
        Unknown = 0,
        LineString = 1,
        /// <summary>
        /// Curve types share low bits with their straight forms, for example CircularString 9 is 8
        /// plus LineString 1.
        /// </summary>
        CircularString = 9,
        CompoundCurve = 17,
        MultiLineString = 33,
        Point = 2,
        MultiPoint = 10,
        Polygon = 4,
        CurvePolygon = 12,
        MultiPolygon = 20,
        GeometryCollection = 7,
    }
}
