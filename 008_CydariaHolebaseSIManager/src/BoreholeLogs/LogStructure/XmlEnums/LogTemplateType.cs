/*
 * Kinds of log template, with Other as the zero and default value.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums {
    public enum LogTemplateType {
        Other,
        StandardTemplate,
        StandardCombinedTemplate,
        SimpleShiftTemplate,
        CombinedTemplate
    }
}
