using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
    /// <summary>
    /// Draws one scale's legend key onto a log page and records the size it took, so the page can
    /// lay out around it.
    /// </summary>
    public class LegendPageElement : BasePageElement
    {
        private double _width;

        private KeyValuePair<IFixedScale, LegendKey> _scaleToLegend;

        /// <summary>
        /// Gets the legend settings
        /// </summary>
        public LegendSettings LegendSettings
        {
            get
            {
                // Reads from the stored pair on each access. It returns null when the key has no
                // settings.
                return _scaleToLegend.Value.Settings;
            }
        }

        /// <summary>
        /// Gets or sets the legend height as drawn.
        /// </summary>
        public double LegendHeight { get; set; }

        /// <summary>
        /// Gets or sets the legend width as drawn.
        /// </summary>
        public double LegendWidth { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LegendPageElement"/> class.
        /// </summary>
        /// <param name="width">The width of the element.</param>
        /// <param name="scaleToLegend">The scale and its legend key.</param>
        /// <param name="pageSetup">The page setup.</param>
        /// <param name="logSettings">The log settings.</param>
        /// <param name="template">The template.</param>
        /// <param name="contextSection">The context section.</param>
        public LegendPageElement(double width, KeyValuePair<IFixedScale, LegendKey> scaleToLegend, PageSetup pageSetup, LogMeasurableArea logSettings, BaseTemplate template, DynamicSection contextSection, double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits, double textHeightOnePrecentInLocalUnits)
            : base(pageSetup, logSettings, null, template, contextSection, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, textHeightOnePrecentInLocalUnits)
        {
            _width = width;
            _scaleToLegend = scaleToLegend;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Standard Log Page, Legend] Preparing sheet {0}", _logSetup.SheetIndex);
            DrawLog(drawingContext);
            Log.Debug("[Borehole Logs, Standard Log Page, Legend] Sheet {0} is ready", _logSetup.SheetIndex);
        }

        /// <summary>
        /// Draws the log.
        /// </summary>
        /// <param name="dc">The <see cref="DrawingContext"/> to draw on.</param>
        private void DrawLog(DrawingContext dc)
        {
            var elementHeight = 0.0;
            var elementWidth = 0.0;
            Point elementPosition = new Point(0, 0);

            // Settings that are missing, or any orientation other than Horizontal, fall back to
            // the vertical layout.
            if (_scaleToLegend.Value.Settings?.Orientation == LegendOrientation.Horizontal)
            {
                // Drawing starts at the element's own origin with zero height. The helper returns
                // the height used and outputs the width.
                this.LegendHeight = this.AddLegendItemsHorizontally(dc, _width, elementHeight, elementPosition, _scaleToLegend, out elementWidth);
            }
            else
            {
                this.LegendHeight = this.AddLegendItemsVertically(dc, _width, elementHeight, elementPosition, _scaleToLegend, out elementWidth);
            }

            // Width is only known after drawing, so LegendWidth and LegendHeight are valid only
            // once OnRender has run.
            this.LegendWidth = elementWidth;
        }
    }
}
