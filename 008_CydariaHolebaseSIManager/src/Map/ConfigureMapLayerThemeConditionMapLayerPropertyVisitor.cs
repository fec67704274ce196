/*
 * Hands a theme condition to MapManager for configuration against one map layer property, choosing
 * the MapManager.ConfigureMapLayerThemeCondition overload by the property's concrete kind. The
 * static Visit builds a one-use visitor holding the condition and calls the property's Accept,
 * which is expected to call back one of the three instance Visit methods.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class ConfigureMapLayerThemeConditionMapLayerPropertyVisitor : IMapLayerPropertyVisitor
    {
        private MapLayerThemeCondition _mapLayerThemeCondition;

        private ConfigureMapLayerThemeConditionMapLayerPropertyVisitor(MapLayerThemeCondition mapLayerThemeCondition)
        {
            _mapLayerThemeCondition = mapLayerThemeCondition;
        }

        /// <summary>
        /// Returns nothing, so any outcome comes only from the side effects of the MapManager call
        /// that the dispatched overload makes.
        /// </summary>
        public static void Visit(MapLayerThemeCondition mapLayerThemeCondition, MapLayerProperty mapLayerProperty)
        {
            ConfigureMapLayerThemeConditionMapLayerPropertyVisitor configureMapLayerThemeConditionMapLayerPropertyVisitor = new ConfigureMapLayerThemeConditionMapLayerPropertyVisitor(mapLayerThemeCondition);
            mapLayerProperty.Accept(configureMapLayerThemeConditionMapLayerPropertyVisitor);
        }

        public void Visit(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            MapManager.ConfigureMapLayerThemeCondition(_mapLayerThemeCondition, propertyDefinitionMapLayerProperty);
        }
        public void Visit(TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            MapManager.ConfigureMapLayerThemeCondition(_mapLayerThemeCondition, tableColumnMapLayerProperty);
        }
        public void Visit(XmlMapLayerProperty xmlMapLayerProperty)
        {
            MapManager.ConfigureMapLayerThemeCondition(_mapLayerThemeCondition, xmlMapLayerProperty);
        }
    }
}
