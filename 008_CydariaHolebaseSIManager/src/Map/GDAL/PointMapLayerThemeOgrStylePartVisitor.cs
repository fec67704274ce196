/*
 * Fills a point map layer theme from OGR pen and symbol style parts, with the symbol preferred.
 * Once a symbol part has been visited, the _visitedPreferredStyle flag turns later pen colour and
 * size writes into no-ops. The symbol's own colour is always forced. Pen parts visited before the
 * symbol still write, and the symbol then overwrites the colour if it has one.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;
using Cydaria.HoleBASESI.GDAL.Styles;

namespace Cydaria.HolebaseSI.Manager.Map.GDAL
{
    public class PointMapLayerThemeOgrStylePartVisitor : MapLayerThemeOgrStylePartVisitor<PointMapLayerTheme>
    {
        /// <summary>
        /// Set once a symbol part is visited and never cleared. After that it blocks pen-driven
        /// colour and size updates.
        /// </summary>
        private bool _visitedPreferredStyle;

        public PointMapLayerThemeOgrStylePartVisitor(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition) : base(iMapLayerThemeMapLayerDefinition)
        {
            _visitedPreferredStyle = false;
        }

        /// <summary>
        /// Writes colour and opacity unless a symbol has already been visited. Passing force skips
        /// that check.
        /// </summary>
        private void SetColour(OgrColour ogrColour, bool force)
        {
            if (!_visitedPreferredStyle || force)
            {
                PointMapLayerTheme pointStyle = MapLayerTheme;
                pointStyle.Colour = ogrColour.GetRgbHex();
                pointStyle.Opacity = ogrColour.GetAlpha();
            }
        }

        /// <summary>
        /// Writes the point size and unit under the same rule: skipped after a symbol visit unless
        /// force is true.
        /// </summary>
        private void SetSize(OgrUnit ogrUnit, bool force)
        {
            if (!_visitedPreferredStyle || force)
            {
                PointMapLayerTheme pointStyle = MapLayerTheme;
                DistanceUnit? unit;
                pointStyle.Size = ogrUnit.GetSize(out unit);
                pointStyle.SizeUnit = unit;
            }
        }

        protected override PointMapLayerTheme GetNewMapLayerTheme(
            IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            return ServiceLocator.Manager.Map.CreatePointMapLayerTheme(iMapLayerThemeMapLayerDefinition);
        }

        public override void Visit(OgrPenStyle ogrPenStyle)
        {
            if (ogrPenStyle.Colour != null)
            {
                SetColour(ogrPenStyle.Colour, false);
            }
            if (ogrPenStyle.Width != null)
            {
                SetSize(ogrPenStyle.Width, false);
            }
        }

        public override void Visit(OgrSymbolStyle ogrSymbolStyle)
        {
            if (ogrSymbolStyle.Colour != null)
            {
                SetColour(ogrSymbolStyle.Colour, true);
            }
            if (ogrSymbolStyle.Outline != null)
            {
                PointMapLayerTheme pointStyle = MapLayerTheme;
                pointStyle.OutlineColour = ogrSymbolStyle.Outline.GetRgbHex();
                pointStyle.OutlineOpacity = ogrSymbolStyle.Outline.GetAlpha();
            }
            // The symbol size goes to the outline size, not to the point size set from pen widths.
            // A pen width seen before the symbol therefore keeps its Size.
            if (ogrSymbolStyle.Size != null)
            {
                PointMapLayerTheme pointStyle = MapLayerTheme;
                DistanceUnit? unit;
                pointStyle.OutlineSize = ogrSymbolStyle.Size.GetSize(out unit);
                pointStyle.OutlineSizeUnit = unit;
            }
            // Set even when the symbol carried no values, so any later pen part is ignored for
            // colour and size.
            _visitedPreferredStyle = true;
        }
    }
}
