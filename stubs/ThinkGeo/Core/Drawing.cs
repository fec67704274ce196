// Stand-in for the ThinkGeo Map Suite map library (ThinkGeo.MapSuite.Core): the drawing values
// that styles are described with (colours, pens, brushes, fonts, images) and the canvas. Nothing
// here draws: the canvas only keeps the size and resolution it is given.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.IO;

namespace ThinkGeo.MapSuite.Core
{
    public struct ScreenPointF
    {
        public ScreenPointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }
    }

    /// <summary>
    /// A rectangle on the screen given by its centre and size.
    /// </summary>
    public struct DrawingRectangleF
    {
        public DrawingRectangleF(float centerX, float centerY, float width, float height)
        {
            CenterX = centerX;
            CenterY = centerY;
            Width = width;
            Height = height;
        }

        public float CenterX { get; set; }

        public float CenterY { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }
    }

    public enum LineDashStyle
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        Custom
    }

    public enum DrawingLineCap
    {
        Flat,
        Round,
        Triangle,
        Arrow
    }

    public enum GeoDashCap
    {
        Flat,
        Round,
        Triangle
    }

    public enum DrawingLineJoin
    {
        Miter,
        Round,
        Bevel
    }

    public enum PointSymbolType
    {
        Circle,
        Square,
        Triangle,
        Star,
        X
    }

    [Flags]
    public enum DrawingFontStyles
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }

    public enum DrawingQuality
    {
        Default,
        HighQuality,
        HighSpeed
    }

    /// <summary>
    /// The hatch patterns, named as the framework's System.Drawing.Drawing2D.HatchStyle names them.
    /// </summary>
    public enum GeoHatchStyle
    {
        Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal, Cross, DiagonalCross, Percent05, Percent10,
        Percent20, Percent25, Percent30, Percent40, Percent50, Percent60, Percent70, Percent75, Percent80,
        Percent90, LightDownwardDiagonal, LightUpwardDiagonal, DarkDownwardDiagonal, DarkUpwardDiagonal,
        WideDownwardDiagonal, WideUpwardDiagonal, LightVertical, LightHorizontal, NarrowVertical,
        NarrowHorizontal, DarkVertical, DarkHorizontal, DashedDownwardDiagonal, DashedUpwardDiagonal,
        DashedHorizontal, DashedVertical, SmallConfetti, LargeConfetti, ZigZag, Wave, DiagonalBrick,
        HorizontalBrick, Weave, Plaid, Divot, DottedGrid, DottedDiamond, Shingle, Trellis, Sphere, SmallGrid,
        SmallCheckerBoard, LargeCheckerBoard, OutlinedDiamond, SolidDiamond, LargeGrid
    }

    [Serializable]
    public struct GeoColor : IEquatable<GeoColor>
    {
        public GeoColor(int alpha, int red, int green, int blue)
        {
            AlphaComponent = (byte)alpha;
            RedComponent = (byte)red;
            GreenComponent = (byte)green;
            BlueComponent = (byte)blue;
        }

        public GeoColor(int alpha, GeoColor fromColor)
            : this(alpha, fromColor.RedComponent, fromColor.GreenComponent, fromColor.BlueComponent)
        {
        }

        public byte AlphaComponent { get; }

        public byte RedComponent { get; }

        public byte GreenComponent { get; }

        public byte BlueComponent { get; }

        public static GeoColor FromArgb(int alpha, GeoColor baseColor)
        {
            return new GeoColor(alpha, baseColor);
        }

        /// <summary>
        /// Reads #RRGGBB or #AARRGGBB.
        /// </summary>
        public static GeoColor FromHtml(string htmlColor)
        {
            string hex = htmlColor.TrimStart('#');
            uint value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            int alpha = hex.Length > 6 ? (int)(value >> 24) : 255;
            return new GeoColor(alpha, (int)(value >> 16) & 0xFF, (int)(value >> 8) & 0xFF, (int)value & 0xFF);
        }

        public static bool operator ==(GeoColor left, GeoColor right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(GeoColor left, GeoColor right)
        {
            return !left.Equals(right);
        }

        public bool Equals(GeoColor other)
        {
            return AlphaComponent == other.AlphaComponent && RedComponent == other.RedComponent && GreenComponent == other.GreenComponent && BlueComponent == other.BlueComponent;
        }

        public override bool Equals(object obj)
        {
            return obj is GeoColor && Equals((GeoColor)obj);
        }

        public override int GetHashCode()
        {
            return (AlphaComponent << 24) | (RedComponent << 16) | (GreenComponent << 8) | BlueComponent;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", AlphaComponent, RedComponent, GreenComponent, BlueComponent);
        }

        public static class StandardColors
        {
            public static GeoColor Black => new GeoColor(255, 0, 0, 0);

            public static GeoColor Gray => new GeoColor(255, 128, 128, 128);

            public static GeoColor Red => new GeoColor(255, 255, 0, 0);

            public static GeoColor Transparent => new GeoColor(0, 255, 255, 255);

            public static GeoColor White => new GeoColor(255, 255, 255, 255);
        }
    }

    [Serializable]
    public class GeoPen
    {
        public GeoPen(GeoColor color, float width)
        {
            Color = color;
            Width = width;
        }

        public GeoColor Color { get; set; }

        public float Width { get; set; }

        public LineDashStyle DashStyle { get; set; }

        public Collection<float> DashPattern { get; private set; } = new Collection<float>();

        public GeoDashCap DashCap { get; set; }

        public DrawingLineCap StartCap { get; set; }

        public DrawingLineCap EndCap { get; set; }

        public DrawingLineJoin LineJoin { get; set; }

        internal GeoPen Clone()
        {
            var clone = (GeoPen)MemberwiseClone();
            clone.DashPattern = new Collection<float>(new System.Collections.Generic.List<float>(DashPattern));
            return clone;
        }
    }

    [Serializable]
    public abstract class GeoBrush
    {
        public Guid Id { get; } = Guid.NewGuid();
    }

    [Serializable]
    public class GeoSolidBrush : GeoBrush
    {
        public GeoSolidBrush(GeoColor color)
        {
            Color = color;
        }

        public GeoColor Color { get; set; }

        public override string ToString()
        {
            return Color.ToString();
        }
    }

    [Serializable]
    public class GeoHatchBrush : GeoBrush
    {
        public GeoHatchBrush(GeoHatchStyle hatchStyle, GeoColor foregroundColor, GeoColor backgroundColor)
        {
            HatchStyle = hatchStyle;
            ForegroundColor = foregroundColor;
            BackgroundColor = backgroundColor;
        }

        public GeoHatchStyle HatchStyle { get; set; }

        public GeoColor ForegroundColor { get; set; }

        public GeoColor BackgroundColor { get; set; }

        public override string ToString()
        {
            return HatchStyle + " " + ForegroundColor + " " + BackgroundColor;
        }
    }

    [Serializable]
    public class GeoFont
    {
        public GeoFont(string fontName, float size)
            : this(fontName, size, DrawingFontStyles.Regular)
        {
        }

        public GeoFont(string fontName, float size, DrawingFontStyles style)
        {
            FontName = fontName;
            Size = size;
            Style = style;
        }

        public string FontName { get; }

        public float Size { get; }

        public DrawingFontStyles Style { get; }
    }

    /// <summary>
    /// An image and its size in pixels; the framework's System.Drawing reads the size of an image
    /// given as a stream.
    /// </summary>
    [Serializable]
    public class GeoImage : IDisposable
    {
        private readonly int _width;
        private readonly int _height;

        public GeoImage(int width, int height)
        {
            _width = width;
            _height = height;
        }

        public GeoImage(Stream imageStream)
        {
            using (var image = Image.FromStream(imageStream))
            {
                _width = image.Width;
                _height = image.Height;
            }
        }

        public int GetWidth()
        {
            return _width;
        }

        public int GetHeight()
        {
            return _height;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A label placed on the map, kept so that later labels can avoid it.
    /// </summary>
    public class SimpleCandidate
    {
    }

    /// <summary>
    /// What is drawn on: here only its size and resolution are kept.
    /// </summary>
    public abstract class GeoCanvas
    {
        public float Width { get; protected set; }

        public float Height { get; protected set; }

        public float Dpi { get; set; } = 96;

        public DrawingQuality DrawingQuality { get; set; }

        public void BeginDrawing(object nativeImage, RectangleShape worldExtent, GeographyUnit drawingMapUnit)
        {
            var image = nativeImage as Image;
            if (image != null)
            {
                Width = image.Width;
                Height = image.Height;
            }
        }

        public void EndDrawing()
        {
        }

        /// <summary>
        /// The size that text takes in the font, estimated from its length: no renderer measures it.
        /// </summary>
        public DrawingRectangleF MeasureText(string text, GeoFont font)
        {
            float pixels = font.Size * Dpi / 72f;
            return new DrawingRectangleF(0, 0, Math.Max(1, text.Length) * pixels * 0.6f, pixels);
        }
    }

    public class GdiPlusGeoCanvas : GeoCanvas
    {
        public CompositingQuality CompositingQuality { get; set; }

        public InterpolationMode InterpolationMode { get; set; }

        public SmoothingMode SmoothingMode { get; set; }

        public TextRenderingHint TextRenderingHint { get; set; }
    }
}
