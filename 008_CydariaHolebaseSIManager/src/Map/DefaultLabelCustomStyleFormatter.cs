/*
 * Label formatter that returns each value exactly as given, applying no formatting.
 */
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;

namespace Cydaria.HolebaseSI.Manager.Map {
    internal sealed class DefaultLabelCustomStyleFormatter : ILabelCustomStyleFormatter {
        public string Format(string value) {
            return value;
        }
    }
}
