/*
 * Holds the text formatting and alignment settings for a cell and turns its font settings into a
 * WPF Typeface. The font strings are write-only and feed BuildTypeface, which runs on the first
 * read of CellTypeface and caches the result. Later writes to the font properties do not rebuild
 * the cached typeface, so they must be set before it is first read. Adjust rescales the text
 * paddings in place.
 */
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    /// <summary>
    /// This class describes how text should be presented in cells. It covers formatting and alignment properties.
    /// </summary>
    public class TextPresentation
    {
        /// <summary>
        /// Family name used when DataFontFamily is never set.
        /// </summary>
        private string _fontFamily = "Arial";

        private Brush _foregroundColour;

        private string _fontStyle;

        private string _fontWeight;

        private string _fontStretch;
        
        private Typeface _typeface;

        public Padding Padding { get; set; }

        public double HorizontalTextPadding { get; set; }

        public double VerticalPadding { get; set; }

        public TextAlignment HorizontalTextAlignment { get; set; }

        public VerticalContentAlignment VerticalTextAlignment { get; set; }

        public bool Rotate { get; set; }

        public bool ShrinkToFit { get; set; }

        public Brush ForegroundColour
        {
            // Falls back to black on read, including after null is assigned.
            get => _foregroundColour ?? (_foregroundColour = Brushes.Black);
            set => _foregroundColour = value;
        }

        public string DataFontFamily
        {
            set { _fontFamily = value; }
        }

        public string CellFontStyle
        {
            set { _fontStyle = value; }
        }

        public string CellFontWeight
        {
            set { _fontWeight = value; }
        }

        public string CellFontStretch
        {
            set { _fontStretch = value; }
        }

        public double CellFontSize { get; set; }

        public Typeface CellTypeface
        {
            get
            {
                if (_typeface == null)
                {
                    BuildTypeface();
                }

                return _typeface;
            }
        }

        private void BuildTypeface()
        {
            FontStyle fontStyle;
            // Matching is case-sensitive; any other value, including null or "italic", gives a
            // normal style.
            switch (_fontStyle)
            {
                case "Italic":
                    fontStyle = FontStyles.Italic;
                    break;
                case "Oblique":
                    fontStyle = FontStyles.Oblique;
                    break;
                default:
                    fontStyle = FontStyles.Normal;
                    break;
            }

            FontWeight fontWeight;
            // A numeric weight is clamped to 1..999, e.g. "1200" becomes 999; text that does not
            // parse as an integer, such as "Bold", gives the normal weight.
            if (_fontWeight != null && int.TryParse(_fontWeight, out var weight))
            {
                if (weight > 999) weight = 999;
                if (weight < 1) weight = 1;

                fontWeight = FontWeight.FromOpenTypeWeight(weight);
            }
            else fontWeight = FontWeights.Normal;

            FontStretch fontStretch;
            if (_fontStretch != null && int.TryParse(_fontStretch, out var stretch))
            {
                // Stretch is clamped to the OpenType range 1..9, e.g. "0" becomes 1; text that
                // does not parse gives normal stretch.
                if (stretch > 9) stretch = 9;
                if (stretch < 1) stretch = 1;

                fontStretch = FontStretch.FromOpenTypeStretch(stretch);
            }
            else fontStretch = FontStretches.Normal;

            var fontFamily = new FontFamily(_fontFamily);

            _typeface = new Typeface(fontFamily, fontStyle, fontWeight, fontStretch);
        }

        internal void Adjust(AdjustmentRatio ratio)
        {
            // Uses the fixed-ratio factors rather than the plain height and width ones; Padding
            // and CellFontSize are left unchanged. The paddings are multiplied in place, so a
            // second call compounds.
            VerticalPadding *= ratio.FixedRatioHeight;
            HorizontalTextPadding *= ratio.FixedRatioWidth;
        }
    }
}
