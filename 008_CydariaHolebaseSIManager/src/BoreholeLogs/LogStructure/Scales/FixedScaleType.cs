/*
 * Scale types for a fixed scale, linear or logarithmic; Linear is the default.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales {
    public enum FixedScaleType {
        Linear,
        Logarithmic
    }
}
