/*
 * Holds the settings of a custom vertical scale: its text presentation, number display options,
 * step increment, display format and three marker line styles. It also holds the computed visual
 * and data, which ResetVerticalScale clears. Each marker setter keeps a flag recording whether a
 * style is present. Equality uses only ground-level awareness, the increment and those flags.
 * Adjust rescales marker widths and the text presentation in place.
 */
using System.Windows;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales
{
    public class CustomVerticalScale
    {
        private TextPresentation _textPresentation;

        private string _displayFormat;

        /// <summary>
        /// These flags are kept in step by the marker setters. Equals and GetHashCode compare the
        /// flags instead of the LineStyle objects. Two scales whose markers differ in width
        /// therefore still compare equal.
        /// </summary>
        private bool _isShortMarkerSet;
        private LineStyle _shortMarker;
        private bool _isMiddleMarkerSet;
        private LineStyle _middleMarker;
        private bool _isLongMarkerSet;
        private LineStyle _longMarker;

        /// <summary>
        /// A scale that never assigns Increment steps by 1.0.
        /// </summary>
        private double _increment =1.0;

        public AlternativeScaleVisual ScaleVisual { get; set; }
        public bool GroundLevelAware { get; set; }
        public TextPresentation TextPresentation
        {
            get
            {
                return _textPresentation;
            }
            set
            {
                _textPresentation = value;
            }
        }
        public bool ShowFirstNumber { get; set; }
        public bool ShowLastNumber { get; set; }
        public TextAlignment HorizontalScaleBarAlignment { get; set; }
        public bool ShowNumbers { get; set; }
        public double Increment
        {
            get { return _increment; }
            set { _increment = value; }
        }
        public string DisplayFormat
        {
            get
            {
                return _displayFormat;
            }
            set
            {
                _displayFormat = value;
            }
        }
        public LineStyle ShortMarker
        {
            get
            {
                return _shortMarker;
            }
            set
            {
                _shortMarker = value;
                // Assigning null clears the flag, so the scale compares as having no short marker.
                _isShortMarkerSet = _shortMarker != null;
            }
        }
        public LineStyle MiddleMarker
        {
            get
            {
                return _middleMarker;
            }
            set
            {
                _middleMarker = value;
                _isMiddleMarkerSet = _middleMarker != null;
            }
        }
        public LineStyle LongMarker
        {
            get
            {
                return _longMarker;
            }
            set
            {
                _longMarker = value;
                _isLongMarkerSet = _longMarker != null;
            }
        }
        public VerticalScaleData Data { get; set; }

        public CustomVerticalScale()
        {
        }

        /// <summary>
        /// Only the computed visual and data are dropped; all settings stay for the next build.
        /// </summary>
        public void ResetVerticalScale()
        {
            ScaleVisual = null;
            Data = null;
        }

        /// <summary>
        /// Markers change in place by FixedRatioWidth: a width of 2 with a ratio of 1.5 becomes 3.
        /// Nothing guards against a second call, which multiplies again. Any other holder of the
        /// same LineStyle object sees the new width.
        /// </summary>
        internal void Adjust(AdjustmentRatio ratio)
        {
            if (_shortMarker != null)
            {
                _shortMarker.Width *= ratio.FixedRatioWidth;
            }
            if (_middleMarker != null)
            {
                _middleMarker.Width *= ratio.FixedRatioWidth;
            }
            if (_longMarker != null)
            {
                _longMarker.Width *= ratio.FixedRatioWidth;
            }
            if (TextPresentation != null)
            {
                TextPresentation.Adjust(ratio);
            }
        }

        public override bool Equals(object obj)
        {
            CustomVerticalScale comparison = obj as CustomVerticalScale;
            if (comparison == null)
            {
                return false;
            }
            // The increment is compared with exact double equality. Text presentation, display
            // format, visibility flags and marker widths take no part.
            return GroundLevelAware == comparison.GroundLevelAware && _increment == comparison.Increment &&
                _isShortMarkerSet == comparison._isShortMarkerSet && _isMiddleMarkerSet == comparison._isMiddleMarkerSet &&
                _isLongMarkerSet == comparison._isLongMarkerSet;
        }
        /// <summary>
        /// Built from the same five values as Equals, so equal scales give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return new { GroundLevelAware, _increment, _isShortMarkerSet, _isMiddleMarkerSet, _isLongMarkerSet }.GetHashCode();
        }
    }
}
