/*
 * Gets the MapLayerThemeTypes value for a map layer definition by dispatching on its runtime kind
 * and handing the concretely typed definition to MapManager.GetMapLayerThemeTypes. The static
 * Visit creates a fresh instance and lets the definition's Accept call one of the eleven
 * overloads. It then returns what that overload stored.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class MapLayerThemeTypesMapLayerDefinitionVisitor : IMapLayerDefinitionVisitor
    {
        /// <summary>
        /// Keeps its default value until an overload runs, and the static Visit returns it
        /// unchanged if Accept calls none.
        /// </summary>
        private MapLayerThemeTypes _mapLayerThemeTypes;

        /// <summary>
        /// Private, so only the static Visit creates instances, one per definition.
        /// </summary>
        private MapLayerThemeTypesMapLayerDefinitionVisitor() { }

        /// <summary>
        /// Takes the IMapLayerDefinition interface; the overloads below take concrete classes and
        /// are reached only through Accept.
        /// </summary>
        public static MapLayerThemeTypes Visit(IMapLayerDefinition iMapLayerDefinition)
        {
            var visitor = new MapLayerThemeTypesMapLayerDefinitionVisitor();
            iMapLayerDefinition.Accept(visitor);
            return visitor._mapLayerThemeTypes;
        }

        /// <summary>
        /// Every overload has the same body. The static type of its parameter decides which
        /// MapManager.GetMapLayerThemeTypes call is bound, so each definition kind reaches
        /// MapManager with its own concrete type.
        /// </summary>
        public void Visit(BingMapLayerDefinition bingMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(bingMapLayerDefinition);
        }

        public void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(dxfDatasetMapLayerDefinition);
        }

        public void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(locationCentroidSqlMapLayerDefinition);
        }

        public void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(locationGroupBoundsSqlMapLayerDefinition);
        }

        public void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(locationGroupCentroidSqlMapLayerDefinition);
        }

        public void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(projectBoundsSqlMapLayerDefinition);
        }

        public void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(projectCentroidSqlMapLayerDefinition);
        }

        public void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(savedSearchCentroidSqlMapLayerDefinition);
        }

        public void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(shpDatasetMapLayerDefinition);
        }

        /// <summary>
        /// User-defined WMS and plain WMS definitions are dispatched separately, each passing its
        /// own class to MapManager.
        /// </summary>
        public void Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(userDefinedWmsMapLayerDefinition);
        }

        public void Visit(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            _mapLayerThemeTypes = MapManager.GetMapLayerThemeTypes(wmsMapLayerDefinition);
        }
    }
}
