/*
 * Maps a theme tooltip to its property aggregate by double dispatch. The static Visit creates a
 * private visitor, and the tooltip's Accept calls the overload for its concrete type. That
 * overload stores MapManager's result, which the static Visit then reads.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map {
    internal sealed class MapLayerPropertyAggregateMapLayerThemeToolTipVisitor : IMapLayerThemeToolTipVisitor {
        /// <summary>
        /// Stays null if Accept reaches no overload or MapManager returns null.
        /// </summary>
        private MapLayerPropertyAggregate? _mapLayerPropertyAggregate;

        /// <summary>
        /// Private so that instances come only from the static Visit, one per call.
        /// </summary>
        private MapLayerPropertyAggregateMapLayerThemeToolTipVisitor() {}

        /// <summary>On the server, may return null (when the parent dataset is null).</summary>
        public static MapLayerPropertyAggregate? Visit(MapLayerThemeToolTip mapLayerThemeToolTip) {
            var visitor = new MapLayerPropertyAggregateMapLayerThemeToolTipVisitor();
            mapLayerThemeToolTip.Accept(visitor);
            return visitor._mapLayerPropertyAggregate;
        }

        public void Visit(PropertyDefinitionMapLayerThemeToolTip propertyDefinitionMapLayerThemeToolTip) {
            _mapLayerPropertyAggregate = MapManager.GetMapLayerPropertyAggregate(propertyDefinitionMapLayerThemeToolTip);
        }

        public void Visit(TableColumnMapLayerThemeToolTip tableColumnMapLayerThemeToolTip) {
            _mapLayerPropertyAggregate = MapManager.GetMapLayerPropertyAggregate(tableColumnMapLayerThemeToolTip);
        }

        public void Visit(XmlMapLayerThemeToolTip xmlMapLayerThemeToolTip) {
            _mapLayerPropertyAggregate = MapManager.GetMapLayerPropertyAggregate(xmlMapLayerThemeToolTip);
        }
    }
}
