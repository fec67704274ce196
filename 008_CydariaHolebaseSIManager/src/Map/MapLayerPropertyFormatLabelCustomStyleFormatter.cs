/*
 * Formats label text by converting the raw string to the configured type code, applying the
 * layer's property format through MapManager, then passing the result through MapManager's newline
 * replacement.
 */
using System;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map {
    internal sealed class MapLayerPropertyFormatLabelCustomStyleFormatter : ILabelCustomStyleFormatter {
        private readonly MapLayerPropertyFormat _mapLayerPropertyFormat;
        private TypeCode _typeCode;

        public MapLayerPropertyFormatLabelCustomStyleFormatter(TypeCode typeCode, MapLayerPropertyFormat mapLayerPropertyFormat) {
            _mapLayerPropertyFormat = mapLayerPropertyFormat;
            _typeCode = typeCode;
        }

        public string Format(string value) {
            // ChangeType parses with the current culture and throws when the text doesn't fit the
            // type, e.g. "abc" with TypeCode.Int32.
            var typedValue = Convert.ChangeType(value, _typeCode);
            value = MapManager.ApplyMapLayerPropertyFormat(_mapLayerPropertyFormat, typedValue);
            value = MapManager.ReplaceNewLines(value);
            return value;
        }
    }
}
