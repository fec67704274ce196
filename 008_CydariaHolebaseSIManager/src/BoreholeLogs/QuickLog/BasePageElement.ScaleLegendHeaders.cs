/*
 * Draws the header of a log cell that pairs fixed horizontal scales with legend keys, stacking the
 * pairs downward while a running height gives the y position of the next part. A `first` flag
 * alternates from pair to pair, so the scale is drawn below one legend and above the next. A scale
 * whose markers are aligned to the top resets that alternation. Legend records are drawn as a key
 * graphic followed by text, either side by side, one under another, or in a simple padded stack,
 * depending on the legend's settings and orientation. Every placement pushes a TranslateTransform
 * and pops it afterwards, so each push must stay paired with its pop. Symbol drawings are looked
 * up by name the first time they are needed, then cloned and cached on the legend record.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    /// <summary>
    /// Log renderer modified for quick and dirty rendering
    /// </summary>
    public abstract partial class BasePageElement : FrameworkElement
    {
        /// <summary>
        /// Draws each present border of a width × height rectangle whose top-left corner is the
        /// current origin. A null border is skipped, so a cell can have any mix of its four sides.
        /// </summary>
        protected void DrawBorders(DrawingContext dc, CellBorders borders, double width, double height)
        {
            if (borders.LeftBorder != null)
            {
                dc.DrawLine(borders.LeftBorder.Pen, ZERO_POINT, new Point(0, height));
            }
            if (borders.TopBorder != null)
            {
                dc.DrawLine(borders.TopBorder.Pen, ZERO_POINT, new Point(width, 0));
            }
            if (borders.RightBorder != null)
            {
                dc.DrawLine(borders.RightBorder.Pen, new Point(width, 0), new Point(width, height));
            }
            if (borders.BottomBorder != null)
            {
                dc.DrawLine(borders.BottomBorder.Pen, new Point(0, height), new Point(width, height));
            }
        }

        /// <summary>
        /// Array form of the border drawing: indices 0 to 3 are the left, top, right and bottom
        /// pens, in that order. The array needs at least four entries or indexing throws, and null
        /// entries are skipped.
        /// </summary>
        protected void DrawBorders(DrawingContext dc, Pen[] borders, double width, double height)
        {
            if (borders[0] != null)
            {
                dc.DrawLine(borders[0], ZERO_POINT, new Point(0, height));
            }
            if (borders[1] != null)
            {
                dc.DrawLine(borders[1], ZERO_POINT, new Point(width, 0));
            }
            if (borders[2] != null)
            {
                dc.DrawLine(borders[2], new Point(width, 0), new Point(width, height));
            }
            if (borders[3] != null)
            {
                dc.DrawLine(borders[3], new Point(0, height), new Point(width, height));
            }
        }

        /// <summary>
        /// Narrows the width by the graph padding and shifts right by the left padding that
        /// ApplyGraphPadding reports, then draws the scale and legend stack. It returns the total
        /// height drawn from the current origin, and pops its translate so the caller's transform
        /// stack is left unchanged.
        /// </summary>
        public double AddScaleToLegendHeader(DrawingContext dc, TemplateContentCell contentCell, double cellHeight, double width)
        {
            ApplyGraphPadding(contentCell, width, out double contentWidth, out double leftPadding);

            dc.PushTransform(new TranslateTransform(leftPadding, 0));

            var height = AddScaleToLegendPaddedHeader(dc, contentCell, cellHeight, contentWidth);
         
            dc.Pop();
            return height;
        }

        /// <summary>
        /// Takes the same steps as AddScaleToLegendHeader: padding, translate, padded stack, pop,
        /// then the returned height.
        /// </summary>
        public double AddScaleToLegendHeaderLegacy(DrawingContext dc, TemplateContentCell contentCell, double cellHeight, double width)
        {
            ApplyGraphPadding(contentCell, width, out double contentWidth, out double leftPadding);

            dc.PushTransform(new TranslateTransform(leftPadding, 0));

            var height = AddScaleToLegendPaddedHeader(dc, contentCell, cellHeight, contentWidth);

            dc.Pop();
            return height;
        }

        /// <summary>
        /// Walks contentCell.ScaleToLegendsLegacy in enumeration order and returns the accumulated
        /// height. Trace with pairs A and B, neither aligned to the top: A has first = true, so its
        /// legend is drawn and then its scale, with numbers, markers underneath and a closing line.
        /// B then has first = false, so its scale comes first, with markers above the numbers, and
        /// its legend follows.
        /// </summary>
        private double AddScaleToLegendPaddedHeader(DrawingContext dc, TemplateContentCell contentCell, double cellHeight, double width)
        {
            double height = 0;
            
            bool first = true;
            // This local shadows the class-level ZERO_POINT that DrawBorders uses, and it is
            // passed on as the drawing origin of every legend item.
            Point ZERO_POINT = new Point(0, 0);
            foreach (KeyValuePair<IFixedScale, LegendKey> scaleToLegend in contentCell.ScaleToLegendsLegacy)
            {
                // A scale with markers aligned to the top must be drawn as a top scale. If the
                // alternation has reached the bottom position, it is forced back to first, and
                // 0.25 is added to the height as a small separation from the previous pair.
                if (scaleToLegend.Key.PermanentMarkersAlignment.HasValue && (scaleToLegend.Key.PermanentMarkersAlignment == VerticalContentAlignment.Top))
                {
                    if (first == false)
                    {
                        first = true;
                        height += 0.25;
                    }
                }
                // In the bottom position the scale comes before this pair's legend items. A scale
                // with null or empty Values is skipped entirely, because DrawFixedHorizontalScale
                // divides the width by Values.Length - 1.
                if (((first == false) && (scaleToLegend.Key.Values != null)) && (scaleToLegend.Key.Values.Length > 0))
                {
                    DrawFixedHorizontalScale(dc, scaleToLegend.Key.GetScale(), width, ref height, first);
                }

                // A legend with Settings picks its layout from Orientation. Any value other than
                // Horizontal, including a null Orientation, takes the vertical layout. The out
                // value gets an occupied width, not a height.
                if (scaleToLegend.Value.Settings != null)
                {
                    double heightOccupied = 0;
                    if (scaleToLegend.Value.Settings?.Orientation == LegendOrientation.Horizontal)
                    {
                        height = AddLegendItemsHorizontally(dc, width, height, ZERO_POINT, scaleToLegend, out heightOccupied);
                    }
                    else
                    {
                        height = AddLegendItemsVertically(dc, width, height, ZERO_POINT, scaleToLegend, out heightOccupied);
                    }
                }
                else
                {
                    // A legend without settings falls back to the stacked layout, which uses the
                    // text padding of each record instead of the legend-wide item margins.
                    height = AddLegendItems(dc, width, height, ZERO_POINT, scaleToLegend);
                }

                // In the first position the scale comes after the legend items, with markers under
                // the numbers and a horizontal line at the bottom.
                if ((first == true) && (scaleToLegend.Key.Values != null) && (scaleToLegend.Key.Values.Length > 0))
                {
                    DrawFixedHorizontalScale(dc, scaleToLegend.Key.GetScale(), width, ref height, first);
                }
                // Flips the position so the next pair's scale goes on the other side of its
                // legend.
                first = !first;
            }
            return height;
        }

        /// <summary>
        /// Draws the legend items side by side
        /// </summary>
        /// <param name="scaleToLegend"></param>
        /// <returns>the height after the printed items</returns>
        protected double AddLegendItemsHorizontally(DrawingContext dc, double width, double height, Point origin, KeyValuePair<IFixedScale, LegendKey> scaleToLegend, out double widthOccupied)
        {
            // Despite its name, this holds the x position of the next item along the row. It is
            // used as the X of each translate.
            double verticalOffset = 0;
            double maxItemHeight = 0;
            // Each item's band height is at least this default, even when its text and key are
            // shorter.
            double defaultItemHeight = HeightInLocalUnits(scaleToLegend.Value.Settings.ItemSettings.LegendItemHeight);
            double itemsHorizontalMargin = WidthInLocalUnits(scaleToLegend.Value.Settings.ItemSettings.LegendItemHorizontalMargin);
            double itemsVerticalMargin = HeightInLocalUnits(scaleToLegend.Value.Settings.ItemSettings.LegendItemVerticalMargin);
            double keyDescriptionHorizontalMargin = WidthInLocalUnits(scaleToLegend.Value.Settings.ItemSettings.KeyDescriptionHorizontalMargin);
            // Stays zero until the first visible item is placed, so the horizontal margin is added
            // only between items. Example: visible widths 10, 20 and 15 with margin 2 give
            // widthOccupied = 10 + 2 + 20 + 2 + 15 = 49.
            double sepMargin = 0;
            widthOccupied = 0;

            foreach (IFixedLegend legendRecord in scaleToLegend.Value.LegendItems)
            {
                // Records with ShowLegend false are skipped and take no space in the row.
                if (legendRecord.ShowLegend == true)
                {
                    widthOccupied += sepMargin;

                    // Places the item at the current x on the row whose top is at the incoming
                    // height.
                    dc.PushTransform(new TranslateTransform(verticalOffset, height));
                 
                    double itemHeight = 0;
                    double itemWidthOccupied = 0;
                    // The band height is worked out for each item separately. Items in one row can
                    // therefore have different centre lines, unlike the vertical layout, which
                    // gives every item the same height.
                    double sureItemsHeight = Math.Max(defaultItemHeight,GetLegendItemHeight(legendRecord));

                    AddLegendItem(dc, width, origin, legendRecord, sureItemsHeight, keyDescriptionHorizontalMargin, out itemWidthOccupied, out itemHeight);

                    dc.Pop();

                    widthOccupied += itemWidthOccupied;
                    verticalOffset += itemWidthOccupied + itemsHorizontalMargin;
                    
                    // The tallest printed item sets the row height.
                    if (itemHeight > maxItemHeight)
                    {
                        maxItemHeight = itemHeight;
                    }
                    sepMargin = itemsHorizontalMargin;
                }
            }

            // Adds the row height to the incoming height. If no item is visible, the height is
            // returned unchanged.
            return height += maxItemHeight ;
        }
        
        /// <summary>
        /// Draws the legend items one under the other
        /// </summary>
        /// <param name="scaleToLegend"></param>
        /// <returns>the height after the printed items</returns>
        protected double AddLegendItemsVertically(DrawingContext dc, double width, double height, Point origin, KeyValuePair<IFixedScale, LegendKey> scaleToLegend, out double widthOccupied)
        {
            // Despite its name, this holds the y offset of the next item below the incoming
            // height.
            double horiontalOffset = 0;
            double defaultItemHeight = HeightInLocalUnits(scaleToLegend.Value.Settings.ItemSettings.LegendItemHeight);
            double itemsHorizontalMargin = WidthInLocalUnits(scaleToLegend.Value.Settings.ItemSettings.LegendItemHorizontalMargin);
            double itemsVerticalMargin = HeightInLocalUnits(scaleToLegend.Value.Settings.ItemSettings.LegendItemVerticalMargin);
            double keyDescriptionHorizontalMargin = WidthInLocalUnits(scaleToLegend.Value.Settings.ItemSettings.KeyDescriptionHorizontalMargin);
            widthOccupied = 0;
            double sepMargin = 0;

            // calculate itemm height to be used later
            double sureItemsHeight = defaultItemHeight;
            foreach (IFixedLegend legendRecord in scaleToLegend.Value.LegendItems)
            {
                if (legendRecord.ShowLegend == true)
                {
                    sureItemsHeight = Math.Max(sureItemsHeight,GetLegendItemHeight(legendRecord));
                }
            }

            // start printinr legend items
            foreach (IFixedLegend legendRecord in scaleToLegend.Value.LegendItems)
            {
                if (legendRecord.ShowLegend == true)
                {
                    // The vertical margin is added before every visible item except the first.
                    // Example: two items of height 12 with margin 3 are placed at offsets 0 and
                    // 15, and the legend adds 27 to the height.
                    horiontalOffset += sepMargin;
                    dc.PushTransform(new TranslateTransform(0, height+horiontalOffset));
                    double itemHeight = 0;
                    double itemWidthOccupied = 0;

                    AddLegendItem(dc, width, origin, legendRecord, sureItemsHeight, keyDescriptionHorizontalMargin, out itemWidthOccupied, out itemHeight);

                    dc.Pop();

                    // Advances by the printed height, which is the shared band height or the
                    // item's text height if that is larger.
                    horiontalOffset += itemHeight;
                    sepMargin = itemsVerticalMargin;
 
                    // The widest item becomes the width the legend occupies.
                    if (itemWidthOccupied > widthOccupied)
                    {
                        widthOccupied = itemWidthOccupied;
                    }
                }
            }

            return height += horiontalOffset;
        }

        /// <summary>
        /// Measures a record as the larger of its formatted text height and its key graphic height.
        /// A line key adds no graphic height, so only its text counts. A bar chart uses its
        /// configured Height, and a symbol uses its drawing's bounds.
        /// </summary>
        private double GetLegendItemHeight(IFixedLegend legendRecord)
        {
            // Hidden records are measured with empty text, the same way AddLegendItem formats
            // them, so measuring and drawing agree.
            string itemText= legendRecord.ShowLegend ? legendRecord.Text : string.Empty;
            FormattedText ftLegend = GetText(itemText, new TextStyle(legendRecord.TextPresentation, _textHeightOnePrecentInLocalUnits));

            double itemHeight = 0;
            if (legendRecord is FixedLegendLine)
            {
            }
            else if (legendRecord is FixedLegendBarChart)
            {
                FixedLegendBarChart bar = legendRecord as FixedLegendBarChart;
                itemHeight = HeightInLocalUnits(bar.Height);
            }
            else if (legendRecord is FixedLegendSymbol)
            {
                FixedLegendSymbol symbol = legendRecord as FixedLegendSymbol;
                // Looks up the symbol lazily. On first use, the named drawing is cloned from the
                // point vector library and stored on the record, so AddLegendItem and later calls
                // reuse it. A name that isn't found is logged, and the symbol then adds no graphic
                // height.
                if (symbol.VectorSymbol == null)
                {
                    if (symbol.DataReader.PointVectorReader.PointVectors.ContainsKey(symbol.PointVectorValue))
                    {
                        symbol.VectorSymbol = (DrawingGroup)symbol.DataReader.PointVectorReader.PointVectors[symbol.PointVectorValue].DrawingGroup.Clone();
                    }
                    else
                    {
                        Common.Logging.Log.Error("[Borehole Log] [Horizontal Legend] Vector symbol named as '{0}' is not found in the symbols library", symbol.PointVectorValue);
                    }
                }
                if (symbol.VectorSymbol != null)
                {
                    itemHeight = symbol.VectorSymbol.Bounds.Height;
                }
            }

            return Math.Max(ftLegend.Height, itemHeight);
        }

        /// <summary>
        /// Draws one key graphic at x = 0, centred vertically in a band of itemHeight, and then the
        /// text after a gap, also centred. It reports the printed width as text width + key width +
        /// gap, and the printed height as the larger of the band and the text height.
        /// </summary>
        private void AddLegendItem(DrawingContext dc, double width, Point origin, IFixedLegend legendRecord, double itemHeight, double keyDescriptionHorizontalMargin, out double printedWidth, out double printedHeight)
        {
            // A record with its own settings overrides the legend-wide gap between key and text.
            double gap =legendRecord.Settings==null ? keyDescriptionHorizontalMargin : WidthInLocalUnits(legendRecord.Settings.KeyDescriptionHorizontalMargin);
            string itemText= legendRecord.ShowLegend ? legendRecord.Text : string.Empty;
            FormattedText ftLegend = GetText(itemText, new TextStyle(legendRecord.TextPresentation, _textHeightOnePrecentInLocalUnits));
            // Half the band height is the centre line that the key and the text are aligned on.
            double itemHeightHalf = itemHeight / 2;
            double itemWidth = 0;

            if (legendRecord is FixedLegendLine)
            {
                FixedLegendLine line = legendRecord as FixedLegendLine;
                itemWidth = WidthInLocalUnits(line.LineLength);
                dc.PushTransform(new TranslateTransform(0, itemHeightHalf));
                dc.DrawLine(line.Line.Pen, origin, new Point(itemWidth, 0));
                dc.Pop();
            }
            else if (legendRecord is FixedLegendBarChart)
            {
                FixedLegendBarChart bar = legendRecord as FixedLegendBarChart;
                double h = HeightInLocalUnits(bar.Height);
                itemWidth = WidthInLocalUnits(bar.Width);
                // Centres the bar on the band. Example: band 20 and bar height 8 put the bar's top
                // at 10 - 4 = 6.
                dc.PushTransform(new TranslateTransform(0, itemHeightHalf - h / 2));
                DrawEmptyBarChart(dc, bar.Graphics, itemWidth, h, true, true);
                dc.Pop();
            }
            else if (legendRecord is FixedLegendSymbol)
            {
                FixedLegendSymbol symbol = legendRecord as FixedLegendSymbol;
                if (symbol.VectorSymbol == null)
                {
                    if (symbol.DataReader.PointVectorReader.PointVectors.ContainsKey(symbol.PointVectorValue))
                    {
                        symbol.VectorSymbol = (DrawingGroup)symbol.DataReader.PointVectorReader.PointVectors[symbol.PointVectorValue].DrawingGroup.Clone();
                    }
                    else
                    {
                        Common.Logging.Log.Error("[Borehole Log] [Horizontal Legend] Vector symbol named as '{0}' is not found in the symbols library", symbol.PointVectorValue);
                    }
                }
                // A symbol that is still unresolved has zero width, so its text starts right after
                // the gap.
                if (symbol.VectorSymbol != null)
                {
                    itemWidth = symbol.VectorSymbol.Bounds.Width;
                    dc.PushTransform(new TranslateTransform(0, itemHeightHalf - symbol.VectorSymbol.Bounds.Height / 2));
                    dc.DrawDrawing(symbol.VectorSymbol);
                    dc.Pop();
                }
            }

            // now add the item legend
            if (!string.IsNullOrWhiteSpace(itemText))
            {
                dc.PushTransform(new TranslateTransform(itemWidth + gap, itemHeightHalf - ftLegend.Height / 2));
                // The text may wrap within the width left after the key and the gap. Example:
                // width 100, key 20 and gap 5 give a maximum of 75. If nothing is left, the text
                // is drawn unconstrained.
                double max = width - itemWidth - gap;
                if (max > 0)
                {
                    ftLegend.MaxTextWidth = max;
                }
                dc.DrawText(ftLegend, origin);        
                dc.Pop();
            }

            // update the print status
            printedHeight = itemHeight < ftLegend.Height ? ftLegend.Height : itemHeight;
            printedWidth = ftLegend.Width + itemWidth + gap;
        }

        /// <summary>
        /// Stacked layout: each record's band starts at x = horizontal padding and at the current
        /// height. The height then grows by the text height plus the vertical padding, so a key
        /// graphic's own height does not affect the advance. Records with ShowLegend false are
        /// still given a band, with empty text.
        /// </summary>
        private double AddLegendItems(DrawingContext dc, double width, double height, Point origin, KeyValuePair<IFixedScale, LegendKey> scaleToLegend)
        {
            foreach (IFixedLegend legendRecord in scaleToLegend.Value.LegendItems)
            {
                double hPadding = WidthInLocalUnits(legendRecord.TextPresentation.HorizontalTextPadding);
                // The gap between key and text is the horizontal padding, but at least 2 local
                // units. Example: padding 0.5 gives gap 2, and padding 3 gives gap 3.
                double gap = hPadding < 2 ? 2 : hPadding;
                double vPadding = TextHeightInLocalUnits(legendRecord.TextPresentation.VerticalPadding);

                dc.PushTransform(new TranslateTransform(hPadding, height));
                FormattedText ft;
                AddLegendItem(dc, width, origin, legendRecord, hPadding, gap, vPadding, out ft);
                dc.Pop();

                height += ft.Height + vPadding;
            }
            return height;
        }

        /// <summary>
        /// Key graphics are drawn only when the text is not blank, so a hidden record shows
        /// nothing. The returned width is text + key + twice the padding and does not include the
        /// gap.
        /// </summary>
        private double AddLegendItem(DrawingContext dc, double width, Point origin, IFixedLegend legendRecord, double hPadding, double gap, double vPadding, out FormattedText ft)
        {
            string leftMarker = legendRecord.ShowLegend ? legendRecord.Text : string.Empty;
            ft = GetText(leftMarker, new TextStyle(legendRecord.TextPresentation, _textHeightOnePrecentInLocalUnits));
            // Equals vPadding + ft.Height / 2, the vertical centre of the text, which is drawn
            // vPadding down. Example: padding 2 and text height 10 give a centre line at 7, with
            // the text spanning 2 to 12.
            double baseline = (2 * vPadding + ft.Height) / 2;
            double left = 0;

            if (!string.IsNullOrWhiteSpace(leftMarker))
            {
                if (legendRecord is FixedLegendLine)
                {
                    FixedLegendLine line = legendRecord as FixedLegendLine;
                    left = WidthInLocalUnits(line.LineLength);
                    dc.PushTransform(new TranslateTransform(0, baseline));
                    dc.DrawLine(line.Line.Pen, origin, new Point(left, 0));
                    dc.Pop();
                }
                else if (legendRecord is FixedLegendBarChart)
                {
                    FixedLegendBarChart bar = legendRecord as FixedLegendBarChart;
                    double h = HeightInLocalUnits(bar.Height);
                    left = WidthInLocalUnits(bar.Width);
                    dc.PushTransform(new TranslateTransform(0, baseline - h / 2));
                    DrawEmptyBarChart(dc, bar.Graphics, left, h, true, true);
                    dc.Pop();
                }
                else if (legendRecord is FixedLegendSymbol)
                {
                    FixedLegendSymbol symbol = legendRecord as FixedLegendSymbol;
                    if (symbol.VectorSymbol == null)
                    {
                        if (symbol.DataReader.PointVectorReader.PointVectors.ContainsKey(symbol.PointVectorValue))
                        {
                            symbol.VectorSymbol = (DrawingGroup)symbol.DataReader.PointVectorReader.PointVectors[symbol.PointVectorValue].DrawingGroup.Clone();
                        }
                        else
                        {
                            Common.Logging.Log.Error("[Borehole Log] [Horizontal Legend] Vector symbol named as '{0}' is not found in the symbols library", symbol.PointVectorValue);
                        }
                    }
                    if (symbol.VectorSymbol != null)
                    {
                        left = symbol.VectorSymbol.Bounds.Width;
                        dc.PushTransform(new TranslateTransform(0, baseline - symbol.VectorSymbol.Bounds.Height / 2));
                        dc.DrawDrawing(symbol.VectorSymbol);
                        dc.Pop();
                    }
                }
            }
            dc.PushTransform(new TranslateTransform(left + gap, vPadding));
            // The text wraps within the cell width minus the padding on both sides, the key and
            // the gap, and only when that width is positive.
            double max = width - 2 * hPadding - left - gap;
            if (max > 0)
            {
                ft.MaxTextWidth = max;
            }
            dc.DrawText(ft, origin);
            dc.Pop();

            return ft.Width + left + 2 * hPadding;
        }

        /// <summary>
        /// Runs the same alternating scale and legend loop as AddScaleToLegendPaddedHeader, with
        /// the stacked legend drawing written inline. The whole stack is first shifted down by the
        /// alignment correction, and the method returns nothing.
        /// </summary>
        private void AddScaleToLegendHeaderLegacyMode(DrawingContext dc, TemplateContentCell contentCell, double cellHeight, double width)
        {
            // The correction is based on an estimated height taken before anything is drawn,
            // because this method has no measured height yet.
            double verticalCorrection = GetVerticalCorrectionForHorizontalScale(contentCell, cellHeight, width);

            dc.PushTransform(new TranslateTransform(0, verticalCorrection));
            double height = 0;
            bool first = true;
            Point ZERO_POINT = new Point(0, 0);
            foreach (KeyValuePair<IFixedScale, LegendKey> scaleToLegend in contentCell.ScaleToLegendsLegacy)
            {
                if (scaleToLegend.Key.PermanentMarkersAlignment.HasValue && (scaleToLegend.Key.PermanentMarkersAlignment == VerticalContentAlignment.Top))
                {
                    if (first == false)
                    {
                        first = true;
                        height += 0.25;
                    }
                }
                if (((first == false) && (scaleToLegend.Key.Values != null)) && (scaleToLegend.Key.Values.Length > 0))
                {
                    DrawFixedHorizontalScale(dc, scaleToLegend.Key.GetScale(), width, ref height, first);
                }
                foreach (IFixedLegend legendRecord in scaleToLegend.Value.LegendItems)
                {
                    double hPadding = WidthInLocalUnits(legendRecord.TextPresentation.HorizontalTextPadding);
                    double gap = hPadding < 2 ? 2 : hPadding;
                    dc.PushTransform(new TranslateTransform(hPadding, height));
                    // Here the vertical padding is VerticalPadding times the text-height
                    // percentage unit, applied directly. The stacked layout above converts it with
                    // TextHeightInLocalUnits instead.
                    double vPadding = legendRecord.TextPresentation.VerticalPadding * _textHeightOnePrecentInLocalUnits;
                    string leftMarker = legendRecord.ShowLegend ? legendRecord.Text : string.Empty;
                    FormattedText ft = GetText(leftMarker, new TextStyle(legendRecord.TextPresentation, _textHeightOnePrecentInLocalUnits));
                    double baseline = (2 * vPadding + ft.Height) / 2;
                    double left = 0;
                    if (!string.IsNullOrWhiteSpace(leftMarker))
                    {
                        if (legendRecord is FixedLegendLine)
                        {
                            FixedLegendLine line = legendRecord as FixedLegendLine;
                            left = WidthInLocalUnits(line.LineLength);
                            dc.PushTransform(new TranslateTransform(0, baseline));
                            dc.DrawLine(line.Line.Pen, ZERO_POINT, new Point(left, 0));
                            dc.Pop();
                        }
                        else if (legendRecord is FixedLegendBarChart)
                        {
                            FixedLegendBarChart bar = legendRecord as FixedLegendBarChart;
                            double h = HeightInLocalUnits(bar.Height);
                            left = WidthInLocalUnits(bar.Width);
                            dc.PushTransform(new TranslateTransform(0, baseline - h / 2));
                            DrawEmptyBarChart(dc, bar.Graphics, left, h, true, true);
                            dc.Pop();
                        }
                        else if (legendRecord is FixedLegendSymbol)
                        {
                            FixedLegendSymbol symbol = legendRecord as FixedLegendSymbol;
                            if (symbol.VectorSymbol == null)
                            {
                                if (symbol.DataReader.PointVectorReader.PointVectors.ContainsKey(symbol.PointVectorValue))
                                {
                                    symbol.VectorSymbol = (DrawingGroup)symbol.DataReader.PointVectorReader.PointVectors[symbol.PointVectorValue].DrawingGroup.Clone();
                                }
                                else
                                {
                                    Common.Logging.Log.Error("[Borehole Log] [Horizontal Legend] Vector symbol named as '{0}' is not found in the symbols library", symbol.PointVectorValue);
                                }
                            }
                            if (symbol.VectorSymbol != null)
                            {
                                left = symbol.VectorSymbol.Bounds.Width;
                                dc.PushTransform(new TranslateTransform(0, baseline - symbol.VectorSymbol.Bounds.Height / 2));
                                dc.DrawDrawing(symbol.VectorSymbol);
                                dc.Pop();
                            }
                        }
                    }
                    dc.PushTransform(new TranslateTransform(left + gap, vPadding));
                    double max = width - 2 * hPadding - left - gap;
                    if (max > 0)
                    {
                        ft.MaxTextWidth = max;
                    }
                    dc.DrawText(ft, ZERO_POINT);
                    // Pops the text translate.
                    dc.Pop();
                    // Pops the per-record translate to (hPadding, height), which stays pushed
                    // while the key and the text are drawn.
                    dc.Pop();

                    height += ft.Height + vPadding;
                }
                if ((first == true) && (scaleToLegend.Key.Values != null) && (scaleToLegend.Key.Values.Length > 0))
                {
                    DrawFixedHorizontalScale(dc, scaleToLegend.Key.GetScale(), width, ref height, first);
                }
                first = !first;
            }
            // Pops the alignment correction pushed at the start, which keeps the caller's
            // transform stack balanced.
            dc.Pop();
        }

        /// <summary>
        /// Gets the vertical correction for horiontal scale to be used from the top 
        /// as some objects might have vertical alignment ot top/botom
        /// </summary>
        /// <param name="contentCell"></param>
        /// <param name="cellHeight"></param>
        /// <param name="cellWidth"></param>
        /// <returns></returns>
        private double GetVerticalCorrectionForHorizontalScale(TemplateContentCell contentCell, double cellHeight, double cellWidth)
        {
            // The content height comes from EstimatedHorizontalScaleHeight for all pairs at this
            // width. It is not measured by drawing.
            double horizontalScaleHeight = EstimatedHorizontalScaleHeight(contentCell.ScaleToLegendsLegacy,cellWidth);

            // apply correction here from the top
            double verticalCorrection = 0;
            // Centre puts the content in the middle, Top adds no offset, and Bottom pushes it to
            // the cell bottom. Example: cell 50 and content 30 give 10 for Centre and 20 for
            // Bottom. Any other alignment value leaves 0, and content taller than the cell gives a
            // negative offset.
            switch (contentCell.TextPresentation.VerticalTextAlignment)
            {
                case VerticalContentAlignment.Centre:
                    {
                        verticalCorrection = (cellHeight - horizontalScaleHeight) / 2;
                        break;
                    }
                case VerticalContentAlignment.Top:
                    {
                        verticalCorrection = 0;
                        break;
                    }
                case VerticalContentAlignment.Bottom:
                    {
                        verticalCorrection = cellHeight - horizontalScaleHeight;
                        break;
                    }
            }

            return verticalCorrection;
        }

        /// <summary>
        /// Gets the vertical correction for horiontal scale to be used from the top 
        /// as some objects might have vertical alignment ot top/botom
        /// </summary>
        /// <param name="contentCell"></param>
        /// <param name="legendHeight"></param>
        /// <param name="cellHeight"></param>
        /// <returns></returns>
        public double GetVerticalCorrectionForHorizontalScaleAndLegend(TemplateContentCell contentCell,double legendHeight, double cellHeight)
        {
            // apply correction here from the top
            double verticalCorrection = 0;
            // Same alignment rule as the estimate-based version, but the caller supplies the
            // content height, such as the height returned by AddScaleToLegendHeader.
            switch (contentCell.TextPresentation.VerticalTextAlignment)
            {
                case VerticalContentAlignment.Centre:
                    {
                        verticalCorrection = (cellHeight - legendHeight) / 2;
                        break;
                    }
                case VerticalContentAlignment.Top:
                    {
                        verticalCorrection = 0;
                        break;
                    }
                case VerticalContentAlignment.Bottom:
                    {
                        verticalCorrection = cellHeight - legendHeight;
                        break;
                    }
            }

            return verticalCorrection;
        }

        /// <summary>
        /// Draws tick markers and number labels, plus a closing line for a top scale, and advances
        /// the caller's height by ref. The order depends on the position: a bottom scale puts
        /// markers above the numbers, and a top scale puts markers below them with a line
        /// underneath.
        /// </summary>
        protected void DrawFixedHorizontalScale(DrawingContext dc, IFixedScale scale, double width, ref double height, bool firstScale)
        {
            Point start = new Point(0, 0);
            // Marker length is MarkersHeight times the text-height percentage unit.
            double markersHeight = scale.MarkersHeight * _textHeightOnePrecentInLocalUnits;
            Point secondPoint = new Point(0, markersHeight);
            // Spreads the markers evenly over the width, first at x = 0 and last at x = width.
            // Example: 5 values over width 200 give a spacing of 50.
            double gapBetweenMarkers = width / (scale.Values.Length - 1);

            TextStyle numbersTextStyle = new TextStyle(scale.DataTextPresentation, _textHeightOnePrecentInLocalUnits);

            // print markers above the numbers (if the scale is at the bottom of the cell)
            if (!firstScale)
            {
                PrintHorizontalMarkers(dc, scale.Values, gapBetweenMarkers, height, start, secondPoint);
                height += markersHeight;
            }

            // Print numbers
            if (scale.ShowNumbers)
            {
                int firstIndex = 0;
                int end = scale.FormattedValues.Length;
                // Hiding extremities drops the first and last formatted values when more than one
                // exists. Example: with 5 values, only indices 1 to 3 are printed, while markers
                // are still drawn for all values.
                if ((scale.HideExtremityValues == true) && (end > 1))
                {
                    firstIndex++;
                    end--;
                }
                // The labels are drawn at y = 0 inside this translate, and their height is then
                // added to the running height.
                dc.PushTransform(new TranslateTransform(0, height));
                if (scale.DataTextPresentation.Rotate)
                {
                    height += PrintRotatedHorizontalScaleNumbers(dc, scale, start, gapBetweenMarkers, numbersTextStyle, firstIndex, end, firstScale);
                }
                else
                {
                    height += PrintHorizontalScaleNumbers(dc, scale, start, gapBetweenMarkers, numbersTextStyle, firstIndex, end);
                }
                dc.Pop();
            }

            // print markers under the numbers (if the scale is at the top of the cell)
            if (firstScale)
            {
                PrintHorizontalMarkers(dc, scale.Values, gapBetweenMarkers, height, start, secondPoint);
                height += markersHeight;
            }

            // print perpendicular lines
            if (firstScale)
            {
                dc.PushTransform(new TranslateTransform(0, height));
                dc.DrawLine(_blackPen, start, new Point(width, 0));
                dc.Pop();
            }
        }

        /// <summary>
        /// Places each label at its marker's x, gap × i. The index is used as is, so hidden
        /// extremities leave their slots empty instead of shifting the labels. Returns the height
        /// of the last label drawn, or 0 when the range is empty.
        /// </summary>
        private double PrintHorizontalScaleNumbers(DrawingContext dc, IFixedScale scale, Point origin, double gapBetweenMarkers, TextStyle textStyle, int start, int end)
        {
            FormattedText ft = null;
            for (int i = start; i < end; i++)
            {
                ft = GetText(scale.FormattedValues[i], textStyle);
                ft.TextAlignment = scale.DataTextPresentation.HorizontalTextAlignment;
                dc.PushTransform(new TranslateTransform(gapBetweenMarkers * i, 0));
                dc.DrawText(ft, origin);
                dc.Pop();
            }
            return ft?.Height ?? 0;
        }

        /// <summary>
        /// Draws the labels rotated 270 degrees so they read upward, which makes each label's width
        /// its vertical extent. The first pass measures every label so the widest one can set the
        /// band height, and that height is returned.
        /// </summary>
        private double PrintRotatedHorizontalScaleNumbers(DrawingContext dc, IFixedScale scale, Point origin, double gapBetweenMarkers, TextStyle textStyle, int start, int end, bool topScale)
        {
            var texts = new List<FormattedText>();
            double maxWidth = 0;
            for (int i = start; i < end; i++)
            {
                FormattedText ft = GetText(scale.FormattedValues[i], textStyle);
                // Alignment depends on the scale's position. A top scale left-aligns its labels,
                // and they are drawn up from y = maxWidth so they start at the band's bottom, next
                // to the markers below. A bottom scale right-aligns its labels, and they run down
                // from y = 0, next to the markers above.
                ft.TextAlignment = topScale ? TextAlignment.Left : TextAlignment.Right;
                texts.Add(ft);

                if(ft.Width > maxWidth)
                {
                    maxWidth = ft.Width;
                }
            }
            for (int i = start; i < end; i++)
            {
                var ft = texts[(i - start)];
                // Moving left by half the text height centres each rotated label on its marker,
                // because after rotation the text's height lies along x.
                dc.PushTransform(new TranslateTransform(gapBetweenMarkers * i - ft.Height / 2, topScale?maxWidth:0));
                dc.PushTransform(new RotateTransform(270));
                dc.DrawText(ft, origin);
                dc.Pop();
                dc.Pop();
            }
            return maxWidth;
        }

        /// <summary>
        /// Draws one vertical tick for every value, from the given height down to the marker length
        /// held in secondPoint, each at x = gap × index.
        /// </summary>
        private void PrintHorizontalMarkers(DrawingContext dc, double[] values, double gapBetweenMarkers, double height, Point origin, Point secondPoint)
        {
            for (int i = 0; i < values.Length; i++)
            {
                dc.PushTransform(new TranslateTransform(gapBetweenMarkers * i, height));
                dc.DrawLine(_blackPen, origin, secondPoint);
                dc.Pop();
            }
        }
    }
}
