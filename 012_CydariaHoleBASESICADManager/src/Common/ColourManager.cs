/*
 * Converts between AutoCAD Color objects and a single int. Values 0 to 256 are read as colour
 * indices and all other values as packed ARGB. The reverse conversion returns the index for ByAci,
 * ByLayer and ByBlock colours, and packs ColorValue for any other colour method.
 */
using System;
using Autodesk.AutoCAD.Colors;

namespace Cydaria.HoleBASESI_CAD.Manager.Common
{
    public class ColourManager
    {
        public static Color GetAcadColour(int colour)
        {
            // Negative values and values above 256 take the RGB branch. For example, 0x00FF8000
            // gives r=255, g=128, b=0.
            if (colour >= 0 && colour <= 256)
            {
                return Color.FromColorIndex(ColorMethod.ByAci, (short) colour);
            }
            else
            {
                // Alpha is extracted but not passed to FromRgb, so it does not survive a round
                // trip.
                var a = Convert.ToByte((colour >> 24) & 0xFF);
                var r = Convert.ToByte((colour >> 16) & 0xFF);
                var g = Convert.ToByte((colour >> 8) & 0xFF);
                var b = Convert.ToByte(colour & 0xFF);
                return Color.FromRgb(r, g, b);
            }
        }

        public static int GetColourAsInt(Color acadColour)
        {
            var result = -1;
            if(acadColour.ColorMethod == ColorMethod.ByAci || acadColour.ColorMethod == ColorMethod.ByLayer || acadColour.ColorMethod == ColorMethod.ByBlock)
            {
                result = acadColour.ColorIndex;
            }
            else
            {
                result = GetColourAsInt(acadColour.ColorValue);
            }

            return result;
        }

        /// <summary>
        /// Alpha goes into the top byte, so an opaque colour (A=255) gives a negative int.
        /// GetAcadColour then sends that int down its RGB branch.
        /// </summary>
        private static int GetColourAsInt(System.Drawing.Color argb)
        {
            return 0
                | (argb.A & 0xFF) << 24
                | (argb.R & 0xFF) << 16
                | (argb.G & 0xFF) << 8
                | (argb.B & 0xFF) << 0;
        }
    }
}
