/*
 * Contract for an item that carries a settable DepthRelatedItemStyle.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles {
    public interface IDepthRelatedItemStyle {
        DepthRelatedItemStyle Style { get; set; }
    }
}
