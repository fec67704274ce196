/*
 * Maps OgrUnitType members to and from OGR unit suffixes: cm, in, g, mm, px or p, and pt.
 */
using System;
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public sealed class OgrUnitTypeEnum : OgrEnum<OgrUnitType>
    {
        #region Const

        private const string CENTIMETRE = "cm";
        private const string INCH = "in";
        private const string MAPGROUNDUNIT = "g";
        private const string MILLIMETRE = "mm";
        private const string PIXEL = "px";
        /// <summary>
        /// Second spelling for pixels, accepted on input only; output always writes px, so "p"
        /// round-trips as "px".
        /// </summary>
        private const string PIXEL_ALTERNATIVE = "p";
        private const string POINT = "pt";

        #endregion Const

        #region Construct

        public OgrUnitTypeEnum()
        {
        }

        #endregion Construct

        #region Method

        /// <summary>
        /// Each named member has exactly one output suffix; any other value throws a plain
        /// Exception.
        /// </summary>
        protected override string Convert(OgrUnitType value)
        {
            switch (value)
            {
                case OgrUnitType.Centimetre:
                    return CENTIMETRE;

                case OgrUnitType.Inch:
                    return INCH;

                case OgrUnitType.MapGroundUnit:
                    return MAPGROUNDUNIT;

                case OgrUnitType.Millimetre:
                    return MILLIMETRE;

                case OgrUnitType.Pixel:
                    return PIXEL;

                case OgrUnitType.Point:
                    return POINT;

                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Ordinal, case-sensitive match: "mm" gives Millimetre, while "MM" or an unknown suffix
        /// throws a plain Exception.
        /// </summary>
        protected override OgrUnitType Convert(string value)
        {
            switch (value)
            {
                case CENTIMETRE:
                    return OgrUnitType.Centimetre;

                case INCH:
                    return OgrUnitType.Inch;

                case MAPGROUNDUNIT:
                    return OgrUnitType.MapGroundUnit;

                case MILLIMETRE:
                    return OgrUnitType.Millimetre;

                case PIXEL:
                case PIXEL_ALTERNATIVE:
                    return OgrUnitType.Pixel;

                case POINT:
                    return OgrUnitType.Point;

                default:
                    throw new Exception();
            }
        }

        #endregion Method
    }
}
