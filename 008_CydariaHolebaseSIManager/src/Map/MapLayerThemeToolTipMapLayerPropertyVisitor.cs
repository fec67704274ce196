/*
 * Creates the tooltip entry for one map layer property in a tooltip theme, picking the
 * MapManager.CreateNewMapLayerThemeToolTip overload by the property's concrete kind. The static
 * Visit stores the optional aggregate and the theme, dispatches through the property's Accept, and
 * returns the tooltip the matching Visit produced.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class MapLayerThemeToolTipMapLayerPropertyVisitor : IMapLayerPropertyVisitor
    {
        /// <summary>
        /// May hold no value; it is forwarded unchanged, so handling of a missing aggregate is left
        /// to MapManager.
        /// </summary>
        private MapLayerPropertyAggregate? _mapLayerPropertyAggregate;
        private MapLayerThemeToolTip _mapLayerThemeToolTip;
        private ToolTipMapLayerTheme _toolTipMapLayerTheme;

        private MapLayerThemeToolTipMapLayerPropertyVisitor(MapLayerPropertyAggregate? mapLayerPropertyAggregate, ToolTipMapLayerTheme toolTipMapLayerTheme)
        {
            _mapLayerPropertyAggregate = mapLayerPropertyAggregate;
            _toolTipMapLayerTheme = toolTipMapLayerTheme;
        }

        public static MapLayerThemeToolTip Visit(MapLayerProperty mapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, ToolTipMapLayerTheme toolTipMapLayerTheme)
        {
            MapLayerThemeToolTipMapLayerPropertyVisitor mapLayerThemeToolTipMapLayerPropertyVisitor = new MapLayerThemeToolTipMapLayerPropertyVisitor(mapLayerPropertyAggregate, toolTipMapLayerTheme);
            mapLayerProperty.Accept(mapLayerThemeToolTipMapLayerPropertyVisitor);
            // Null when Accept invokes none of the three overloads, since nothing else sets the
            // field.
            return mapLayerThemeToolTipMapLayerPropertyVisitor._mapLayerThemeToolTip;
        }

        /// <summary>
        /// The property kind alone decides the overload; aggregate and theme are the same for all
        /// three calls.
        /// </summary>
        public void Visit(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            _mapLayerThemeToolTip = MapManager.CreateNewMapLayerThemeToolTip(propertyDefinitionMapLayerProperty, _mapLayerPropertyAggregate, _toolTipMapLayerTheme);
        }
        public void Visit(TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            _mapLayerThemeToolTip = MapManager.CreateNewMapLayerThemeToolTip(tableColumnMapLayerProperty, _mapLayerPropertyAggregate, _toolTipMapLayerTheme);
        }
        public void Visit(XmlMapLayerProperty xmlMapLayerProperty)
        {
            _mapLayerThemeToolTip = MapManager.CreateNewMapLayerThemeToolTip(xmlMapLayerProperty, _mapLayerPropertyAggregate, _toolTipMapLayerTheme);
        }
    }
}
