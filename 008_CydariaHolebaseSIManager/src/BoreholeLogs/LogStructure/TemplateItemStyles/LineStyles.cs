/*
 * Pairs the line styles for an item's top edge and base edge.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles
{
    public class LineStyles
    {
        public LineStyle TopLineStyle { get; set; }

        public LineStyle BaseLineStyle { get; set; }
    }
}
