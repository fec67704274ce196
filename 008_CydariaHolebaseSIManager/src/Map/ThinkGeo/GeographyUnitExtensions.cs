/*
 * Maps a map's geography unit to the distance unit used alongside it. Decimal degrees map to
 * kilometres, feet to feet and metres to metres. Any other value throws ArgumentException.
 */
using ThinkGeo.MapSuite.Core;
using System;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    public static class GeographyUnitExtensions
    {
        public static DistanceUnit GetDistanceUnit(this GeographyUnit geographyUnit)
        {
            switch (geographyUnit)
            {
                case GeographyUnit.DecimalDegree:
                    return DistanceUnit.Kilometer;

                case GeographyUnit.Feet:
                    return DistanceUnit.Feet;

                case GeographyUnit.Meter:
                    return DistanceUnit.Meter;

                default:
                    throw new ArgumentException("geographyUnit");
            }
        }
    }
}
