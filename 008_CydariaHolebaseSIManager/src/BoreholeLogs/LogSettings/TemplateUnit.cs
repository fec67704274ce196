/*
 * The two length units a template can use; Metres, the zero value, is the default.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings {
    public enum TemplateUnit {
        Metres,
        Feet
    }
}
