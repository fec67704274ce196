/*
 * Contract for a bar chart theme that pairs cell graphics with a legend string.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems {
    public interface IBarChartTheme {
        CellGraphics CellGraphics { get; set; }
        string Legend { get; set; }
    }
}
