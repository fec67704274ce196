// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): the unit enumerations,
// and the conversions between them that the distance and buffer methods use.
using System;

namespace ThinkGeo.MapSuite.Core
{
    public enum GeographyUnit
    {
        Unknown,
        DecimalDegree,
        Feet,
        Meter
    }

    public enum DistanceUnit
    {
        Meter,
        Feet,
        Kilometer,
        Inch
    }

    internal static class Units
    {
        private const double EARTH_RADIUS = 6371008.8;

        internal static double ToMetres(double distance, DistanceUnit distanceUnit)
        {
            switch (distanceUnit)
            {
                case DistanceUnit.Meter: return distance;
                case DistanceUnit.Feet: return distance * 0.3048;
                case DistanceUnit.Kilometer: return distance * 1000;
                case DistanceUnit.Inch: return distance * 0.0254;
                default: throw new ArgumentOutOfRangeException(nameof(distanceUnit));
            }
        }

        internal static double FromMetres(double metres, DistanceUnit distanceUnit)
        {
            return metres / ToMetres(1, distanceUnit);
        }

        /// <summary>
        /// Metres in one unit of the map. A degree is one of longitude at the equator (WGS 84),
        /// used to turn ground distances into degrees on long/lat maps.
        /// </summary>
        private static double MetresPerMapUnit(GeographyUnit geographyUnit)
        {
            switch (geographyUnit)
            {
                case GeographyUnit.DecimalDegree: return 111319.49079327357;
                case GeographyUnit.Feet: return 0.3048;
                case GeographyUnit.Meter: return 1;
                default: throw new ArgumentOutOfRangeException(nameof(geographyUnit));
            }
        }

        /// <summary>
        /// A ground distance as a distance in the map's own units.
        /// </summary>
        internal static double ToMapUnits(double distance, DistanceUnit distanceUnit, GeographyUnit geographyUnit)
        {
            return ToMetres(distance, distanceUnit) / MetresPerMapUnit(geographyUnit);
        }

        /// <summary>
        /// The ground distance between two points given in the map's units: great-circle on
        /// long/lat maps, straight-line otherwise.
        /// </summary>
        internal static double Distance(double x1, double y1, double x2, double y2, GeographyUnit geographyUnit, DistanceUnit distanceUnit)
        {
            double metres;
            if (geographyUnit == GeographyUnit.DecimalDegree)
            {
                double lat1 = y1 * Math.PI / 180, lat2 = y2 * Math.PI / 180;
                double dLat = lat2 - lat1, dLon = (x2 - x1) * Math.PI / 180;
                double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
                metres = 2 * EARTH_RADIUS * Math.Asin(Math.Min(1, Math.Sqrt(a)));
            }
            else
            {
                metres = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) * MetresPerMapUnit(geographyUnit);
            }
            return FromMetres(metres, distanceUnit);
        }
    }
}
