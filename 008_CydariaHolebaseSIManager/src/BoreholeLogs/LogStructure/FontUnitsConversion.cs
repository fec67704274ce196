/*
 * Names the two font unit conversion modes, Legacy and Ratio12; Legacy is the zero and default
 * value.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure {
    public enum FontUnitsConversion {
        Legacy,
        Ratio12
    }
}
