/*
 * Draws one content section of a borehole log page and hosts scale-to-legend elements as child
 * visuals. The constructor builds one LegendToScalePageElement child for each legend position
 * found among the template content's data columns. The WPF measure pass sizes these children
 * against the full available space. The arrange pass places each child at its insertion point plus
 * a vertical correction. OnRender draws the optional frame, then the data cells, then the groups
 * shifted below the header, and WPF renders the legend children over that drawing. _legendCells
 * and the child collection are kept in the same order, and the arrange pass depends on that.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class ContextPageElement : BasePageElement
    {
        /// <summary>
        /// Holds the legend children and is created in the constructor. It backs
        /// VisualChildrenCount and GetVisualChild, so WPF renders, measures and arranges exactly
        /// these elements.
        /// </summary>
        private UIElementCollection _internalChildren;
        /// <summary>
        /// Offset of the first legend child in _internalChildren. The constructor overwrites the -1
        /// with 0, because the collection is still empty at that point.
        /// </summary>
        private int _scaleToLegendIndex = -1;
        /// <summary>
        /// Legend positions, in the same order as the legend children were added. It stays null
        /// when the template content has no data columns, and then the arrange pass skips legends
        /// entirely.
        /// </summary>
        private List<ScaleToLegendPositioningOptions> _legendCells;
        /// <summary>
        /// Frame width in local units. The border is drawn only when FrameIt is set, this value is
        /// above zero and the section has a positive height.
        /// </summary>
        public double ContextWidth { get; set; }
        public bool FrameIt { get; set; }

        public ContextPageElement(PageSetup pageSetup, LogMeasurableArea logSettings, ScaleVisual scaleVisual, BaseTemplate template, DynamicSection contextSection,
            double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits, double textHeightOnePrecentInLocalUnits)
           : base(pageSetup, logSettings, scaleVisual, template, contextSection, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, textHeightOnePrecentInLocalUnits)
        {
            // Has to run in the constructor, because every layout and visual-tree override reads
            // the child collection it creates.
            SetLegendToScaleAreas();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Content Part] for sheet {0}", _logSetup.SheetIndex);

            // Draw the borders first then the text
            if (FrameIt && _contextSection.Borders != null && ContextWidth > 0 && _contextSection.Height > 0)
                DrawBorders(drawingContext, _contextSection.Borders, ContextWidth, HeightInLocalUnits(_contextSection.Height));

            AddDataCells(drawingContext, _contextSection.DataColumns);

            if (_contextSection.Groups != null)
            {
                // Groups sit below the header, so they are drawn with the origin moved down by the
                // header height. The Pop restores the origin so nothing drawn afterwards inherits
                // the offset.
                drawingContext.PushTransform(new TranslateTransform(0, HeightInLocalUnits(_contextSection.HeaderHeight)));
                AddDataGroups(drawingContext, _contextSection.Groups);
                drawingContext.Pop();
            }

            Log.Debug("[Borehole Logs, Content Part] for sheet {0} is ready", _logSetup.SheetIndex);

        }

        /// <summary>
        /// Measures each child against the whole available size and returns only the last child's
        /// desired size. With no legend children the element asks for a zero size.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            var size = new Size();
            foreach (UIElement child in _internalChildren)
            {
                //QuerySize child to see how they partion the available space
                child.Measure(availableSize);
                size = child.DesiredSize;
            }
            return size;
        }

        /// <summary>
        /// Legends are placed from template insertion points rather than from finalSize, and
        /// finalSize is returned unchanged.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            PositionLegends();

            return finalSize;
        }

        /// <summary>
        /// The UIElement that represents the collection of objects 
        /// </summary>
        protected override int VisualChildrenCount => _internalChildren.Count;

        /// <summary>
        /// Retrieve Nth Child
        /// </summary>
        /// <param name="index"></param>
        /// <returns>Nth Child</returns>
        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= _internalChildren.Count)
                throw new ArgumentOutOfRangeException();
            return _internalChildren[index];
        }

        private void SetLegendToScaleAreas()
        {
            _internalChildren = new UIElementCollection(this, this);
            _scaleToLegendIndex = _internalChildren.Count;
            if (_baseTemplate.Content.DataColumns?.Count > 0)
            {
                SetLegends(_baseTemplate.Content.DataColumns);
            }
        }

        private void SetLegends(IEnumerable<TemplateCell> cells)
        {
            // Each option yields one child, sized from its cell height and width converted to
            // local units and filled with the option's cell content.
            _legendCells = ScaleToLegendPositioning.GetLegendPositions(cells);
            foreach (ScaleToLegendPositioningOptions legendOption in _legendCells)
            {
                double cellWidth = WidthInLocalUnits(legendOption.CellSize.Width);
                LegendToScalePageElement legendElement = new LegendToScalePageElement(new PaperSize(HeightInLocalUnits(legendOption.CellSize.CellHeight), cellWidth),
                    legendOption.CellContent, _pageSetup, _logSetup, _baseTemplate, _baseTemplate.Content, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
                _internalChildren.Add(legendElement);
            }
        }

        private void PositionLegends()
        {
            if (_legendCells?.Count > 0)
                PositionLegends(_baseTemplate.Content.DataColumns);
        }

        private void PositionLegends(IEnumerable<TemplateCell> cells)
        {
            // Walks _legendCells in the order SetLegends added the children, so the Nth option
            // positions the Nth legend child.
            var childIndex = _scaleToLegendIndex;
            double startX = 0;
            double startY = 0;
            foreach (ScaleToLegendPositioningOptions legendOption in _legendCells)
            {
                double cellHeight = HeightInLocalUnits(legendOption.CellSize.CellHeight);

                var left = startX + WidthInLocalUnits(legendOption.InsertionPoint.X);
                var top = startY + HeightInLocalUnits(legendOption.InsertionPoint.Y);
                // The child is arranged once at the uncorrected point before its LegendHeight is
                // read. The correction is then computed from the cell content, the legend height
                // and the cell height, and the child is arranged again at top plus that offset.
                _internalChildren[childIndex].Arrange(new Rect(new Point(left, top), _internalChildren[childIndex].DesiredSize));

                //correct child position depending on legend location
                var verticalCorrection = GetVerticalCorrectionForHorizontalScaleAndLegend(legendOption.CellContent,
                    (_internalChildren[childIndex] as LegendToScalePageElement).LegendHeight, cellHeight);
                //arrange child
                _internalChildren[childIndex].Arrange(new Rect(new Point(left, top + verticalCorrection), _internalChildren[childIndex].DesiredSize));
                childIndex++;
            }
        }
    }
}
