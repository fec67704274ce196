/*
 * Cell content alignment down the height, with Centre as the zero and default value.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells {
    public enum VerticalContentAlignment {
        Centre,
        Top,
        Bottom
    }
}
