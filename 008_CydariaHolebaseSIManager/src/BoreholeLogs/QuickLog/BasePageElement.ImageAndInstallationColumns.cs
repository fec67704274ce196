/*
 * Draws four kinds of depth-based log columns for one page onto a WPF DrawingContext: point
 * symbols, image ranges, text boxes and installations. Most draw methods resume from
 * SingleTypeData.NextToBeUsed, convert depths relative to PreviousPageDepthInClientUnits into
 * page-local units through VerticalScale, and advance NextToBeUsed past items finished on this
 * page, so the next page's call picks up where this one stopped. NextStageToBeUsed records partial
 * progress on an item that spans pages. The installations column gives each installation its own
 * horizontal slot and reuses the image and symbol drawing for its inner data. All of them read
 * page bounds from the shared _logSetup, so they must run once per page in page order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public abstract partial class BasePageElement : FrameworkElement
    {
        #region Draw PointSymbol column

        /// <summary>
        /// Walks point items in depth order from NextToBeUsed and stops at the first one whose top
        /// lies below the current page's base depth. Null entries are skipped and consumed. Items
        /// at or above the page base are drawn and consumed, so each point is drawn on one page
        /// only.
        /// </summary>
        private void DrawPointSymbolColumn(DrawingContext dc, SingleTypeData sortedData, TemplatePointSymbolItem templateListItem, double width)
        {
            double pageBottom = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
            double pageBaseDepth = _logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();
            double prevPageDepth = _logSetup.PreviousPageDepthInClientUnits;

            // The symbol sizes are built once per call and shared by every item drawn below.
            var sizedSymbols = new SizedPointSymbols(templateListItem.DataReader.PointVectorReader,
                templateListItem.Style, _widthOnePrecentInLocalUnits, width);

            DepthRelatedItem item = null;

            for (var i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                item = sortedData.DepthRelatedData[i];
                if (item != null)
                {
                    // The comparison is strict, so a point lying exactly at the page base is drawn
                    // on this page. Breaking leaves NextToBeUsed at i, so a deeper item is retried
                    // on the next page.
                    if (item.TopDepth > _logSetup.CurrentPageDepthInClientUnits) break;

                    DrawPointSymbolColumn(dc, item, templateListItem, prevPageDepth, sizedSymbols);

                    sortedData.NextToBeUsed = i + 1;
                }
                else
                {
                    sortedData.NextToBeUsed = i + 1;
                }
            }
        }

        /// <summary>
        /// Places one symbol at its depth below the page top. It returns without drawing for items
        /// above the page, items without a legend and legends with no sized symbol. The caller
        /// still consumes those items.
        /// </summary>
        private void DrawPointSymbolColumn(DrawingContext dc, DepthRelatedItem item, TemplatePointSymbolItem templateListItem, double depthOfThePreviousPage, SizedPointSymbols symbols)
        {
            // Items that belong to an earlier page are not drawn here.
            if (item.TopDepth < _logSetup.PreviousPageDepthInClientUnits) return;

            // itemTop is the vertical offset from the top of the page. For example, a 12.5 m item on a
            // page that starts at 10 m is placed 2.5 m down, converted to local units through the
            // vertical scale.
            var itemTop = _logSetup.VerticalScale.MetersToLocalUnits(item.TopDepth - depthOfThePreviousPage);
            if (item.Legend == null) return;

            var sizedSymbol = symbols.GetSizedSymbol(item.Legend);
            if (sizedSymbol == null) return;

            // The translation moves the origin to the symbol's position. The drawing and its
            // borders then share one origin, and the Pop below restores the origin for the next
            // item.
            dc.PushTransform(new TranslateTransform(0 + sizedSymbol.XOffset, itemTop + sizedSymbol.YOffset));
            dc.DrawDrawing(sizedSymbol.Drawing);
            DrawBordersForSymbols(dc, templateListItem.Borders, true, sizedSymbol.Drawing);
            dc.Pop();
        }

        #endregion

        #region Draw Imagecolumn

        /// <summary>
        /// Fills each range item with its image, clipped to the page. An item that ends on this
        /// page is consumed. An item that runs past the page bottom is drawn down to the page
        /// bottom; NextStageToBeUsed is then increased and the loop stops. The next page's call
        /// starts on the same item and knows from NextStageToBeUsed that the item is a
        /// continuation. When imageOrder is non-zero, a half-transparent copy of the brush is drawn
        /// instead.
        /// </summary>
        private void DrawImageColumn(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width, int imageOrder = 0)
        {
            bool isBordersDrawing;
            double itemTop = 0;
            double pageBottom = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
            double pageBaseDepth = _logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();
            double prevPageDepth = _logSetup.PreviousPageDepthInClientUnits;
            Pen borderPen = _halfBlackPen;

            // Only the first item's style chooses the outline for the whole column. No border
            // style gives the default half-black pen, and HasBorders false gives no outline.
            DepthRelatedItem firstItem = sortedData.DepthRelatedData.FirstOrDefault();
            if (firstItem?.Style?.Borders != null)
            {
                borderPen = firstItem.Style.Borders.HasBorders ? firstItem.Style.Borders.LeftBorder.Pen : null;
            }

            RangeDataItem item = null;
            for (var i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                double itemBottom = pageBottom;
                isBordersDrawing = false;
                // Entries that are not RangeDataItem become null here and are handled like empty
                // entries.
                item = sortedData.DepthRelatedData[i] as RangeDataItem;
                if (item != null)
                {
                    // Unlike point symbols, the test is inclusive: an image range that starts
                    // exactly at the page base is left for the next page.
                    if (item.TopDepth >= _logSetup.CurrentPageDepthInClientUnits) break;

                    // A range that ended above this page counts as finished. Nothing is drawn for
                    // it and it is consumed.
                    if (item.BaseDepth < _logSetup.PreviousPageDepthInClientUnits) isBordersDrawing = true;
                    else
                    {
                        //setting a real topDepth on the page
                        if (itemTop < _logSetup.VerticalScale.MetersToLocalUnits(item.TopDepth - prevPageDepth))
                        {
                            // itemTop only moves down. For an item from 8 m to 14 m on a page
                            // starting at 10 m, the offset is -2 m, so itemTop stays 0 and the
                            // image starts at the page top.
                            itemTop = _logSetup.VerticalScale.MetersToLocalUnits(item.TopDepth - prevPageDepth);
                        }

                        //checking if the item is finished on the current page
                        if (pageBaseDepth >= item.BaseDepth)
                        {
                            //calculating the real base of the current item
                            itemBottom = _logSetup.VerticalScale.MetersToLocalUnits(item.BaseDepth - prevPageDepth);
                            isBordersDrawing = true;
                        }

                        // If the item runs past the page, itemBottom keeps the value of pageBottom, which is read
                        // from the local-unit call, so the image is cut at the bottom of the page.
                        var rect = new Rect(new Point(0, itemTop), new Point(width, itemBottom));
                        // Empty rectangles are skipped, but the item is still consumed below.
                        if (item.ImageBrush != null && rect.Height > 0 && rect.Width > 0)
                        {
                            ImageBrush imageBrush;
                            if (imageOrder == 0)
                            {
                                imageBrush = item.ImageBrush;
                            }
                            else
                            {
                                // The shared brush on the item is not changed. A modifiable copy
                                // gets half opacity so that the layer underneath stays visible,
                                // and it is frozen before it is drawn.
                                imageBrush = item.ImageBrush.CloneCurrentValue();
                                imageBrush.Opacity = 0.5;
                                imageBrush.Freeze();
                            }

                            // In a combined log with divider borders turned off, a range that
                            // continues past this section or was continued from an earlier one
                            // gets a partial outline. In every other case it gets a full outline.
                            if (borderPen != null && _logSetup.IsCombinedTemplate && FinalTemplateForCombinedPage.HasValue)
                            {
                                if (!cell.ShowDividerBorderForCombinedLog && (sortedData.NextStageToBeUsed > 0 || !isBordersDrawing))
                                {
                                    DrawImageBorderForCombinedLog(dc, sortedData, width, itemTop, borderPen, itemBottom, isBordersDrawing, rect, imageBrush);
                                }
                                else
                                {
                                    dc.DrawRectangle(imageBrush, borderPen, rect);
                                }
                            }
                            else
                            {
                                dc.DrawRectangle(imageBrush, borderPen, rect);
                            }
                        }
                    }

                    // A finished item is consumed. An unfinished one stays at NextToBeUsed, and
                    // the stage counter marks that part of it has already been drawn.
                    if (isBordersDrawing) sortedData.NextToBeUsed = i + 1;
                    else
                    {
                        sortedData.NextStageToBeUsed++;
                        break;
                    }
                }
                else
                {
                    sortedData.NextToBeUsed = i + 1;
                }
            }
        }

        /// <summary>
        /// Outlines an image range in a combined log, leaving out the edges where the range meets a
        /// neighbouring section. Index 3 is dropped when the range is not finished in the First or
        /// Interim section. Index 1 is dropped in the Interim or Last section when the range is a
        /// continuation. Which edge each index draws is decided by DrawBorders. With
        /// CombinedLogSection.None no pen is dropped.
        /// </summary>
        private void DrawImageBorderForCombinedLog(
            DrawingContext dc, SingleTypeData sortedData, double width, double from,
            Pen borderPen, double to, bool rangeItemFinished, Rect rect, ImageBrush brush)
        {
            Pen[] pensToUse = new[] { borderPen, borderPen, borderPen, borderPen };
            switch (_logSetup.CombinedLogSection)
            {
                case CombinedLogSection.First:
                    if (!rangeItemFinished)
                    {
                        pensToUse[3] = null;
                    }
                    break;
                case CombinedLogSection.Interim:
                    if (sortedData.NextStageToBeUsed > 0)
                    {
                        pensToUse[1] = null;
                    }
                    if (!rangeItemFinished)
                    {
                        pensToUse[3] = null;
                    }
                    break;
                case CombinedLogSection.Last:
                    if (sortedData.NextStageToBeUsed > 0)
                    {
                        pensToUse[1] = null;
                    }
                    break;
            }
            // If any edge was dropped, the image is filled without an outline and the remaining
            // edges are drawn separately. Otherwise one rectangle with a full outline is enough.
            if (pensToUse.Any(x => x == null))
            {
                dc.DrawRectangle(brush, null, rect);
                // DrawBorders draws from the origin with the given width and height, so the origin
                // is moved to the item top and the height is to - from.
                dc.PushTransform(new TranslateTransform(0, from));
                DrawBorders(dc, pensToUse, width, to - from);
                dc.Pop();
            }
            else
            {
                dc.DrawRectangle(brush, borderPen, rect);
            }
        }

        #endregion

        #region Draw TextBox column

        /// <summary>
        /// This is used for drawing
        /// 1)TextColumns,
        /// 2)TextColumn for MesaureColumn,
        /// 3) TextColumn for GeologyColumn
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="sortedData"></param>
        /// <param name="cell"></param>
        /// <param name="width"></param>
        private void DrawTextBoxColumn(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width, bool rotate = false)
        {
            // Padding settings are percentages. They are scaled by one percent of the column width
            // or of the text height in local units.
            var horizontalPadding = cell.TextPresentation.HorizontalTextPadding * _widthOnePrecentInLocalUnits;
            var verticalPadding = cell.TextPresentation.VerticalPadding * _textHeightOnePrecentInLocalUnits;
            var textStyle = new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits);
            var pageBottom = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
            var pageBaseDepth = _logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();
            var itemTop = 0d;
            double prevPageDepth = _logSetup.PreviousPageDepthInClientUnits;
            var horizontalTextAlignment = cell.TextPresentation.HorizontalTextAlignment;
            var verticalTextAlignment = cell.TextPresentation.VerticalTextAlignment;
            var textWidth = width;
            // Padding is subtracted only when both sides fit. For a width of 10 and a padding of
            // 3, the text width is 4. For a padding of 6, 12 is not less than 10, so the text
            // keeps the full width of 10.
            if (2 * horizontalPadding < width) textWidth = textWidth - 2 * horizontalPadding;
            Pen cellLeftBorder, cellTopBorder, cellRightBorder, cellBottomBorder;
            cellLeftBorder = cellTopBorder = cellRightBorder = cellBottomBorder = null;
            // The first item's style sets the four cell edges. No border style gives four
            // half-black pens, HasBorders false gives none, and otherwise each side takes its own
            // pen or null.
            var borders = sortedData.DepthRelatedData.FirstOrDefault()?.Style?.Borders;
            if (borders == null)
            {
                cellLeftBorder = cellTopBorder = cellRightBorder = cellBottomBorder = _halfBlackPen;
            }
            else if (borders.HasBorders)
            {
                cellLeftBorder = borders.LeftBorder?.Pen;
                cellTopBorder = borders.TopBorder?.Pen;
                cellRightBorder = borders.RightBorder?.Pen;
                cellBottomBorder = borders.BottomBorder?.Pen;
            }

            // Repeating a record on each page it spans is only honoured for centred text.
            var rowsWillBeRepeatedOnNewPage = cell.RepeatRecordOnNewPage && verticalTextAlignment == VerticalContentAlignment.Centre;
            RangeDataItem item = null;
            // Set after an item closes with a geology boundary line. While it is set, the next
            // item's plain top line is not drawn over that boundary.
            bool borderNeeded = false;
            for (var i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                double itemBottom = pageBottom;
                bool isBordersDrawing = false;
                item = sortedData.DepthRelatedData[i] as RangeDataItem;
                if (item != null)
                {
                    // Strict test: an item starting exactly at the page base is still handled
                    // here.
                    if (item.TopDepth > _logSetup.CurrentPageDepthInClientUnits) break;

                    //setting a real topDepth on the page
                    var itemTopOnPage = _logSetup.VerticalScale.MetersToLocalUnits(item.TopDepth - prevPageDepth);
                    // itemTop does not move up. An item that starts above the previous item's base
                    // keeps the previous base as its top.
                    if (itemTop <= itemTopOnPage)
                    {
                        itemTop = itemTopOnPage;
                        if (!borderNeeded)
                        {
                            if (cellTopBorder != null)
                            {
                                // A top line is drawn only when the running top moved down to this
                                // item's top.
                                dc.DrawLine(cellTopBorder, new Point(0, itemTop), new Point(width, itemTop));
                            }
                        }
                    }

                    //checking if the item is finished on the current page
                    if (pageBaseDepth >= item.BaseDepth)
                    {
                        //calculating the real base of the current item
                        itemBottom = _logSetup.VerticalScale.MetersToLocalUnits(item.BaseDepth - prevPageDepth);
                        // itemBottom is clamped so the box height is never negative when the base maps
                        // above the running top.
                        if (itemBottom < itemTop) itemBottom = itemTop;

                        isBordersDrawing = true;

                        Pen boundaryPen = cellBottomBorder;
                        // A boundary name that has a geology line style replaces the cell's bottom
                        // pen. Names without a style fall back to the bottom border.
                        if (!string.IsNullOrEmpty(item.Boundary) && sortedData.TemplateItem.DataReader.BoundaryLineReader.GeologyLineStyles.ContainsKey(item.Boundary))
                        {
                            boundaryPen = sortedData.TemplateItem.DataReader.BoundaryLineReader.GeologyLineStyles[item.Boundary]?.Pen;
                            borderNeeded = true;
                        }
                        else
                        {
                            borderNeeded = false;
                        }
                        dc.DrawLine(boundaryPen, new Point(0, itemBottom), new Point(width, itemBottom));
                    }

                    // Side lines run from the running top to the item base, or to the page bottom
                    // when the item continues.
                    if (cellLeftBorder != null)
                    {
                        dc.DrawLine(cellLeftBorder, new Point(0, itemTop), new Point(0, itemBottom));
                    }
                    if (cellRightBorder != null)
                    {
                        dc.DrawLine(cellRightBorder, new Point(width, itemTop), new Point(width, itemBottom));
                    }

                    // A stage below 1 means this item's text has not been drawn yet.
                    if (sortedData.NextStageToBeUsed < 1)
                    {
                        bool textNeeded = true;
                        double textPosition;
                        if (rowsWillBeRepeatedOnNewPage)
                        {
                            //the text for the current page
                            textPosition = (Math.Min(item.BaseDepth, _logSetup.CurrentPageDepthInClientUnits) - Math.Max(item.TopDepth, _logSetup.PreviousPageDepthInClientUnits)) / 2;
                        }
                        else
                        {
                            //actual text possition for range data items
                            textPosition = (item.BaseDepth - item.TopDepth) / 2;
                            // Text that is not repeated goes on the page that holds the item's
                            // midpoint. For an item from 8 m to 14 m, textPosition is 3 and the
                            // midpoint is 11. A page with its base at 10 m skips the text because
                            // 10 > 11 is false, and a page with its base at 20 m draws it.
                            textNeeded = pageBaseDepth > item.BaseDepth - textPosition;
                        }
                        if (textNeeded)
                        {
                            // Vertical padding is taken only when both sides fit. itemTop is the
                            // running top, so the padded value is what the next item's top is
                            // compared against.
                            double availableHeight = itemBottom - itemTop;
                            if (2 * verticalPadding < availableHeight)
                            {
                                availableHeight = availableHeight - 2 * verticalPadding;
                                itemBottom = itemBottom - verticalPadding;
                                itemTop = itemTop + verticalPadding;
                            }

                            if (rotate)
                            {
                                FormattedText text = VerticalTextForTextBox(item.Legend, textStyle, cell, availableHeight, width, textStyle.FontSize);
                                // After rotation the text's height lies across the column, so it
                                // is used for the horizontal placement.
                                var textX = AlignRotatedTextHorizontally(horizontalTextAlignment, textWidth, text.Height, horizontalPadding);
                                // Rotated text is anchored at the box bottom (itemBottom) and turned 270
                                // degrees, so it reads from bottom to top.
                                AddRotatedText(dc, textX, itemBottom, text, 270);
                            }
                            else
                            {
                                FormattedText text = HorizontalTextForTextBox(item.Legend, textStyle, cell, textWidth, availableHeight, textStyle.FontSize);
                                var textY = itemTop;
                                // Top alignment keeps itemTop. With Centre, an itemTop of 20, an
                                // available height of 30 and a text height of 10 give 20 + 15 - 5
                                // = 30.
                                switch (verticalTextAlignment)
                                {
                                    case Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.VerticalContentAlignment.Centre:
                                        textY = itemTop + availableHeight / 2 - text.Height / 2;
                                        break;
                                    case Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.VerticalContentAlignment.Bottom:
                                        textY = itemBottom - text.Height;
                                        break;
                                }

                                dc.DrawText(text, new Point(horizontalPadding, textY));
                            }

                            // Marks the text as drawn, so a continuation on the next page does not
                            // draw it again.
                            sortedData.NextStageToBeUsed = 1;
                        }
                    }

                    //borders are closed for current item
                    //ready to get the next one
                    if (isBordersDrawing)
                    {
                        // The item is closed: move to the next one and clear the stage for it.
                        sortedData.NextToBeUsed = i + 1;
                        sortedData.NextStageToBeUsed = 0;
                    }
                    else
                    {
                        // The item continues on the next page and stays at NextToBeUsed. Without
                        // repeating, a stage of 1 keeps its text from being drawn twice. With
                        // repeating, the stage is reset so the text is drawn again, centred on the
                        // next page's visible part.
                        if (!rowsWillBeRepeatedOnNewPage) break;

                        sortedData.NextStageToBeUsed = 0;
                        break;
                    }
                }
                else
                {
                    sortedData.NextToBeUsed = i + 1;
                    sortedData.NextStageToBeUsed = 0;
                }
            }
        }

        /// <summary>
        /// Wraps the text to the given width. If the text is taller than the box, it is shrunk when
        /// ShrinkToFit is set. If it is still too tall, it is cut to one line ending in a word
        /// ellipsis.
        /// </summary>
        private FormattedText HorizontalTextForTextBox(
            string text, TextStyle textStyle,
            TemplateContentCell cell,
            double width,
            double availableHeight,
            double fontSize)
        {
            FormattedText formattedText = GetText(text, textStyle);
            formattedText.TextAlignment = cell.TextPresentation.HorizontalTextAlignment;
            formattedText.MaxTextWidth = width;
            if (availableHeight < formattedText.Height)
            {
                if (cell.TextPresentation.ShrinkToFit)
                {
                    ShrinkToFit(ref formattedText, fontSize, availableHeight);
                }

                if (availableHeight < formattedText.Height)
                {
                    formattedText.MaxLineCount = 1;
                    formattedText.Trimming = TextTrimming.WordEllipsis;
                }
            }

            return formattedText;
        }

        /// <summary>
        /// Builds text that is later rotated, so its line width is limited by the box height and
        /// its height is checked against the column width. The text may be shrunk to fit the
        /// column. Character trimming is set only when the text is too tall for the column and also
        /// too wide for the box height.
        /// </summary>
        private FormattedText VerticalTextForTextBox(
            string text, TextStyle textStyle,
            TemplateContentCell cell,
            double availableHeight,
            double width,
            double fontSize)
        {
            FormattedText formattedText = GetText(text, textStyle);
            AlignRotatedTextVertically(cell.TextPresentation.VerticalTextAlignment, ref formattedText);
            formattedText.MaxTextWidth = availableHeight;
            if (width < formattedText.Height)
            {
                if (cell.TextPresentation.ShrinkToFit)
                {
                    ShrinkToFit(ref formattedText, fontSize, width);
                }

                if (availableHeight < formattedText.Width)
                {
                    formattedText.Trimming = TextTrimming.CharacterEllipsis;
                }
            }

            return formattedText;
        }

        #endregion

        /// <summary>
        /// Draws Installations column: special case for QuickLog images
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="sortedData"></param>
        /// <param name="cell"></param>
        /// <param name="width"></param>
        private void DrawInstallationsColumn(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width)
        {
            // At most one well cap is drawn per call, taken from the first installation that has
            // one.
            var capIsDrawn = false;
            var rowHeight = GetRowHeight(cell);
            var pointStyle = new SymbolStyle();
            pointStyle.HorizontalAlignment = HorizontalContentAlignment.Centre;
            pointStyle.VerticalAlignment = VerticalContentAlignment.Top;
            // One SymbolStyle is changed between constructions. symbolsTop is built with Top,
            // symbolsBottom with Centre and symbolsBottomB with Bottom vertical alignment.
            var symbolsTop = new SizedPointSymbols(
                sortedData.TemplateItem.DataReader.PointVectorReader,
                pointStyle, _widthOnePrecentInLocalUnits, width);

            pointStyle.VerticalAlignment = VerticalContentAlignment.Centre;
            var symbolsBottom = new SizedPointSymbols(
                sortedData.TemplateItem.DataReader.PointVectorReader,
                pointStyle, _widthOnePrecentInLocalUnits, width);

            pointStyle.VerticalAlignment = VerticalContentAlignment.Bottom;
            var symbolsBottomB = new SizedPointSymbols(
                sortedData.TemplateItem.DataReader.PointVectorReader,
                pointStyle, _widthOnePrecentInLocalUnits, width);

            var pointStyleLeft = new SymbolStyle();
            pointStyleLeft.HorizontalAlignment = HorizontalContentAlignment.Centre;
            var symbolsLeft = new SizedPointSymbols(
                sortedData.TemplateItem.DataReader.PointVectorReader,
                pointStyleLeft, _widthOnePrecentInLocalUnits, width);

            int count = sortedData.DepthRelatedData.Count;
            // Slots are spaced evenly with a margin at both ends. For a width of 90 and 2
            // installations the spacing is 30, so the centres are at x = 30 and x = 60.
            double eachItemsWidth = width / (count + 1);
            // Y stays 0, the page top, for the whole loop. Only X moves from slot to slot.
            Point currentPoint = new Point(eachItemsWidth, 0);

            double pageBaseDepth = _logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();
            double pageBottom = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
            double prevPageDepth = _logSetup.PreviousPageDepthInClientUnits;

            List<double> transitions = PipeCoverRanking(sortedData.InnerSingleTypeData);
            double pipeCoverPageHeight = HeightInLocalUnits(GetPipeCoverHeight(sortedData.InnerSingleTypeData));
            // Cap and pipe-cover symbols are drawn only on the first sheet of a log whose range
            // starts at the top and that is not a later combined section.
            bool isValidToDrawTopItems = _logSetup.SheetIndex == 0
                    && (_logSetup.Range == null || _logSetup.Range.Top == null || _logSetup.Range.Top == 0)
                    && (_logSetup.CombinedLogSection == CombinedLogSection.None || _logSetup.CombinedLogSection == CombinedLogSection.First);

            for (var i = 0; i < sortedData.DepthRelatedData.Count; i++)
            {
                double instrumentsHeight = 0;

                // Cover and cap entries are left out, so instrumentsHeight is the deepest position
                // of the remaining inner data. With no inner data it stays 0, nothing is drawn,
                // and the installation is still consumed.
                if (sortedData.InnerSingleTypeData != null && sortedData.InnerSingleTypeData.ContainsKey(sortedData.DepthRelatedData[i]))
                {
                    foreach (var singleType in sortedData.InnerSingleTypeData[sortedData.DepthRelatedData[i]])
                    {
                        if (singleType.TemplateItem.PresentationType ==
                                    PresentationType.CoverSymbol
                                    || singleType.TemplateItem.PresentationType ==
                                    PresentationType.CapSymbol)
                            continue;

                        instrumentsHeight = Math.Max(FindDeepestPosition(singleType), instrumentsHeight);
                    }
                }

                var toBeDrawn = true;
                // Because currentPoint.Y is 0, this holds whenever some inner data has a positive
                // deepest position.
                if (instrumentsHeight > currentPoint.Y && sortedData.InnerSingleTypeData != null
                    && sortedData.InnerSingleTypeData.ContainsKey(sortedData.DepthRelatedData[i]))
                {
                    foreach (var instrumentItem in sortedData.InnerSingleTypeData[sortedData.DepthRelatedData[i]].Where(x => x.PresentationType == PresentationType.Image))
                    {
                        // Each image is drawn 8 units wide, centred on the slot's x by shifting it
                        // left by 4.
                        dc.PushTransform(new TranslateTransform(currentPoint.X - 4, 0));
                        DrawImageColumn(dc, instrumentItem, cell, 8);
                        dc.Pop();

                        // An image range that still has items pending keeps the installation from
                        // being consumed on this page.
                        if (instrumentItem.NextToBeUsed < instrumentItem.Max) toBeDrawn = false;
                    }

                    var filteredInstruments = sortedData.InnerSingleTypeData[sortedData.DepthRelatedData[i]]
                        .Where(x => x.PresentationType == PresentationType.PointSymbol && !(x.TemplateItem is TemplateLinearPointSymbolItem));

                    foreach (var instrumentItem in filteredInstruments)
                    {
                        // All calls with true run before any call with false, so everything the
                        // second pass draws lies above the first pass's output. Only the second
                        // pass affects whether the installation is consumed.
                        DrawInstruments(dc, currentPoint.Y, currentPoint.X, instrumentItem, symbolsBottom, symbolsTop, symbolsBottomB, symbolsLeft, true);
                    }
                    foreach (var instrumentItem in filteredInstruments)
                    {
                        DrawInstruments(dc, currentPoint.Y, currentPoint.X, instrumentItem, symbolsBottom, symbolsTop, symbolsBottomB, symbolsLeft, false);

                        if (instrumentItem.NextToBeUsed < instrumentItem.Max) toBeDrawn = false;
                    }
                    if (isValidToDrawTopItems)
                    {
                        if (!capIsDrawn)
                        {
                            var capItem = sortedData.InnerSingleTypeData[sortedData.DepthRelatedData[i]]
                                .Where(x => x.PresentationType == PresentationType.CapSymbol && x.TemplateItem is TemplateLinearPointSymbolItem).FirstOrDefault();
                            if (capItem != null)
                            {
                                // The alignment is written into the template item's own Style
                                // object, so it stays set for later users of that style.
                                var pointStyleCap = ((TemplateLinearPointSymbolItem)capItem.TemplateItem).Style;
                                pointStyleCap.HorizontalAlignment = HorizontalContentAlignment.Centre;
                                pointStyleCap.VerticalAlignment = VerticalContentAlignment.Top;
                                var symbolsCap = new SizedPointSymbols(
                                    sortedData.TemplateItem.DataReader.PointVectorReader,
                                    pointStyleCap, _widthOnePrecentInLocalUnits, width, _textHeightOnePrecentInLocalUnits, rowHeight);

                                // The cap is centred on the whole column, not on this
                                // installation's slot.
                                DrawWellCap(dc, new Point(width / 2, currentPoint.Y), capItem, symbolsCap, transitions.Count == 0);

                                capIsDrawn = true;
                            }
                        }

                        // Pipe covers are drawn only when their computed height is positive.
                        if (pipeCoverPageHeight > 0)
                        {
                            var pipeCoverItemsOnTheCurrentItem = sortedData.InnerSingleTypeData[sortedData.DepthRelatedData[i]]
                                    .Where(x => x.PresentationType == PresentationType.CoverSymbol && x.TemplateItem is TemplateLinearPointSymbolItem);
                            foreach (var pipeCoverItem in pipeCoverItemsOnTheCurrentItem)
                            {
                                DrawPipeCover(dc, currentPoint, pipeCoverItem, symbolsBottom, symbolsTop, symbolsBottomB, symbolsLeft, transitions, pipeCoverPageHeight);
                            }
                        }
                    }
                }

                // currentPoint.X moves to the next slot even when nothing was drawn for this
                // installation.
                if (toBeDrawn) sortedData.NextToBeUsed = i + 1;
                currentPoint.X += eachItemsWidth;
            }
        }

        /// <summary>
        /// Returns the height of the last header row, or 0 when there are no header rows or the
        /// last one is null.
        /// </summary>
        private double GetRowHeight(TemplateContentCell cell)
        {
            double rowHeight = 0;
            if (cell.HeaderRows != null && cell.HeaderRows.LastOrDefault() != null)
            {
                rowHeight = cell.HeaderRows.LastOrDefault().RowHeight;
            }
            return rowHeight;
        }
    }
}
