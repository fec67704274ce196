/*
 * A bar chart theme tied to a numeric band from Min to Max, with its cell graphics and legend
 * text.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class BarChartTheme : IBarChartTheme
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.CellGraphics CellGraphics { get; set; }
        public string Legend { get; set; }
    }
}
