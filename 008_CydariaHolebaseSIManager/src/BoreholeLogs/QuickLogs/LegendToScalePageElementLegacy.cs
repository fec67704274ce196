/*
 * Draws a cell's scale-to-legend header in one pass with no child elements. On render, DrawLog
 * hands the cell and its height and width to the base AddScaleToLegendHeader and stores the
 * returned height in LegendHeight. Unlike LegendToScalePageElement, it does no layout of its own,
 * so the height is known only once the element has rendered.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
    public class LegendToScalePageElementLegacy : BasePageElement
    {
        private PaperSize _cellSize;
        private TemplateContentCell _cell;

        /// <summary>
        /// 0 until the first render, then overwritten on every render.
        /// </summary>
        public double LegendHeight { get; set; }

        public LegendToScalePageElementLegacy(PaperSize cellSize, TemplateContentCell cell, PageSetup pageSetup, LogMeasurableArea logSettings, BaseTemplate template, DynamicSection contextSection, double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits, double textHeightOnePrecentInLocalUnits)
            : base(pageSetup, logSettings, null, template, contextSection, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, textHeightOnePrecentInLocalUnits)
        {
            _cellSize = cellSize;
            _cell = cell;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Standard Log Page, Legend to Scale] Preparing sheet {0}", _logSetup.SheetIndex);
            DrawLog(drawingContext);
            Log.Debug("[Borehole Logs, Standard Log Page, Legend to Scale] Sheet {0} is ready", _logSetup.SheetIndex);
        }

        private void DrawLog(DrawingContext dc)
        {
            // The height is passed before the width.
            LegendHeight = AddScaleToLegendHeader(dc, _cell, _cellSize.Height, _cellSize.Width);
        }
    }
}
