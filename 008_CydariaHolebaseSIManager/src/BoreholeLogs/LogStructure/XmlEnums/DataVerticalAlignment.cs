/*
 * Vertical placement modes for data, from exact and centred through above or below the top or
 * bottom to several rotated placements; Exact is the zero and default value.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums {
    public enum DataVerticalAlignment {
        Exact,
        Centre,
        Above,
        AboveTop,
        AboveBottom,
        BelowTop,
        BelowBottom,
        BottomLeftAndRotate,
        BottomRightAndRotate,
        BottomLeftAndCenterAndRotate,
        BottomRightAndCenterAndRotate,
        ToTopAndRotate
    }
}
