using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
    /// <summary>
    /// Page element for a site plan page; it draws only the framed header rows and the outer border
    /// of the log printing area, with no child elements.
    /// </summary>
    public class SitePlanPageElement : BasePageElement
    {
        /// <summary>
        /// The same value is passed for row height and text height per percent, so text on this
        /// page scales with the vertical page size.
        /// </summary>
        public SitePlanPageElement(PageSetup pageSetup, SitePlanTemplate template, double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits)
            : base(pageSetup, null, null, template, null, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, heightOnePrecentInLocalUnits)
        {
            UseLayoutRounding = true;
        }

        /// <summary>
        /// When called, it will draw the content   
        /// </summary>
        /// <param name="drawingContext">Drawing context to use for drawing</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Site Plan, Page] Preparing site plan");
            DrawLog(drawingContext);
            Log.Debug("[Site Plan, Page] Site plan is ready");
        }


        /// <summary>
        /// Method responsible with drawing the log sheets content.
        /// The drawing has 2 steps:
        /// -draw the header data and groups
        /// -draw outer border
        /// </summary>
        /// <param name="dc">Drawing context.</param>
        private void DrawLog(DrawingContext dc)
        {
            // The pen is frozen so it cannot be changed and WPF can render it without tracking
            // changes.
            Pen transperantPen = new Pen(Brushes.White, 1) { };
            transperantPen.Freeze();

            // Compute the available drawing area
            double height = _pageSetup.PaperSize.Height;
            double width = _pageSetup.PaperSize.Width;

            // Draw a transparent rectangle to set the minimum size of the control
            dc.PushOpacity(0);
            // Drawn at zero opacity, this rectangle is invisible but its bounds span the whole
            // paper size, so the rendered content always covers the full page.
            dc.DrawRectangle(null, transperantPen, new Rect(ZERO_POINT, new Size(width, height)));
            dc.Pop();

            // Translate drawing context to margins
            dc.PushTransform(new TranslateTransform(_pageSetup.Margin.Left, _pageSetup.Margin.Top));

            // Get size of log content in centimeters
            double logHeight = _pageSetup.LogPrintingArea.Height;
            double logWidth = _pageSetup.LogPrintingArea.Width;

            //draw the header - this will add the header rectangle and groups rectangles as well as data & groups
            AddFramedHeaderRows(dc, logWidth);

            //draw border
            AddOuterBorder(dc, logWidth, logHeight);

            // Undoes the margin translation; every push on the drawing context must be matched by
            // one pop.
            dc.Pop();

        }


    }
}
