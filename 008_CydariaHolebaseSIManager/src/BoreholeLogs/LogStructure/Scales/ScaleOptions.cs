/*
 * Holds the display options of a vertical scale: its text presentation, the lengths of the short,
 * middle and long markers, and flags for sub-markers, first marker, extremity values, numbers and
 * alignment. Only the text presentation is set by the constructor. Every other option keeps its
 * default of false or 0 until assigned.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales
{
    public class ScaleOptions
    {
        private TextPresentation _textPresentation;

        public TextPresentation TextPresentation { get { return _textPresentation; } set { _textPresentation = value; } }
        public bool NoSubMarkers { get; set; }
        public bool ShowFirstMarker { get; set; }
        public bool HideExtremityValues { get; set; }
        public double ShortMarker { get; set; }
        public double MiddleMarker { get; set; }
        public double LongMarker { get; set; }
        public bool AlignRight { get; set; }
        public bool ShowNumbers { get; set; }

        public ScaleOptions(TextPresentation textPresentation)
        {
            _textPresentation = textPresentation;
        }
    }
}
