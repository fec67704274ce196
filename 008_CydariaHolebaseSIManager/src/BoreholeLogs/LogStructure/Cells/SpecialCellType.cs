/*
 * Kinds of special cell: none, a logo or a scale; None is the default.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells {
    public enum SpecialCellType {
        None,
        Logo,
        Scale
    }
}
