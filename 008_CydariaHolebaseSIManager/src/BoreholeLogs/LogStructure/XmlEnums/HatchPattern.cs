/*
 * The two hatch pattern choices; Diagonal is the zero and default value.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums {
    public enum HatchPattern {
        Diagonal,
        Diagonal2
    }
}
