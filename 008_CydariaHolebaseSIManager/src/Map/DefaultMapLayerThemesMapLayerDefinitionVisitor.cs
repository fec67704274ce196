/*
 * Resolves the default map layer themes for a map layer definition by double dispatch. The static
 * entry point creates a fresh visitor, and the definition's Accept calls back the Visit overload
 * for its concrete type. That overload stores what MapManager returns, and the entry point then
 * reads the stored value. All eleven overloads do the same thing with a differently typed
 * argument, so MapManager can choose its type-specific overload.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map {
    internal sealed class DefaultMapLayerThemesMapLayerDefinitionVisitor : IMapLayerDefinitionVisitor {
        /// <summary>
        /// Set by whichever Visit overload the definition's Accept invokes; it stays null if Accept
        /// calls none of them.
        /// </summary>
        private DefaultMapLayerThemes _defaultMapLayerThemes;

        public DefaultMapLayerThemesMapLayerDefinitionVisitor() {}

        /// <summary>
        /// A new visitor is built per call, so a result from one definition cannot leak into the
        /// next, and concurrent calls never share state.
        /// </summary>
        public static DefaultMapLayerThemes Visit(IMapLayerDefinition iMapLayerDefinition) {
            var visitor = new DefaultMapLayerThemesMapLayerDefinitionVisitor();
            iMapLayerDefinition.Accept(visitor);
            // Null when Accept reached no overload or when MapManager itself returned null.
            return visitor._defaultMapLayerThemes;
        }

        public void Visit(BingMapLayerDefinition bingMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(bingMapLayerDefinition);
        }

        public void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(dxfDatasetMapLayerDefinition);
        }

        public void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(locationCentroidSqlMapLayerDefinition);
        }

        public void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(locationGroupBoundsSqlMapLayerDefinition);
        }

        public void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(locationGroupCentroidSqlMapLayerDefinition);
        }

        public void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(projectBoundsSqlMapLayerDefinition);
        }

        public void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(projectCentroidSqlMapLayerDefinition);
        }

        public void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(savedSearchCentroidSqlMapLayerDefinition);
        }

        public void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(shpDatasetMapLayerDefinition);
        }

        public void Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(userDefinedWmsMapLayerDefinition);
        }

        public void Visit(WmsMapLayerDefinition wmsMapLayerDefinition) {
            _defaultMapLayerThemes = MapManager.GetDefaultMapLayerThemes(wmsMapLayerDefinition);
        }
    }
}
