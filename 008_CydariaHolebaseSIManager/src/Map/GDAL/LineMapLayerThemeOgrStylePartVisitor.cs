/*
 * Fills a line map layer theme from an OGR pen style part. The pen colour gives the line colour
 * and opacity, and the pen width gives the line size and its unit. Each of the two steps is
 * skipped when its pen value is null.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;
using Cydaria.HoleBASESI.GDAL.Styles;

namespace Cydaria.HolebaseSI.Manager.Map.GDAL
{
    public class LineMapLayerThemeOgrStylePartVisitor : MapLayerThemeOgrStylePartVisitor<LineMapLayerTheme>
    {
        public LineMapLayerThemeOgrStylePartVisitor(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition) : base(iMapLayerThemeMapLayerDefinition) { }

        protected override LineMapLayerTheme GetNewMapLayerTheme(
            IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            return ServiceLocator.Manager.Map.CreateLineMapLayerTheme(iMapLayerThemeMapLayerDefinition);
        }

        public override void Visit(OgrPenStyle ogrPenStyle)
        {
            if (ogrPenStyle.Colour != null)
            {
                LineMapLayerTheme lineStyle = MapLayerTheme;

                // The line's own colour is set here, not an outline colour as in the area visitor.
                lineStyle.Colour = ogrPenStyle.Colour.GetRgbHex();
                lineStyle.Opacity = ogrPenStyle.Colour.GetAlpha();
            }
            if (ogrPenStyle.Width != null)
            {
                LineMapLayerTheme lineStyle = MapLayerTheme;
                DistanceUnit? unit;
                // The unit comes back through the out parameter and is stored as given, null
                // included.
                lineStyle.Size = ogrPenStyle.Width.GetSize(out unit);
                lineStyle.SizeUnit = unit;
            }
        }
    }
}
