namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters {
    /// <summary>
    /// A splitter must return its input unchanged when it cannot format it, never null in its
    /// place.
    /// </summary>
    public interface ISplitter {
        /// <summary>
        ///     Formats a value, if no formatting can be done then the old value will be returned.
        /// </summary>
        /// <param name="oldValue">The old value</param>
        /// <returns>A newly formatted value or the old value.</returns>
        string GetFormattedValue(string oldValue);
    }
}
