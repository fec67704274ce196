/*
 * Lists where a section can sit in a combined log; None, the zero value, is the default.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings {
    public enum CombinedLogSection {
        None,
        First,
        Interim,
        Last
    }
}
