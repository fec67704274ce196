/*
 * Converts an OGR size for ThinkGeo, rescaling centimetres, millimetres and points so that the
 * returned number matches the distance unit handed back through the out parameter.
 */
using Cydaria.HoleBASESI.GDAL.Styles;
using System;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.GDAL
{
    public static class OgrUnitExtensions
    {
        public static decimal GetSize(this OgrUnit ogrUnit, out DistanceUnit? distanceUnit)
        {
            decimal size = ogrUnit.Value.Value;

            // With no unit type, the value comes back unchanged with a null unit, the same as for
            // pixels.
            if (ogrUnit.Type != null)
            {
                switch (ogrUnit.Type.Value)
                {
                    case OgrUnitType.Centimetre:
                        // 2 cm becomes 0.02 with unit Meter; map ground units pass through as
                        // metres without scaling.
                        size /= 100;
                        distanceUnit = DistanceUnit.Meter;
                        break;

                    case OgrUnitType.Inch:
                        distanceUnit = DistanceUnit.Inch;
                        break;

                    case OgrUnitType.MapGroundUnit:
                        distanceUnit = DistanceUnit.Meter;
                        break;

                    case OgrUnitType.Millimetre:
                        size /= 1000;
                        distanceUnit = DistanceUnit.Meter;
                        break;

                    case OgrUnitType.Pixel:
                        distanceUnit = null;
                        break;

                    case OgrUnitType.Point:
                        // There are 72 points to the inch, so 12 pt becomes 12/72, about 0.1667,
                        // with unit Inch.
                        size = size / 72;
                        distanceUnit = DistanceUnit.Inch;
                        break;

                    // Any unit type not listed above throws.
                    default:
                        throw new System.Exception();
                }
            }
            else
            {
                distanceUnit = null;
            }

            return size;
        }
    }
}
