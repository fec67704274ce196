/*
 * Draws one fixed horizontal scale across a given width and reports how tall it was drawn. On
 * render, DrawLog passes the scale, width and top flag to the base DrawFixedHorizontalScale. That
 * method returns the used height through its ref parameter, which is then published as
 * ScaleHeight. LegendToScalePageElement reads ScaleHeight to place the children that follow.
 */
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
    public class ScalePageElement : BasePageElement
    {
        private double _width;
        private IFixedScale _scale;
        /// <summary>
        /// 0 until the first render, then replaced on each render.
        /// </summary>
        public double ScaleHeight { get; set; }
        /// <summary>
        /// Passed through to DrawFixedHorizontalScale; the constructor always overwrites the
        /// initial value.
        /// </summary>
        private bool _topScale = true;

        public ScalePageElement(double width, IFixedScale scale, bool topScale, PageSetup pageSetup, LogMeasurableArea logSettings, BaseTemplate template, DynamicSection contextSection, double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits, double textHeightOnePrecentInLocalUnits)
            : base(pageSetup, logSettings, null, template, contextSection, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, textHeightOnePrecentInLocalUnits)
        {
            _width = width;
            _scale = scale;
            _topScale = topScale;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Standard Log Page, Scale] Preparing sheet {0}", _logSetup.SheetIndex);
            DrawLog(drawingContext);
            Log.Debug("[Borehole Logs, Standard Log Page, Scale] Sheet {0} is ready", _logSetup.SheetIndex);
        }

        private void DrawLog(DrawingContext dc)
        {
            double scaleHeight = 0;
            DrawFixedHorizontalScale(dc, _scale, _width, ref scaleHeight, _topScale);
            ScaleHeight = scaleHeight;
        }
    }
}
