/*
 * Names the two external items, Chainage and Offset; Chainage is the default.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems {
    public enum ExternalItem {
        Chainage,
        Offset
    }
}
