/*
 * Draws one sheet's data area of a borehole log. The constructor passes every value straight to
 * BasePageElement and keeps no state of its own. Rendering paints the measurable area for the
 * section's flattened content cells, then the section's data groups, and logs the sheet index
 * before and after.
 */
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class ScaledAreaPageElement : BasePageElement
    {
        public ScaledAreaPageElement(PageSetup pageSetup, LogMeasurableArea logSettings,
              ScaleVisual scaleVisual, BaseTemplate template, DynamicSection contextSection, double widthOnePrecentInLocalUnits,
              double heightOnePrecentInLocalUnits, double textHeightOnePrecentInLocalUnits)
            : base(pageSetup, logSettings, scaleVisual, template, contextSection, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, textHeightOnePrecentInLocalUnits)
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Content Part] for sheet {0}", _logSetup.SheetIndex);

            // Cells are painted first, so groups painted afterwards lie on top of them.
            AddMeasurableAreaOnly(drawingContext, _contextSection.FlattenedContentCells);

            // A section with no groups skips group drawing instead of failing on null.
            if (_contextSection.Groups != null)
            {
                AddDataGroups(drawingContext, _contextSection.Groups);
            }

            Log.Debug("[Borehole Logs, Content Part] for sheet {0} is ready", _logSetup.SheetIndex);
        }
    }
}
