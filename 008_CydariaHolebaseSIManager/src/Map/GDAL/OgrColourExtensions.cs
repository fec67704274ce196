/*
 * Reads an OGR colour's alpha and formats its red, green and blue channels as hex.
 */
using Cydaria.HoleBASESI.GDAL.Styles;
using System.Globalization;

namespace Cydaria.HolebaseSI.Manager.Map.GDAL
{
    public static class OgrColourExtensions
    {
        public static byte GetAlpha(this OgrColour ogrColour)
        {
            return ogrColour.A;
        }

        public static string GetRgbHex(this OgrColour ogrColour)
        {
            // Each channel gives two uppercase digits, with no prefix and no alpha: R=255, G=128,
            // B=0 gives "FF8000".
            return string.Format(CultureInfo.InvariantCulture, "{0:X2}{1:X2}{2:X2}", ogrColour.R, ogrColour.G, ogrColour.B);
        }
    }
}
