using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog {
    /// <summary>
    /// Page element that is the base of all page elements
    /// </summary>
    public abstract partial class BasePageElement : FrameworkElement {
        /// <summary>
        /// Estimates the height needed for the legend when on Horizontal Location!!!
        /// </summary>
        /// <param name="scaleToLegends">Dictionary that maps the scale with the legend</param>
        /// <param name="width">The width of the legend</param>
        /// <returns>The estimated height</returns>
        private double EstimatedHorizontalScaleHeight(List<KeyValuePair<IFixedScale, LegendKey>> scaleToLegends, double width)
        {
            // Total height accumulated in local units; an empty list gives 0.
            double height = 0;

            // Toggles per scale so that every second top-aligned scale adds a small gap.
            bool shouldAdd = true;

            foreach (KeyValuePair<IFixedScale, LegendKey> scaleToLegend in scaleToLegends) {
                IFixedScale scale = scaleToLegend.Key;

                // Marker height is given as a percentage of text height, so it is scaled by the
                // one-percent text unit.
                double markerHeight = scale.MarkersHeight * this._textHeightOnePrecentInLocalUnits;
                height += markerHeight;

                if (scale.ShowNumbers) {
                    TextStyle textStyle = new TextStyle(scale.DataTextPresentation, this._textHeightOnePrecentInLocalUnits);
                    // Only the first formatted value is measured, on the basis that every scale
                    // label has the same line height.
                    FormattedText ft = GetText(scale.FormattedValues[0], textStyle);
                    height += ft.Height;
                }

                // Only a top-aligned scale reached while the toggle is off adds the fixed 0.25
                // gap; the toggle is then set back on.
                if (scaleToLegend.Key.PermanentMarkersAlignment == VerticalContentAlignment.Top && !shouldAdd) {
                    shouldAdd = true;
                    height += 0.25;
                }

                // Flipped after the check, so the toggle alternates from one scale to the next.
                shouldAdd = !shouldAdd;
                foreach (IFixedLegend legend in scaleToLegend.Value.LegendItems) {

                    double leftRightPadding = this.WidthInLocalUnits(legend.TextPresentation.HorizontalTextPadding);
                    // Gap between item and text is at least 2 local units, even when the
                    // configured padding is smaller.
                    double textPadding = (leftRightPadding < 2) ? 2 : leftRightPadding;
                    double verticalTextPadding = this.TextHeightInLocalUnits(legend.TextPresentation.VerticalPadding);
                    // A hidden legend is measured with empty text, so it still contributes its
                    // line height and padding.
                    string legText = legend.ShowLegend ? legend.Text : string.Empty;
                    FormattedText legendFt = GetText(legText, new TextStyle(legend.TextPresentation, this._textHeightOnePrecentInLocalUnits));

                    double legendItemWidth = 0;
                    // The item width is reserved only when there is text to wrap beside it.
                    if (!string.IsNullOrWhiteSpace(legText)) {
                        if (legend is FixedLegendLine) {
                            FixedLegendLine legendLine = legend as FixedLegendLine;
                            // + aspect ratio
                            legendItemWidth = this.WidthInLocalUnits(legendLine.LineLength);
                        } else if (legend is FixedLegendBarChart) {
                            FixedLegendBarChart legendBar = legend as FixedLegendBarChart;
                            // + aspect ratio
                            this.HeightInLocalUnits(legendBar.Height);
                            legendItemWidth = this.WidthInLocalUnits(legendBar.Width);
                        } else if (legend is FixedLegendSymbol) {
                            FixedLegendSymbol legendSymbol = legend as FixedLegendSymbol;
                            // The symbol is resolved once and cached on the legend, so later
                            // passes skip the library lookup.
                            if (legendSymbol.VectorSymbol == null) {
                                if (this._baseTemplate.DataReader.PointVectorReader.PointVectors.ContainsKey(legendSymbol.PointVectorValue)) {
                                    legendSymbol.VectorSymbol = this._baseTemplate.DataReader.PointVectorReader.PointVectors[legendSymbol.PointVectorValue].DrawingGroup.Clone();
                                } else {
                                    // A missing symbol is logged and treated as zero width rather
                                    // than failing the estimate.
                                    Log.Error("[Borehole Log] [Horizontal Legend] Vector symbol named as '{0}' is not found in the symbols library", legendSymbol.PointVectorValue);
                                }
                            }

                            if (legendSymbol.VectorSymbol != null) {
                                legendItemWidth = legendSymbol.VectorSymbol.Bounds.Width;
                            }
                        }
                    }

                    // Example: width 50, padding 3, item 10 gives 50 - 6 - 10 - 3 = 31 for
                    // wrapping the text.
                    double textWidth = width - (leftRightPadding * 2) - legendItemWidth - textPadding;
                    // A zero or negative width is not applied, and the text is measured unwrapped.
                    if (textWidth > 0) {
                        legendFt.MaxTextWidth = textWidth;
                    }

                    height += legendFt.Height + verticalTextPadding;
                }
            }

            return height;
        }
        /// <summary>
        /// Draws the instrument (the installation circle)
        /// </summary>
        /// <param name="dc">Dc used for print/pdf</param>
        /// <param name="top">Top of the instrument</param>
        /// <param name="bottom">Bottom of the instrument</param>
        /// <param name="x">Location of the instrument</param>
        /// <param name="instrument">Sized point that should be drawn if instrument is set</param>
        /// <param name="finalised">Indicates if the installation is finalized or not</param>
        private void DrawInstrument(DrawingContext dc, double top, double bottom, double x, SizedPointSymbol instrument, bool finalised) {
            // An instrument is drawn only at a finalised installation's bottom, centred on x and
            // shifted by its own offset.
            if (finalised && instrument != null) {
                // Subtracting Bounds.X removes the drawing's own origin offset so its centre lands
                // on x.
                dc.PushTransform(new TranslateTransform(x - (instrument.Drawing.Bounds.Width / 2) - instrument.Drawing.Bounds.X, bottom + instrument.YOffset));
                dc.DrawDrawing(instrument.Drawing);
                dc.Pop();
            }
        }

        /// <summary>
        /// Draws the connector (the line inside the circle)
        /// </summary>
        /// <param name="dc">Dc used for print/pdf</param>
        /// <param name="top">Top of the instrument</param>
        /// <param name="bottom">Bottom of the instrument</param>
        /// <param name="x">Location of the instrument</param>
        /// <param name="instrument">Sized point that is drawn if instrument is set</param>
        /// <param name="connector">Sized point that is drawn if connector is set</param>
        /// <param name="finalised">Indicates if the installation is finalized or not</param>
        private void DrawConnector(DrawingContext dc, double top, double bottom, double x, SizedPointSymbol instrument, SizedPointSymbol connector, bool finalised) {
            if (finalised && instrument != null) {
                // The connector stops where the instrument starts, so its length includes the
                // instrument's YOffset.
                double height = bottom - top + instrument.YOffset;
                if (connector != null && height > 0) {
                    dc.PushTransform(new TranslateTransform(x - (connector.Drawing.Bounds.Width / 2) - connector.Drawing.Bounds.X, top));
                    DrawingGroup drawing = SizedPointSymbols.GetStretchedDrawing(connector, height);
                    dc.DrawDrawing(drawing);
                    dc.Pop();
                }
            } else {
                // Without an instrument, the connector spans the full top-to-bottom range.
                if (connector != null && bottom > top) {
                    dc.PushTransform(new TranslateTransform(x - (connector.Drawing.Bounds.Width / 2) - connector.Drawing.Bounds.X, top));
                    DrawingGroup drawing = SizedPointSymbols.GetStretchedDrawing(connector, bottom - top);
                    dc.DrawDrawing(drawing);
                    dc.Pop();
                }
            }
        }

        /// <summary>
        /// Draws a centre line with two lighter lines 4 units to each side, and a thick end bit
        /// when finalised.
        /// </summary>
        private void DrawInstallation(DrawingContext dc, Point top, Point bottom, bool finalised, double endBitLength) {
            dc.DrawLine(_blackPen, top, bottom);
            // Point is a struct copied on entry, so shifting X here does not affect the caller.
            top.X -= 4;
            bottom.X -= 4;
            dc.DrawLine(_halfBlackPen, top, bottom);
            top.X += 8;
            bottom.X += 8;
            dc.DrawLine(_halfBlackPen, top, bottom);

            if (finalised) {
                // Back to the centre line for the end bit.
                top.X -= 4;
                bottom.X -= 4;
                // The end bit is shortened only when bottom.Y is at least its length; otherwise it
                // spans from the original top.
                if (bottom.Y >= endBitLength) {
                    top.Y = bottom.Y - endBitLength;
                }
                dc.DrawLine(_tripleBlackPen, top, bottom);
            }
        }
        /// <summary>
        /// Draws the waterStrike
        /// </summary>
        /// <param name="dc">Dc used for print/pdf</param>
        /// <param name="from">Top of the waterStrike</param>
        /// <param name="to">Bottom of the waterStrike</param>
        /// <param name="width">The width of the cell</param>
        /// <param name="starts">Indicates that the waterStrike should be visibly start</param>
        /// <param name="finalised">Indicates that the waterStrike should be visibly end</param>
        /// <param name="triangleSize">Triangle size</param>
        /// <param name="triangleHeight">Triangle height. Not used anywhere as they same as the size</param>
        /// <param name="padding">Padding for the waterStrike</param>
        /// <param name="itemNumber">How much water strikes are drawn on top of this one. Used to estimate the x position.</param>
        /// <param name="waterStrikeFilled">Sized point that is the fille water strike icon</param>
        /// <param name="waterStrikeEmpty">Sized point that is the empty water strike icon</param>
        /// <param name="alignment">Alighement for the water strike</param>
        private void DrawWaterStrike(DrawingContext dc, double from, double to, double width, bool starts, bool finalised, int triangleSize, int triangleHeight, double padding, int itemNumber, SizedPointSymbol waterStrikeFilled, SizedPointSymbol waterStrikeEmpty, LogStructure.Cells.HorizontalContentAlignment alignment) {
            // Where the underscore starts, measured back from the icon; each stacked strike moves
            // it 2 units further.
            double xUnderscoreStart = (triangleSize * WATERSTRIKE_INITIAL_OFFSET);
            double maxDrawingWidth = width - triangleSize - padding;

            double unitsPerItem = 2;
            double enumerationOffset = unitsPerItem * itemNumber;

            double xUnderscore = xUnderscoreStart - enumerationOffset;
            // Clamped so the underscore never starts past the drawable width.
            if (xUnderscore > maxDrawingWidth - triangleSize) {
                xUnderscore = maxDrawingWidth - triangleSize;
            }

            double xTranslation = padding;
            switch (alignment) {
                case LogStructure.Cells.HorizontalContentAlignment.Left:
                    // Left alignment shifts the whole group right by the initial offset, so the
                    // underscore stays inside the cell.
                    xTranslation = padding + xUnderscoreStart;
                    break;
                case LogStructure.Cells.HorizontalContentAlignment.Right:
                    xTranslation = -padding;
                    break;
            }
            dc.PushTransform(new TranslateTransform(xTranslation, 0));

            if (starts) {
                // The filled icon marks where the strike starts, placed by its own offsets and
                // with its top bounds removed.
                DrawWaterStrike(dc, waterStrikeFilled.XOffset, from + waterStrikeFilled.YOffset - waterStrikeFilled.Drawing.Bounds.Y, waterStrikeFilled.Drawing);
                // The underscore is drawn only for a strike with a range; a point strike shows
                // only the icon.
                if (from < to) {
                    dc.DrawLine(this._halfBlackPen, new Point(waterStrikeFilled.XOffset - xUnderscore, from), new Point(waterStrikeFilled.XOffset, from));
                }
            }

            if (finalised && from < to) {
                // The end marker's vertical correction uses the filled icon's bounds, not the
                // empty icon's.
                DrawWaterStrike(dc, waterStrikeEmpty.XOffset, to + waterStrikeEmpty.YOffset - waterStrikeFilled.Drawing.Bounds.Y, waterStrikeEmpty.Drawing);
                if (from < to) {
                    dc.DrawLine(this._halfBlackPen, new Point(waterStrikeEmpty.XOffset - xUnderscore, to), new Point(waterStrikeEmpty.XOffset, to));
                }
            }

            if (from < to) {
                // Vertical connector joining the start and end underscores at the stacked x
                // position.
                dc.DrawLine(this._halfBlackPen, new Point(waterStrikeFilled.XOffset - xUnderscore, from), new Point(waterStrikeEmpty.XOffset - xUnderscore, to));
            }
            dc.Pop();
        }

        /// <summary>
        /// Overload for the Horizontal Log
        /// </summary>
        /// <param name="dc">Dc used for print/pdf</param>
        /// <param name="from">Top of the waterStrike</param>
        /// <param name="to">Bottom of the waterStrike</param>
        /// <param name="width">The width of the cell</param>
        /// <param name="starts">Indicates that the waterStrike should be visibly start</param>
        /// <param name="finalised">Indicates that the waterStrike should be visibly end</param>
        /// <param name="triangleSize">Triangle size</param>
        /// <param name="triangleHeight">Triangle height. Not used anywhere as they same as the size</param>
        /// <param name="padding">Padding for the waterStrike</param>
        /// <param name="itemNumber">How much water strikes are drawn on top of this one. Used to estimate the x position.</param>
        /// <param name="waterStrikeFilled">Sized point that is the fille water strike icon</param>
        /// <param name="waterStrikeEmpty">Sized point that is the empty water strike icon</param>
        private void DrawWaterStrike(DrawingContext dc, double from, double to, double width, bool starts, bool finalised, int triangleSize, int triangleHeight, double padding, int itemNumber, SizedPointSymbol waterStrikeFilled, SizedPointSymbol waterStrikeEmpty) {
            double xUnderscoreStart = (triangleSize * WATERSTRIKE_INITIAL_OFFSET);
            double maxDrawingWidth = width - triangleSize - padding;

            double unitsPerItem = 2;
            double enumerationOffset = unitsPerItem * itemNumber;

            // Horizontal logs anchor from the right edge: the underscore moves left by the initial
            // offset and by 2 units per stacked strike.
            double xUnderscore = maxDrawingWidth - triangleSize - xUnderscoreStart - enumerationOffset;
            if (xUnderscore > maxDrawingWidth - triangleSize) {
                xUnderscore = maxDrawingWidth - triangleSize;
            }

            Point point = new Point(maxDrawingWidth, from);
            Point end = new Point(maxDrawingWidth, to);

            if (starts) {
                // A solid black brush fills the start triangle; the end triangle is drawn unfilled
                // with a null brush.
                DrawWaterStrike(dc, point, triangleSize, xUnderscore, System.Windows.Media.Brushes.Black);
            }

            if (finalised && from < to) {
                DrawWaterStrike(dc, end, triangleSize, xUnderscore, null);
            }

            if (from < to) {
                dc.DrawLine(this._halfBlackPen, new Point(xUnderscore, point.Y), new Point(xUnderscore, end.Y));
            }
        }

        /// <summary>
        /// Drawing a stylized (not stretchable) group as a water strike
        /// </summary>
        /// <param name="dc">Dc used for print/pdf</param>
        /// <param name="x">X position where this should start</param>
        /// <param name="y">Y position where this should start</param>
        /// <param name="drawing">Group that hodls the water strike icon</param>
        private void DrawWaterStrike(DrawingContext dc, double x, double y, DrawingGroup drawing) {
            dc.PushTransform(new TranslateTransform(x, y));
            dc.DrawDrawing(drawing);
            dc.Pop();
        }

        /// <summary>
        /// Default way of drawing a watterStrike.
        /// </summary>
        /// <param name="dc">Dc used for print/pdf</param>
        /// <param name="startingPoint">Starting Point where the watter strike should be drawn</param>
        /// <param name="triangleSize">Size of the triangle</param>
        /// <param name="xUnderscoreStart">The point where the line to draw started</param>
        /// <param name="brush">Filled (solid black) or empty</param>
        private void DrawWaterStrike(DrawingContext dc, Point startingPoint, int triangleSize, double xUnderscoreStart, SolidColorBrush brush) {
            // Both figures are stroked with the same half pen; the brush fills only the closed
            // triangle.
            PathGeometry path = new PathGeometry(WaterStrikeFigure(startingPoint, triangleSize, xUnderscoreStart));
            dc.DrawGeometry(brush, this._halfBlackPen, path);
        }

        /// <summary>
        /// Path geometry for the waterstrike for the check mark and underline. It is split in two figures.
        /// </summary>
        /// <param name="startingPoint">Point when the check mark geometry should start</param>
        /// <param name="triangleSize">Size of the triangle</param>
        /// <param name="xUnderscoreStart">The point where the line to draw started</param>
        /// <returns>Path figures required for a water strike</returns>
        private PathFigure[] WaterStrikeFigure(Point startingPoint, int triangleSize, double xUnderscoreStart) {
            // An inverted triangle whose tip sits at the starting point, with the base
            // triangleSize above it.
            LineSegment[] geometryPart1 = new[]
            {
                new LineSegment(new Point(startingPoint.X - triangleSize, startingPoint.Y - triangleSize), true),
                new LineSegment(new Point(startingPoint.X + triangleSize, startingPoint.Y - triangleSize), true)
            };
            PathFigure figure = new PathFigure(startingPoint, geometryPart1, true);
            LineSegment[] geometryPart2 = new[] { new LineSegment(new Point(startingPoint.X + triangleSize, startingPoint.Y), true) };

            // An open figure, so the underscore is a line from xUnderscoreStart to the triangle's
            // right corner.
            PathFigure underscore = new PathFigure(new Point(xUnderscoreStart, startingPoint.Y), geometryPart2, false);

            return new[] { figure, underscore };
        }

        /// <summary>
        /// Gets the avaiablele height for the text, or better still. the final cell hight that is allowed
        /// </summary>
        /// <param name="hasMatchingColumns">Indicates if the log is a combine log</param>
        private double GetAvailableHeightForText(bool hasMatchingColumns) {
            // Single logs and the last combined section may also use the footer area as well as
            // the scale area.
            if (_logSetup.CombinedLogSection == CombinedLogSection.None || _logSetup.CombinedLogSection == CombinedLogSection.Last) {
                return this.HeightInLocalUnits(_contextSection.FooterHeight) + this._logSetup.TOTAL_SCALE_AREA_AVAILABLE;
            } else if (hasMatchingColumns) {
                return this._logSetup.TOTAL_SCALE_AREA_AVAILABLE;
            }

            // Otherwise this assumes the setup is a combined-log area; any other type gives a null
            // reference here.
            return (this._logSetup as LogMeasurableAreaForCombinedLogs).SCALE_AREA_AVAILABLE_ACROSS_ALL_TEMPLATES;
        }
        /// <summary>
        /// Draws the line that should appear when a log is farther limited. This is only one part next to the scales! Not around the other tables
        /// </summary>
        /// <param name="dc">DC used for the drawing</param>
        /// <param name="width">Width of the line</param>
        /// <param name="pen">The pen used to draw this liene</param>
        private void DrawContinuousCutOfLine(DrawingContext dc, double width, Pen pen) {
            // The line is placed at the bottom of the range-limited measure area.
            dc.PushTransform(new TranslateTransform(0, this._logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits()));
            dc.DrawLine(pen, this.ZERO_POINT, new Point(width, 0));
            dc.Pop();
        }

        /// <summary>
        /// Controls and calls the DrawContinuousCutOfLine method. To do that it calculates the width and sets the divider line pen based on the current template, or global page setup
        /// </summary>
        /// <param name="dc">The dc used for the drawing</param>
        /// <param name="width">Optional width. If not given then the page setup value is used</param>
        private void DrawCutOffLine(DrawingContext dc, double? width = null) {
            if (_logSetup.IsPageLimited) {
                Pen pen;
                if (_contextSection == null) {
                    pen = this._halfBlackPen;
                } else {
                    // A section whose divider line is hidden yields no pen, so no cut-off line is
                    // drawn.
                    pen = (_contextSection.DividerLine.ShowLine) ? (_contextSection.DividerLine.GetPen(this._halfBlackPen)) : null;
                }
                if (pen != null) {
                    // A null width falls back to the full log printing width.
                    DrawContinuousCutOfLine(dc, width ?? _pageSetup.LogPrintingArea.Width, pen);
                }
            }
        }
        /// <summary>
        /// SetCounterToMaxForLimitedRangeData if the log is length limited. This should be called only by the cell that has real meaning related to length - Graph, Scales, Depth (Distance)
        /// </summary>
        /// <param name="sortedData">SingleTypeData that should get sorted based on the log setup</param>
        /// <param name="max">MAx counter value</param>
        /// <param name="dc">DrawingContext that is used for drawing</param>
        /// <param name="width">With of the cell</param>
        private bool SetCounterToMaxForLimitedRangeData(SingleTypeData sortedData, int max, DrawingContext dc, double width) {
            bool res = false;

            // Only page-limited logs move the data counter to its end; max, dc and width do not
            // affect the result.
            if (this._logSetup.IsPageLimited) {
                sortedData.SetCounterToMaxForLimitedRangeData();

                res = true;
            }

            return res;
        }
        /// <summary>
        /// Resize the text until it fit in the given height
        /// </summary>
        /// <param name="ft">Formatted text to resize</param>
        /// <param name="fontSize">The default font size</param>
        /// <param name="availableCellHeightForText">Max height of the text</param>
        protected void ShrinkToFit(ref FormattedText ft, double fontSize, double availableCellHeightForText) {
            // Steps down 1 point at a time and stops at 2, so text can still overflow at the
            // minimum size.
            while (fontSize > 2 && ft.Height >= availableCellHeightForText) {
                --fontSize;
                ft.SetFontSize(fontSize);
            }
        }
        /// <summary>
        /// Makes the point 100 times smaller
        /// </summary>
        public double HeightAsPrecentage(double localUnits) {
            // Inverse of HeightInLocalUnits: local units divided by one percent of height.
            return localUnits / this._heightOnePrecentInLocalUnits;
        }
        /// <summary>
        /// Gets the height in local units based on a precentage
        /// </summary>
        /// <param name="precentage">The precentage number</param>
        /// <returns>height in local units</returns>
        protected double HeightInLocalUnits(double precentage) {
            return precentage * this._heightOnePrecentInLocalUnits;
        }
        /// <summary>
        /// Gets the width in local units based on a precentage
        /// </summary>
        /// <param name="precentage">The precentage number</param>
        /// <returns>width in local units</returns>
        protected double WidthInLocalUnits(double precentage) {
            // Example: a one-percent width of 1.9 makes 10 percent equal to 19 local units.
            return precentage * this._widthOnePrecentInLocalUnits;
        }
        /// <summary>
        /// Gets the text height in local units based on a precentage
        /// </summary>
        /// <param name="precentage">The precentage number that the text should be</param>
        /// <returns>text height in local units</returns>
        protected double TextHeightInLocalUnits(double precentage) {
            return precentage * this._textHeightOnePrecentInLocalUnits;
        }
        /// <summary>
        /// Gets the formatted text that are used when drawing. Not used for Log Header/Footer!
        /// </summary>
        /// <param name="text">The text that is going to be drawn</param>
        /// <param name="textStyle">The text style (minimal font, foreground) that should be applied on it</param>
        /// <returns>Formatted text ready to be draw</returns>
        protected FormattedText GetText(string text, TextStyle textStyle) {
            return DrawingUtilities.GetText(ref text, textStyle);
        }
        /// <summary>
        /// Overloaded method that supports sub strings. If partial substring indexes are provided then the exact GetText works the same
        /// </summary>
        /// <param name="text">The text ready to be drawn with all needed info for its sub sections</param>
        /// <param name="subStringIndex">Expected String Index</param>
        /// <param name="textStyle">The text style (minimal font, foreground) that should be applied on it</param>
        protected StyledFormattedText GetText(ref string text, TextStyle textStyle, int subStringIndex) {
            return DrawingUtilities.GetText(ref text, textStyle, subStringIndex);
        }
        /// <summary>
        /// Getting the index (basically shorten the string to) of the last found character in string. So it would measure and resize the text to fit
        /// </summary>
        /// <param name="text">The text ready to be drawn with all needed info for its sub sections</param>
        /// <param name="width">Available width</param>
        /// <param name="height">Available height</param>
        /// <param name="textAlignment">Alignment of the text</param>
        /// <returns>Formatted text that is fit in the height/width. Otherwiser returns formatted text with empty string</returns>
        protected FormattedText GetIndexOfTheFinalFittingCharacter(StyledFormattedText text, double width, double height, TextAlignment textAlignment) {
            FormattedText ft = null;
            // Words are removed from the end, one at a time, until the text fits.
            string[] parts = text.Text.Split(new[] { " ", "\n", Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            string textPart = text.Text;
            for (int i = parts.Length - 1; i >= 0; i--) {
                // Cuts the text at the last occurrence of the word; a word repeated later is
                // matched at that later position.
                textPart = text.Text.Substring(0, textPart.LastIndexOf(parts[i]));
                FormattedText workingSubstring = GetText(textPart, text.TextStyle);
                workingSubstring.MaxTextWidth = width;
                workingSubstring.TextAlignment = textAlignment;

                // The first (longest) prefix that fits is kept, and the partial formattings are
                // applied to it.
                if (workingSubstring.Height <= height) {
                    ft = workingSubstring;
                    DrawingUtilities.ApplyPartialFormattings(ft, text.TextFormattings);

                    break;
                }
            }

            // When no prefix fits, empty text in the same style is returned instead of null.
            if (ft == null) {
                ft = GetText(string.Empty, text.TextStyle);
            }

            return ft;
        }
    }
}
