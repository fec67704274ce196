/*
 * Draws the content of one log sheet as a WPF FrameworkElement: columns of template cells, grouped
 * data, a diagonal watermark and text tables that can continue across sheets. The constructor
 * freezes a set of shared pens and receives width, height and text factors that turn the
 * template's percentage sizes into local units. FooterCellHeight then fixes how far column border
 * lines reach. Table drawing keeps its progress on the table section itself, in NextToBeUsed and
 * HeightPrinted, so calling the same method for the next sheet resumes where the previous one
 * stopped and can split a tall row across the sheet boundary. When the last sheet still leaves a
 * table unfinished, NeedAdditionalPage is raised for the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public abstract partial class BasePageElement : FrameworkElement
    {
        /// <summary>
        /// Common origin: drawing routines push a TranslateTransform to the target position, draw
        /// at this point, then pop the transform.
        /// </summary>
        protected readonly Point ZERO_POINT = new Point(0, 0);
        private const int INSTALLATIONS_END_BIT = 10;
        private readonly Dictionary<string, Pen> _boundaryLinePens = new Dictionary<string, Pen>();
        private readonly Dictionary<HatchPattern, Brush> _hatchBrushes = new Dictionary<HatchPattern, Brush>();
        protected readonly Pen _tripleBlackPen;
        protected readonly Pen _doubleBlackPen;
        protected readonly Pen _blackPen;
        protected readonly Pen _halfBlackPen;
        protected readonly Pen _doubleDashPen;
        private readonly Pen _halfDashPen;
        private readonly Pen _halfLongDashPen;
        protected readonly LogMeasurableArea _logSetup;
        protected readonly PageSetup _pageSetup;
        protected readonly ScaleVisual _scaleVisual;
        protected readonly BaseTemplate _baseTemplate;
        protected readonly DynamicSection _contextSection;
        /// <summary>
        /// Factor turning template widths given in percent into local units, e.g. a column Width of
        /// 25 with a factor of 4 gives 100 units; the height factor does the same for header,
        /// footer and data heights.
        /// </summary>
        protected readonly double _widthOnePrecentInLocalUnits;
        protected readonly double _heightOnePrecentInLocalUnits;
        /// <summary>
        /// Text-size unit; the constructor replaces the passed value with the template's TextRatio
        /// whenever that ratio is positive.
        /// </summary>
        protected readonly double _textHeightOnePrecentInLocalUnits;
        private const double WATERSTRIKE_INITIAL_OFFSET = .4;
        /// <summary>
        /// Bottom y of the vertical column border lines drawn by AddMeasurableAreaOnly; it is only
        /// updated through the FooterCellHeight setter, so it stays 0 until that setter runs.
        /// </summary>
        double _dataContentAreaForVerticalLines;

        double _footerCellHeight;

        /// <summary>
        /// Used when rendering a separate page - track log is being paginated, so we use this to override the AvailableDepth circular dependency
        /// </summary>
        double? _gridDepthOverride;

        /// <summary>
        /// Used on final stages of rendering - a last sheet in MultiColumn parse may require additional page to be added in order to draw on-page DynamicLayout
        /// </summary>
        bool _needAdditionalPage;

        /// <summary>
        /// Depth gap is set at data collection and now may be overriden to enforce synchronisation with engineering geology and possibly other logs.
        /// </summary>
        decimal? _graphGap;

        public bool? FinalTemplateForCombinedPage { get; set; } = null;

        /// <summary>
        /// Footer height in percent units; setting it recomputes the border-line bottom as the
        /// measured vertical area plus the footer converted to local units.
        /// </summary>
        public double FooterCellHeight
        {
            get { return _footerCellHeight; }
            set
            {
                _footerCellHeight = value;
                _dataContentAreaForVerticalLines = _logSetup.VerticalMeasureAreaInLocalUnits + (_footerCellHeight * _heightOnePrecentInLocalUnits);
            }
        }

        public double? GridDepthOverride { set => _gridDepthOverride = value; }

        public bool DrawDataColumnBorders { set => _drawDataColumnBorders = value; }

        /// <summary>
        /// Raised by the table methods when the last sheet is reached with a table section not yet
        /// finished; only this class and derived classes can set it.
        /// </summary>
        public bool NeedAdditionalPage { get => _needAdditionalPage; protected set { _needAdditionalPage = value; } }

        public decimal? GraphGap { get => _graphGap; set { _graphGap = value; } }
        public bool DrawContentArea { get => _drawContentArea; set => _drawContentArea = value; }

        private bool _drawDataColumnBorders = true;

        private bool _drawContentArea = true;

        /// <summary>
        /// Stores the layout inputs, freezes the shared pens and, when a context section is given,
        /// derives FooterCellHeight, so drawing methods need no further setup.
        /// </summary>
        public BasePageElement(PageSetup pageSetup, LogMeasurableArea logSettings, ScaleVisual scaleVisual, BaseTemplate template,
            DynamicSection contextSection, double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits, double textHeightOnePrecentInLocalUnits)
        {
            // Pre-create Pens to draw with, and freeze for better performance.
            // Using a single pen can give unpredictable results when drawing on multiple threads.
            _tripleBlackPen = new Pen(Brushes.Black, 3);
            _tripleBlackPen.Freeze();
            _doubleBlackPen = new Pen(Brushes.Black, 2);
            _doubleBlackPen.Freeze();
            _blackPen = new Pen(Brushes.Black, 1);
            _blackPen.Freeze();
            _halfBlackPen = new Pen(Brushes.Black, .5);
            _halfBlackPen.Freeze();
            // Dash arrays list on and off lengths, which WPF scales by pen thickness: 6,6 on the
            // half-width pen gives 3-unit dashes and gaps, 12,6 a long dash with a short gap, and
            // 2,2 on the 1-unit pen a fine dotted line. The same list is cleared and refilled for
            // each pen after that pen has been frozen.
            var doubleDashVector = new List<double>(2);
            doubleDashVector.Add(6);
            doubleDashVector.Add(6);
            _halfDashPen = new Pen(Brushes.Black, .5);
            _halfDashPen.DashStyle = new DashStyle(doubleDashVector, 0);
            _halfDashPen.Freeze();
            doubleDashVector.Clear();
            doubleDashVector.Add(12);
            doubleDashVector.Add(6);
            _halfLongDashPen = new Pen(Brushes.Black, .5);
            _halfLongDashPen.DashStyle = new DashStyle(doubleDashVector, 0);
            _halfLongDashPen.Freeze();
            doubleDashVector.Clear();
            doubleDashVector.Add(2);
            doubleDashVector.Add(2);
            _doubleDashPen = new Pen(Brushes.Black, 1);
            _doubleDashPen.DashStyle = new DashStyle(doubleDashVector, 0);
            _doubleDashPen.Freeze();
            _pageSetup = pageSetup;
            _logSetup = logSettings;
            _scaleVisual = scaleVisual;
            _baseTemplate = template;
            _contextSection = contextSection;
            _widthOnePrecentInLocalUnits = widthOnePrecentInLocalUnits;
            _heightOnePrecentInLocalUnits = heightOnePrecentInLocalUnits;
            // A positive TextRatio on the template overrides the text unit passed in; zero or
            // negative keeps the argument.
            _textHeightOnePrecentInLocalUnits = _baseTemplate.TextRatio > 0 ? _baseTemplate.TextRatio : textHeightOnePrecentInLocalUnits;
            if (_contextSection != null)
            {
                // The gap between the total scale area and the measured vertical area is converted
                // to percent units and added to the section's footer height. Example:
                // TOTAL_SCALE_AREA_AVAILABLE 900, VerticalMeasureAreaInLocalUnits 800, height
                // factor 10 and FooterHeight 5 give 5 + 100 / 10 = 15, and the setter then puts
                // the border-line bottom at 800 + 15 × 10 = 950.
                FooterCellHeight = _contextSection.FooterHeight + ((_logSetup.TOTAL_SCALE_AREA_AVAILABLE - _logSetup.VerticalMeasureAreaInLocalUnits) / _heightOnePrecentInLocalUnits);
            }
            // Pixel snapping, aliased edges and nearest-neighbour scaling make thin grid and
            // border lines render on whole pixels without anti-aliasing.
            SnapsToDevicePixels = true;
            VisualEdgeMode = EdgeMode.Aliased;
            VisualBitmapScalingMode = BitmapScalingMode.NearestNeighbor;
            UseLayoutRounding = false;
        }

        /// <summary>
        /// Render the drawing content of the FrameworkElement.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Content Part] for sheet {0}", _logSetup.SheetIndex);

            // Data cells are drawn from the element's origin; groups are then shifted down by the
            // section header height so they start below it, and the paired Pop keeps that offset
            // from affecting later drawing.
            AddDataCells(drawingContext, _contextSection.DataColumns);

            if (_contextSection.Groups != null)
            {
                drawingContext.PushTransform(new TranslateTransform(0, HeightInLocalUnits(_contextSection.HeaderHeight)));
                AddDataGroups(drawingContext, _contextSection.Groups);
                drawingContext.Pop();
            }

            Log.Debug("[Borehole Logs, Content Part] for sheet {0} is ready", _logSetup.SheetIndex);
        }

        protected void AddWatermark(DrawingContext drawingContext, WatermarkCell cell)
        {
            // A null cell or blank content draws nothing. The text is laid along the diagonal from
            // the bottom-left to the top-right corner of the log printing area.
            if (!string.IsNullOrWhiteSpace(cell?.GetContent()))
            {
                double height = _pageSetup.LogPrintingArea.Height;
                double width = _pageSetup.LogPrintingArea.Width;

                // Get the angle
                double angle = (Math.Atan(height / width) / (Math.PI / 180));

                // Length of the diagonal, 500 for the 400 × 300 area; it bounds the text width.
                double swaAlpha = Math.Sqrt(Math.Pow(height, 2) + Math.Pow(width, 2));

                // Get max font size
                double maxSize = 20 * _textHeightOnePrecentInLocalUnits;
                TextStyle textStyle = new TextStyle(cell.TextPresentation, _textHeightOnePrecentInLocalUnits);
                FormattedText swaText = GetText(cell.GetContent(), textStyle);

                double lineheight = swaText.Height;

                // When the text is wider than the diagonal less one line height, the size is
                // divided by the overflow ratio: with a diagonal of 500, a line height of 20 and a
                // width of 960, the ratio is 960 / 480 = 2, so the size halves. The result is
                // never set below 20, and in that case the line height used for width and offset
                // becomes 20 as well.
                if (swaText.Width > swaAlpha - swaText.Height &&
                    swaText.Width > 0 &&
                    swaAlpha > swaText.Height)
                {
                    maxSize /= (swaText.Width / (swaAlpha - swaText.Height));
                    if (maxSize < 20)
                    {
                        maxSize = 20;
                        lineheight = 20;
                    }
                    swaText.SetFontSize(maxSize);
                }

                // Text still too long after resizing is cut with an ellipsis at the diagonal
                // length less one line height.
                swaText.MaxTextWidth = swaAlpha - lineheight;
                swaText.TextAlignment = cell.TextPresentation.HorizontalTextAlignment;
                swaText.Trimming = TextTrimming.CharacterEllipsis;


                // Order matters: move the origin to the bottom-left corner, rotate
                // counterclockwise by the diagonal angle so x runs along the diagonal, then shift
                // half a line along it and up half the text height so the text is centred on the
                // diagonal. The three Pops undo the three pushes.
                drawingContext.PushTransform(new TranslateTransform(0, height));
                drawingContext.PushTransform(new RotateTransform(-angle));
                drawingContext.PushTransform(new TranslateTransform(lineheight / 2, -swaText.Height / 2));

                drawingContext.DrawText(swaText, new Point(0, 0));

                drawingContext.Pop();
                drawingContext.Pop();
                drawingContext.Pop();
            }
        }

        /// <summary>
        /// Draws rows of a depth-ordered table into a clip of the given width and the section's
        /// data height, resuming at tableSection.NextToBeUsed. A null depthAreaLogSettings falls
        /// back to this element's log setup.
        /// </summary>
        internal void AddDepthAwareDataTable(DrawingContext drawingContext, DepthAwareTableSection tableSection, double width, LogMeasurableArea depthAreaLogSettings)
        {
            if (depthAreaLogSettings == null)
            {
                depthAreaLogSettings = _logSetup;
            }
            bool hasSpilled = false;
            var measurableHeight = HeightInLocalUnits(tableSection.DataHeight);
            var tableTypeDataItems = tableSection.TableTypeDataItems;
            var data = tableSection.GetData();
            var rowHeights = new List<double>();
            var paddings = new double[tableTypeDataItems.Count];
            var widths = new double[tableTypeDataItems.Count];
            var textStyles = new TextStyle[tableTypeDataItems.Count];
            var formattedTexts = new FormattedText[tableTypeDataItems.Count];
            var textAlignments = new TextAlignment[tableTypeDataItems.Count];
            // A row partly drawn on the previous sheet had HeightPrinted of it shown there;
            // starting at -HeightPrinted places that part above the clip so only the rest is
            // visible.
            double y = 0; //seed
            if (tableSection.HeightPrinted > 0)
            {
                y = -tableSection.HeightPrinted;
            }
            int mainColumnIndex = 0;
            // Per-column layout is computed once: widths and paddings from percent values, plus
            // text style and alignment.
            for (int j = 0; j < tableTypeDataItems.Count; j++)
            {
                widths[j] = tableTypeDataItems[j].Width * _widthOnePrecentInLocalUnits;
                textStyles[j] = new TextStyle(tableTypeDataItems[j].TextPresentation, _textHeightOnePrecentInLocalUnits);
                textAlignments[j] = tableTypeDataItems[j].TextPresentation.HorizontalTextAlignment;
                paddings[j] = tableTypeDataItems[j].TextPresentation.HorizontalTextPadding * _widthOnePrecentInLocalUnits;
            }
            var rectGeometry = new RectangleGeometry(new Rect(0, 0, width, measurableHeight));
            drawingContext.PushClip(rectGeometry);
            // Remembers the first row of this sheet so that row can always be forced onto it.
            int usedToBe = tableSection.NextToBeUsed;
            bool wasSkipped = false;
            for (int i = tableSection.NextToBeUsed; i < tableSection.Max; i++)
            {
                // Rows whose TopDepth exceeds the depth this page reaches are left for later
                // pages.
                if (depthAreaLogSettings.CurrentPageDepthInClientUnits < data[i].TopDepth)
                    break;
                double rowHeight = 0;
                drawingContext.PushTransform(new TranslateTransform(0, y));
                // Text gets the column width minus padding on both sides, or the full width when
                // the column is not wider than the two paddings.
                for (int j = 0; j < data[i].DataItems.Length; j++)
                {
                    var twoPaddings = 2 * paddings[j];
                    formattedTexts[j] = GetText(data[i].DataItems[j], textStyles[j]);
                    formattedTexts[j].MaxTextWidth = widths[j] > twoPaddings
                        ? widths[j] - twoPaddings
                        : widths[j];
                    formattedTexts[j].TextAlignment = textAlignments[j];
                }
                // Row height is the tallest column text; mainColumnIndex records that column so
                // its style measures lines if the row has to be split.
                for (int k = 0; k < formattedTexts.Length; k++)
                {
                    if (formattedTexts[k] != null && formattedTexts[k].Height > rowHeight)
                    {
                        rowHeight = formattedTexts[k].Height;
                        mainColumnIndex = k;
                    }
                }
                wasSkipped = false;
                // Row does not fit in the space left. Whole lines of the main column's single-line
                // height are counted: data height 100, y 70 and line height 12 give floor(30 / 12)
                // = 2 lines, 24 units. HeightPrinted becomes that height, counted from the row's
                // top, and NextToBeUsed is not advanced, so the next sheet starts at y = -24 and
                // shows the rest.
                if (rowHeight > measurableHeight - y)
                {
                    var measureText = GetText("l", textStyles[mainColumnIndex]);
                    var howManyCanFit = (int)Math.Floor((measurableHeight - y) / measureText.Height);
                    // If not even one line fits and this is the first row on the sheet, one line
                    // is forced so the table still advances; for a later row nothing is drawn and
                    // the row stays next to be used.
                    if (howManyCanFit == 0 && usedToBe == i)
                        howManyCanFit = 1;
                    if (howManyCanFit > 0)
                    {
                        var actualHeight = measureText.Height * howManyCanFit;
                        tableSection.HeightPrinted = actualHeight;
                        rectGeometry = new RectangleGeometry(new Rect(0, 0, width, actualHeight));
                        hasSpilled = true;
                        drawingContext.PushClip(rectGeometry);
                        DrawEachTableDataColumn(drawingContext, formattedTexts, paddings, widths);
                        drawingContext.Pop();
                    }
                }
                else
                {
                    // Whole row drawn: partial progress is cleared and the section moves on to the
                    // next row.
                    DrawEachTableDataColumn(drawingContext, formattedTexts, paddings, widths);
                    tableSection.HeightPrinted = 0;
                    tableSection.NextToBeUsed++;
                    wasSkipped = true;
                }
                drawingContext.Pop();
                y += rowHeight;
                // rowHeights collects the bottom y of each completely drawn row, which the grid
                // uses for horizontal lines.
                if (wasSkipped)
                {
                    rowHeights.Add(y);
                }
                // Once a row has been split, no further rows go on this sheet.
                if (hasSpilled)
                    break;
            }
            drawingContext.Pop();
            if ((tableSection.InnerGrid != null) && (tableSection.InnerGrid.HasPen))
            {
                DrawInnerGrid(drawingContext, tableSection, measurableHeight, widths, rowHeights);
            }
            // On the last sheet an unfinished table asks the caller for one more page.
            if (_logSetup.SheetIndex + 1 == _logSetup.SheetsNumber && !tableSection.Finished)
            {
                _needAdditionalPage = true;
            }
        }

        /// <summary>
        /// Same splitting scheme as AddDepthAwareDataTable, but without a depth limit: every
        /// remaining entry of the content's DepthRelatedData is considered, each read as a
        /// GroupedDepthDataItem.
        /// </summary>
        internal void AddShiftAwareDataTable(DrawingContext drawingContext, ShiftAwareTableSection tableSection, double width)
        {
            bool hasSpilled = false;
            var measurableHeight = HeightInLocalUnits(tableSection.DataHeight);
            var cellItems = tableSection.FlattenedCells;
            var data = tableSection.GetContent();
            var rowHeights = new List<double>();
            var paddings = new double[cellItems.Count];
            var widths = new double[cellItems.Count];
            var textStyles = new TextStyle[cellItems.Count];
            var formattedTexts = new FormattedText[cellItems.Count];
            var textAlignments = new TextAlignment[cellItems.Count];
            double y = 0; //seed
            if (tableSection.HeightPrinted > 0)
            {
                y = -tableSection.HeightPrinted;
            }
            int mainColumnIndex = 0;
            for (int j = 0; j < cellItems.Count; j++)
            {
                widths[j] = cellItems[j].Width * _widthOnePrecentInLocalUnits;
                textStyles[j] = new TextStyle(cellItems[j].TextPresentation, _textHeightOnePrecentInLocalUnits);
                textAlignments[j] = cellItems[j].TextPresentation.HorizontalTextAlignment;
                paddings[j] = cellItems[j].TextPresentation.HorizontalTextPadding * _widthOnePrecentInLocalUnits;
            }
            var rectGeometry = new RectangleGeometry(new Rect(0, 0, width, measurableHeight));
            drawingContext.PushClip(rectGeometry);
            // The single-line height used to split rows is measured once from the first column's
            // style, not from the tallest column of the row as in the other table methods.
            var sampleSize = GetText("l", textStyles[mainColumnIndex]);
            int usedToBe = tableSection.NextToBeUsed;
            bool wasSkipped = false;
            for (int i = tableSection.NextToBeUsed; i < data.DepthRelatedData.Count; i++)
            {
                double rowHeight = 0;
                drawingContext.PushTransform(new TranslateTransform(0, y));
                var items = data.DepthRelatedData[i] as GroupedDepthDataItem;
                for (int j = 0; j < items.DataItems.Length; j++)
                {
                    var twoPaddings = 2 * paddings[j];
                    formattedTexts[j] = GetText(items.DataItems[j], textStyles[j]);
                    formattedTexts[j].MaxTextWidth = widths[j] > twoPaddings
                        ? widths[j] - twoPaddings
                        : widths[j];
                    formattedTexts[j].TextAlignment = textAlignments[j];
                }
                for (int k = 0; k < formattedTexts.Length; k++)
                {
                    if (formattedTexts[k] != null && formattedTexts[k].Height > rowHeight)
                    {
                        rowHeight = formattedTexts[k].Height;
                        mainColumnIndex = k;
                    }
                }
                wasSkipped = false;
                if (rowHeight > measurableHeight - y)
                {
                    // E.g. data height 100, y 76 and a sample line height of 12 give floor(24 /
                    // 12) = 2 lines, so 24 units of the row are shown.
                    var howManyCanFit = (int)Math.Floor((measurableHeight - y) / sampleSize.Height);
                    if (howManyCanFit == 0 && usedToBe == i)
                        howManyCanFit = 1;
                    if (howManyCanFit > 0)
                    {
                        var actualHeight = sampleSize.Height * howManyCanFit;
                        tableSection.HeightPrinted = actualHeight;
                        rectGeometry = new RectangleGeometry(new Rect(0, 0, width, actualHeight));
                        hasSpilled = true;
                        drawingContext.PushClip(rectGeometry);
                        DrawEachTableDataColumn(drawingContext, formattedTexts, paddings, widths);
                        drawingContext.Pop();
                    }
                }
                else
                {
                    DrawEachTableDataColumn(drawingContext, formattedTexts, paddings, widths);
                    tableSection.HeightPrinted = 0;
                    tableSection.NextToBeUsed++;
                    wasSkipped = true;
                }
                drawingContext.Pop();
                y += rowHeight;
                if (wasSkipped)
                {
                    rowHeights.Add(y);
                }
                if (hasSpilled)
                    break;
            }
            drawingContext.Pop();
            if ((tableSection.InnerGrid != null) && (tableSection.InnerGrid.HasPen))
            {
                // Horizontal lines are drawn under every completed row, including the last one.
                DrawInnerGrid(drawingContext, tableSection, measurableHeight, widths, rowHeights, true);
            }
            if (_logSetup.SheetIndex + 1 == _logSetup.SheetsNumber && !tableSection.Finished)
            {
                _needAdditionalPage = true;
            }
        }

        /// <summary>
        /// Draws a plain table: rows come from a TableSection or a SimpleShiftAwareTableSection,
        /// and any other section type yields no rows. Splitting follows AddDepthAwareDataTable
        /// without a depth limit.
        /// </summary>
        internal void AddDataTable(DrawingContext drawingContext, ITableSection tableSection, double width)
        {
            bool hasSpilled = false;
            var measurableHeight = HeightInLocalUnits(tableSection.DataHeight);
            var tableTypeDataItems = tableSection.TableTypeDataItems;
            List<string[]> data;

            if (tableSection is TableSection)
            {
                data = (tableSection as TableSection).GetData();
            }
            else if (tableSection is SimpleShiftAwareTableSection)
            {
                data = (tableSection as SimpleShiftAwareTableSection).GetData();
            }
            else
            {
                data = new List<string[]>();
            }

            var rowHeights = new List<double>();
            var paddings = new double[tableTypeDataItems.Count];
            var widths = new double[tableTypeDataItems.Count];
            var textStyles = new TextStyle[tableTypeDataItems.Count];
            var formattedTexts = new FormattedText[tableTypeDataItems.Count];
            var textAlignments = new TextAlignment[tableTypeDataItems.Count];
            double y = 0; //seed
            if (tableSection.HeightPrinted > 0)
            {
                y = -tableSection.HeightPrinted;
            }
            int mainColumnIndex = 0;
            for (int j = 0; j < tableTypeDataItems.Count; j++)
            {
                widths[j] = tableTypeDataItems[j].Width * _widthOnePrecentInLocalUnits;
                textStyles[j] = new TextStyle(tableTypeDataItems[j].TextPresentation, _textHeightOnePrecentInLocalUnits);
                textAlignments[j] = tableTypeDataItems[j].TextPresentation.HorizontalTextAlignment;
                paddings[j] = tableTypeDataItems[j].TextPresentation.HorizontalTextPadding * _widthOnePrecentInLocalUnits;
            }
            var rectGeometry = new RectangleGeometry(new Rect(0, 0, width, measurableHeight));
            drawingContext.PushClip(rectGeometry);
            int usedToBe = tableSection.NextToBeUsed;
            bool wasSkipped = false;
            for (int i = tableSection.NextToBeUsed; i < data.Count; i++)
            {
                double rowHeight = 0;
                drawingContext.PushTransform(new TranslateTransform(0, y));
                for (int j = 0; j < data[i].Length; j++)
                {
                    var twoPaddings = 2 * paddings[j];
                    formattedTexts[j] = GetText(data[i][j], textStyles[j]);
                    formattedTexts[j].MaxTextWidth = widths[j] > twoPaddings
                        ? widths[j] - twoPaddings
                        : widths[j];
                    formattedTexts[j].TextAlignment = textAlignments[j];
                }
                for (int k = 0; k < formattedTexts.Length; k++)
                {
                    if (formattedTexts[k] != null && formattedTexts[k].Height > rowHeight)
                    {
                        rowHeight = formattedTexts[k].Height;
                        mainColumnIndex = k;
                    }
                }
                wasSkipped = false;
                if (rowHeight > measurableHeight - y)
                {
                    var measureText = GetText("l", textStyles[mainColumnIndex]);
                    var howManyCanFit = (int)Math.Floor((measurableHeight - y) / measureText.Height);
                    if (howManyCanFit == 0 && usedToBe == i)
                        howManyCanFit = 1;
                    if (howManyCanFit > 0)
                    {
                        var actualHeight = measureText.Height * howManyCanFit;
                        tableSection.HeightPrinted = actualHeight;
                        rectGeometry = new RectangleGeometry(new Rect(0, 0, width, actualHeight));
                        hasSpilled = true;
                        drawingContext.PushClip(rectGeometry);
                        DrawEachTableDataColumn(drawingContext, formattedTexts, paddings, widths);
                        drawingContext.Pop();
                    }

                }
                else
                {
                    DrawEachTableDataColumn(drawingContext, formattedTexts, paddings, widths);
                    tableSection.HeightPrinted = 0;
                    tableSection.NextToBeUsed++;
                    wasSkipped = true;
                }
                drawingContext.Pop();
                y += rowHeight;
                if (wasSkipped)
                {
                    rowHeights.Add(y);
                }
                if (hasSpilled)
                    break;
            }
            drawingContext.Pop();
            // The current inner grid has priority; only when it is absent or has no pen does a
            // TableSection fall back to its legacy grid. Shift-aware sections also get a line
            // under the last row.
            if ((tableSection.InnerGrid != null) && (tableSection.InnerGrid.HasPen))
            {
                DrawInnerGrid(drawingContext, tableSection, measurableHeight, widths, rowHeights, tableSection is SimpleShiftAwareTableSection);
            }
            else if (tableSection is TableSection)
            {
                var legacyTableSection = tableSection as TableSection;
                if ((legacyTableSection.LegacyInnerGrid != null) && (legacyTableSection.LegacyInnerGrid.HasPen))
                {
                    DrawLegacyInnerGrid(drawingContext, legacyTableSection, measurableHeight, widths, rowHeights);
                }
            }
            // Here sections that repeat their data on each sheet never request an extra page.
            if (!tableSection.RepeatDataOnEachSheet && _logSetup.SheetIndex + 1 == _logSetup.SheetsNumber && !tableSection.Finished)
            {
                _needAdditionalPage = true;
            }
        }

        /// <summary>
        /// Texts are placed left to right, each column starting at the sum of earlier widths; the
        /// left padding is applied under the same width rule that set MaxTextWidth. Example: widths
        /// 20 and 30 with padding 2 place text at x 2 and 22.
        /// </summary>
        private void DrawEachTableDataColumn(DrawingContext drawingContext, FormattedText[] formattedTexts, double[] horizontalPaddings, double[] widths)
        {
            double col = 0;
            for (int i = 0; i < formattedTexts.Length; i++)
            {
                double xOffset = widths[i] > 2 * horizontalPaddings[i] ? col + horizontalPaddings[i] : col;
                drawingContext.PushTransform(new TranslateTransform(xOffset, 0));
                drawingContext.DrawText(formattedTexts[i], ZERO_POINT);
                drawingContext.Pop();
                col += widths[i];
            }
        }

        /// <summary>
        /// With more than one column a vertical line is drawn at the right edge of every column,
        /// the last included: widths 20, 30 and 50 give lines at 20, 50 and 100. With one column no
        /// vertical line is drawn. Horizontal lines span the total width under each completed row
        /// except the last; widths needs at least one entry.
        /// </summary>
        private void DrawLegacyInnerGrid(DrawingContext drawingContext, TableSection tableSection, double availableHeight, double[] widths, List<double> rowHeights)
        {
            var verticalOffset = new Point(0, availableHeight);
            var horizontalOffset = widths[0];
            if (widths.Length > 1)
            {
                horizontalOffset = 0;
                for (int i = 0; i < widths.Length; i++)
                {
                    horizontalOffset = horizontalOffset + widths[i];
                    drawingContext.PushTransform(new TranslateTransform(horizontalOffset, 0));
                    drawingContext.DrawLine(tableSection.LegacyInnerGrid.PenBuilder.Pen, ZERO_POINT, verticalOffset);
                    drawingContext.Pop();
                }
            }
            if (tableSection.LegacyInnerGrid.AddHorizontalLines)
            {
                var offset = new Point(horizontalOffset, 0);
                if (rowHeights.Count > 1)
                {
                    for (int i = 0; i < rowHeights.Count - 1; i++)
                    {
                        drawingContext.PushTransform(new TranslateTransform(0, rowHeights[i]));
                        drawingContext.DrawLine(tableSection.LegacyInnerGrid.PenBuilder.Pen, ZERO_POINT, offset);
                        drawingContext.Pop();
                    }
                }
            }
        }

        private void DrawInnerGrid(DrawingContext drawingContext, ITableSection tableSection, double availableHeight, double[] widths, List<double> rowHeights, bool showLastLine = false)
        {
            var verticalOffset = new Point(0, availableHeight);
            var horizontalOffset = widths[0];
            if (widths.Length > 1)
            {
                horizontalOffset = 0;
                for (int i = 0; i < widths.Length - 1; i++)
                {
                    horizontalOffset = horizontalOffset + widths[i];
                    drawingContext.PushTransform(new TranslateTransform(horizontalOffset, 0));
                    drawingContext.DrawLine(tableSection.InnerGrid.PenBuilder.Pen, ZERO_POINT, verticalOffset);
                    drawingContext.Pop();
                }
            }
            if (tableSection.InnerGrid.AddHorizontalLines)
            {
                if (widths.Length > 1)
                {
                    horizontalOffset = widths.Sum();
                }
                var offset = new Point(horizontalOffset, 0);
                // By default the line under the last completed row is left out; showLastLine draws
                // it too.
                if (!showLastLine)
                {
                    if (rowHeights.Count > 1)
                    {
                        for (int i = 0; i < rowHeights.Count - 1; i++)
                        {
                            drawingContext.PushTransform(new TranslateTransform(0, rowHeights[i]));
                            drawingContext.DrawLine(tableSection.InnerGrid.PenBuilder.Pen, ZERO_POINT, offset);
                            drawingContext.Pop();
                        }
                    }
                }
                else
                {
                    if (rowHeights.Count > 0)
                    {
                        for (int i = 0; i < rowHeights.Count; i++)
                        {
                            drawingContext.PushTransform(new TranslateTransform(0, rowHeights[i]));
                            drawingContext.DrawLine(tableSection.InnerGrid.PenBuilder.Pen, ZERO_POINT, offset);
                            drawingContext.Pop();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lays out content columns left to right: each column is drawn through AddContentColumn,
        /// then its footer and scale, then, unless HideBorder is set, a right border from the top
        /// to the bottom fixed by FooterCellHeight, using the cell's own pen or the half-width
        /// black pen. A cut-off line follows at the total width.
        /// </summary>
        protected void AddMeasurableAreaOnly(DrawingContext dc, IEnumerable<TemplateContentCell> cells)
        {
            double x = 0;
            Point ptBottom = new Point(0, _dataContentAreaForVerticalLines);
            foreach (var child in cells)
            {
                dc.PushTransform(new TranslateTransform(x, 0));

                var length = WidthInLocalUnits(child.Width);
                AddContentColumn(dc, child, length);

                // x moves on for the next column, while the transform pushed with the old x keeps
                // the rest of this iteration relative to the column's left edge.
                x += length;
                DrawColumnsFooterAndScale(dc, child, 0);
                if (!child.HideBorder)
                {
                    if (child.BorderPen != null)
                    {
                        // Offset by the column length puts the border on the column's right edge.
                        dc.PushTransform(new TranslateTransform(length, 0));
                        dc.DrawLine(child.BorderPen.Pen, ZERO_POINT, ptBottom);
                        dc.Pop();
                    }
                    else
                    {
                        dc.PushTransform(new TranslateTransform(length, 0));
                        dc.DrawLine(_halfBlackPen, ZERO_POINT, ptBottom);
                        dc.Pop();
                    }
                }
                dc.Pop();
            }
            DrawCutOffLine(dc, x);
        }

        /// <summary>
        /// A null cell list draws nothing. Scale cells draw nothing here but still take up width,
        /// so later cells keep their positions.
        /// </summary>
        protected void AddDataCells(DrawingContext dc, IEnumerable<TemplateCell> cells)
        {
            double x = 0;
            if (cells != null)
            {
                foreach (var child in cells)
                {
                    dc.PushTransform(new TranslateTransform(x, 0));
                    if (!child.IsScale)
                    {
                        if (child.HasInnerRows)
                        {
                            AddHeaderRows(dc, child.InnerRows, true);
                        }
                        if (child.HasDataRows)
                        {
                            // Data rows are drawn from the cell's top with the cell height
                            // converted from percent to local units.
                            DrawDataCells(dc, child.DataRows, 0, HeightInLocalUnits(child.CellHeight));
                        }
                    }

                    x += child.Width * _widthOnePrecentInLocalUnits;
                    dc.Pop();
                }
            }
        }
    }
}
