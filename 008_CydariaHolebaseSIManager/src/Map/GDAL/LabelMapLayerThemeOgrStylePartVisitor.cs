/*
 * Fills a label map layer theme from an OGR label style part. Nothing is written unless the part
 * has both a font size and a text. When it does, the code sets the rotation column, the size and
 * unit, and the label property name cut from the text. Colour and opacity are set only when a
 * foreground colour is present.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;
using Cydaria.HoleBASESI.GDAL.Styles;

namespace Cydaria.HolebaseSI.Manager.Map.GDAL
{
    public class LabelMapLayerThemeOgrStylePartVisitor : MapLayerThemeOgrStylePartVisitor<LabelMapLayerTheme>
    {
        public LabelMapLayerThemeOgrStylePartVisitor(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition) : base(iMapLayerThemeMapLayerDefinition) { }
        
        protected override LabelMapLayerTheme GetNewMapLayerTheme(
            IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            return ServiceLocator.Manager.Map.CreateLabelMapLayerTheme(iMapLayerThemeMapLayerDefinition);
        }

        public override void Visit(OgrLabelStyle ogrLabelStyle)
        {
            if (ogrLabelStyle.FontSize != null && ogrLabelStyle.Text != null)
            {
                LabelMapLayerTheme labelStyle = MapLayerTheme;
                decimal? size;
                DistanceUnit? unit;
                // Pixel font sizes are not converted. They are replaced with a fixed size of 5 in
                // metres.
                if (ogrLabelStyle.FontSize.Type == OgrUnitType.Pixel)
                {
                    size = 5;
                    unit = DistanceUnit.Meter;
                }
                else
                {
                    size = ogrLabelStyle.FontSize.GetSize(out unit);
                }
                // The rotation column comes from the map manager, not from the style part.
                labelStyle.RotationProperty = ServiceLocator.Manager.Map.MapDatasetRotationColumn;
                labelStyle.Size = size;
                labelStyle.SizeUnit = unit;
                string property = ogrLabelStyle.Text;
                // Drops the text's first and last characters, so "{Name}" (length 6) gives
                // Substring(1, 4) = "Name". A text shorter than two characters makes Substring
                // throw.
                labelStyle.Property = property.Substring(1, property.Length - 2);
                if (ogrLabelStyle.ForegroundColour != null)
                {
                    labelStyle.Colour = ogrLabelStyle.ForegroundColour.GetRgbHex();
                    labelStyle.Opacity = ogrLabelStyle.ForegroundColour.GetAlpha();
                }
            }
        }
    }
}
