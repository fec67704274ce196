using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// One style found in an imported DXF dataset (a row of SelectDxfMapLayerThemes): its OGR style
    /// string, the key its features carry in the StyleKey column, the kinds of geometry drawn with
    /// it, and whether it styles labels.
    /// </summary>
    public sealed class DxfDatasetTheme
    {
        public DxfDatasetTheme(bool isLabel, string ogrStyle, int styleKey, SqlGeometryType sqlGeometryType)
        {
            IsLabel = isLabel;
            OgrStyle = ogrStyle;
            StyleKey = styleKey;
            SqlGeometryType = sqlGeometryType;
        }

        public bool IsLabel { get; }

        public string OgrStyle { get; }

        public int StyleKey { get; }

        public SqlGeometryType SqlGeometryType { get; }
    }
}
