/*
 * Draws depth rulers for borehole log sheets into a DrawingContext. The constructor converts the
 * ScaleOptions marker lengths and font size from percentage units to drawing units and flips the
 * marker direction for right alignment. It also precomputes the text offsets and a dashed pen.
 * DrawVerticalScale draws one-sided ticks with rising labels; it works out the first label and
 * tick phase from an override value, or else from the sheet index and range top.
 * DrawVerticalScaleForSections draws ticks on both sides of a band of given width, with labels
 * falling from the starting depth and dashed lines across at labelled ticks.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers
{
    public class ScaleVisual
    {
        /// <summary>
        /// Dashed pen for the horizontal guide lines drawn across a section at labelled depths.
        /// </summary>
        private readonly Pen _oneThirdDashPen;
        private readonly double _shortMarker;
        private readonly double _middleMarker;
        private readonly double _longMarker;
        private readonly double _fontSize;
        private readonly Brush _textColour;
        private readonly Pen _pen;
        private readonly Typeface _typeface;
        private readonly double _textPosition;
        private readonly TextAlignment _textAlignment;
        private readonly double _textVerticalCorrection;//To vertically centre text

        /// <summary>
        /// Whole-number part of this value seeds the first label in DrawVerticalScaleForSections.
        /// </summary>
        private readonly double _verticalStartingDepth;
        public double VerticalStartingDepth => _verticalStartingDepth;

        private readonly double _gapBetweenMarkerAndText;


        private readonly ScaleOptions _verticalScaleOptions;

        /// <summary>
        /// Option values are percentages scaled by the unit sizes passed in; e.g. LongMarker 5 with
        /// widthOnePrecent 2 gives a 10-unit tick.
        /// </summary>
        public ScaleVisual(ScaleOptions verticalScaleOptions, double textHeightOnePrecent, double widthOnePrecent, double verticalStartingDepth = 0)
        {
            _verticalScaleOptions = verticalScaleOptions;

            _shortMarker = _verticalScaleOptions.ShortMarker * widthOnePrecent;
            _middleMarker = _verticalScaleOptions.MiddleMarker * widthOnePrecent;
            _longMarker = _verticalScaleOptions.LongMarker * widthOnePrecent;

            // Negative lengths make ticks run leftwards from x = 0 when the scale is aligned
            // right.
            if (_verticalScaleOptions.AlignRight)
            {
                _shortMarker *= -1;
                _middleMarker *= -1;
                _longMarker *= -1;
            }

            _fontSize = _verticalScaleOptions.TextPresentation.CellFontSize * textHeightOnePrecent;

            _textColour = Brushes.Black;
            _pen = new Pen(Brushes.Black, 0.5);
            _typeface = _verticalScaleOptions.TextPresentation.CellTypeface;

            // Gap is half the long tick, with at least 2 units in the tick direction. E.g. a long
            // tick of 10 gives gap 5 and text at 15; a long tick of 2 gives gap 2 and text at 4.
            var gap = _longMarker / 2;
            // Clamp the text boundary 
            if (Math.Abs(gap) < 2)
                gap = _verticalScaleOptions.AlignRight ? -2 : 2;

            _gapBetweenMarkerAndText = gap;


            _textAlignment = _verticalScaleOptions.AlignRight ? TextAlignment.Right : TextAlignment.Left;
            _textPosition = _longMarker + _gapBetweenMarkerAndText;
            // Half the font height, used to centre section labels on their tick.
            _textVerticalCorrection = _fontSize / 2;

            _verticalStartingDepth = verticalStartingDepth;

            //Create 1 third dash pen
            var dashes = new List<double> { 6, 6 };

            // WPF dash lengths are multiples of the pen thickness, so 6 on and 6 off at 0.3 gives
            // 1.8-unit dashes and gaps.
            _oneThirdDashPen = new Pen(Brushes.Black, 0.3);
            _oneThirdDashPen.DashStyle = new DashStyle(dashes, 0);
            _oneThirdDashPen.Freeze();
        }

        /// <summary>
        /// Draws a vertical scale(ruler) in the document. Vertical zero is alway.
        /// </summary>
        /// <param name="dc">Drawing.DrawingContext </param>
        /// <param name="logSetup">Information for scale generation.</param>
        public void DrawVerticalScale(DrawingContext dc, LogMeasurableArea logSetup, TextStyle style)
        {
            // Labels here use the size from the passed style, not the font size computed in the
            // constructor.
            var halfFontSize = style.FontSize / 2;

            var step = logSetup.VerticalScale.Step;

            // k is the tick phase counter, where k divisible by PartsInOneUnit marks a whole unit,
            // and labelToDraw is the next whole-unit label. Hiding the first marker starts both at
            // 1 and skips the tick at y = 0.
            var startValue = _verticalScaleOptions.ShowFirstMarker ? 0 : 1;

            int k = startValue, labelToDraw = startValue;

            if (logSetup.OverWriteStartingValue != null)
            {

                var remainder = logSetup.OverWriteStartingValue.Value % 1;
                // The fractional part of the override shifts the phase. E.g. override 2.5 with 10
                // parts and the first marker shown gives k = 5 and label 3, so the first long tick
                // comes 5 steps down, labelled 3.
                k += (int)Math.Round(remainder * logSetup.VerticalScale.PartsInOneUnit);

                labelToDraw += _verticalScaleOptions.ShowFirstMarker && remainder != 0 ? (int)Math.Ceiling(logSetup.OverWriteStartingValue.Value) : (int)Math.Floor(logSetup.OverWriteStartingValue.Value);
            }
            else
            {
                if (logSetup.SheetIndex > 0)
                {
                    // Depth at the top of this sheet. E.g. sheet 2 with 7.3 units per sheet gives
                    // depth 14.6, phase 6 with 10 parts, and first label 15.
                    var depth = logSetup.SheetIndex * logSetup.VerticalMeasureAreaInClientUnits;

                    var remainder = depth % 1;

                    k = _verticalScaleOptions.ShowFirstMarker ? (int)Math.Round(remainder * logSetup.VerticalScale.PartsInOneUnit) : (int)Math.Round(remainder * logSetup.VerticalScale.PartsInOneUnit) + 1;
                    // Correction to stop a numbered scale starting at 0 in the middle of the sheet.
                    labelToDraw = (_verticalScaleOptions.ShowFirstMarker && k == 0) ? (int)Math.Floor(depth) : (int)Math.Floor(depth) + 1;
                }

                if (logSetup.Range != null)
                {
                    if (logSetup.Range.Top != null)
                    {
                        var remainder = logSetup.Range.Top.Value % 1;
                        // The range top is added on top of any sheet offset worked out above.
                        k += (int)Math.Round(remainder * logSetup.VerticalScale.PartsInOneUnit);

                        labelToDraw += _verticalScaleOptions.ShowFirstMarker && remainder != 0 ? (int)Math.Ceiling(logSetup.Range.Top.Value) : (int)Math.Floor(logSetup.Range.Top.Value);
                    }
                }
            }

            // Middle ticks exist only for an even number of parts; e.g. 10 parts puts one at 5,
            // while 5 parts has none.
            var evenSpaces = logSetup.VerticalScale.PartsInOneUnit % 2 == 0;
            var halfWay = logSetup.VerticalScale.PartsInOneUnit / 2;

            // Hiding extremity values drops the final tick; the loop bound is inclusive otherwise.
            var count = _verticalScaleOptions.HideExtremityValues ? (logSetup.TotalSteps - 1) : logSetup.TotalSteps;

            for (var j = startValue; j <= count; j++)
            {
                var ySpot = j * step;

                var res = k % logSetup.VerticalScale.PartsInOneUnit;

                if (res == 0)
                {
                    dc.DrawLine(_pen, new Point(0, ySpot), new Point(_longMarker, ySpot));

                    // The label only advances while numbers are shown.
                    if (_verticalScaleOptions.ShowNumbers == true)
                    {
                        var labelText = DrawingUtilities.GetText(labelToDraw.ToString(), _textColour, style.FontSize, _typeface);
                        labelText.TextAlignment = _textAlignment;
                        dc.DrawText(labelText, new Point(_textPosition, ySpot - halfFontSize));
                        labelToDraw++;
                    }
                }
                else if (evenSpaces && res == halfWay)
                {
                    dc.DrawLine(_pen, new Point(0, ySpot), new Point(_middleMarker, ySpot));
                }
                else
                {
                    dc.DrawLine(_pen, new Point(0, ySpot), new Point(_shortMarker, ySpot));
                }

                k++;
            }
        }

        /// <summary>
        /// Draws a vertical scale(ruler) in the document. Vertical zero is always at he top of the graph.
        /// </summary>
        /// <param name="dc">Drawing.DrawingContext </param>
        /// <param name="logSetup">Information for scale generation.</param>
        public void DrawVerticalScaleForSections(DrawingContext dc, LogMeasurableArea logSetup, double width)
        {
            var step = logSetup.VerticalScale.Step;

            // Phase starts at 0 here regardless of ShowFirstMarker, so the top tick is always a
            // whole unit.
            var index = 0;
            // The cast truncates toward zero; e.g. 12.7 starts the labels at 12.
            var labelToDraw = (int)_verticalStartingDepth;

            var evenSpaces = logSetup.VerticalScale.PartsInOneUnit % 2 == 0;
            var halfWay = logSetup.VerticalScale.PartsInOneUnit / 2;

            var ySpot = 0D;
            for (var i = 0; i < logSetup.TotalSteps; i++)
            {
                ySpot = i * step;

                var res = index % logSetup.VerticalScale.PartsInOneUnit;

                if (res == 0)
                {
                    // Increment counts ticks, not units. E.g. 10 parts with Increment 20 labels
                    // every second unit, and an Increment of 0 draws no labelled lines. The label
                    // still falls for every whole unit, so skipped labels keep the numbering
                    // aligned.
                    if (logSetup.VerticalScale.Increment > 0 && index % logSetup.VerticalScale.Increment == 0)
                    {
                        //Left marker line
                        dc.DrawLine(_pen, new Point(-_longMarker, ySpot), new Point(0, ySpot));

                        //Right marker line
                        dc.DrawLine(_pen, new Point(width, ySpot), new Point(width + _longMarker, ySpot));

                        dc.DrawLine(_oneThirdDashPen, new Point(0, ySpot), new Point(width, ySpot));

                        //Left Text
                        var labelText = DrawingUtilities.GetText(labelToDraw.ToString(), _textColour, _fontSize, _typeface);
                        labelText.TextAlignment = TextAlignment.Right;
                        // This works out to x = -(long tick + gap), mirroring the right label's
                        // offset. E.g. tick 10 and gap 5 give -15, with the right label at width +
                        // 15.
                        dc.DrawText(labelText, new Point(_textPosition - 2 * _longMarker - 2 * _gapBetweenMarkerAndText, ySpot - _textVerticalCorrection));

                        //Right Text
                        labelText.TextAlignment = TextAlignment.Left;
                        // The same FormattedText is reused, with only its alignment changed for
                        // the right side.
                        dc.DrawText(labelText, new Point(width + _longMarker + _gapBetweenMarkerAndText, ySpot - _textVerticalCorrection));
                    }
                    labelToDraw--;
                }
                else if (evenSpaces && res == halfWay)
                {

                    dc.DrawLine(_pen, new Point(-_middleMarker, ySpot), new Point(0, ySpot));

                    dc.DrawLine(_pen, new Point(width, ySpot), new Point(width + _middleMarker, ySpot));
                }
                else
                {

                    dc.DrawLine(_pen, new Point(-_shortMarker, ySpot), new Point(0, ySpot));

                    dc.DrawLine(_pen, new Point(width, ySpot), new Point(_shortMarker + width, ySpot));
                }
                index++;
            }

            // The side borders extend one step past the last tick; e.g. 50 steps of 2 put the last
            // tick at 98 and the borders from 0 to 100.
            ySpot += step;
            //Draw start markers
            dc.DrawLine(_pen, new Point(0, 0), new Point(0, ySpot));

            //Draw start markers
            dc.DrawLine(_pen, new Point(width, 0), new Point(width, ySpot));
        }
    }
}
