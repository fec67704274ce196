/*
 * How a symbol is placed: once at a point, tiled along Y or along X and Y, or stretched.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums {
    public enum SymbolMode {
        Point,
        TileY,
        TileXY,
        Stretch
    }
}
