using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    /// <summary>
    /// Full shift log page: it draws the outer border and hosts the header/footer section and the
    /// watermark as child elements.
    /// </summary>
    public class ShiftLogPageElement : BasePageElement
    {
        private readonly SimpleShiftTemplate _shiftTemplate;
        private UIElementCollection _internalChildren;
        public ShiftLogPageElement(PageSetup pageSetup, LogMeasurableArea logSettings, ScaleVisual scaleVisual, SimpleShiftTemplate template,
            double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits)
            : base(pageSetup, logSettings, scaleVisual, template, template.Content, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, heightOnePrecentInLocalUnits)
        {
            UseLayoutRounding = true;
            _shiftTemplate = template;
            // Children are created in the constructor, in a fixed order: header/footer first, then
            // watermark.
            SetFixedArea();
        }

        /// <summary>
        /// When called, it will draw the content   
        /// </summary>
        /// <param name="drawingContext">Drawing context to use for drawing</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Standard Log Page] Preparing sheet {0}", _logSetup.SheetIndex);
            DrawLog(drawingContext);
            Log.Debug("[Borehole Logs, Standard Log Page] Sheet {0} is ready", _logSetup.SheetIndex);
        }

        /// <summary>
        /// Only the last child's desired size is returned; with no header, footer or watermark the
        /// size is zero.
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

        protected override Size ArrangeOverride(Size finalSize)
        {
            PositionFixedAreas();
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

        /// <summary>
        /// Method responsible with drawing the log sheets content.
        /// The drawing has 1 step:
        /// -draw outer border
        /// </summary>
        /// <param name="dc">Drawing context.</param>
        private void DrawLog(DrawingContext dc)
        {
            Pen transperantPen = new Pen(Brushes.White, 1) { };
            transperantPen.Freeze();

            // Compute the available drawing area
            double height = _pageSetup.PaperSize.Height;
            double width = _pageSetup.PaperSize.Width;
            Point lefTopCorner = new Point(0, 0);

            // Draw a transparent rectangle to set the minimum size of the control
            dc.PushClip(new RectangleGeometry(new Rect(lefTopCorner, new Size(width, height))));
            dc.PushOpacity(0);
            // At zero opacity this rectangle is invisible, but it makes the rendered bounds cover
            // the whole paper.
            dc.DrawRectangle(null, transperantPen, new Rect(lefTopCorner, new Size(width, height)));
            dc.Pop();

            // Translate drawing context to margins
            dc.PushTransform(new TranslateTransform(_pageSetup.Margin.Left, _pageSetup.Margin.Top));

            // Get size of log content in centimeters
            double logHeight = _pageSetup.LogPrintingArea.Height;
            double logWidth = _pageSetup.LogPrintingArea.Width;

            //draw border
            AddOuterBorder(dc, logWidth, logHeight);

            // The pops must happen in reverse order of the pushes: first the transform, then the
            // clip.
            dc.Pop(); //margin translate context
            dc.Pop(); //clip context
        }

        /// <summary>
        /// Create fixed area and watermark pages elements
        /// </summary>
        private void SetFixedArea()
        {
            _internalChildren = new UIElementCollection(this, this);

            if (_shiftTemplate.Header != null || _shiftTemplate.Footer != null)
            {
                // A single element covers both header and footer, and it is created if either of
                // them exists.
                var headerFooterElement = new ShiftLogFixedSectionPageElement(_pageSetup, _logSetup, _shiftTemplate, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
                _internalChildren.Add(headerFooterElement);
            }
            if (_shiftTemplate.Watermark != null)
            {
                var watermarkElement = new WatermarkPageElement(_pageSetup, _logSetup, _shiftTemplate, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
                _internalChildren.Add(watermarkElement);
            }
        }

        private void PositionFixedAreas()
        {
            // Children are placed at the margin corner, because arrange positions are not affected
            // by the translate in OnRender.
            double left = _pageSetup.Margin.Left;
            double top = _pageSetup.Margin.Top;
            int childIndex = 0;
            while (childIndex < _internalChildren?.Count)
            {
                _internalChildren[childIndex].Arrange(new Rect(new Point(left, top), _internalChildren[childIndex].DesiredSize));
                // Only the header/footer section can report overflow; the watermark never sets the
                // flag.
                if (_internalChildren[childIndex] is ShiftLogFixedSectionPageElement ?
                    (_internalChildren[childIndex] as ShiftLogFixedSectionPageElement).NeedAdditionalPage : false)
                {
                    NeedAdditionalPage = true;
                }
                childIndex++;
            }
        }
    }
}
