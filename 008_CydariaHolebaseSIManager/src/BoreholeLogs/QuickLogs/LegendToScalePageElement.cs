/*
 * Builds a vertical column of legends for one template cell's ScaleToLegends entries, each with an
 * optional horizontal scale. SetPositions, run from the constructor, fills the child collection in
 * order. WPF measures the children, and ArrangeOverride calls PositionLegends, which walks them
 * top to bottom. It places scales at the left offset and legends by their alignment and padding,
 * then records the total height in LegendHeight. DrawLog is empty, so the children do all the
 * drawing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
    public class LegendToScalePageElement : BasePageElement
    {
        /// <summary>
        /// Only its width is used here; it sets the legend column width.
        /// </summary>
        private PaperSize _cellSize;
        private TemplateContentCell _cell;
        /// <summary>
        /// The cell's horizontal text padding in local units, or 0 without a TextPresentation. It
        /// is applied on the left and subtracted twice from the width.
        /// </summary>
        private double _xOffset;

        private UIElementCollection _internalChildren;

        /// <summary>
        /// Set by PositionLegends to the stacked height, and 0 before the first arrange.
        /// </summary>
        public double LegendHeight { get; set; }

        public LegendToScalePageElement(PaperSize cellSize, TemplateContentCell cell, PageSetup pageSetup, LogMeasurableArea logSettings, BaseTemplate template, DynamicSection contextSection, double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits, double textHeightOnePrecentInLocalUnits)
            : base(pageSetup, logSettings, null, template, contextSection, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, textHeightOnePrecentInLocalUnits)
        {
            _cellSize = cellSize;
            _cell = cell;
            SetPositions();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Standard Log Page, Legend to Scale] Preparing sheet {0}", _logSetup.SheetIndex);
            DrawLog(drawingContext);
            Log.Debug("[Borehole Logs, Standard Log Page, Legend to Scale] Sheet {0} is ready", _logSetup.SheetIndex);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // The returned size is the last child's desired size, or zero when there are no
            // children.
            var size = new Size(0, 0);
            foreach (UIElement child in _internalChildren)
            {
                child.Measure(availableSize);
                size = child.DesiredSize;
            }
            return size;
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

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= _internalChildren.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            return _internalChildren[index];
        }

        #region Custom Methods

        private void DrawLog(DrawingContext dc)
        {
            
        }

        private void SetPositions()
        {
            _internalChildren = new UIElementCollection(this, this);

            _xOffset = WidthInLocalUnits(_cell.TextPresentation == null ? 0 : _cell.TextPresentation.HorizontalTextPadding);

            // For a cell 100 wide with _xOffset 5, the column is 90.
            double legendColumnWidth = _cellSize.Width - (2 * _xOffset);

            // Entries alternate, the first placing its legend before its scale and the next its
            // scale before its legend. A scale with Top-aligned permanent markers resets the flag
            // to true, so it takes the legend-first order. For entries A (no Top), B (Top) and C,
            // the result is A legend then scale, B legend then scale, C scale then legend.
            bool drawTopScale = true;

            foreach (var keyValuePair in _cell.ScaleToLegends)
            {
                IFixedScale scale = keyValuePair.Key;
                if (scale.PermanentMarkersAlignment != null && scale.PermanentMarkersAlignment ==
                    VerticalContentAlignment.Top)
                {
                    if (!drawTopScale)
                    {
                        drawTopScale = true;
                    }
                }
                // A scale with null or empty Values adds no scale element, but its legend is
                // always added.
                if (!drawTopScale && scale.Values != null && scale.Values.Length != 0)
                {
                    ScalePageElement scalePageElement = new ScalePageElement(legendColumnWidth, scale.GetScale(), drawTopScale, _pageSetup, _logSetup, _baseTemplate, _baseTemplate.Content, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
                    _internalChildren.Add(scalePageElement);
                }
                LegendPageElement legendPageElement = new LegendPageElement(legendColumnWidth, keyValuePair, _pageSetup, _logSetup, _baseTemplate, _baseTemplate.Content, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
                _internalChildren.Add(legendPageElement);
                if (drawTopScale && scale.Values != null && scale.Values.Length != 0)
                {
                    ScalePageElement scalePageElement = new ScalePageElement(legendColumnWidth, scale.GetScale(), drawTopScale, _pageSetup, _logSetup, _baseTemplate, _baseTemplate.Content, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
                    _internalChildren.Add(scalePageElement);
                }
                drawTopScale = !drawTopScale;
            }
        }

        private void PositionLegends()
        {
            // x stays fixed at _xOffset while y accumulates down the column.
            double x = _xOffset;
            double y = 0;
            foreach (FrameworkElement child in _internalChildren)
            {
                if (child is ScalePageElement)
                {
                    child.Arrange(new Rect(new Point(x, y), child.DesiredSize)); 
                    // ScaleHeight is assigned when the ScalePageElement renders, so this reads
                    // whatever its last render stored, or 0 before any render.
                    y += (child as ScalePageElement).ScaleHeight;
                }
                if (child is LegendPageElement)
                {
                    var legendElement = child as LegendPageElement;

                    double paddingLeft = 0;
                    double paddingBottom = 0;
                    double paddingTop = 0;
                    double paddingRight = 0;
                    // Without Padding settings all four paddings stay 0.
                    if (legendElement.LegendSettings.Padding != null)
                    {
                        paddingLeft = WidthInLocalUnits(legendElement.LegendSettings.Padding.Left);
                        paddingBottom = HeightInLocalUnits(legendElement.LegendSettings.Padding.Bottom);
                        paddingTop = HeightInLocalUnits(legendElement.LegendSettings.Padding.Top);
                        paddingRight = WidthInLocalUnits(legendElement.LegendSettings.Padding.Right);
                    }
                    double legendColumnWidth = _cellSize.Width - (2 * _xOffset);
                    HorizontalContentAlignment horizontalAlignment = legendElement.LegendSettings.HorizontalAlignment;
                    double availableWidth;

                    switch (horizontalAlignment)
                    {
                        case HorizontalContentAlignment.Centre:
                            // Example: for a column of 90, left and right padding of 5 each, and a
                            // legend 40 wide, this gives 40 - 20 = 20.
                            availableWidth = (legendColumnWidth - paddingLeft - paddingRight)/2 - legendElement.LegendWidth/2;
                            child.Arrange(new Rect(new Point(x + availableWidth, y + paddingTop), child.DesiredSize));
                            break;
                        case HorizontalContentAlignment.Right:
                            // With the same numbers this gives 90 - 40 - 5 = 45.
                            availableWidth = legendColumnWidth - legendElement.LegendWidth - paddingRight;
                            child.Arrange(new Rect(new Point(x + availableWidth, y + paddingTop), child.DesiredSize));
                            break;
                        default:
                            // Any other alignment is left-aligned after the left padding.
                            child.Arrange(new Rect(new Point(x + paddingLeft, y + paddingTop), child.DesiredSize));
                            break;
                    }
                    // Advances by the legend height plus its top and bottom padding.
                    y += legendElement.LegendHeight + paddingBottom + paddingTop;
                }
            }
            LegendHeight = y;
        }
        #endregion
    }
}
