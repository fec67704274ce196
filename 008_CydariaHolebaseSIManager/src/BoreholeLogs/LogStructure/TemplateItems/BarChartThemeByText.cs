/*
 * A bar chart theme keyed on one text value, with the graphics and legend used for it.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class BarChartThemeByText : IBarChartTheme
    {
        public string ThemeValue { get; set; }

        public Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.CellGraphics CellGraphics { get; set; }

        public string Legend { get; set; }
    }
}
