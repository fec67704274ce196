/*
 * Drawing alignment choices; None is the zero value, so an unset field holds it.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells {
    public enum DrawingAlignment {
        None,
        Left,
        Centre,
        Right
    }
}
