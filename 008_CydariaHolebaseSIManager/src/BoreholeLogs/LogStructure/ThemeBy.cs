/*
 * Ways to theme an item: none, by a text or numeric property, or by value.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure {
    public enum ThemeBy {
        None,
        TextProperty,
        NumericProperty,
        Value
    }
}
