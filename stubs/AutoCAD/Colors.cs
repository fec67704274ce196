// Stand-in for the CAD host's colours (not the real API): by-layer, indexed (0-256) and true
// colours. The 256-entry index palette is generated here by rule, close to the usual one.
using System;

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod : byte
    {
        ByLayer = 0xC0,
        ByBlock = 0xC1,
        ByColor = 0xC2,
        ByAci = 0xC3,
        None = 0xC8
    }

    public sealed class Color
    {
        private readonly byte _r, _g, _b;

        private Color(ColorMethod method, short index, byte r, byte g, byte b)
        {
            ColorMethod = method;
            ColorIndex = index;
            _r = r; _g = g; _b = b;
        }

        public ColorMethod ColorMethod { get; }

        /// <summary>The palette index; a true colour gives the nearest palette entry.</summary>
        public short ColorIndex { get; }

        public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;
        public bool IsByBlock => ColorMethod == ColorMethod.ByBlock;

        public System.Drawing.Color ColorValue => System.Drawing.Color.FromArgb(_r, _g, _b);

        /// <summary>
        /// A by-block colour falls through to its index number here, while AutoCAD shows BYBLOCK
        /// for it.
        /// </summary>
        public string ColorNameForDisplay =>
            ColorMethod == ColorMethod.ByLayer ? "BYLAYER" :
            ColorMethod == ColorMethod.ByColor ? $"{_r},{_g},{_b}" : ColorIndex.ToString();

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            var rgb = EntityColor.LookUpRgb((byte)Math.Max((short)0, Math.Min((short)255, colorIndex)));
            return new Color(colorMethod, colorIndex, (byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
        }

        public static Color FromRgb(byte red, byte green, byte blue) =>
            new Color(ColorMethod.ByColor, EntityColor.Nearest(red, green, blue), red, green, blue);

        public static Color FromColor(System.Windows.Media.Color color) => FromRgb(color.R, color.G, color.B);

        public override bool Equals(object obj) =>
            obj is Color c && c.ColorMethod == ColorMethod && c.ColorIndex == ColorIndex && c._r == _r && c._g == _g && c._b == _b;

        public override int GetHashCode() => ((int)ColorMethod << 24) ^ (_r << 16) ^ (_g << 8) ^ _b;

        public override string ToString() => ColorNameForDisplay;
    }

    public struct EntityColor
    {
        private static readonly int[] Palette = BuildPalette();

        /// <summary>The palette entry as 0xRRGGBB.</summary>
        public static int LookUpRgb(byte colorIndex) => Palette[colorIndex];

        internal static short Nearest(byte r, byte g, byte b)
        {
            short best = 1;
            long bestD = long.MaxValue;
            for (short i = 1; i < 256; i++)
            {
                int p = Palette[i], dr = ((p >> 16) & 0xFF) - r, dg = ((p >> 8) & 0xFF) - g, db = (p & 0xFF) - b;
                long d = dr * dr + dg * dg + db * db;
                if (d < bestD) { bestD = d; best = i; }
            }
            return best;
        }

        /// <summary>1-9 fixed, 10-249 by hue (24 steps of 15 degrees) and shade, 250-255 greys.</summary>
        private static int[] BuildPalette()
        {
            var p = new int[256];
            int[] fixedColours = { 0x000000, 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 };
            Array.Copy(fixedColours, p, fixedColours.Length);
            double[] values = { 1.0, 0.8, 0.6, 0.5, 0.3 };
            for (int i = 10; i < 250; i++)
            {
                double hue = (i / 10 - 1) * 15, v = values[(i % 10) / 2], s = i % 2 == 0 ? 1.0 : 0.5;
                p[i] = Hsv(hue, s, v);
            }
            int[] greys = { 0x333333, 0x505050, 0x696969, 0x828282, 0xBEBEBE, 0xFFFFFF };
            Array.Copy(greys, 0, p, 250, greys.Length);
            p[0] = 0;
            return p;
        }

        private static int Hsv(double h, double s, double v)
        {
            double c = v * s, x = c * (1 - Math.Abs(h / 60 % 2 - 1)), m = v - c, r, g, b;
            if (h < 60) { r = c; g = x; b = 0; }
            else if (h < 120) { r = x; g = c; b = 0; }
            else if (h < 180) { r = 0; g = c; b = x; }
            else if (h < 240) { r = 0; g = x; b = c; }
            else if (h < 300) { r = x; g = 0; b = c; }
            else { r = c; g = 0; b = x; }
            int R = (int)Math.Round((r + m) * 255), G = (int)Math.Round((g + m) * 255), B = (int)Math.Round((b + m) * 255);
            return (R << 16) | (G << 8) | B;
        }
    }

    public struct Transparency
    {
        public Transparency(byte alpha) { Alpha = alpha; }
        public byte Alpha { get; }

        public static bool operator ==(Transparency a, Transparency b) => a.Alpha == b.Alpha;
        public static bool operator !=(Transparency a, Transparency b) => !(a == b);
        public override bool Equals(object obj) => obj is Transparency t && t == this;
        public override int GetHashCode() => Alpha;
    }
}
