/*
 * Lays out and draws one sheet of a standard log as a WPF element with its own child elements. The
 * constructor builds the child collection in a fixed order. First comes one optional element for
 * header and footer, then an optional watermark, then one LegendToScalePageElement per legend
 * position found in the content's data columns. Stored indexes let the arrange pass find each
 * child. Measuring measures every child. Arranging places the fixed areas, then the legends, and
 * raises NeedAdditionalPage when the header or footer element asks for it. Rendering draws the
 * content and outer border inside the printing area, shifted by the margins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class StandardLogPageElement : BasePageElement
    {
        private StandardTemplate _standardTemplate;
        /// <summary>
        /// A value of -1 means the child was not created, and its positioning is skipped.
        /// </summary>
        private int _fixedAreaIndex = -1;
        private int _waterStrikeIndex = -1;
        /// <summary>
        /// This is the index of the first legend child; legends fill consecutive slots from here in
        /// _legendCells order.
        /// </summary>
        private int _scaleToLegendIndex = -1;

        /// <summary>
        /// These are the visual children reported through VisualChildrenCount and GetVisualChild.
        /// </summary>
        private UIElementCollection _internalChildren;
        private List<ScaleToLegendPositioningOptions> _legendCells;

        public StandardLogPageElement(PageSetup pageSetup, LogMeasurableArea logSettings,
            ScaleVisual scaleVisual, StandardTemplate template, double widthOnePrecentInLocalUnits,
            double heightOnePrecentInLocalUnits, decimal? graphGap)
            : base(pageSetup, logSettings, scaleVisual, template, template.Content, widthOnePrecentInLocalUnits,
                heightOnePrecentInLocalUnits, heightOnePrecentInLocalUnits)
        {
            UseLayoutRounding = true;
            GraphGap = graphGap;
            _standardTemplate = template;
            // SetFixedArea creates _internalChildren, so it has to run before
            // SetLegendToScaleAreas, which reads its Count and adds to it.
            SetFixedArea();
            SetLegendToScaleAreas();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Standard Log Page] Preparing sheet {0}", _logSetup.SheetIndex);
            DrawLog(drawingContext);
           
            Log.Debug("[Borehole Logs, Standard Log Page] Sheet {0} is ready", _logSetup.SheetIndex);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            Size finalSize = new Size();
            // Every child is measured with the full available size. The returned size is the last
            // child's desired size, or an empty size when there are no children.
            foreach (UIElement child in this._internalChildren)
            {
                child.Measure(availableSize);
                finalSize = child.DesiredSize;
            }

            return finalSize;
        }

        /// <summary>
        /// Position the background log and the element x in the page
        /// </summary>
        /// <param name="finalSize">final size of the area of the page log</param>
        /// <returns>final size of the area of the page log</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Fixed areas are arranged first, so NeedAdditionalPage is set before the legends are
            // placed.
            PositionFixedAreas();
            PositionLegends();
            return finalSize;
        }

        protected override int VisualChildrenCount
        {
            get { return this._internalChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            // Any index outside the child collection throws.
            if (index < 0 || index >= this._internalChildren.Count)
                throw new ArgumentOutOfRangeException();

            return this._internalChildren[index];
        }

        private void DrawLog(System.Windows.Media.DrawingContext dc)
        {
            // The rectangle is drawn inside PushOpacity(0), so it adds no visible mark; Freeze
            // makes the pen immutable.
            Pen pen = new Pen(Brushes.White, 1);
            pen.Freeze();
            double pageHeight = _pageSetup.PaperSize.Height;
            double pageWidth = _pageSetup.PaperSize.Width;
            Point startPoint = new Point(0, 0);
            // Everything that follows is clipped to the paper.
            dc.PushClip(new RectangleGeometry(new Rect(startPoint, new Size(pageWidth, pageHeight))));
            dc.PushOpacity(0);
            dc.DrawRectangle(null, pen, new Rect(startPoint, new Size(pageWidth, pageHeight)));
            dc.Pop();
            // Content and border use printing-area coordinates from here. The two final Pops
            // remove this transform and the clip.
            dc.PushTransform(new TranslateTransform(_pageSetup.Margin.Left, _pageSetup.Margin.Top));
            double bodyHeight = _pageSetup.LogPrintingArea.Height;
            double bodyWidth = _pageSetup.LogPrintingArea.Width;
            // Content is drawn only when its height is positive; the outer border is drawn in
            // every case.
            if (_standardTemplate.Content.Height > 0) { DrawContent(dc, bodyWidth); }
            AddOuterBorder(dc, bodyWidth, bodyHeight);
            dc.Pop();
            dc.Pop();
        }

        private void SetFixedArea()
        {
            // This element is both the visual and the logical parent of the collection.
            _internalChildren = new UIElementCollection(this, this);
            // A single element serves both header and footer, and it is created when either one
            // exists.
            if (_standardTemplate.Header != null || _standardTemplate.Footer != null)
            {
                var headerFooterPageElement = new StandardLogFixedSectionPageElement(_pageSetup,
                    _logSetup,
                    _standardTemplate,
                    _widthOnePrecentInLocalUnits,
                    _heightOnePrecentInLocalUnits);
                _internalChildren.Add(headerFooterPageElement);
                _fixedAreaIndex = _internalChildren.Count - 1;
            }
            if (_standardTemplate.Watermark != null)
            {
                var watermarkPageElement = new WatermarkPageElement(_pageSetup,
                    _logSetup,
                    _standardTemplate,
                    _widthOnePrecentInLocalUnits,
                    _heightOnePrecentInLocalUnits);
                _internalChildren.Add(watermarkPageElement);
                _waterStrikeIndex = _internalChildren.Count - 1;

            }
        }

        private void PositionFixedAreas()
        {
            double top = _pageSetup.Margin.Top;
            double left = _pageSetup.Margin.Left;

            if (_fixedAreaIndex > -1)
            {
                // The element is placed at the top-left margin at its measured size, so
                // MeasureOverride must have run first.
                this._internalChildren[_fixedAreaIndex].Arrange(new Rect(new Point(left, top), _internalChildren[_fixedAreaIndex].DesiredSize));

                // The flag is only ever set to true here and is never cleared.
                if (this._internalChildren[_fixedAreaIndex] is StandardLogFixedSectionPageElement headerOrFooter &&
                    headerOrFooter.NeedAdditionalPage)
                {
                    NeedAdditionalPage = true;
                }
            }
            if (_waterStrikeIndex > -1)
            {
                this._internalChildren[_waterStrikeIndex].Arrange(new Rect(new Point(left, top), _internalChildren[_waterStrikeIndex].DesiredSize));
            }
        }

        private void SetLegendToScaleAreas()
        {
            // This is set to Count before any legend is added. For example, with both a
            // header/footer element and a watermark present, legends start at index 2.
            _scaleToLegendIndex = _internalChildren.Count;

            // With no data columns, no legends are added and _legendCells stays null.
            if (_standardTemplate.Content.DataColumns!=null && _standardTemplate.Content.DataColumns.Count>0)
            {
                SetLegends(_standardTemplate.Content.DataColumns);
            }

        }

        private void SetLegends(IEnumerable<LogStructure.TemplateCell> cells)
        {
            _legendCells = ScaleToLegendPositioning.GetLegendPositions(cells);

            foreach (ScaleToLegendPositioningOptions item in _legendCells)
            {
                // The cell size in percent is converted to local units, and the height is passed
                // to PaperSize first.
                double width = WidthInLocalUnits(item.CellSize.Width);
                LegendToScalePageElement legend = new LegendToScalePageElement(new PaperSize(HeightInLocalUnits(item.CellSize.CellHeight), width), item.CellContent, _pageSetup, _logSetup, _baseTemplate, _baseTemplate.Content, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
                _internalChildren.Add(legend);
            }
        }

        private void PositionLegends()
        {
            // The check on _legendCells covers both the null case and the empty case.
            if (_legendCells!=null && _legendCells.Count > 0)
            {
                PositionLegends(_standardTemplate.Content.DataColumns);
            }
        }

        private void PositionLegends(IEnumerable<LogStructure.TemplateCell> cells)
        {
            int indexer = _scaleToLegendIndex;
            double left = _pageSetup.Margin.Left;
            // Legend positions are measured from the bottom of the header, or from the top margin
            // when there is no header.
            double top = _pageSetup.Margin.Top + (_standardTemplate.Header != null ? HeightInLocalUnits(_standardTemplate.Header.Height) : 0);

            // Legends are arranged in the same order they were added, so indexer stays in step
            // with the child slots.
            foreach (ScaleToLegendPositioningOptions item in _legendCells)
            {
                double cellHeight = HeightInLocalUnits(item.CellSize.CellHeight);
                // The insertion point is converted from percent to local units and offset by the
                // margin, or by the margin plus the header height for Y.
                double positionX = left + WidthInLocalUnits(item.InsertionPoint.X);
                double positionY = top + HeightInLocalUnits(item.InsertionPoint.Y);
                // The first arrange at the raw point gives the legend a layout before its
                // LegendHeight is read for the correction.
                this._internalChildren[indexer].Arrange(new Rect(new Point(positionX, positionY), _internalChildren[indexer].DesiredSize));
                // The cast holds because every child from _scaleToLegendIndex onward was created
                // in SetLegends as a LegendToScalePageElement.
                double verticalCorrection = GetVerticalCorrectionForHorizontalScaleAndLegend(item.CellContent,
                                                                                             (_internalChildren[indexer] as LegendToScalePageElement).LegendHeight,
                                                                                             cellHeight);

                // The legend is arranged again, moved down by the correction, and this final
                // position is the one that counts.
                this._internalChildren[indexer].Arrange(new Rect(new Point(positionX, positionY + verticalCorrection), _internalChildren[indexer].DesiredSize));
                indexer++;
            }
        }
    }
}
