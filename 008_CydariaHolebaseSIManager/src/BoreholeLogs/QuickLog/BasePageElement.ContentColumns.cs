/*
 * Draws the data area of a borehole log page: column borders, column headers, scale-to-legend
 * headers, footers, vertical scales and each column's data, sent to a renderer by presentation
 * type. DrawContent moves below the template header, then calls AddDataCells and AddDataGroups.
 * DrawDataCells pushes one translate per cell, and AddContentColumn draws the box borders and
 * grids, then sends each SingleTypeData group to its renderer. Each group carries a cursor
 * (NextToBeUsed, plus NextStageToBeUsed for ranges) that outlives the sheet, so drawing resumes
 * where the last sheet stopped. _needAdditionalPage is set when data remains on the last sheet,
 * and every pushed transform is popped in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using System.Windows.Media.Effects;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public abstract partial class BasePageElement : FrameworkElement
    {
        /// <summary>
        /// Places each cell of a row side by side by adding up x from each cell's width, given in
        /// percent and scaled by _widthOnePrecentInLocalUnits. For example, widths of 25 and 40 at
        /// 4 units per percent start the cells at 0 and 100. Each cell is drawn inside its own
        /// translate, so the code inside works from a local origin.
        /// </summary>
        private void DrawDataCells(DrawingContext dc, IEnumerable<TemplateDataRow> rows, double rowHeight, double currentCellHeight)
        {
            foreach (var ar in rows)
            {
                var x = 0.0;
                foreach (var cell in ar.ContentCells)
                {
                    // Matched by the Pop at the end of this loop body; every draw call below
                    // relies on the origin being the cell's left edge.
                    dc.PushTransform(new TranslateTransform(x, 0));
                    var columnWidth = cell.Width * _widthOnePrecentInLocalUnits;
                    x += columnWidth;
                    if (_drawContentArea && _drawDataColumnBorders && !cell.HideBorder)
                    {
                        // The border is a vertical line on the cell's right edge (x =
                        // columnWidth), starting at the section header height minus the row height
                        // and running down by _dataContentAreaForVerticalLines.
                        var yDataOffset = _contextSection.HeaderHeight * _heightOnePrecentInLocalUnits - rowHeight;
                        // A cell without its own border pen falls back to the shared half black
                        // pen.
                        if (cell.BorderPen == null)
                        {
                            dc.DrawLine(_halfBlackPen, new Point(columnWidth, yDataOffset), new Point(columnWidth, _dataContentAreaForVerticalLines + yDataOffset));
                        }
                        else
                        {
                            dc.DrawLine(cell.BorderPen.Pen, new Point(columnWidth, yDataOffset), new Point(columnWidth, _dataContentAreaForVerticalLines + yDataOffset));
                        }
                    }

                    // Header rows take priority; the scale-to-legend header is only looked at when
                    // the cell has no header rows.
                    if (cell.HeaderRows != null)
                    {
                        AddHeaderRows(dc, cell.HeaderRows, false);
                    }
                    else if (cell.ScaleToLegendHeader)
                    {
                        if (cell.ScaleToLegendsLegacy.Count > 0 || cell.ScaleToLegends.Count > 0)
                        {
                            // Only legacy scale-to-legend entries get a header here, drawn inside
                            // the padded width; cells holding only newer ScaleToLegends entries
                            // still reach the border drawing below.
                            if (cell.ScaleToLegendsLegacy.Count > 0)
                            {
                                double paddedColumnWidth;
                                double paddedColumnOffset;
                                ApplyGraphPadding(cell, columnWidth, out paddedColumnWidth, out paddedColumnOffset);

                                dc.PushTransform(new TranslateTransform(paddedColumnOffset, 0));
                                AddScaleToLegendHeaderLegacyMode(dc, cell, currentCellHeight, paddedColumnWidth);
                                dc.Pop();
                            }
                            
                            // These borders span the full unpadded column width at the current
                            // cell height.
                            if (cell.ScaleToLegendCellBorders != null)
                            {
                                DrawBorders(dc, cell.ScaleToLegendCellBorders, columnWidth, currentCellHeight);
                            }
                        }
                    }

                    if (_drawContentArea)
                    {
                        // Templates of version 1.3 or later start the data at currentCellHeight;
                        // older ones use the section header height from HeightInLocalUnits minus
                        // the row height.
                        var yPos = _baseTemplate.Version >= 1.3 ? currentCellHeight : HeightInLocalUnits(_contextSection.HeaderHeight) - rowHeight;

                        // start to draw real data pointers
                        dc.PushTransform(new TranslateTransform(0, yPos));
                        // The content and cut-off line are drawn inside the yPos translate, while
                        // the footer and scales get yPos as a parameter and push their own
                        // transforms.
                        AddContentColumn(dc, cell, columnWidth);
                        DrawCutOffLine(dc, columnWidth);
                        dc.Pop();
                        DrawColumnsFooterAndScale(dc, cell, yPos);
                    }

                    // Pops the per-cell x translate pushed at the start of this iteration, so the
                    // next cell's translate starts from the row origin again.
                    dc.Pop();
                }
                return;
            }
        }

        /// <summary>
        /// Draws the column footer just below the data area (height plus the vertical measure
        /// area), then every custom vertical scale, then the cell's standard vertical scale. All of
        /// these are placed at the given height.
        /// </summary>
        private void DrawColumnsFooterAndScale(DrawingContext dc, TemplateContentCell contentCell, double height)
        {
            // Mode Show draws the footer when FinalTemplateForCombinedPage is null or true, and
            // ShowForCombinedPageOnly draws it only when that value is true. Show with a false
            // value falls to the else branch and draws nothing.
            if (contentCell.ColumnFooter != null &&
                ((contentCell.ColumnFooter.Mode == FooterMode.Show && FinalTemplateForCombinedPage == null) ||
                 (contentCell.ColumnFooter.Mode == FooterMode.Show && (FinalTemplateForCombinedPage != null && FinalTemplateForCombinedPage.Value)) ||
                 (contentCell.ColumnFooter.Mode == FooterMode.ShowForCombinedPageOnly && FinalTemplateForCombinedPage != null && FinalTemplateForCombinedPage.Value)))
            {
                dc.PushTransform(new TranslateTransform(0, height + _logSetup.VerticalMeasureAreaInLocalUnits));
                // The footer height is set before drawing, so the borders and the header cell both
                // use FooterCellHeight.
                contentCell.ColumnFooter.CellHeight = FooterCellHeight;
                DrawCellBorders(dc, contentCell.ColumnFooter);
                DrawHeaderCell(dc, contentCell.ColumnFooter);
                dc.Pop();
            }
            else
            {
                // A ShowForCombinedPageOnly footer on a page that is not combined (null) still
                // gets its borders, without DrawHeaderCell. With a false value nothing is drawn.
                if (contentCell.ColumnFooter != null && contentCell.ColumnFooter.Mode == FooterMode.ShowForCombinedPageOnly)
                {
                    if (FinalTemplateForCombinedPage == null)
                    {
                        dc.PushTransform(new TranslateTransform(0, height + _logSetup.VerticalMeasureAreaInLocalUnits));
                        contentCell.ColumnFooter.CellHeight = FooterCellHeight;
                        DrawCellBorders(dc, contentCell.ColumnFooter);
                        dc.Pop();
                    }
                }
            }

            if (contentCell.CustomVerticalScales != null)
            {
                foreach (var scale in contentCell.CustomVerticalScales)
                {
                    // A scale bar aligned right is moved to the cell's right edge, with the width
                    // converted from percent to local units; any other alignment stays at the left
                    // edge.
                    var horizontalScaleOffset = scale.HorizontalScaleBarAlignment == TextAlignment.Right
                        ? contentCell.Width * _widthOnePrecentInLocalUnits
                        : 0.0;
                    dc.PushTransform(new TranslateTransform(horizontalScaleOffset, height));
                    DrawAlternativeScale(dc, scale, contentCell.Width);
                    dc.Pop();
                }
            }

            if (contentCell.VerticalScale != null)
            {
                // Same rule for the standard scale, with the Options.AlignRight flag choosing
                // between the right edge and zero.
                var horizontalScaleOffset = contentCell.VerticalScale.Options.AlignRight
                    ? contentCell.Width * _widthOnePrecentInLocalUnits
                    : 0.0;
                var style = new TextStyle(contentCell.TextPresentation, _textHeightOnePrecentInLocalUnits);
                dc.PushTransform(new TranslateTransform(horizontalScaleOffset, height));
                contentCell.VerticalScale.Scale.DrawVerticalScale(dc, _logSetup, style);
                dc.Pop();
            }
        }

        /// <summary>
        /// Builds the AlternativeScaleVisual on first use and stores it on the CustomVerticalScale.
        /// Later calls reuse it, so the width, text height and setup given at first creation stay
        /// in effect.
        /// </summary>
        private void DrawAlternativeScale(DrawingContext dc, CustomVerticalScale customVerticalScale, double width)
        {
            if (customVerticalScale.ScaleVisual == null)
            {
                customVerticalScale.ScaleVisual = new AlternativeScaleVisual(
                    customVerticalScale, _textHeightOnePrecentInLocalUnits,
                    _widthOnePrecentInLocalUnits, _logSetup, width);
            }

            customVerticalScale.ScaleVisual.DrawVerticalScale(dc, _logSetup);
        }

        /// <summary>
        /// Returns the range base once the current page depth has reached or passed it, otherwise
        /// null. For example, a base of 12.5 with a page depth of 15 gives 12.5, and a page depth
        /// of 10 gives null; a missing range or base also gives null.
        /// </summary>
        private double? GetForcedFinalDepth()
        {
            if (_logSetup.Range != null && _logSetup.Range.Base != null && _logSetup.CurrentPageDepthInClientUnits >= _logSetup.Range.Base)
            {
                return _logSetup.Range.Base;
            }

            return null;
        }


        /// <summary>
        /// Draws one column's data area: box borders, scale grids, then either a data table or each
        /// typed data group from GetContent. On the last sheet it sets _needAdditionalPage whenever
        /// data is left undrawn.
        /// </summary>
        private void AddContentColumn(DrawingContext dc, TemplateContentCell cell, double width)
        {
            if (cell.Box)
            {
                // On a combined page, unless the cell asks for its divider border, a clone of the
                // box borders is changed by section position: index 3 for the first section, 1 and
                // 3 for interim ones, 1 for the last. The clone leaves the cell's own borders
                // unchanged; with no borders configured nothing is drawn.
                if (FinalTemplateForCombinedPage != null && !cell.ShowDividerBorderForCombinedLog)
                {
                    if (cell.BoxBorders != null && cell.BoxBorders.HasBorders)
                    {
                        var border = cell.BoxBorders.Clone();
                        switch (_logSetup.CombinedLogSection)
                        {
                            case CombinedLogSection.First:
                                border.AddBorder(3, null);
                                break;
                            case CombinedLogSection.Interim:
                                border.AddBorder(1, null);
                                border.AddBorder(3, null);
                                break;
                            case CombinedLogSection.Last:
                                border.AddBorder(1, null);
                                break;
                        }

                        DrawBorders(dc, border, width, _logSetup.VerticalMeasureAreaInLocalUnits);
                    }
                }
                else if (cell.BoxBorders == null || !cell.BoxBorders.HasBorders)
                {
                    // With no configured box borders, a plain rectangle covering the column width
                    // and the full vertical measure area is drawn with the half black pen.
                    dc.DrawRectangle(null, _halfBlackPen, new Rect(new Point(0, 0), new Point(width, _logSetup.VerticalMeasureAreaInLocalUnits)));
                }
                else
                {
                    DrawBorders(dc, cell.BoxBorders, width, _logSetup.VerticalMeasureAreaInLocalUnits);
                }
            }

            
            double colWidth;
            double colOffset;
            // ApplyGraphPadding may subtract and return padding from the resulting width &
            // offset to draw our columns within
            bool hasPadding = ApplyGraphPadding(cell, width, out colWidth, out colOffset);

            // One grid is drawn for each legacy or newer scale-to-legend entry whose ShowGrid is
            // set, always inside the padded area; hasPadding tells DrawGrid whether the width was
            // reduced.
            foreach (var fixedScale in cell.ScaleToLegendsLegacy)
            {
                if (fixedScale.Key.ShowGrid)
                {
                    dc.PushTransform(new TranslateTransform(colOffset, 0));
                    DrawGrid(dc, fixedScale.Key.GetScale(), colWidth, hasPadding);
                    dc.Pop();
                }
            }

            foreach (var fixedScale in cell.ScaleToLegends)
            {
                if (fixedScale.Key.ShowGrid)
                {
                    dc.PushTransform(new TranslateTransform(colOffset, 0));
                    DrawGrid(dc, fixedScale.Key.GetScale(), colWidth, hasPadding);
                    dc.Pop();
                }
            }

            // A grouped cell (Group above zero) stops after its borders and grids, so none of its
            // data is drawn here.
            if (cell.Group > 0)
            {
                return;
            }

            // A table-type data item replaces all other content of the cell and is drawn only
            // while it is not Finished.
            if (cell.TableTypeDataItem != null)
            {
                if (!cell.TableTypeDataItem.Finished)
                {
                    DrawDataTable(dc, cell.TableTypeDataItem, cell, width);
                }

                // SheetIndex counts from zero, so index 2 of 3 sheets is the last one; an
                // unfinished table there asks for another page.
                if ((_logSetup.SheetIndex + 1 == _logSetup.SheetsNumber) && !cell.TableTypeDataItem.Finished)
                {
                    _needAdditionalPage = true;
                }

                return;
            }

            // Counts image and point-symbol groups, but only DrawImageColumn receives the index.
            var imageCellIndex = 0;
            // After most renderers, SetCounterToMaxForLimitedRangeData gets the group's upper
            // bound (Max, or the item count for installations) and the width used for drawing.
            foreach (var sortedData in cell.GetContent(_logSetup.Range))
            {
                switch (sortedData.PresentationType)
                {
                    case PresentationType.Text:
                        // Each vertical alignment has its own text renderer; any value not listed
                        // here falls to DrawTextColumnExact.
                        switch (cell.DataVerticalAlignment)
                        {
                            case DataVerticalAlignment.Above:
                                DrawTextColumnAboveTop(dc, sortedData, cell, width);
                                break;
                            case DataVerticalAlignment.AboveTop:
                                DrawTextColumnDescription(dc, sortedData, cell, width);
                                break;
                            case DataVerticalAlignment.BelowTop:
                                DrawTextColumnBelowTop(dc, sortedData, cell, width);
                                break;
                            case DataVerticalAlignment.Centre:
                                DrawTextColumnMiddle(dc, sortedData, cell, width);
                                break;
                            default:
                                DrawTextColumnExact(dc, sortedData, cell, width);
                                break;
                        }
                        break;

                    case PresentationType.RotatedText:
                        DrawRotatedTextColumn(dc, sortedData, cell, width);
                        break;

                    case PresentationType.Image:
                        DrawImageColumn(dc, sortedData, cell, width, imageCellIndex);
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, width);
                        imageCellIndex++;
                        break;

                    case PresentationType.PointSymbol:
                        DrawSymbolColumn(dc, sortedData, width);
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, width);
                        imageCellIndex++;
                        break;

                    case PresentationType.TextBox:
                        DrawTextBoxColumn(dc, sortedData, cell, width, false);
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, width);
                        break;

                    case PresentationType.RotatedTextBox:
                        DrawTextBoxColumn(dc, sortedData, cell, width, true);
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, width);
                        break;

                    case PresentationType.Installation:
                        DrawInstallationsColumn(dc, sortedData, cell, width);
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.DepthRelatedData.Count, dc, width);
                        break;

                    case PresentationType.WaterStrike:
                        DrawWaterStrikeColumn(dc, sortedData, width, WidthInLocalUnits(cell.TextPresentation.HorizontalTextPadding));
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, width);
                        break;

                    case PresentationType.Graph:
                        // Graph-like types are drawn in the padded area, moved by colOffset, and
                        // the counter update gets colWidth instead of the full width.
                        dc.PushTransform(new TranslateTransform(colOffset, 0));
                        DrawGraph(dc, sortedData, colWidth, _graphGap);
                        dc.Pop();
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, colWidth);
                        break;

                    case PresentationType.ScatterGraph:
                        dc.PushTransform(new TranslateTransform(colOffset, 0));
                        DrawScatterGraph(dc, sortedData, colWidth);
                        dc.Pop();
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, colWidth);
                        break;

                    case PresentationType.ConnectorBarGraph:
                        dc.PushTransform(new TranslateTransform(colOffset, 0));
                        DrawConnectorBarGraph(dc, sortedData, colWidth);
                        dc.Pop();
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, colWidth);
                        break;
                    case PresentationType.AlternativeCoreRun:
                        DrawAlternativeCoreRun(dc, sortedData, width, WidthInLocalUnits(cell.TextPresentation.HorizontalTextPadding));
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, width);
                        break;

                    case PresentationType.BarChart:
                        // For bar charts the counter update runs before the padded transform is
                        // popped.
                        dc.PushTransform(new TranslateTransform(colOffset, 0));
                        DrawBarCharts(dc, sortedData, colWidth);
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, colWidth);
                        dc.Pop();
                        break;
                    case PresentationType.HorizontalLine:
                        DrawLineColumn(dc, sortedData, cell, width);
                        SetCounterToMaxForLimitedRangeData(sortedData, sortedData.Max, dc, width);
                        break;
                    // Unsupported presentation types skip all their items by moving the cursor to
                    // Max, so they never ask for an extra page.
                    default:
                        if (sortedData.DepthRelatedData != null)
                            sortedData.NextToBeUsed = sortedData.Max;
                        break;
                }

                // Checked after every group: on the last sheet, a cursor still below Max (for
                // example 7 of 10) means items were not drawn and another page is needed.
                if (_logSetup.SheetIndex + 1 == _logSetup.SheetsNumber && sortedData.NextToBeUsed < sortedData.Max)
                {
                    _needAdditionalPage = true;
                }
            }

        }


        /// <summary>
        /// On templates of version 1.4 or later with a text presentation, the horizontal text
        /// padding is taken from both sides. For example, width 100 with padding 5 gives a padded
        /// width of 90 and an offset of 5. Returns true only when the width changed, so zero
        /// padding returns false even on newer templates.
        /// </summary>
        private bool ApplyGraphPadding(TemplateContentCell cell, double width, out double paddedWidth,
            out double paddedOffset)
        {
            if (_baseTemplate.Version >= 1.4 && cell.TextPresentation != null)
            {
                double padding = WidthInLocalUnits(cell.TextPresentation.HorizontalTextPadding);
                paddedWidth = width - (2 * padding);
                paddedOffset = padding;
            }
            else
            {
                paddedWidth = width;
                paddedOffset = 0;
            }

            return !paddedWidth.Equals(width);
        }

        /// <summary>
        /// When the text is at least as tall as the vertical measure area, its MaxTextHeight is
        /// capped to that area and true is returned; shorter text is left unchanged.
        /// </summary>
        private bool DoesItemNeedsFullHeight(ref FormattedText ft)
        {
            bool fullSize = false;
            if (ft.Height >= _logSetup.VerticalMeasureAreaInLocalUnits)
            {
                ft.MaxTextHeight = _logSetup.VerticalMeasureAreaInLocalUnits;
                fullSize = true;
            }
            return fullSize;
        }

        /// <summary>
        /// Draws the optional line at the bottom of the measure area across the column, using the
        /// configured pen or the half black pen. It then places the centred continuation text at y
        /// = TOTAL_SCALE_AREA_AVAILABLE from the column's left edge.
        /// </summary>
        private void ContinuedOnNextSheet(DrawingContext dc, double width, TextStyle additionalLinesTextStyle, AdditionalColumnLines additionalColumnLines)
        {
            var origin = new Point(0, _logSetup.VerticalMeasureAreaInLocalUnits);
            Pen linePen = null;
            if (additionalColumnLines.ShowContinuedOnNextSheetLine)
            {
                linePen = additionalColumnLines.ContinuedOnNextSheetLine == null ? _halfBlackPen : additionalColumnLines.ContinuedOnNextSheetLine.Pen;
            }

            if (linePen != null)
            {
                dc.DrawLine(linePen, origin, new Point(width, _logSetup.VerticalMeasureAreaInLocalUnits));
            }

            var contNextText = GetAdditionalLinesFormattedText(width, additionalLinesTextStyle, additionalColumnLines.ContinuedOnNextSheetText,
                                            additionalColumnLines.ContinueOnNextSheetPresentation, additionalColumnLines.ContinueOnNextSheetItem);
            if (contNextText != null)
            {
                origin.Y = _logSetup.TOTAL_SCALE_AREA_AVAILABLE;
                dc.DrawText(contNextText, origin);
            }
        }

        /// <summary>
        /// A referenced item's data wins over the default text. If an item is set but its data is
        /// blank, no text is made even when a default exists. The default is a format string whose
        /// {0} takes the section's FinalDepth, so "to {0}" with 8.5 gives "to 8.5".
        /// </summary>
        private FormattedText GetAdditionalLinesFormattedText(double width, TextStyle defaultAdditionalLinesTextStyle, string defaultText, TextPresentation textPresentation, TemplateReferenceItem item)
        {
            FormattedText formattedText = null;
            if (item != null)
            {
                var data = item.GetData();
                if (!string.IsNullOrWhiteSpace(data))
                {
                    // A given presentation brings its own font size through
                    // DrawingUtilities.GetText and also wraps to the width; otherwise the default
                    // style is used.
                    if (textPresentation != null)
                    {
                        formattedText = DrawingUtilities.GetText(data, textPresentation, TextHeightInLocalUnits(textPresentation.CellFontSize), width);
                    }
                    else
                    {
                        formattedText = GetText(data, defaultAdditionalLinesTextStyle);
                    }
                }
            }
            else if (!string.IsNullOrWhiteSpace(defaultText))
            {
                formattedText = GetText(string.Format(defaultText, _contextSection.FinalDepth), defaultAdditionalLinesTextStyle);
            }

            // Every text returned is limited to the column width and centred in it.
            if (formattedText != null)
            {
                formattedText.MaxTextWidth = width;
                formattedText.TextAlignment = TextAlignment.Center;
            }
            return formattedText;
        }


        /// <summary>
        /// Moves the drawing down by the template header height (percent times
        /// _heightOnePrecentInLocalUnits). Section borders are drawn only when the section height
        /// is above zero, and groups are moved further down by the section header height.
        /// </summary>
        protected void DrawContent(DrawingContext dc, double drawingWidth)
        {
            dc.PushTransform(new TranslateTransform(0, _baseTemplate.Header.Height * _heightOnePrecentInLocalUnits));
            if ((_contextSection.Borders != null) && (_contextSection.Height > 0))
            {
                DrawBorders(dc, _contextSection.Borders, drawingWidth, HeightInLocalUnits(_contextSection.Height));
            }

            AddDataCells(dc, _contextSection.DataColumns);
            if (_contextSection.Groups != null)
            {
                dc.PushTransform(new TranslateTransform(0, HeightInLocalUnits(_contextSection.HeaderHeight)));
                AddDataGroups(dc, _contextSection.Groups);
                dc.Pop();
            }
            dc.Pop();
        }

        /// <summary>
        /// Draws each group in the dictionary's value order; the integer keys are not used.
        /// </summary>
        protected void AddDataGroups(DrawingContext dc, Dictionary<int, TemplateContentGroup> dictionary)
        {
            foreach (var key in dictionary.Values)
            {
                DrawGroupedTextColumnExact(dc, key);
            }
        }

        #region DataUpdaters

        /// <summary>
        /// Draws a column's items rotated by 270 degrees. A range item's text is drawn once, when
        /// more than half of the range lies on the page, and NextStageToBeUsed = 1 records this. A
        /// range whose base is below the page keeps the cursor on it, so it continues on the next
        /// sheet without redrawing the text.
        /// </summary>
        private void DrawRotatedTextColumn(DrawingContext dc, SingleTypeData sortedData, TemplateContentCell cell, double width)
        {
            // This height is the footer height plus the total scale area, less vertical padding,
            // and is used only to fit point items.
            double height = HeightInLocalUnits(_contextSection.FooterHeight) + _logSetup.TOTAL_SCALE_AREA_AVAILABLE;

            var horizontalPaddingAdjustment = cell.TextPresentation.HorizontalTextPadding * _widthOnePrecentInLocalUnits;

            // Vertical padding is measured in text-height units, unlike the horizontal padding
            // above it, which uses width units.
            var verticalOffsetForRotation = cell.TextPresentation.VerticalPadding * _textHeightOnePrecentInLocalUnits;
            if (verticalOffsetForRotation > 0.0)
            {
                height -= verticalOffsetForRotation;
            }

            var style = new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits);

            var yDataOffset = _logSetup.LimitedByRangeVerticalMeasureAreaInLocalUnits();
            var rangeAreaInClientUnits = _logSetup.LimitedByRangeVerticalMeasureAreaInClientUnits();
            var todaysStart = 0.0;
            var prevPageLowestLocalDepth = _logSetup.PreviousPageDepthInClientUnits;

            var horizontalAlignment = cell.TextPresentation.HorizontalTextAlignment;
            var effectiveWidth = width;
            // Horizontal padding is removed only if some width remains. For example, width 30 with
            // padding 10 leaves 10, while padding 20 leaves the full 30.
            if (2 * horizontalPaddingAdjustment < width)
            {
                effectiveWidth -= 2 * horizontalPaddingAdjustment;
            }
            RangeDataItem rdi = null;
            for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                // The loop stops at the first item whose top lies below the current page depth;
                // that item and later ones wait for a later sheet.
                if (sortedData.DepthRelatedData[i].TopDepth > _logSetup.CurrentPageDepthInClientUnits)
                {
                    break;
                }

                var yOffset = yDataOffset;
                var endPosition = false;
                rdi = sortedData.DepthRelatedData[i] as RangeDataItem;
                if (rdi != null)
                {
                    // Depths are made relative to the previous page's lowest depth before
                    // conversion. todaysStart keeps the greatest top seen, so a range's text never
                    // starts above an earlier range's top.
                    var topPosition = _logSetup.VerticalScale.MetersToLocalUnits(rdi.TopDepth - prevPageLowestLocalDepth);
                    if (todaysStart <= topPosition)
                    {
                        todaysStart = topPosition;
                    }

                    // Only a base that lies within the range-limited area moves yOffset to the
                    // base, never above todaysStart. Otherwise yOffset stays at the bottom of the
                    // area and the range is not finished.
                    if (rangeAreaInClientUnits >= rdi.BaseDepth)
                    {
                        yOffset = _logSetup.VerticalScale.MetersToLocalUnits(rdi.BaseDepth - prevPageLowestLocalDepth);
                        if (yOffset < todaysStart)
                        {
                            yOffset = todaysStart;
                        }
                        endPosition = true;
                    }

                    // The text is drawn once more than half the range is on the page. For example,
                    // top 2 and base 6 give a middle of 2, so it is drawn once the range area
                    // passes 4.
                    if (sortedData.NextStageToBeUsed < 1)
                    {
                        var middle = (rdi.BaseDepth - rdi.TopDepth) / 2;
                        if (rangeAreaInClientUnits > rdi.BaseDepth - middle)
                        {
                            var availableHeight = yOffset - todaysStart;
                            // Vertical padding is taken off both ends only if some height remains
                            // after that.
                            if (2 * verticalOffsetForRotation < availableHeight)
                            {
                                availableHeight -= (2 * verticalOffsetForRotation);
                                yOffset -= verticalOffsetForRotation;
                                todaysStart += verticalOffsetForRotation;
                            }

                            var rangeText = VerticalTextForTextBox(rdi.Legend, style, cell, availableHeight, width, style.FontSize);
                            var offsetForRotation = AlignRotatedTextHorizontally(horizontalAlignment, effectiveWidth,
                                                                                           rangeText.Height,
                                                                                           horizontalPaddingAdjustment);

                            AddRotatedText(dc, offsetForRotation, yOffset, rangeText, 270);
                            sortedData.NextStageToBeUsed = 1;
                        }
                    }
                    // If the base is not on this page, the loop ends with the cursor still on this
                    // item, and NextStageToBeUsed tells the next sheet whether its text is already
                    // drawn.
                    if (!endPosition) break;
                    sortedData.NextToBeUsed = i + 1;
                    sortedData.NextStageToBeUsed = 0;
                }
                else if (sortedData.DepthRelatedData[i] is SingleDepthDataItem)
                {
                    // A single-depth item is drawn at its top depth and always moves the cursor
                    // on, even when its text is null.
                    var data = sortedData.DepthRelatedData[i].ToString();
                    if (data != null)
                    {

                        var ft = GetText(data, style);
                        ft.TextAlignment = cell.TextPresentation.HorizontalTextAlignment;

                        var yPosition = _logSetup.VerticalScale.MetersToLocalUnits(sortedData.DepthRelatedData[i].TopDepth - _logSetup.PreviousPageDepthInClientUnits);

                        var finalYPosition = FormatTextForRotatedPointData(ref ft, yPosition, height, effectiveWidth, verticalOffsetForRotation, cell.TextPresentation.VerticalTextAlignment, horizontalAlignment, style, TextTrimming.CharacterEllipsis);
                        var offsetForRotation = AlignRotatedTextHorizontally(horizontalAlignment, effectiveWidth,
                                                                                       ft.Height,
                                                                                       horizontalPaddingAdjustment);

                        AddRotatedText(dc, offsetForRotation, finalYPosition, ft, 270);
                    }

                    sortedData.NextStageToBeUsed = 1;
                    sortedData.NextToBeUsed = i + 1;
                }
                else
                {
                    // Any other item type is skipped without drawing.
                    sortedData.NextToBeUsed = i + 1;
                    sortedData.NextStageToBeUsed = 0;
                }
            }
        }

        /// <summary>
        /// Translates first and rotates about the new origin, so the text turns around (x, y); at
        /// 270 degrees it runs upward from that point. Both transforms are popped.
        /// </summary>
        private void AddRotatedText(DrawingContext dc, double x, double y, FormattedText ft, int angle)
        {
            dc.PushTransform(new TranslateTransform(x, y));
            dc.PushTransform(new RotateTransform(angle));
            dc.DrawText(ft, ZERO_POINT);
            dc.Pop();
            dc.Pop();
        }

        /// <summary>
        /// After the 270 degree rotation the text's Width runs up the depth axis from the returned
        /// y. The returned position is moved so the text stays between zero and availableHeight,
        /// and text is trimmed when it is longer than the whole height.
        /// </summary>
        private double FormatTextForRotatedPointData(ref FormattedText ft, double yPosition, double availableHeight,
                                                     double textWidth, double yOffset,
                                                     VerticalContentAlignment verticalTextAlignment,
                                                     TextAlignment horizontalTextAlignment, TextStyle textStyle,
                                                     TextTrimming textTrimming)
        {
            switch (verticalTextAlignment)
            {

                case VerticalContentAlignment.Bottom:

                    ft.TextAlignment = TextAlignment.Right;
                    // For Bottom alignment, text longer than the space below is pinned to the
                    // bottom, then trimmed if its overflow is larger than the full height.
                    // Otherwise it moves down by half its width and up by the padding. For
                    // example, y 40, width 20 and padding 2 give 48.
                    var remainingAreaInLocalUnits = availableHeight - yPosition;
                    if (ft.Width > remainingAreaInLocalUnits)
                    {
                        var overflowOverDepthInLocalUnits = ft.Width - remainingAreaInLocalUnits;
                        yPosition = availableHeight;
                        if (overflowOverDepthInLocalUnits > availableHeight)
                        {
                            ft.Trimming = textTrimming;
                            ft.MaxTextWidth = availableHeight;
                        }
                    }
                    else
                    {
                        yPosition += (ft.Width / 2);
                        yPosition -= yOffset;
                    }

                    break;

                case VerticalContentAlignment.Top:

                    ft.TextAlignment = TextAlignment.Left;
                    // For Top alignment, text that would rise above zero is moved down to its
                    // width minus the padding. For example, y 10, width 30 and padding 2 give 28,
                    // capped and trimmed at availableHeight.
                    if (ft.Width > yPosition)
                    {
                        var overflowOverDepthInLocalUnits = ft.Width - yPosition - yOffset;
                        yPosition += overflowOverDepthInLocalUnits;
                        if (yPosition > availableHeight)
                        {
                            ft.Trimming = textTrimming;
                            ft.MaxTextWidth = availableHeight;
                            yPosition = availableHeight;
                        }
                    }

                    break;

                case VerticalContentAlignment.Centre:

                    ft.TextAlignment = TextAlignment.Center;
                    var offsetForCentreAlignment = 0.0;
                    yPosition += offsetForCentreAlignment;
                    var remainingAreaInLocalUnitsForCentreAlignment = availableHeight - yPosition;
                    // For Centre alignment, a position within the padding of the bottom is pinned
                    // there. Text wider than its y is moved down to half its width, so y 5 with
                    // width 30 gives 15.
                    if (remainingAreaInLocalUnitsForCentreAlignment < yOffset)
                    {
                        var overflowOverDepthInLocalUnits = ft.Width - remainingAreaInLocalUnitsForCentreAlignment;
                        yPosition = availableHeight;
                        if (overflowOverDepthInLocalUnits > availableHeight)
                        {
                            ft.Trimming = textTrimming;
                            ft.MaxTextWidth = availableHeight;
                        }
                    }
                    else if (ft.Width > yPosition)
                    {
                        var extra = (ft.Width / 2) - yPosition;
                        yPosition += extra;
                        if (yPosition > availableHeight)
                        {
                            ft.Trimming = textTrimming;
                            ft.MaxTextWidth = availableHeight;
                            yPosition = availableHeight;
                        }
                    }
                    break;
            }

            // Any other alignment returns the position unchanged and leaves the text as it was.
            return yPosition;
        }
        #endregion
    }
}
