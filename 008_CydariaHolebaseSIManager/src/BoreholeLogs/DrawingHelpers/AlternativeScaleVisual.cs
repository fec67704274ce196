/*
 * Builds and draws a depth scale beside a borehole log, made of numbered labels plus short, middle
 * and long tick marks. The constructor turns percentage-based settings into drawing lengths. While
 * the shared CustomVerticalScale has no Data, it generates every label and tick depth for the
 * whole log through Initialise and GetScaleIncrements and stores them on that options object.
 * DrawVerticalScale is then called once per page. It draws only the items lying between the
 * previous and current page depths and advances each list's NextToBeUsed, so the stored Data
 * carries drawing progress from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers {
    public class AlternativeScaleVisual {
        private readonly double _shortMarker;
        private readonly double _middleMarker;
        private readonly double _longMarker;
        private readonly double _fontSize;
        private readonly Brush _textColour;
        private readonly Pen _shortPen;
        private readonly Pen _middlePen;
        private readonly Pen _longPen;
        private readonly Typeface _typeface;
        private readonly double _textPosition;
        private readonly double _textVerticalCorrection;
        private readonly double _gapBetweenMarkerAndText;
        private readonly double _groundLevel;
        /// <summary>
        /// Multiplies every step generated in Initialise: the log's inclined ratio when the scale
        /// follows ground level, otherwise 1.
        /// </summary>
        private readonly decimal _ratio;
        private readonly double _textIncrement;
        private readonly string _textFormat;
        private readonly CustomVerticalScale _verticalScaleOptions;

        /// <summary>
        /// Drawing origin used after each translate, so labels and ticks are positioned only by the
        /// pushed transform.
        /// </summary>
        readonly Point ZERO_POINT = new Point(0, 0);

        public AlternativeScaleVisual(CustomVerticalScale verticalScaleOptions, double textHeightOnePrecent, double widthOnePrecent, LogMeasurableArea logSetup, double width) {
            // Only ground-level-aware scales step along the log by the inclined ratio; otherwise
            // one unit of printed value is one unit of depth.
            _ratio = verticalScaleOptions.GroundLevelAware ? Convert.ToDecimal(logSetup.InclinedRatio) : 1;
            _groundLevel = logSetup.GroundLevel;
            _textFormat = verticalScaleOptions.DisplayFormat;
            _verticalScaleOptions = verticalScaleOptions;
            var totalControlWidth = width * widthOnePrecent;

            // A marker kind is enabled only when it is configured with a positive width. Otherwise
            // its length stays 0 and its pen null, and Initialise builds no ticks for it.
            if (verticalScaleOptions.ShortMarker != null && verticalScaleOptions.ShortMarker.Width > 0) {
                _shortMarker = verticalScaleOptions.ShortMarker.Width * widthOnePrecent;
                _shortPen = verticalScaleOptions.ShortMarker.Pen.Pen;
            }

            if (verticalScaleOptions.MiddleMarker != null && verticalScaleOptions.MiddleMarker.Width > 0) {
                _middleMarker = verticalScaleOptions.MiddleMarker.Width * widthOnePrecent;
                _middlePen = verticalScaleOptions.MiddleMarker.Pen.Pen;
            }

            if (verticalScaleOptions.LongMarker != null && verticalScaleOptions.LongMarker.Width > 0) {
                _longMarker = verticalScaleOptions.LongMarker.Width * widthOnePrecent;
                _longPen = verticalScaleOptions.LongMarker.Pen.Pen;
            }

            // For a right-aligned bar the lengths become negative, so DrawVerticalScaleIncrements
            // draws the ticks leftwards from the x origin.
            if (_verticalScaleOptions.HorizontalScaleBarAlignment == TextAlignment.Right) {
                _shortMarker *= -1;
                _middleMarker *= -1;
                _longMarker *= -1;
            }

            // Without text settings, or with a zero font size, _textIncrement stays 0, so
            // Initialise generates no numbered labels.
            if (_verticalScaleOptions.TextPresentation != null
                && _verticalScaleOptions.TextPresentation.CellFontSize > 0) {

                _fontSize = _verticalScaleOptions.TextPresentation.CellFontSize * textHeightOnePrecent;
                _textColour = _verticalScaleOptions.TextPresentation.ForegroundColour;
                _typeface = _verticalScaleOptions.TextPresentation.CellTypeface;
                _gapBetweenMarkerAndText = verticalScaleOptions.TextPresentation.HorizontalTextPadding * widthOnePrecent;

                if (_verticalScaleOptions.HorizontalScaleBarAlignment == TextAlignment.Right) {
                    _gapBetweenMarkerAndText *= -1;
                }

                // _textPosition is the label's x offset. Example: with bar and text both left,
                // markers 2, 4 and 6 wide and gap 1, the maximum 6 plus 1 puts labels at 7. With
                // both right, the negated values give a minimum of -6 plus a gap of -1, so -7. A
                // mismatched alignment puts the text at the far side of the control width, pulled
                // back in by the gap. Any other text alignment centres it at half the width on the
                // side the bar points to.
                switch (_verticalScaleOptions.TextPresentation.HorizontalTextAlignment) {
                    case TextAlignment.Left:
                        if (_verticalScaleOptions.TextPresentation.HorizontalTextAlignment
                            == _verticalScaleOptions.HorizontalScaleBarAlignment) {
                            _textPosition = Math.Max(_longMarker, Math.Max(_middleMarker, _shortMarker))
                                + _gapBetweenMarkerAndText;
                        }
                        else
                        {
                            _textPosition = -totalControlWidth - _gapBetweenMarkerAndText;
                        }
                        break;
                    case TextAlignment.Right:
                        if (_verticalScaleOptions.TextPresentation.HorizontalTextAlignment
                            == _verticalScaleOptions.HorizontalScaleBarAlignment) {
                            _textPosition = Math.Min(_longMarker, Math.Min(_middleMarker, _shortMarker))
                                + _gapBetweenMarkerAndText;
                        }
                        else
                        {
                            _textPosition = totalControlWidth - _gapBetweenMarkerAndText;
                        }
                        break;
                    default:
                        if (_verticalScaleOptions.HorizontalScaleBarAlignment == TextAlignment.Left)
                        {
                            _textPosition = totalControlWidth / 2;
                        }
                        else
                        {
                            _textPosition = -totalControlWidth / 2;
                        }
                        break;
                }


                // Half the height of a sample digit, subtracted when drawing so that the middle of
                // each label, not its top, sits on its depth.
                _textVerticalCorrection = DrawingUtilities.GetText("0", _textColour, _fontSize, _typeface).Height / 2;
                _textIncrement = _verticalScaleOptions.Increment;
            }

            // Data lives on the options object, so it is generated here only while it is still
            // null; a later visual for the same options reuses it together with its NextToBeUsed
            // progress.
            if (_verticalScaleOptions.Data == null) {
                var measuredArea = logSetup.VerticalMeasureAreaInClientUnits;
                // Combined logs size the scale from the area available across all templates
                // instead of this area alone; the total length is that area times the number of
                // sheets.
                if (logSetup is LogMeasurableAreaForCombinedLogs) {
                    var holder = logSetup as LogMeasurableAreaForCombinedLogs;
                    measuredArea = holder.SCALE_AREA_AVAILABLE_ACROSS_ALL_TEMPLATES_IN_CLIENT_UNITS;
                }
                Initialise(Convert.ToDecimal(logSetup.SheetsNumber * measuredArea), logSetup.Inclination);
            }
        }

        /// <summary>
        /// Generates the numbered labels and the three tick lists from the aligned start down to
        /// depthInMeters, then stores them as a new VerticalScaleData on the options.
        /// </summary>
        private void Initialise(decimal depthInMeters, double inclination) {
            var start = default(decimal);
            var control = default(decimal);

            // new decimal(1,0,0,false,1) is 0.1 and the (5,...,1) form is 0.5, so short ticks fall
            // every tenth and middle ticks every half of a long step, each scaled by _ratio.
            var shortIncrement = new decimal(1, 0, 0, false, 1) * _ratio;
            var middleIncrement = new decimal(5, 0, 0, false, 1) * _ratio;
            var longIncrement = _ratio;
            // topIncrement moves the label's position along the log, while causedByGroundIncrement
            // moves the printed value; the two differ only by _ratio.
            var topIncrement = Convert.ToDecimal(_textIncrement) * _ratio;
            var causedByGroundIncrement = Convert.ToDecimal(_textIncrement);

            var isStartApplicable = true;

            if (_verticalScaleOptions.GroundLevelAware) {
                control = Convert.ToDecimal(_groundLevel);
                // An inclination that is a multiple of 180, including 0, leaves isStartApplicable
                // false, so a ground-level-aware scale then gets an empty label list and no tick
                // lists.
                isStartApplicable = inclination % 180 != 0;
                // Inclinations between 0 and 180, or between -180 and -360, count as inverted: the
                // fraction is rounded up instead of down, and the printed value counts down.
                var isLogInverted = (inclination > 0 && inclination < 180) || (inclination < -180 && inclination > -360);

                if (control != 0) {
                    // Aligns the ground-level numbering to whole units. For example, with level
                    // 12.3 on an upright log, control becomes 12 and start becomes 0.7*ratio -
                    // ratio, which is -0.3*ratio. On an inverted log, control becomes 13 and start
                    // becomes -0.7*ratio. The fraction is measured above Math.Floor, so negative
                    // levels are aligned the same way.
                    var decimalsPart = control - Math.Floor(control);
                    if (decimalsPart != 0) {
                        var difference = 1 - decimalsPart;
                        if (isLogInverted) {
                            control += difference;
                            start = -difference * _ratio;
                        } else {
                            control -= decimalsPart;
                            start = difference * _ratio - _ratio;
                        }
                    }
                }

                if (isLogInverted) {
                    causedByGroundIncrement *= -1;
                }
            }
            // offSet keeps the aligned start, so every tick list begins at the first label's depth
            // while start itself advances through the label loop.
            var offSet = start;
            SingleTypeData shortIncrements = null;
            SingleTypeData middleIncrements = null;
            SingleTypeData longIncrements = null;

            var scaleData = new SingleTypeData();
            var data = new List<DepthRelatedItem>();
            scaleData.DepthRelatedData = data;

            if (isStartApplicable) {
                // Example: ground 12.3, ratio 1, increment 1, upright log. This gives labels at
                // -0.3, 0.7, 1.7 and so on, reading 12, 13, 14. The topIncrement test stops an
                // endless loop when no text increment was set.
                while (topIncrement > 0 && start <= depthInMeters) {
                    data.Add(new SingleDepthDataItem(start, string.Empty) { Legend = control.ToString(_textFormat) });
                    start += topIncrement;
                    control += causedByGroundIncrement;
                }

                scaleData.Max = scaleData.DepthRelatedData.Count;

                // The filters keep short ticks off the places taken by larger ones. With middle
                // ticks on, short step indices divisible by 5 (every half unit) are skipped; with
                // long ticks on, those divisible by 10 are skipped too, and middle ticks skip
                // indices divisible by 10.
                int? firstFilter = null;
                if (_middleMarker != 0) {
                    firstFilter = 5;
                }

                int? secondFilter = null;
                if (_longMarker != 0) {
                    secondFilter = 10;
                }

                if (_shortMarker != 0) {
                    shortIncrements = GetScaleIncrements(offSet, depthInMeters, shortIncrement, firstFilter, secondFilter);
                }

                if (_middleMarker != 0) {
                    middleIncrements = GetScaleIncrements(offSet, depthInMeters, middleIncrement, secondFilter, null);
                }

                if (_longMarker != 0) {
                    longIncrements = GetScaleIncrements(offSet, depthInMeters, longIncrement, null, null);
                }
            }

            _verticalScaleOptions.Data = new VerticalScaleData(scaleData, shortIncrements, middleIncrements, longIncrements);
        }

        /// <summary>
        /// Draws one page: labels first, then short, middle and long ticks, each read from its
        /// stored list starting at NextToBeUsed.
        /// </summary>
        public void DrawVerticalScale(DrawingContext dc, LogMeasurableArea logSetup) {

            if (_verticalScaleOptions.ShowNumbers) {
                // Hiding the first or last number applies only at the true top or bottom: on a
                // standalone log, or on the first or last section of a combined one.
                var isFirstNumberDisabled = _verticalScaleOptions.ShowFirstNumber == false
                                            && (logSetup.CombinedLogSection == CombinedLogSection.None
                                                || logSetup.CombinedLogSection == CombinedLogSection.First);
                var isLastNumberDisabled = _verticalScaleOptions.ShowLastNumber == false
                                           && (logSetup.CombinedLogSection == CombinedLogSection.None
                                               || logSetup.CombinedLogSection == CombinedLogSection.Last);
                FormattedText text;
                double depthCorrection;

                var data = _verticalScaleOptions.Data.NumericIncrements;
                // An item past the page bottom ends the loop; items above the page top are passed
                // over without advancing NextToBeUsed.
                for (var i = data.NextToBeUsed; i < data.Max; i++) {
                    if (data.DepthRelatedData[i].TopDepth > logSetup.CurrentPageDepthInClientUnits) {
                        break;
                    }

                    if (data.DepthRelatedData[i].TopDepth >= logSetup.PreviousPageDepthInClientUnits) {
                        var display = true;

                        text = DrawingUtilities.GetText(data.DepthRelatedData[i].Legend, _textColour, _fontSize,
                            _typeface);

                        text.TextAlignment = _verticalScaleOptions.TextPresentation.HorizontalTextAlignment;

                        depthCorrection = logSetup.VerticalScale.MetersToLocalUnits(
                            data.DepthRelatedData[i].TopDepth - logSetup.PreviousPageDepthInClientUnits);

                        // Only the first label reached in this call is tested against the top
                        // edge. It shows when its upper half clears the edge; for example, a label
                        // 10 high needs depthCorrection above 5. The flag is then cleared so later
                        // labels skip this check.
                        if (isFirstNumberDisabled) {
                            display = text.Height / 2 < depthCorrection;
                            if (display && isLastNumberDisabled) {
                                display = text.Height / 2 + depthCorrection <
                                          logSetup.VerticalMeasureAreaInLocalUnits;
                            }

                            isFirstNumberDisabled = false;
                        }
                        else if (isLastNumberDisabled) {
                            display = text.Height / 2 + depthCorrection <
                                      logSetup.VerticalMeasureAreaInLocalUnits;
                        }

                        if (display) {

                            dc.PushTransform(new TranslateTransform(_textPosition,
                                                                    depthCorrection - _textVerticalCorrection));
                            dc.DrawText(text, ZERO_POINT);
                            dc.Pop();
                        }
                        // A hidden label still counts as used, so the next page carries on after
                        // it.
                        data.NextToBeUsed++;
                    }
                }
            }
            else {
                // With numbers switched off, the label list is marked fully used so later pages
                // pick nothing up from it.
                _verticalScaleOptions.Data.NumericIncrements.NextToBeUsed =
                    _verticalScaleOptions.Data.NumericIncrements.Max;
            }

            if (_verticalScaleOptions.Data.ShortIncrements != null) {
                var data = _verticalScaleOptions.Data.ShortIncrements;
                DrawVerticalScaleIncrements(dc, logSetup, _shortMarker, _shortPen, ref data);
            }

            if (_verticalScaleOptions.Data.MiddleIncrements != null) {
                var data = _verticalScaleOptions.Data.MiddleIncrements;
                DrawVerticalScaleIncrements(dc, logSetup, _middleMarker, _middlePen, ref data);
            }

            if (_verticalScaleOptions.Data.LongIncrements != null) {
                var data = _verticalScaleOptions.Data.LongIncrements;
                DrawVerticalScaleIncrements(dc, logSetup, _longMarker, _longPen, ref data);
            }
        }

        /// <summary>
        /// Draws one tick list for the current page as horizontal lines from x 0 to markerLength,
        /// so a negative length from a right-aligned bar runs leftwards. It uses the same page
        /// window as the labels and advances NextToBeUsed on the stored list object.
        /// </summary>
        private void DrawVerticalScaleIncrements(DrawingContext dc, LogMeasurableArea logSetup, double markerLength, Pen pen, ref SingleTypeData increments) {



            for (var i = increments.NextToBeUsed; i < increments.Max; i++) {
                if (increments.DepthRelatedData[i].TopDepth > logSetup.CurrentPageDepthInClientUnits) {
                    break;
                }

                if (increments.DepthRelatedData[i].TopDepth >= logSetup.PreviousPageDepthInClientUnits) {
                    var depthCorrection = logSetup.VerticalScale.MetersToLocalUnits(
                        increments.DepthRelatedData[i].TopDepth - logSetup.PreviousPageDepthInClientUnits);

                    dc.PushTransform(new TranslateTransform(0, depthCorrection));
                    dc.DrawLine(pen, ZERO_POINT, new Point(markerLength, 0));
                    dc.Pop();
                    increments.NextToBeUsed++;
                }
            }
        }

        /// <summary>
        /// Walks from depth to depthInMeters inclusive in inclinedIncrement steps, numbering steps
        /// from 0 and dropping any step whose index is divisible by a given filter. Example: step
        /// 0.1 with filters 5 and 10 keeps offsets 0.1 to 0.4, 0.6 to 0.9, 1.1 and so on. Returns
        /// null rather than an empty list when nothing is kept.
        /// </summary>
        private SingleTypeData GetScaleIncrements(decimal depth, decimal depthInMeters, decimal inclinedIncrement,
            int? ignoreOne, int? ignoreTwo) {
            SingleTypeData output = null;
            var data = new List<DepthRelatedItem>();

            var i = 0;
            while (depth <= depthInMeters) {
                if (!((ignoreOne != null && i % ignoreOne == 0) || (ignoreTwo != null && (i % ignoreTwo == 0)))) {
                    data.Add(new SingleDepthDataItem(depth, string.Empty));
                }
                depth += inclinedIncrement;
                i++;
            }

            if (data.Count > 0) {
                output = new SingleTypeData();
                output.Max = data.Count;
                output.DepthRelatedData = data;
            }

            return output;
        }
    }
}
