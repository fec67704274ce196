/*
 * Renders one borehole log page and hosts the scale-to-legend elements placed over its data
 * columns. The constructor builds a private child collection with one legend element for each
 * legend position computed from the template's data columns. WPF layout then measures these
 * children, and ArrangeOverride places each one at its cell's insertion point below the header.
 * OnRender draws the page itself: header and footer rows, content and outer border, all offset by
 * the page margins. Legend children and the _legendCells list are matched by index, starting at
 * _scaleToLegendIndex.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class LogPageElement : BasePageElement
    {
        // Custom internal children collection, to hold all the Legends
        private UIElementCollection _internalChildren = null;

        /// <summary>
        /// Stays null when the template has no data columns, which makes PositionLegends skip all
        /// arrangement.
        /// </summary>
        private List<ScaleToLegendPositioningOptions> _legendCells = null;

        /// <summary>
        /// Position in _internalChildren of the first legend element. It is read before any legend
        /// is added, so it is 0 in practice.
        /// </summary>
        private int _scaleToLegendIndex = -1;

        #region Constructor

        public LogPageElement(PageSetup pageSetup, LogMeasurableArea logSettings, ScaleVisual scaleVisual, Template template, 
            double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits, decimal? graphGap) :
            base(pageSetup, logSettings, scaleVisual, template, template.Content, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, heightOnePrecentInLocalUnits)
        {
            this.UseLayoutRounding = true;

            this.GraphGap = graphGap;

            SetLegendToScaleAreas();
        }

        #endregion Constructor

        #region Control Events

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Page] Preparing sheet {0}", _logSetup.SheetIndex);

            DrawLog(drawingContext);

            Log.Debug("[Borehole Logs, Page] Sheet {0} is ready", _logSetup.SheetIndex);
        }

        /// <summary>
        /// Every child is measured with the full available size, but only the last child's desired
        /// size is returned; with no children the result is an empty Size.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size res = new Size();

            foreach (UIElement element in _internalChildren)
            {
                element.Measure(availableSize);
                res = element.DesiredSize;
            }

            return res;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            PositionLegends();

            return finalSize;
        }

        protected override int VisualChildrenCount
        {
            get { return _internalChildren.Count; }
        }

        /// <summary>
        /// Exposes the internal collection to WPF's visual tree; any index outside 0 to Count-1
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= _internalChildren.Count)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            return _internalChildren[index];
        }

        #endregion

        #region Drawing Methods

        private void DrawLog(DrawingContext dc)
        {
            // Create a transparent rectangle covering the whole page
            Pen invisiblePen = new Pen(Brushes.White, 1);
            invisiblePen.Freeze();

            double pageHightInLocalUnits = _pageSetup.PaperSize.Height;
            double pageWidthInLocalUnits = _pageSetup.PaperSize.Width;

            Point pageStart = new Point(0, 0);

            // The opacity push covers only this rectangle, and the Pop right after it keeps later
            // drawing at full opacity.
            dc.PushOpacity(0);
            dc.DrawRectangle(null, invisiblePen, new Rect(pageStart, new Size(pageWidthInLocalUnits, pageHightInLocalUnits)));
            dc.Pop();

            //apply page setup margins
            dc.PushTransform(new TranslateTransform(_pageSetup.Margin.Left, _pageSetup.Margin.Top));

            double sheetHeightInLocalUnits = _pageSetup.LogPrintingArea.Height;
            double sheetWidthInLocalUnits = _pageSetup.LogPrintingArea.Width;

            // draw common header
            AddFramedHeaderRows(dc, sheetWidthInLocalUnits);

            // Draw footer
            dc.PushTransform(new TranslateTransform(0, (100 - _baseTemplate.Footer.Height) * _heightOnePrecentInLocalUnits));
            // Footer rows are drawn after a downward shift of (100 - footer height) times the
            // height unit. With a footer of 8 and 10 local units per percent, the shift is 920
            // units. The Pop then undoes only this shift.
            AddFramedFooterRows(dc, sheetWidthInLocalUnits);
            dc.Pop();

            // Content and border are drawn in margin-shifted coordinates; the final Pop removes
            // the margin transform pushed above.
            DrawContent(dc, sheetWidthInLocalUnits);

            AddOuterBorder(dc, sheetWidthInLocalUnits, sheetHeightInLocalUnits);

            dc.Pop();
        }

        #endregion

        #region Legend logic

        private void SetLegendToScaleAreas()
        {
            // This element is passed as both the visual and the logical parent, so each legend
            // added to the collection joins the element's visual and logical trees.
            _internalChildren = new UIElementCollection(this, this);
            _scaleToLegendIndex = _internalChildren.Count;
            if (_baseTemplate.Content.DataColumns?.Count > 0)
            {
                SetLegends(_baseTemplate.Content.DataColumns);
            }
        }

        private void SetLegends(IEnumerable<LogStructure.TemplateCell> cells)
        {
            // One LegendToScalePageElementLegacy is created for each layout, sized from the cell's
            // height and width converted to local units, and appended in the same order as
            // _legendCells.
            _legendCells = ScaleToLegendPositioning.GetLegendPositions(cells);

            foreach (ScaleToLegendPositioningOptions layout in _legendCells)
            {
                double sheetWidthInLocalUnits = WidthInLocalUnits(layout.CellSize.Width);

                LegendToScalePageElementLegacy page = new LegendToScalePageElementLegacy(new PaperSize(HeightInLocalUnits(layout.CellSize.CellHeight), sheetWidthInLocalUnits),
                    layout.CellContent, _pageSetup, _logSetup, _baseTemplate, _baseTemplate.Content, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
                _internalChildren.Add(page);
            }
        }

        private void PositionLegends()
        {
            if (_legendCells?.Count > 0)
            {
                PositionLegends(_baseTemplate.Content.DataColumns);
            }
        }

        private void PositionLegends(IEnumerable<LogStructure.TemplateCell> cells)
        {
            // ind walks the children in step with _legendCells, which depends on both having been
            // filled together in SetLegends.
            int ind = _scaleToLegendIndex;

            double left = _pageSetup.Margin.Left;
            // Insertion points are relative to the area below the header, so the origin adds the
            // top margin and the header height.
            double top = _pageSetup.Margin.Top + HeightInLocalUnits(_baseTemplate.Header.Height);

            foreach (ScaleToLegendPositioningOptions layout in _legendCells)
            {
                // This local variable shadows the HeightInLocalUnits method, which is why the
                // calls that follow use the explicit this. prefix.
                double HeightInLocalUnits = this.HeightInLocalUnits(layout.CellSize.CellHeight);

                double leftLocal = left + this.WidthInLocalUnits(layout.InsertionPoint.X);
                double topLocal = top + this.HeightInLocalUnits(layout.InsertionPoint.Y);

                // The child is first arranged at its insertion point. Its LegendHeight and the
                // cell height then feed the vertical correction, and a second Arrange moves it
                // down by that amount.
                _internalChildren[ind].Arrange(new Rect(new Point(leftLocal, topLocal), _internalChildren[ind].DesiredSize));

                double scaleAndLegendHeightGap = GetVerticalCorrectionForHorizontalScaleAndLegend(layout.CellContent, (_internalChildren[ind] as LegendToScalePageElementLegacy).LegendHeight, HeightInLocalUnits);

                _internalChildren[ind].Arrange(new Rect(new Point(leftLocal, topLocal + scaleAndLegendHeightGap), _internalChildren[ind].DesiredSize));
                ind++;
            }
        }

        #endregion Scale to legend positioning helpers
    }
}
