/*
 * Lays out and draws a cross-section page in which every dynamic section of a repeating template
 * becomes a ContextPageElement child, placed side by side over a shared vertical scale. The
 * constructor creates the children, then works out each child's left x. Children are either spread
 * evenly across 80 percent of the printing width or, when horizontal scaling is on and the ruler
 * has at least two markers, placed at their ruler distance converted by the horizontal scale.
 * MeasureOverride and ArrangeOverride size the children and place them at those x values and at
 * depths taken from each section's ground level. OnRender draws the frame, header, vertical scale,
 * horizontal scale table, depth arrow, footer and, when present, a legend.
 * Template.DataReader.EntityNumber is shared state, so each step that reads one location's data
 * first sets it to that location's index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scale;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Size = System.Windows.Size;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class SectionPageElement : BasePageElement
    {
        /// <summary>
        /// x of the scale origin, 15 percent of the printing width in from the margin; children and
        /// the drawn scales are offset from it.
        /// </summary>
        private readonly double _scaleVPositionX;
        /// <summary>
        /// Width given to the vertical scale and the locations, 80 percent of the printing width.
        /// </summary>
        private readonly double _scaleVPositionWidth;
        /// <summary>
        /// Negative, so the horizontal scale table and the depth arrow start 10 percent of the
        /// width to the left of the scale origin.
        /// </summary>
        private readonly double _scalePositionXForHorizontal;
        /// <summary>
        /// Unused part of the total scale area. It is added as a downward shift to the vertical
        /// scale and to the children, so the measured range ends at the bottom of that area.
        /// </summary>
        private readonly double _verticalCorrectionForMeasurableArea;
        private readonly double _widthOfEachIndividualSection;
        private readonly double _sectionOffset;
        private readonly double _gapBetweenSections;
        private readonly bool[] _showLocations;
        private readonly bool _scaleHorizontally;
        /// <summary>
        /// Left x of each location relative to the scale origin: indexed by ruler marker when
        /// scaled horizontally, otherwise by location.
        /// </summary>
        private readonly double[] _horizontalPositions;
        private readonly double _childsWidthOnePrecentInLocalUnits;
        private readonly double _childsTextHeightOnePrecentInLocalUnits;
        private readonly double[] _horizontalRuler;
        /// <summary>
        /// True where a ruler marker carries a location; the n-th true flag belongs to the n-th
        /// child.
        /// </summary>
        private readonly bool[] _locationAtIndex;
        private readonly bool _hideChainages;
        private readonly decimal? _graphGap;
    
        private RepetativeTemplate _template;
        private UIElementCollection _internalChildren;

        public SectionPageElement(
            PageSetup pageSetup,
            LogMeasurableArea logSettings,
            ScaleVisual scaleVisual,
            RepetativeTemplate template,
            bool[] showLocations,
            bool scaleHorizontally,
            double widthOnePrecentInLocalUnits, 
            double heightOnePrecentInLocalUnits,
            bool[] locationAtIndex,
            bool hideChainages,
            double subElementWidthOnePrecentInLocalUnits,
            double subElementTextHeightOnePrecentInLocalUnits,
            decimal? graphGap)
            : base(
                pageSetup,
                logSettings,
                scaleVisual,
                template,
                template.Content,
                widthOnePrecentInLocalUnits,
                heightOnePrecentInLocalUnits,
                heightOnePrecentInLocalUnits)
        {
            UseLayoutRounding = true;
            _template = template;
            _showLocations = showLocations;
            _scaleHorizontally = scaleHorizontally;
            _childsTextHeightOnePrecentInLocalUnits = subElementTextHeightOnePrecentInLocalUnits;
            _childsWidthOnePrecentInLocalUnits = subElementWidthOnePrecentInLocalUnits;
            _graphGap = graphGap;
            // Children must exist before the spacing below is computed, because that step divides
            // by their count.
            AddRepetativeContext();

            _scaleVPositionWidth = WidthInLocalUnits(80.0);
            _scaleVPositionX = WidthInLocalUnits(15.0);
            _scalePositionXForHorizontal = -WidthInLocalUnits(10.0);
            // For example, a total of 500 with 420 used for the measured depth range shifts the
            // scale and the locations down by 80.
            _verticalCorrectionForMeasurableArea = _logSetup.TOTAL_SCALE_AREA_AVAILABLE -
                                                   _logSetup.VerticalMeasureAreaInLocalUnits;

            _widthOfEachIndividualSection = FindWidthOfEachIndividualSection();
            // Worked example: a 560-wide scale area, 100-wide sections and four children give a
            // gap of (560 - 100) / 4 = 115 and an offset of 57.5.
            _gapBetweenSections = (_scaleVPositionWidth - _widthOfEachIndividualSection)/_internalChildren.Count;
            _sectionOffset = _gapBetweenSections/2.0;
            _locationAtIndex = locationAtIndex;
            _horizontalRuler = _contextSection.HorizontalScale.Markers;
            _hideChainages = hideChainages;

            // Ruler placement needs two or more markers; otherwise the locations are spaced
            // evenly.
            if (scaleHorizontally && _horizontalRuler != null && _horizontalRuler.Length > 1)
            {
                _horizontalPositions = new double[_horizontalRuler.Length];
                _sectionOffset = _widthOfEachIndividualSection/2.0; // overwrite previous _sectionOffset definitions
                for (int i = 0; i < _horizontalRuler.Length; i++)
                {
                    // The offset here is half a section width, and half of that is added again.
                    // With 100-wide sections, markers at 0, 50 and 120 m and 2 units per metre,
                    // the positions are 25, 125 and 265.
                    _horizontalPositions[i] = _logSetup.HorizontalScale.MetersToLocalUnits(_horizontalRuler[i] - _horizontalRuler[0]) 
                                              + _sectionOffset/2.0;
                }
            }
            else
            {
                // Sized by _showLocations and filled from index 0, so that array must be non-empty
                // and at least as long as the child list. The earlier example gives 57.5, 172.5,
                // 287.5 and 402.5.
                _horizontalPositions = new double[_showLocations.Length];
                _horizontalPositions[0] =_sectionOffset;
                for (int i = 1; i < _showLocations.Length; i++)
                {
                    _horizontalPositions[i] = _gapBetweenSections*i + _sectionOffset;
                }
            }            
        }

        /// <summary>
        /// Each child is measured at the full available size; the page returns only the last
        /// child's desired size, or an empty size when there are no children.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size lastSize = new Size();
            foreach (UIElement child in _internalChildren)
            {
                child.Measure(availableSize);
                lastSize = child.DesiredSize;
            }

            return lastSize;
        }

        /// <summary>
        /// Children are not arranged within finalSize; PositionLocations gives each one its own
        /// rectangle in page coordinates.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            PositionLocations();
            return finalSize;
        }

        /// <summary>
        /// Overriding the count and GetVisualChild lets WPF render and lay out the children as this
        /// page's visuals.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return _internalChildren.Count;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= _internalChildren.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            return _internalChildren[index];
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Page] Preparing sheet {0}", _logSetup.SheetIndex);
            DrawLog(drawingContext);
            Log.Debug("[Borehole Logs, Page] Sheet {0} is ready", _logSetup.SheetIndex);
        }

        private void AddRepetativeContext()
        {
            // Passing this element as both parents makes every added child its visual and logical
            // child.
            _internalChildren = new UIElementCollection(this, this);
            for (int i = 0; i < _template.DynamicSections.Length; i++)
            {
                // Set before each child is constructed, so the child reads section i's data.
                _template.DataReader.EntityNumber = i;
                var childContext =
                    new ContextPageElement(
                        _pageSetup,
                        _logSetup,
                        _scaleVisual,
                        _template,
                        _template.DynamicSections[i],
                        _childsWidthOnePrecentInLocalUnits,
                        _heightOnePrecentInLocalUnits,
                        _childsTextHeightOnePrecentInLocalUnits)
                    {
                        DrawDataColumnBorders = false,
                        GraphGap = _graphGap,
                        GridDepthOverride = _template.DynamicSections[i].GetMaxDepth()
                    };
                _internalChildren.Add(childContext);
            }
        }

        private void DrawLog(DrawingContext dc)
        {
            Pen pen = new Pen(Brushes.White, 1);
            pen.Freeze();

            double height = _pageSetup.PaperSize.Height;
            double width = _pageSetup.PaperSize.Width;
            Point Origin = new Point(0, 0);

            // Clips to the paper, then draws an invisible rectangle over all of it at zero
            // opacity. The opacity push is popped at once, while the clip stays until the method's
            // last pop.
            dc.PushClip(new RectangleGeometry(new Rect(Origin, new Size(width, height))));
            dc.PushOpacity(0);
            dc.DrawRectangle(null, pen, new Rect(Origin, new Size(width, height)));
            dc.Pop();

            // Everything below is in printing-area coordinates, inside the page margins.
            dc.PushTransform(new TranslateTransform(_pageSetup.Margin.Left, _pageSetup.Margin.Top));

            var logPageHeight = _pageSetup.LogPrintingArea.Height;
            var logPageWidth = _pageSetup.LogPrintingArea.Width;

            // Outer Border
            AddOuterBorder(dc, logPageWidth, logPageHeight);

            // Draw header
            AddFramedHeaderRows(dc, logPageWidth);

            // The origin moves to the scale's left edge, below the page header and the content
            // header.
            dc.PushTransform(new TranslateTransform(_scaleVPositionX, HeightInLocalUnits(_template.Header.Height + _template.Content.HeaderHeight)));
            // The vertical correction applies only to the vertical scale and is popped right after
            // it.
            dc.PushTransform(new TranslateTransform(0, _verticalCorrectionForMeasurableArea));
            _scaleVisual.DrawVerticalScaleForSections(dc, _logSetup, _scaleVPositionWidth);
            dc.Pop();

            // The offset reduces to Content.Height minus the content header height. With a 10
            // percent header, 70 percent content and a 5 percent content header, the origin lands
            // at 80 percent, at the top of the horizontal scale table.
            dc.PushTransform(new TranslateTransform(0, HeightInLocalUnits(_template.Content.DataHeight + _template.Content.Height - _template.Content.HeaderHeight - _template.Content.DataHeight)));            

            DrawHorizontalScale(dc, _scaleVPositionWidth);

            dc.PushTransform(new TranslateTransform(_scalePositionXForHorizontal, 0));
            // The arrow is one metre long in vertical-scale units. Its label is the starting depth
            // minus the measured range in client units, e.g. 12.5 and 10 give 2.50.
            DrawArrow(dc, new Point(0, 0), 7, _logSetup.VerticalScale.OneMeterInLocalUnits,
                Math.Round(_scaleVisual.VerticalStartingDepth - _logSetup.VerticalMeasureAreaInClientUnits, 2).ToString("F2"));
            dc.Pop();
            
            if (_contextSection.Legend != null)
            {
                // The legend sits 3 percent left of the table's edge, with its bottom raised 3
                // percent of the height plus one metre above the table.
                DrawLegend(dc, _scalePositionXForHorizontal - WidthInLocalUnits(3), HeightInLocalUnits(3) + _logSetup.VerticalScale.OneMeterInLocalUnits);
            }
            
            // These pops undo the table shift and the scale-origin shift, returning to
            // printing-area coordinates.
            dc.Pop();
            dc.Pop();

            // Draw footer
            dc.PushTransform(new TranslateTransform(0, HeightInLocalUnits(_template.Header.Height + _template.Content.Height + _template.Content.HorizontalScale.Height)));
            AddFramedFooterRows(dc, logPageWidth);
            // The remaining pops close the footer shift, the margin shift and, last, the paper
            // clip.
            dc.Pop();
            dc.Pop();
            dc.Pop(); //logpagerows
        
        }

        /// <summary>
        /// Draws the table under the sections in three passes: a row line and header per value set,
        /// then the bottom and side edges, then each row's values. A row with content prints one of
        /// three things: every ruler marker's chainage, per-location content at the markers
        /// carrying a location, or one value per child when spacing is even.
        /// </summary>
        private void DrawHorizontalScale(DrawingContext dc, double width)
        {
            int numberOfScales = _template.Content.HorizontalScale.ValueSets.Count;
            for (int i = 0; i < numberOfScales; i++)
            {
                HorizontalScaleData data = _template.Content.HorizontalScale.ValueSets[i];
                double cellHeight = HeightInLocalUnits(data.Height);
                // Row i's top is i times this row's own height.
                dc.DrawLine(_halfBlackPen, new Point(_scalePositionXForHorizontal, i * cellHeight), new Point(width, i * cellHeight));
                FormattedText ft = GetText(data.Header, new TextStyle(data.HeaderTextPresentation, _textHeightOnePrecentInLocalUnits));
                double horizontalPadding = WidthInLocalUnits(data.HeaderTextPresentation.HorizontalTextPadding);
                double verticalPadding = HeightInLocalUnits(data.HeaderTextPresentation.VerticalPadding);
                dc.DrawText(ft, new Point(_scalePositionXForHorizontal + horizontalPadding, i * cellHeight + verticalPadding));
            }

            // The bottom, left and right edges span the table's full height.
            double endingHeight = HeightInLocalUnits(_template.Content.HorizontalScale.Height);
            dc.DrawLine(_halfBlackPen, new Point(_scalePositionXForHorizontal, endingHeight), new Point(width, endingHeight));
            dc.DrawLine(_halfBlackPen, new Point(_scalePositionXForHorizontal, 0), new Point(_scalePositionXForHorizontal, endingHeight));
            dc.DrawLine(_halfBlackPen, new Point(width, 0), new Point(width, endingHeight));

            for (int scaleSetIndex = 0; scaleSetIndex < numberOfScales; scaleSetIndex++)
            {
                HorizontalScaleData data = _template.Content.HorizontalScale.ValueSets[scaleSetIndex];
                if (data.HasContent)
                {
                    double horizontalPadding = WidthInLocalUnits(data.DataTextPresentation.HorizontalTextPadding);
                    double verticalPadding = HeightInLocalUnits(data.DataTextPresentation.VerticalPadding);
                    double cellHeight = HeightInLocalUnits(data.Height);
                    if (_scaleHorizontally && _locationAtIndex != null)
                    {
                        if (data.ActualScale && !_hideChainages)
                        {
                            for (int itemIndex = 0; itemIndex < _horizontalRuler.Length; itemIndex++)
                            {
                                string actualScaleValue = _template.Content.HorizontalScale.Markers[itemIndex].ToString(data.ActualScaleFormat);
                                AddHorizontalMark(
                                    dc,
                                    data,
                                    numberOfScales,
                                    cellHeight,
                                    horizontalPadding,
                                    verticalPadding,
                                    scaleSetIndex,
                                    itemIndex,
                                    actualScaleValue);
                            }
                        }
                        else
                        {
                            // Starts at -1 so the first flagged marker maps to location 0; flags
                            // true, false, true draw locations 0 and 1 at markers 0 and 2.
                            int locationCount = -1;
                            for (int itemIndex = 0; itemIndex < _horizontalRuler.Length; itemIndex++)
                            {
                                if (_locationAtIndex[itemIndex])
                                {
                                    locationCount++;
                                    _template.DataReader.EntityNumber = locationCount;
                                    AddHorizontalMark(
                                        dc,
                                        data,
                                        numberOfScales,
                                        cellHeight,
                                        horizontalPadding,
                                        verticalPadding,
                                        scaleSetIndex,
                                        itemIndex,
                                        data.GetContent(locationCount));
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int itemIndex = 0; itemIndex < _internalChildren.Count; itemIndex++)
                        {
                            // EntityNumber is set before GetContent so the content is read for
                            // this location.
                            _template.DataReader.EntityNumber = itemIndex;
                            AddHorizontalMark(
                                dc,
                                data,
                                numberOfScales,
                                cellHeight,
                                horizontalPadding,
                                verticalPadding,
                                scaleSetIndex,
                                itemIndex,
                                data.GetContent(itemIndex));
                        }
                    }
                }
            }
        }

        private void AddHorizontalMark(
            DrawingContext dc,
            HorizontalScaleData data,
            int numberOfScales,
            double cellHeight,
            double horizontalPadding,
            double verticalPadding,
            int scaleSetIndex,
            int itemIndex,
            string text)
        {
            // Centre of the section: a left position of 57.5 with 100-wide sections gives 107.5.
            // The tick spans only this set's row.
            double x = _horizontalPositions[itemIndex] + _widthOfEachIndividualSection/2;
            dc.DrawLine(_halfBlackPen, new Point(x, scaleSetIndex*cellHeight),
                new Point(x, (scaleSetIndex + 1)*cellHeight));
            FormattedText ft = GetText(text, new TextStyle(data.DataTextPresentation, _textHeightOnePrecentInLocalUnits));
            ft.TextAlignment = data.DataTextPresentation.HorizontalTextAlignment;
            if (data.DataTextPresentation.Rotate)
            {
                DrawRotatedHorizontalScaleValue(dc, ft, cellHeight, horizontalPadding, data, x, scaleSetIndex);
            }
            else
            {
                dc.DrawText(ft, new Point(x - horizontalPadding, scaleSetIndex * cellHeight + verticalPadding));
            }
        }

        private void DrawRotatedHorizontalScaleValue(DrawingContext dc, FormattedText ft, double cellHeight, double horizontalPadding,
            HorizontalScaleData data, double x, int scaleSetIndex)
        {
            // currentFontSize tracks the shrinking size; initialFontSize is the single-line text
            // height before wrapping, not a font size.
            double currentFontSize = TextHeightInLocalUnits(data.DataTextPresentation.CellFontSize);
            double initialFontSize = ft.Height;
            // After the 270 degree turn the text runs up the cell, so its line length is the cell
            // height less padding at both ends. A taller result means the text wrapped.
            ft.MaxTextWidth = cellHeight - 2*horizontalPadding;
            bool textOverflow = ft.Height > initialFontSize;
            double additionalHeightRequest = 0;
            if (textOverflow)
            {     
                // The text shrinks one unit at a time until it is no taller than the original line
                // or the size reaches 2. Without shrinking, the extra height is kept and moves the
                // text left instead.
                if (data.DataTextPresentation.ShrinkToFit)
                {
                    while (currentFontSize > 2.0 && ft.Height > initialFontSize)
                    {
                        currentFontSize--;
                        ft.SetFontSize(currentFontSize);
                    }
                }
                else
                {            
                    additionalHeightRequest = ft.Height - initialFontSize;       
                }
            }            
            // After the 270 degree rotation the text reads upward from padding above the cell
            // bottom. Its lines stack rightward from this x, so the block ends about padding to
            // the left of the tick.
            dc.PushTransform(new TranslateTransform(x - additionalHeightRequest - horizontalPadding - TextHeightInLocalUnits(data.DataTextPresentation.CellFontSize), scaleSetIndex*cellHeight + (cellHeight - horizontalPadding)));
            dc.PushTransform(new RotateTransform(270));
            dc.DrawText(ft, new Point(0, 0));
            dc.Pop();
            dc.Pop();
        }

        private void PositionLocations()
        {
            // Page coordinates are used, since Arrange places children relative to the page rather
            // than through the drawing transforms. The offset is top margin plus page header plus
            // vertical correction.
            double verticalOffset = _pageSetup.Margin.Top + HeightInLocalUnits(_template.Header.Height) +
                                    _verticalCorrectionForMeasurableArea;
            double initialDepth = _scaleVisual.VerticalStartingDepth;
            int iteration = 0;
            if (_scaleHorizontally && _locationAtIndex != null && _horizontalRuler != null)
            {
                // Scanning resumes after the last match, so the n-th child goes to the n-th
                // flagged marker. A child with no flagged marker left is not arranged, though
                // iteration still advances.
                int lastMatchedItemIndex = 0;
                foreach (UIElement child in _internalChildren)
                {
                    for (int itemIndex = lastMatchedItemIndex; itemIndex < _horizontalPositions.Length; itemIndex++)
                    {
                        if (_locationAtIndex[itemIndex])
                        {
                            PositionLocation(
                                _horizontalPositions[itemIndex], 
                                iteration, 
                                initialDepth, 
                                verticalOffset,                                 
                                child);
                            lastMatchedItemIndex = itemIndex + 1;
                            break;
                        }
                    }
                    iteration++;
                }
            }
            else
            {
                foreach (UIElement child in _internalChildren)
                {
                    PositionLocation(
                        _horizontalPositions[iteration], 
                        iteration, 
                        initialDepth, 
                        verticalOffset, 
                        child);
                    iteration++;
                }
            }
        }

        private void PositionLocation(
            double horizontalPosition,
            int iteration,
            double verticalStartingDepth,
            double yOffset,
            UIElement item)
        {
            // The left margin and scale origin are added because the stored positions are relative
            // to the scale origin.
            double x = horizontalPosition + _pageSetup.Margin.Left + _scaleVPositionX;
            _template.DataReader.EntityNumber = iteration;
            // Depth below the scale start: a starting depth of 100, a ground level of 95 and 10
            // units per metre put the child 50 below the offset. EntityNumber is set first so this
            // section's ground level is read.
            double y = _logSetup.VerticalScale.MetersToLocalUnits(verticalStartingDepth - _template.DynamicSections[iteration].GetGroundLevel()) + yOffset;
            // Hidden locations are skipped and never given a rectangle.
            if (_showLocations[iteration])
            {
                item.Arrange(new Rect(new Point(x, y), item.DesiredSize));
            }
        }

        /// <summary>
        /// Summed column widths in percent, scaled by the child units: 10, 20 and 5 percent at 2.0
        /// give 70. Every location uses this one width.
        /// </summary>
        private double FindWidthOfEachIndividualSection()
        {
            double width = 0;
            for (int i = 0; i < _template.Content.DataColumns.Count; i++)
            {
                width += _template.Content.DataColumns[i].Width;
            }

            return width*_childsWidthOnePrecentInLocalUnits;
        }

        private void DrawLegend(DrawingContext dc, double xPosition, double yOffset)
        {
            int padding = 1; // in precent
            double iconHeight = HeightInLocalUnits(_contextSection.Legend.IconHeight);
            double itemHeight = iconHeight + HeightInLocalUnits(padding);
            double iconWidth = WidthInLocalUnits(_contextSection.Legend.IconWidth);
            double textPosition = iconWidth + WidthInLocalUnits(padding);
            Point startingPosition = new Point(0, 0);
            Rect iconSize = new Rect(new Size(iconWidth, iconHeight));
            IEnumerable<KeyValuePair<ImageBrush, string>> iconAndText = _contextSection.Legend.GetData(_showLocations);
            FormattedText legendHeader = GetText(_contextSection.Legend.Header, new TextStyle(_contextSection.Legend.HeaderPresentation, _textHeightOnePrecentInLocalUnits));             
            legendHeader.MaxTextWidth = HeightInLocalUnits(_contextSection.Legend.Width);

            double offsetOfLegendHeader = legendHeader.Height + HeightInLocalUnits(padding);
            // Header plus one icon-and-padding row per item, e.g. 20 + 4 × 32 = 148.
            double requestedHeight = iconAndText.Count()*itemHeight + legendHeader.Height;
            double heightOfSection = HeightInLocalUnits(_contextSection.Height);
            bool tooLarge = false;            
            // If the space between the table offset and the section top cannot hold the legend,
            // the legend starts at the section top and is cut short. Otherwise its bottom sits
            // yOffset above the origin.
            if (heightOfSection - yOffset < requestedHeight)
            {
                dc.PushTransform(new TranslateTransform(xPosition, -heightOfSection));                
                tooLarge = true;
            }
            else
            {
                dc.PushTransform(new TranslateTransform(xPosition,  -requestedHeight - yOffset));
            }
            dc.DrawText(legendHeader, startingPosition);
            startingPosition.Y += offsetOfLegendHeader;
            double availableWidth = HeightInLocalUnits(_contextSection.Legend.Width) - textPosition;
            TextStyle textStyle = new TextStyle(_contextSection.Legend.TextPresentation, _textHeightOnePrecentInLocalUnits);
            foreach (KeyValuePair<ImageBrush, string> brushValue in iconAndText)
            {

                // Stops before an icon would reach into the yOffset band above the origin.
                if (tooLarge && startingPosition.Y > heightOfSection - yOffset - iconHeight)
                {
                    Log.Debug("[Quick Section] Legend cannot fit all items");
                    break;
                }
                iconSize.Location = startingPosition;
                dc.DrawRectangle(brushValue.Key, _halfBlackPen, iconSize);
                // Text needs room to the right of the icon; it is limited to one item height and
                // trimmed with an ellipsis.
                if (availableWidth > 0)
                {
                    FormattedText itemText = GetText(brushValue.Value, textStyle);                    
                    itemText.MaxTextWidth = availableWidth;
                    itemText.MaxTextHeight = itemHeight;
                    itemText.Trimming = TextTrimming.CharacterEllipsis;
                    dc.DrawText(itemText, new Point(textPosition, startingPosition.Y));
                }

                startingPosition.Y += itemHeight;
            }
            dc.Pop();
        }

        private void DrawArrow(DrawingContext dc, Point startingPoint, double triangleSize, double height, string bottomValue)
        {
            PathGeometry path = new PathGeometry(ArrowFigure(startingPoint, triangleSize, height));
            dc.DrawGeometry(Brushes.Black, _halfBlackPen, path);
            // Arial at size 10 is the fallback when there are no value sets; otherwise the first
            // set's header style and font size are used.
            double defaultHeight = 10;
            // The label width is the gap from the table's left edge to the scale origin, 5 percent
            // of the width, e.g. 35 on a 700-wide area.
            double maxWidth = _scaleVPositionX + _scalePositionXForHorizontal;
            FormattedText ft = new FormattedText(bottomValue, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Arial"), defaultHeight, Brushes.Black);
            ft.Trimming = TextTrimming.None;
            if (_template.Content.HorizontalScale != null && _template.Content.HorizontalScale.ValueSets.Count > 0)
            {

                HorizontalScaleData data = _template.Content.HorizontalScale.ValueSets[0];
                defaultHeight = TextHeightInLocalUnits(data.HeaderTextPresentation.CellFontSize);
                ft = GetText(bottomValue, new TextStyle(data.HeaderTextPresentation, _textHeightOnePrecentInLocalUnits));
            }
            ft.TextAlignment = TextAlignment.Center;
            ft.MaxTextWidth = maxWidth;            
            // The label is centred on the arrow's x and placed one text height above the arrow's
            // top.
            double horizontalAdjustmentForText = (startingPoint.X - (maxWidth) / 2);                           
            dc.DrawText(ft, new Point(horizontalAdjustmentForText, -height - defaultHeight));
        }

        private PathFigure[] ArrowFigure(Point startingPoint, double triangleSize, double height)
        {
            // A triangle with its tip at startingPoint and its base triangleSize above it, so the
            // head points down. The open stem runs from height above the point down to that base.
            LineSegment[] segments = {
                new LineSegment(new Point(startingPoint.X - triangleSize, startingPoint.Y - triangleSize), true),
                new LineSegment(new Point(startingPoint.X + triangleSize, startingPoint.Y - triangleSize), true) };
            PathFigure triangle = new PathFigure(startingPoint, segments, true);

            LineSegment[] segments2 = {
                new LineSegment(new Point(startingPoint.X, startingPoint.Y - triangleSize), true)};

            PathFigure topPartArrow = new PathFigure(new Point(startingPoint.X, startingPoint.Y - height), segments2, false);

            return new[] { triangle, topPartArrow };
        }         
    }
}
