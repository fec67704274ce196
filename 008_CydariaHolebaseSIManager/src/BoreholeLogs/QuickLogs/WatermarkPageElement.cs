/*
 * Page element that renders only the template's watermark. On render it passes
 * _baseTemplate.Watermark to the base AddWatermark, logging before and after with the sheet index.
 * It has no children and no layout overrides.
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
    public class WatermarkPageElement : BasePageElement
    {
        /// <summary>
        /// The base receives a null scale visual, and the template's own content serves as the
        /// context section.
        /// </summary>
        public WatermarkPageElement(PageSetup pageSetup, LogMeasurableArea logSettings, BaseTemplate template, double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits)
            : base(pageSetup, logSettings, null, template, template.Content, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, heightOnePrecentInLocalUnits)
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Watermark Page] Preparing sheet {0}", _logSetup.SheetIndex);
            AddWatermark(drawingContext, _baseTemplate.Watermark);
            Log.Debug("[Borehole Logs, Watermark Page] Sheet {0} is ready", _logSetup.SheetIndex);
        }
    }
}
