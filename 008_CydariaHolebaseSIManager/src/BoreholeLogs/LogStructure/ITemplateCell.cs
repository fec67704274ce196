/*
 * Contract for a template cell that returns its content as a string and carries text presentation,
 * borders, width and cell height.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure {
    public interface ITemplateCell {
        string GetContent();
        TextPresentation TextPresentation { get; set; }
        CellBorders Borders { get; set; }
        double Width { get; set; }
        double CellHeight { get; set; }
    }
}
