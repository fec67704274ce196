/*
 * Draws the parts of a quick log page: depth-related core-run and bar chart columns, and the
 * header and footer row grids with their special cells and borders. The depth-related methods walk
 * a SingleTypeData from its NextToBeUsed cursor. They turn depths, taken relative to the previous
 * page depth, into local units through the vertical scale. They stop at the first item that runs
 * past this page and leave the cursor on it, so the next page resumes there. Bar chart labels also
 * keep a second cursor, NextStageToBeUsed. Header drawing recurses through rows and cells, pushing
 * a translate for each so every cell draws from its own origin, and pops each push.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.SitePlan;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using TextAlignment = System.Windows.TextAlignment;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    /// <summary>
    /// Base class for quick log page elements
    /// </summary>
    public abstract partial class BasePageElement : FrameworkElement
    {
        /// <summary>
        /// Draws each range item as a black-filled rectangle, alternating between the left and
        /// right halves of the column by item index. An item that continues below the page is drawn
        /// down to the page bottom and the loop stops without advancing the cursor. The next page
        /// then draws that item again from its top edge.
        /// </summary>
        private void DrawAlternativeCoreRun(DrawingContext dc, SingleTypeData sortedData, double width, double padding)
        {
            // y is never reset inside the loop and is only ever raised. An item that began on an
            // earlier page gives a negative offset, so it draws from 0. An item whose top lies
            // above the previous item's top is drawn from that previous top.
            double y = 0;
            double previousPageDepth = _logSetup.PreviousPageDepthInClientUnits;
            // For example, width 20 and padding 1 give itemWidth 9. Even indexes draw at x 1..10
            // and odd indexes at x 10..19.
            double itemWidth = width / 2 - padding;
            double pageDepth = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
            // The page bottom is held in two units: local units for drawing and client units for
            // comparing with item depths.
            double pageDepthInOriginalUnits = _logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();

            RangeDataItem item = null;

            for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                double runBottom = pageDepth;
                bool itemFinished = false;

                // Entries that are not RangeDataItem are skipped, and the cursor still moves past
                // them.
                item = sortedData.DepthRelatedData[i] as RangeDataItem;

                if (item != null)
                {
                    // An item starting below this page's depth is left for the next page, and the
                    // cursor stays on it.
                    if (item.TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                    {
                        break;
                    }
                    else
                    {
                        if (y < _logSetup.VerticalScale.MetersToLocalUnits(item.TopDepth - previousPageDepth))
                        {
                            y = _logSetup.VerticalScale.MetersToLocalUnits(item.TopDepth - previousPageDepth);
                        }

                        // The rectangle is cut at the item's base only when the base lies on this
                        // page; otherwise it runs to the page bottom.
                        if (pageDepthInOriginalUnits >= item.BaseDepth)
                        {
                            runBottom = _logSetup.VerticalScale.MetersToLocalUnits(item.BaseDepth - previousPageDepth);
                            itemFinished = true;
                        }

                        double x = i % 2 == 0 ? padding : itemWidth + padding;
                        Rect rect = new Rect(new Point(x, y), new Point(x + itemWidth, runBottom));

                        dc.DrawRectangle(Brushes.Black, _halfBlackPen, rect);
                    }

                    // An unfinished item ends this page's drawing without advancing NextToBeUsed,
                    // so the next call starts with the same item.
                    if (!itemFinished)
                    {
                        break;
                    }
                    else
                    {
                        sortedData.NextToBeUsed = i + 1;
                    }
                }
                else
                {
                    sortedData.NextToBeUsed = i + 1;
                }
            }
        }

        /// <summary>
        /// Draws bars whose length scales each BarValue between the template's Min and Max across
        /// the column width. Labels are drawn from the first unprinted label onward, and progress
        /// is recorded in NextToBeUsed and NextStageToBeUsed so that drawing across several pages
        /// resumes where it stopped. The template item is read as a
        /// TemplateDepthRelatedBarChartItem.
        /// </summary>
        private void DrawBarCharts(DrawingContext dc, SingleTypeData sortedData, double width)
        {
            TemplateDepthRelatedBarChartItem barchartItemTemplate = sortedData.TemplateItem as TemplateDepthRelatedBarChartItem;

            // With no usable Min or Max the whole column is skipped. The cursor is set to Max so
            // later pages do not try again.
            if (barchartItemTemplate.Max == null || barchartItemTemplate.Min == null)
            {
                Log.Debug("[Quick Log - Bar Chart] Min or Max value could not be estimated (used to calculate available values range within the column). Bar Chart column will be skipped");
                sortedData.NextToBeUsed = sortedData.Max;
                return;
            }

            // For example, Min 0, Max 50 and width 100 map a value of 20 to a bar 40 units long.
            double range = barchartItemTemplate.Max.Value - barchartItemTemplate.Min.Value;

            if (range <= 0)
            {
                Log.Debug("[Quick Log - Bar Chart] Min and Max values match (available values range equal to zero). Bar Chart column will be skipped");
                sortedData.NextToBeUsed = sortedData.Max;
                return;
            }

            bool withXOffset = barchartItemTemplate.HasXOffset;
            // A positive fixed height means every bar runs that fixed distance down from its top
            // depth, instead of spanning top to base.
            double barHeight = _logSetup.VerticalScale.MetersToLocalUnits(barchartItemTemplate.FixedBarHeight);

            int lablesCount = barchartItemTemplate.Labels == null ? 0 : barchartItemTemplate.Labels.Length;

            // These label settings are built once per call, indexed by label position, and
            // converted from percentages into local units.
            TextStyle[] textStyles = new TextStyle[lablesCount];
            FormattedText[] labels = new FormattedText[lablesCount];

            double[] hPaddings = new double[lablesCount];
            double[] vPaddings = new double[lablesCount];

            TextAlignment[] textAlign = new TextAlignment[lablesCount];
            VerticalContentAlignment[] textAlignVertical = new VerticalContentAlignment[lablesCount];

            Brush[] foreColours = new Brush[lablesCount];

            for (int i = 0; i < lablesCount; i++)
            {
                textStyles[i] = new TextStyle(barchartItemTemplate.Labels[i].TextPresentation, _textHeightOnePrecentInLocalUnits);
                hPaddings[i] = barchartItemTemplate.Labels[i].TextPresentation.HorizontalTextPadding * _widthOnePrecentInLocalUnits;
                vPaddings[i] = barchartItemTemplate.Labels[i].TextPresentation.VerticalPadding * _textHeightOnePrecentInLocalUnits;
                textAlign[i] = barchartItemTemplate.Labels[i].TextPresentation.HorizontalTextAlignment;
                textAlignVertical[i] = barchartItemTemplate.Labels[i].TextPresentation.VerticalTextAlignment;
                foreColours[i] = barchartItemTemplate.Labels[i].TextPresentation.ForegroundColour;
            }

            double y = 0;
            double previousPageDepth = _logSetup.PreviousPageDepthInClientUnits;

            bool print;
            double pageDepth = _logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();
            double pageDepthInLocalUnits = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
            // This stays 0, so a bar starts at the column's left edge unless an item's own X
            // offset applies.
            double xoffsetInLocaUnits = 0;

            BarChartDataItem item = null;

            for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                print = false;
                // Unlike the core-run drawing, y restarts at the page top for each item.
                y = 0;
                double pageHeight = pageDepthInLocalUnits;
                bool barChartItemFinished = false;

                item = sortedData.DepthRelatedData[i] as BarChartDataItem;

                if (item != null)
                {
                    // Values at or above Max fill the whole width. Values below Min give a
                    // negative length, which leaves barWidth non-positive so no bar body is drawn.
                    // For example, with Min 0, Max 50 and width 100, a value of 60 gives 100.
                    double barWidthInLocalUnits = item.BarValue >= barchartItemTemplate.Max ? width : ((item.BarValue - barchartItemTemplate.Min.Value) / range) * width;
                    double xOffsetWidthLocalUnits = xoffsetInLocaUnits;

                    // The offset applies only when the template enables it and the item's offset
                    // is above Min. For example, XOffset 10 with the range above gives 20 units.
                    if ((withXOffset) && (item.XOffset > barchartItemTemplate.Min))
                        xOffsetWidthLocalUnits = ((item.XOffset - barchartItemTemplate.Min.Value) / range) * width;

                    // An item starting below this page is left for the next page, and the cursor
                    // stays on it.
                    if (item.TopDepth > pageDepth)
                    {
                        break;
                    }
                    else
                    {
                        double yTest = _logSetup.VerticalScale.MetersToLocalUnits(item.TopDepth - previousPageDepth);

                        // A negative yTest means the bar began on an earlier page. y stays 0 and
                        // print stays false, so the top border and inside labels are not drawn on
                        // the continuation.
                        if (yTest >= 0)
                        {
                            y = yTest;
                            print = true;
                        }

                        //if the bar is a fixed height we need to use the fixed height when calculating the size of the base canvas.
                        //else we use the bit denoted by the dataItem
                        if (barHeight > 0)
                        {
                            // A fixed-height bar counts as finished only when its top plus the
                            // fixed height fits within this page.
                            if (pageDepth >= item.TopDepth + barchartItemTemplate.FixedBarHeight)
                            {
                                pageHeight = y + barHeight;

                                //just to cover the odd case that this value could be incorrectly calculated as a height loess than the pageTop
                                if (pageHeight < y)
                                {
                                    pageHeight = y;
                                }

                                barChartItemFinished = true;
                            }
                        }
                        else
                            if (pageDepth >= item.BaseDepth)
                        {
                            pageHeight = _logSetup.VerticalScale.MetersToLocalUnits(item.BaseDepth - previousPageDepth);

                            //just to cover the odd case that this value could be incorrectly calculated as a height loess than the pageTop
                            if (pageHeight < y)
                            {
                                pageHeight = y;
                            }

                            barChartItemFinished = true;
                        }

                        // availableHeight stays null unless the bar's vertical midpoint lies on
                        // this page. Centred labels need it to place themselves.
                        double? availableHeight = null;


                        // This is half the bar's length in metres. For example, top 2 and base 6
                        // give 2, so the midpoint is 4; a fixed height of 1 gives 0.5, so the
                        // midpoint is the top plus 0.5.
                        double verticalOffset = (barHeight > 0) ? barchartItemTemplate.FixedBarHeight / 2 : (item.BaseDepth - item.TopDepth) / 2;

                        if (pageDepth > ((barHeight > 0) ? item.TopDepth + verticalOffset : item.BaseDepth - verticalOffset))
                        {
                            availableHeight = pageHeight - y;
                        }

                        // A bar with no height left on this page draws nothing. The finished check
                        // below still advances or holds the cursor.
                        double height = pageHeight - y;
                        if (height > 0)
                        {

                            double barLeft = xOffsetWidthLocalUnits;
                            double barRight = barWidthInLocalUnits;
                            // Inverting mirrors the bar against the right edge. For example, width
                            // 100, bar length 40 and offset 0 give left 60 and right 100.
                            if (barchartItemTemplate.Invert)
                            {
                                barLeft = width - barWidthInLocalUnits;
                                barRight = width - xOffsetWidthLocalUnits;
                            }
                            double barWidth = barRight - barLeft;


                            // The bar body and its labels draw relative to the bar's top-left.
                            // This push is matched by the Pop after the labels.
                            dc.PushTransform(new TranslateTransform(barLeft, y));


                            //draw borders and hatches etc. The labels will be drawn on subsequent pageFragments if an unbroken print has been used.
                            bool hasDrawnBar = false;
                            // hasDrawnBar is passed to the label methods as their print flag, so
                            // inside labels draw only where a bar body was drawn.
                            if (barWidth > 0)
                            {
                                DrawEmptyBarChart(dc, barchartItemTemplate.CellGraphics, barWidth, height, print, barChartItemFinished);
                                hasDrawnBar = true;
                            }

                            if (lablesCount > 0)
                            {
                                // Labels already drawn on an earlier page fragment are skipped by
                                // starting at NextStageToBeUsed. j indexes both item.LabelValues
                                // and the template's label arrays, so the item must not carry more
                                // label values than the template has labels.
                                for (int j = sortedData.NextStageToBeUsed; j < item.LabelValues.Length; j++)
                                {
                                    //beware - these methods used to be a single one - but by splitting them the justification and alignment options can be
                                    // rationalised to match the standard that is [top|centre|bottom] to follow normal results - hence the "rotated label" branch 
                                    //includes special cases that match those for a non rotated label - by design rather than omission.
                                    bool finished;
                                    if (barchartItemTemplate.Labels[j].TextPresentation.Rotate)
                                    {
                                        finished = DrawBarchartLabelRotated(dc, width, barchartItemTemplate, sortedData.DepthRelatedData[i], textStyles[j], hPaddings[j],
                                                vPaddings[j], textAlign[j], textAlignVertical[j], foreColours[j], item, barChartItemFinished, barWidthInLocalUnits, availableHeight, height,
                                                    barWidth, j, hasDrawnBar);
                                    }
                                    else
                                    {
                                        finished = DrawBarchartLabel(dc, width, barchartItemTemplate, textStyles[j], hPaddings[j],
                                                vPaddings[j], textAlign[j], textAlignVertical[j], foreColours[j], item, barChartItemFinished, barWidthInLocalUnits, availableHeight, height,
                                                    barWidth, j, hasDrawnBar);
                                    }

                                    // A true result means this label cannot be placed yet. The
                                    // loop stops with NextStageToBeUsed still on it, so a later
                                    // fragment retries it.
                                    if (finished)
                                    {
                                        break;
                                    }

                                    sortedData.NextStageToBeUsed = j + 1;
                                }
                            }

                            dc.Pop();

                        }

                    }


                }
                else
                {
                    // Entries that are not BarChartDataItem count as finished, so the cursor moves
                    // past them.
                    barChartItemFinished = true;
                }


                // A finished item advances the cursor and resets the label stage for the next
                // item. An unfinished one stops drawing for this page.
                if (!barChartItemFinished)
                {
                    break;
                }
                else
                {
                    sortedData.NextToBeUsed = i + 1;
                    sortedData.NextStageToBeUsed = 0;
                }
            }
        }

        /// <summary>
        /// Draws one unrotated label relative to the bar origin. It returns true when the label
        /// must wait for a later fragment: a centred label with no availableHeight, or a bottom
        /// label before the bar is finished. The barRight argument carries the bar length without
        /// the X offset.
        /// </summary>
        private bool DrawBarchartLabel(DrawingContext dc, double width, TemplateDepthRelatedBarChartItem templateItem, TextStyle textStyle, double hPadding, double vPadding,
            TextAlignment hAlignment, VerticalContentAlignment vAlignment,
            Brush foreColour, BarChartDataItem barChartItem, bool barChartItemFinished, double barRight,
            double? availableHeight, double height, double barWidth, int labelIndex, bool print)
        {
            bool restart = false;

            double xPos = hPadding;//indent
            FormattedText text = GetText(barChartItem.LabelValues[labelIndex], textStyle);
            text.TextAlignment = hAlignment;
            if (foreColour != null)
            {
                text.SetForegroundBrush(foreColour);
            }

            // Labels located to the right use the space after the bar and are always drawn,
            // whether or not a bar body exists.
            if (templateItem.Labels[labelIndex].LabelLocation == TextAlignment.Right)
            {
                double startPosition = barWidth > 0 ? barRight : 0;

                //if we need to print the label, we have to set the text size
                print = true;
                // For example, width 100, bar 40 and hPadding 5 give a text width of 50. With
                // hPadding 35, 70 exceeds the 60 units left, so the padding is dropped and the
                // width is 60.
                if ((2 * hPadding) > (width - startPosition))
                {
                    text.MaxTextWidth = width - startPosition;//we need to reduce the x-padding to make printable text
                }
                else
                {
                    text.MaxTextWidth = width - startPosition - (2 * hPadding);
                }

                // When inverted, the bar sits at the right. xPos becomes minus (hPadding plus text
                // width), which places the text to the left of the bar's left edge.
                if (templateItem.Invert)
                {
                    xPos += text.MaxTextWidth;
                    xPos = -xPos;
                }
                else if (barWidth > 0)
                {
                    // When not inverted, the text starts past the bar's right edge, measured from
                    // the bar origin.
                    xPos += barWidth;

                }
            }
            else if (print)
            {
                // Inside labels are limited to the bar's width. When no bar was drawn, print is
                // false, nothing is drawn, and false is returned, so the caller counts the label
                // as done.
                if ((2 * hPadding) > barWidth)
                {
                    text.MaxTextWidth = barWidth;//we need to reduce the x-padding to make printable text
                }
                else
                {
                    text.MaxTextWidth = barWidth - (2 * hPadding);
                }

            }

            if (print)
            {
                // Top labels draw at once. Any alignment value not handled here draws nothing and
                // returns false.
                switch (vAlignment)
                {
                    case VerticalContentAlignment.Top:
                        dc.DrawText(text, new Point(xPos, vPadding));
                        break;

                    case VerticalContentAlignment.Centre:
                        if (availableHeight.HasValue)
                        {
                            // For example, availableHeight 60, text height 10 and vPadding 2 put
                            // the text's top at 23.
                            dc.DrawText(text, new Point(xPos, availableHeight.Value / 2 - text.Height / 2 - vPadding));
                        }
                        else
                        {
                            restart = true;
                        }
                        break;

                    case VerticalContentAlignment.Bottom:
                        if (barChartItemFinished)
                        {
                            // Bottom labels sit vPadding above the bottom of the bar's drawn
                            // height.
                            dc.DrawText(text, new Point(xPos, height - text.Height - vPadding));
                        }
                        else
                        {
                            restart = true;
                        }
                        break;
                }
            }

            return restart;

        }

        /// <summary>
        /// Draws one label rotated by 270 degrees, so the text's line length runs along the bar's
        /// height and is limited by it. It returns true to defer the label when it is top-aligned
        /// with no availableHeight, or bottom-aligned before the bar is finished.
        /// </summary>
        private bool DrawBarchartLabelRotated(DrawingContext dc, double width, TemplateDepthRelatedBarChartItem templateItem, DepthRelatedItem depthItem, TextStyle textStyle, double hPadding, double vPadding,
            TextAlignment hAlignment, VerticalContentAlignment vAlignment,
            Brush foreColour, BarChartDataItem barChartItem, bool barChartItemFinished, double barRight, double? availableHeight, double height, double barWidth,
            int labelIndex, bool print)
        {
            double xOffset = 0;
            double barChartWidth;

            barChartWidth = barWidth;
            FormattedText text = GetText(barChartItem.LabelValues[labelIndex], textStyle);
            text.TextAlignment = hAlignment;
            if (foreColour != null)
            {
                text.SetForegroundBrush(foreColour);
            }

            // Right-located labels use the column width not taken by the bar. Their shift moves
            // them past the bar, or left of it when inverted. For example, width 100 and bar 40
            // give +40, or -60 when inverted.
            if (templateItem.Labels[labelIndex].LabelLocation == TextAlignment.Right)
            {
                barChartWidth = width - barWidth;//set the offset
                xOffset = templateItem.Invert ? -width + barWidth : barWidth;

            }

            bool restart = false;

            //only want to print if neccessary
            if (print)
            {
                // For example, height 50 and vPadding 5 allow 40 units of text; padding is dropped
                // when twice it exceeds the height.
                if ((2 * vPadding) > (height))
                {
                    text.MaxTextWidth = height;//we need to reduce the x-padding to make printable text
                }
                else
                {
                    text.MaxTextWidth = height - (2 * vPadding);
                }

                double yOffset = _logSetup.VerticalScale.MetersToLocalUnits(depthItem.TopDepth - _logSetup.PreviousPageDepthInClientUnits);

                //text bar band alignment
                AlignRotatedTextVertically(vAlignment, ref text);



                // The rotated text is anchored at availableHeight, or at 0 when that is null.
                double vOffsetAvailHeight = availableHeight ?? 0;

                // The horizontal position across the available width starts from hPadding and
                // follows the label's horizontal alignment.
                double xShift = AlignRotatedTextHorizontally(hAlignment, barChartWidth, text.Height, hPadding);

                restart = (vAlignment == VerticalContentAlignment.Top && !availableHeight.HasValue)
                        || (vAlignment == VerticalContentAlignment.Bottom && !barChartItemFinished);

                if (!restart)
                {
                    //add any right label offset
                    if (xOffset != 0)
                        xShift += xOffset;


                    AddRotatedText(dc, xShift, vOffsetAvailHeight, text, 270);
                }


            }

            return restart;
        }

        /// <summary>
        /// Fills and outlines one bar fragment of barRight by height at the current origin. The top
        /// edge is drawn only when drawTopLine is set and the bottom edge only when the bar is
        /// finished, so a bar split across pages stays open at each break. The side edges are drawn
        /// on every fragment.
        /// </summary>
        private void DrawEmptyBarChart(DrawingContext dc, CellGraphics cell, double barRight, double height,
            bool drawTopLine, bool barChartItemFinished)
        {
            if (cell.BackgroundBrush != null)
            {
                dc.DrawRectangle(cell.BackgroundBrush, null, new Rect(0, 0, barRight, height));
            }

            if (cell.ForegroundHatch != null)
            {
                // Hatch brushes are cached per hatch value in _hatchBrushes. A null brush is
                // cached as well, so later calls skip the hatch without rebuilding it.
                if (!_hatchBrushes.ContainsKey(cell.ForegroundHatch.Value))
                {
                    _hatchBrushes[cell.ForegroundHatch.Value] = PenBuilder.GetHatch(cell.ForegroundHatch.Value);
                }

                if (_hatchBrushes[cell.ForegroundHatch.Value] != null)
                {
                    dc.DrawRectangle(_hatchBrushes[cell.ForegroundHatch.Value], null, new Rect(0, 0, barRight, height));
                }
            }

            if (drawTopLine)
            {
                if (cell.Borders.TopBorder != null)
                {
                    dc.DrawLine(cell.Borders.TopBorder.Pen, ZERO_POINT, new Point(barRight, 0));
                }
            }


            if (barChartItemFinished && cell.Borders.BottomBorder != null)
            {
                dc.DrawLine(cell.Borders.BottomBorder.Pen, new Point(0, height), new Point(barRight, height));
            }


            if (cell.Borders.LeftBorder != null)
            {
                dc.DrawLine(cell.Borders.LeftBorder.Pen, ZERO_POINT, new Point(0, height));
            }

            if (cell.Borders.RightBorder != null)
            {
                dc.DrawLine(cell.Borders.RightBorder.Pen, new Point(barRight, 0), new Point(barRight, height));
            }

        }

        /// <summary>
        /// Without template borders a plain rectangle is drawn with _doubleBlackPen; otherwise the
        /// template's own borders are drawn.
        /// </summary>
        public void AddOuterBorder(DrawingContext dc, double drawingWidth, double drawingHeight)
        {
            if (_baseTemplate.Borders == null)
            {
                dc.DrawRectangle(null, _doubleBlackPen, new Rect(ZERO_POINT, new Size(drawingWidth, drawingHeight)));
                return;
            }
            DrawBorders(dc, _baseTemplate.Borders, drawingWidth, drawingHeight);
        }

        /// <summary>
        /// Unless hidden, a footer with no borders gets a single line along its top. Borders that
        /// are set are drawn only for a positive height. The footer rows are drawn in every case.
        /// </summary>
        public void AddFramedFooterRows(DrawingContext dc, double drawingWidth)
        {
            if (!_baseTemplate.Footer.HideBorder)
            {
                if (_baseTemplate.Footer.Borders == null)
                {
                    dc.DrawLine(_halfBlackPen, ZERO_POINT, new Point(drawingWidth, 0));
                }
                else if (_baseTemplate.Footer.Height > 0)
                {
                    DrawBorders(dc, _baseTemplate.Footer.Borders, drawingWidth, HeightInLocalUnits(_baseTemplate.Footer.Height));
                }
            }
            AddHeaderRows(dc, _baseTemplate.Footer.Rows);
        }

        /// <summary>
        /// Header borders are drawn only when not hidden, the height is positive and borders exist;
        /// there is no default line as the footer has. The rows are always drawn.
        /// </summary>
        public void AddFramedHeaderRows(DrawingContext dc, double drawingWidth)
        {
            if (!_baseTemplate.Header.HideBorder)
            {
                if (_baseTemplate.Header.Height > 0)
                {
                    if (_baseTemplate.Header.Borders != null)
                    {
                        DrawBorders(dc, _baseTemplate.Header.Borders, drawingWidth, HeightInLocalUnits(_baseTemplate.Header.Height));
                    }
                }
            }
            AddHeaderRows(dc, _baseTemplate.Header.Rows);
        }

        /// <summary>
        /// Lays out rows top to bottom and cells left to right. Row heights and cell widths are
        /// percentages scaled to local units. For example, rows of 10% and 20% with 5 units per
        /// percent put the second row at y 50. A cell with inner rows recurses, so its rows draw
        /// from that cell's origin.
        /// </summary>
        public void AddHeaderRows(DrawingContext dc, IEnumerable<TemplateRow> rows, bool forceVerticalBorder = false)
        {
            double y = 0;
            double rh;
            foreach (TemplateRow row in rows)
            {
                double x = 0;
                List<double> cellTop = new List<double>();
                dc.PushTransform(new TranslateTransform(0, y));
                foreach (TemplateCell cell in row.Cells)
                {
                    dc.PushTransform(new TranslateTransform(x, 0));
                    if (cell.HasInnerRows)
                    {
                        AddHeaderRows(dc, cell.InnerRows);
                    }
                    else if (cell.HasDataRows)
                    {
                        // Data rows get the row's y offset and the cell height in local units.
                        DrawDataCells(dc, cell.DataRows, y, HeightInLocalUnits(cell.CellHeight));
                    }
                    else if (cell.SpecialCell != null)
                    {
                        ISpecialCell specialCell = cell.SpecialCell; //create a copy of the reference in case special cell changes
                        if (specialCell is LogoCell)
                        {
                            DrawLogoCell(dc, cell, specialCell as LogoCell);
                        }
                        else if (specialCell is PointVectorCell)
                        {
                            DrawPointVectorCell(dc, cell, specialCell as PointVectorCell);
                        }
                        else if (specialCell is ISitePlanCell)
                        {
                            AddSitePlanElement(dc, cell);
                        }
                        else if (specialCell is PhotoGridCell)
                        {
                            DrawPhotoGrid(dc, specialCell as PhotoGridCell);
                        }
                    }
                    else
                    {
                        DrawHeaderCell(dc, cell);
                    }

                    // Cell borders are drawn after the cell's content, so they sit on top of it.
                    if (cell.Borders != null && cell.Borders.HasBorders)
                    {
                        DrawCellBorders(dc, cell);
                    }

                    x += cell.Width * _widthOnePrecentInLocalUnits;
                    cellTop.Add(x);
                    dc.Pop();
                }
                rh = row.RowHeight * _heightOnePrecentInLocalUnits;
                y += rh;

                dc.Pop();
            }
        }


        /// <summary>
        /// A cell can be a site plan or a site plan legend. Each is drawn by its own method.
        /// </summary>
        private void AddSitePlanElement(DrawingContext dc, TemplateCell cell)
        {
            if (cell.SpecialCell is SitePlanCell)
            {
                DrawSitePlan(dc, cell.SpecialCell as SitePlanCell);
            }
            if (cell.SpecialCell is SitePlanLegendCell)
            {
                DrawSitePlanLegend(dc, cell, cell.SpecialCell as SitePlanLegendCell);
            }
        }

        /// <summary>
        /// Draws the legend's header, then one row per item with an image and its name, each row
        /// being the image height plus a 1% padding. For example, an image height of 4% at 10 units
        /// per percent gives rows of 50 units.
        /// </summary>
        private void DrawSitePlanLegend(DrawingContext dc, TemplateCell cell, SitePlanLegendCell sitePlanLegend)
        {
            int padding = 1;
            double imageHeightInLocalUnits = sitePlanLegend.ImageHeight * _heightOnePrecentInLocalUnits;
            double paddingHeightInLocalUnits = padding * _heightOnePrecentInLocalUnits;
            double itemHeight = imageHeightInLocalUnits + paddingHeightInLocalUnits;

            double imageWidthInLocalUnits = sitePlanLegend.ImageWidth * _widthOnePrecentInLocalUnits;
            double paddingInLocalUnits = padding * _widthOnePrecentInLocalUnits;
            double itemWidth = imageWidthInLocalUnits + paddingInLocalUnits;

            double headerHeightInLocalUnits = TextHeightInLocalUnits(sitePlanLegend.HeaderTextPresentation.CellFontSize);

            List<SitePlanLegendItem> items = sitePlanLegend.GetData();

            FormattedText text = GetText(sitePlanLegend.Header, new TextStyle(sitePlanLegend.HeaderTextPresentation, _textHeightOnePrecentInLocalUnits));
            text.MaxTextWidth = cell.Width * _widthOnePrecentInLocalUnits;

            double height = text.Height;
            if (items?.Count > 0)
            {
                height += items.Count * itemHeight;
            }

            bool isCutOff = false;
            double horisontalPaddingInLocalUnits = sitePlanLegend.HorizontalPadding * _widthOnePrecentInLocalUnits;
            double verticalPaddingInLocalUnits = sitePlanLegend.VerticalPadding * _heightOnePrecentInLocalUnits;

            double originalCellHeight = cell.CellHeight * _heightOnePrecentInLocalUnits - verticalPaddingInLocalUnits * 2;

            // The legend counts as cut off when the header plus all item rows exceed the cell's
            // height less its vertical padding.
            if (originalCellHeight < height)
            {
                isCutOff = true;
            }

            dc.PushTransform(new TranslateTransform(horisontalPaddingInLocalUnits, verticalPaddingInLocalUnits));
            dc.DrawText(text, ZERO_POINT);
            // Item rows start below a header height taken from the font size, not from the
            // measured header text.
            double y = headerHeightInLocalUnits + paddingHeightInLocalUnits;

            // Names get the cell width less both side paddings and the image column, and are
            // trimmed with an ellipsis. When no width is left, names are not drawn.
            double availableWidth = cell.Width * _widthOnePrecentInLocalUnits - (horisontalPaddingInLocalUnits * 2) - itemWidth;

            TextStyle textStyle = new TextStyle(sitePlanLegend.LegendItemTextPresentation, _textHeightOnePrecentInLocalUnits);
            if (items?.Count > 0)
            {
                foreach (SitePlanLegendItem item in items)
                {
                    // Only a cut-off legend stops early. For example, with 200 units of content
                    // and 40-unit images, rows start only while y is at most 160.
                    if (isCutOff && y > originalCellHeight - imageHeightInLocalUnits)
                    {
                        Log.Debug("[Site Plan] Legend cannot fit all items");
                        break;
                    }

                    dc.PushTransform(new TranslateTransform(0, y));

                    if (item.Image != null)
                    {
                        // The image is drawn at its own Width and Height rather than scaled to the
                        // legend's image size.
                        Rect rect = new Rect(new Size(item.Image.Width, item.Image.Height));
                        dc.DrawImage(item.Image, rect);
                    }

                    if (availableWidth > 0)
                    {
                        FormattedText itemName = GetText(item.Name, textStyle);
                        itemName.MaxTextWidth = availableWidth;
                        itemName.MaxTextHeight = itemHeight;
                        itemName.Trimming = TextTrimming.CharacterEllipsis;

                        dc.PushTransform(new TranslateTransform(itemWidth, 0));
                        dc.DrawText(itemName, ZERO_POINT);
                        dc.Pop();
                    }

                    dc.Pop();
                    y += itemHeight;
                }
            }

            dc.Pop();
        }

        /// <summary>
        /// The site plan image is drawn at its own size, offset by the cell's padding in local
        /// units. No image means nothing is drawn.
        /// </summary>
        private void DrawSitePlan(DrawingContext dc, SitePlanCell sitePlan)
        {

            double verticalPadding = sitePlan.VerticalPadding * _heightOnePrecentInLocalUnits;
            double horizontalPadding = sitePlan.HorizontalPadding * _widthOnePrecentInLocalUnits;
            ImageSource image = sitePlan.GetData();
            if (image != null)
            {
                dc.PushTransform(new TranslateTransform(horizontalPadding, verticalPadding));
                Rect rect = new Rect(new Size(image.Width, image.Height));
                dc.DrawImage(image, rect);
                dc.Pop();
            }
        }

        /// <summary>
        /// Only half of each padding is applied. The grid shown is the one for this page's sheet
        /// index, and each grid item draws itself.
        /// </summary>
        private void DrawPhotoGrid(DrawingContext dc, PhotoGridCell gridCell)
        {
            double verticalPadding = gridCell.VerticalPadding / 2 * _heightOnePrecentInLocalUnits;
            double horizontalPadding = gridCell.HorizontalPadding / 2 * _widthOnePrecentInLocalUnits;
            PagedGridData gridData = gridCell.GetGridForPage(_logSetup.SheetIndex);
            if (gridData != null)
            {
                dc.PushTransform(new TranslateTransform(horizontalPadding, verticalPadding));
                foreach (IGridItem gridItem in gridData.GridDataItems)
                {
                    gridItem.Draw(dc);
                }
                dc.Pop();
            }
        }

        /// <summary>
        /// GetImage returns both the image and, through rect, where to place it within the cell's
        /// size in local units.
        /// </summary>
        private void DrawLogoCell(DrawingContext dc, TemplateCell cell, LogoCell logoCell)
        {
            Rect rect = default(Rect);
            ImageSource imgSource = logoCell.GetImage(cell.Width * _widthOnePrecentInLocalUnits, cell.CellHeight * _heightOnePrecentInLocalUnits, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, out rect);
            if (imgSource != null || imgSource != null)
            {
                dc.DrawImage(imgSource, rect);
            }
        }

        private void DrawPointVectorCell(DrawingContext dc, TemplateCell cell, PointVectorCell vectorCell)
        {
            // BuildBrush must run before Brush is read. The drawing is then placed at the vector
            // cell's own offsets.
            vectorCell.BuildBrush(cell.Width, cell.CellHeight, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
            if (vectorCell.Brush != null)
            {
                dc.PushTransform(new TranslateTransform(vectorCell.XOffset, vectorCell.YOffset));
                dc.DrawDrawing(vectorCell.Brush.Drawing);
                dc.Pop();
            }
        }

        /// <summary>
        /// Draws a cell's text within its paddings and does nothing when the content is null. The
        /// usable width and height exclude padding on both sides. Unrotated text is moved down for
        /// centre or bottom alignment; for example, 50 units of content and text 10 high move it by
        /// 20 or 40.
        /// </summary>
        private void DrawHeaderCell(DrawingContext dc, ITemplateCell cell)
        {
            string cellText = cell.GetContent();
            if (cellText != null)
            {
                double horizontalPadding = WidthInLocalUnits(cell.TextPresentation.HorizontalTextPadding);
                double verticalPadding = HeightInLocalUnits(cell.TextPresentation.VerticalPadding);

                double width = WidthInLocalUnits(cell.Width - 2 * cell.TextPresentation.HorizontalTextPadding);
                Point topLeft = new Point(horizontalPadding, verticalPadding);
                double unshrunkHeight = TextHeightInLocalUnits(cell.TextPresentation.CellFontSize);
                FormattedText text = GetText(cellText, new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits));
                double cellContentHeight = HeightInLocalUnits(cell.CellHeight - 2 * cell.TextPresentation.VerticalPadding);
                // For rotated text, vertical alignment sets the text's own alignment, and the line
                // length is limited to the cell's content height. The text is then drawn at 270
                // degrees from the cell's bottom less its vertical padding.
                if (cell.TextPresentation.Rotate)
                {
                    AlignRotatedTextVertically(cell.TextPresentation.VerticalTextAlignment, ref text);
                    text.MaxTextWidth = cellContentHeight;
                    double yOffset = horizontalPadding;

                    if (cell.TextPresentation.ShrinkToFit)
                    {
                        // Rotated text shrinks to fit across the cell's width, because its height
                        // runs across the cell.
                        ShrinkToFit(ref text, unshrunkHeight, width);
                    }
                    yOffset = AlignRotatedTextHorizontally(cell.TextPresentation.HorizontalTextAlignment, width, text.Height, yOffset);
                    AddRotatedText(dc, yOffset, HeightInLocalUnits(cell.CellHeight) - verticalPadding, text, 270);
                }
                else
                {
                    text.TextAlignment = cell.TextPresentation.HorizontalTextAlignment;
                    text.MaxTextWidth = width;
                    if (cell.TextPresentation.ShrinkToFit)
                    {
                        ShrinkToFit(ref text, unshrunkHeight, cellContentHeight);
                    }

                    switch (cell.TextPresentation.VerticalTextAlignment)
                    {
                        case VerticalContentAlignment.Centre:
                            topLeft.Y += cellContentHeight / 2 - text.Height / 2;
                            break;
                        case VerticalContentAlignment.Bottom:
                            topLeft.Y += cellContentHeight - text.Height;
                            break;
                    }
                    dc.DrawText(text, topLeft);
                }
            }
        }

        /// <summary>
        /// Places rotated text across a width from its text height. Right ignores the given offset
        /// and returns the width less the text height; Center adds half the slack to the offset;
        /// other values return the offset unchanged. For example, width 30, text height 10 and
        /// offset 2 give 20, 12 and 2.
        /// </summary>
        private double AlignRotatedTextHorizontally(TextAlignment horizontalTextAlignment, double cellWidth, double textHeight, double yOffset)
        {
            switch (horizontalTextAlignment)
            {
                case TextAlignment.Right:
                    yOffset = cellWidth - textHeight;
                    break;
                case TextAlignment.Center:
                    yOffset += (cellWidth - textHeight) / 2;
                    break;
            }

            return yOffset;
        }

        /// <summary>
        /// Maps a vertical alignment onto the text's own alignment for rotated drawing: Top becomes
        /// Right, Centre becomes Center and Bottom becomes Left.
        /// </summary>
        private void AlignRotatedTextVertically(VerticalContentAlignment verticalTextAlignment, ref FormattedText formattedText)
        {
            switch (verticalTextAlignment)
            {
                case VerticalContentAlignment.Top:
                    formattedText.TextAlignment = TextAlignment.Right;
                    break;
                case VerticalContentAlignment.Centre:
                    formattedText.TextAlignment = TextAlignment.Center;
                    break;
                case VerticalContentAlignment.Bottom:
                    formattedText.TextAlignment = TextAlignment.Left;
                    break;
            }
        }

        /// <summary>
        /// Converts the cell's percentage size into local units and draws its borders around that
        /// area.
        /// </summary>
        private void DrawCellBorders(DrawingContext dc, ITemplateCell cell)
        {
            double h = cell.CellHeight * _heightOnePrecentInLocalUnits;
            double w = cell.Width * _widthOnePrecentInLocalUnits;
            DrawBorders(dc, cell.Borders, w, h);
        }
    }
}
