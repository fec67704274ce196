/*
 * Fills an area map layer theme from OGR style parts: a brush part sets the fill colour and
 * opacity, and a pen part sets the outline colour, opacity, size and size unit. Each Visit
 * overload writes straight into the MapLayerTheme property. A null value in a part leaves the
 * matching theme fields as they were.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;
using Cydaria.HoleBASESI.GDAL.Styles;

namespace Cydaria.HolebaseSI.Manager.Map.GDAL
{
    public class AreaMapLayerThemeOgrStylePartVisitor : MapLayerThemeOgrStylePartVisitor<AreaMapLayerTheme>
    {
        public AreaMapLayerThemeOgrStylePartVisitor(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition) : base(iMapLayerThemeMapLayerDefinition) { }
        
        protected override AreaMapLayerTheme GetNewMapLayerTheme(
            IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            return ServiceLocator.Manager.Map.CreateAreaMapLayerTheme(iMapLayerThemeMapLayerDefinition);
        }

        public override void Visit(OgrBrushStyle ogrBrushStyle)
        {
            // Foreground colour wins. Background is used only when foreground is null, and when
            // both are null the fill is left untouched.
            OgrColour ogrColour = ogrBrushStyle.ForegroundColour ?? ogrBrushStyle.BackgroundColour;
            if (ogrColour != null)
            {
                AreaMapLayerTheme brushStyle = MapLayerTheme;
                // The colour is split in two: an RGB hex string for the colour and a separate
                // alpha value for the opacity.
                brushStyle.Colour = ogrColour.GetRgbHex();
                brushStyle.Opacity = ogrColour.GetAlpha();
            }
        }

        public override void Visit(OgrPenStyle ogrPenStyle)
        {
            if (ogrPenStyle.Colour != null)
            {
                AreaMapLayerTheme penStyle = MapLayerTheme;
                penStyle.OutlineColour = ogrPenStyle.Colour.GetRgbHex();
                penStyle.OutlineOpacity = ogrPenStyle.Colour.GetAlpha();
            }
            if (ogrPenStyle.Width != null)
            {
                AreaMapLayerTheme penStyle = MapLayerTheme;
                DistanceUnit? distanceUnit;
                // GetSize returns the numeric width and passes its unit out separately. The unit
                // is stored as given, including null.
                penStyle.OutlineSize = ogrPenStyle.Width.GetSize(out distanceUnit);
                penStyle.OutlineSizeUnit = distanceUnit;
            }
        }
    }
}
