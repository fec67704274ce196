/*
 * Footer visibility: hidden, shown, or shown only for a combined page; Hide is the default.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums {
    public enum FooterMode {
        Hide,
        Show,
        ShowForCombinedPageOnly
    }
}
