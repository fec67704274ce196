/*
 * Cell content alignment across the width; unlike DrawingAlignment, Centre is the zero and default
 * value.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells {
    public enum HorizontalContentAlignment {
        Centre,
        Left,
        Right
    }
}
