/*
 * The two legend orientations; Horizontal is the zero and default value.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend {
    public enum LegendOrientation {
        Horizontal,
        Vertical
    }
}
