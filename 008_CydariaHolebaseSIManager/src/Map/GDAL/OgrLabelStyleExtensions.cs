/*
 * Maps an OGR label style to ThinkGeo font styles; the style's content is ignored and Bold is
 * returned in every case.
 */
using Cydaria.HoleBASESI.GDAL.Styles;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.GDAL
{
    public static class OgrLabelStyleExtensions
    {
        public static DrawingFontStyles GetDrawingFontStyles(this OgrLabelStyle ogrLabelStyle)
        {
            return DrawingFontStyles.Bold;
        }
    }
}
