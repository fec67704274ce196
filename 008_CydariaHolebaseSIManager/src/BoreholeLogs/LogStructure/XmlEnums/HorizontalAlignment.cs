/*
 * Unlike the cell alignment enums, Left is zero here and Centre comes last.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums {
    public enum HorizontalAlignment {
        Left,
        Right,
        Centre
    }
}
