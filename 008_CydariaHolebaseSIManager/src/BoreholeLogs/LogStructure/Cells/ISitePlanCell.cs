/*
 * Contract for a cell that reads its data through a DataReader and keeps horizontal and vertical
 * padding.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells {
    public interface ISitePlanCell {
        DataReader DataReader { get; set; }
        double HorizontalPadding { get; set; }
        double VerticalPadding { get; set; }
    }
}
