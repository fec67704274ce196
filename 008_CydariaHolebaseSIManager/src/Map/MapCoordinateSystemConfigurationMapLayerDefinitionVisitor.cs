/*
 * Looks up the coordinate system configuration for a map layer definition by routing it to the
 * MapManager.GetMapCoordinateSystemConfiguration overload that matches its concrete definition
 * type. The static Visit creates a fresh visitor, lets the definition's Accept call one instance
 * Visit, and reads the result from the field that call filled. Each of the eleven definition kinds
 * has its own overload call, so every instance Visit is a one-line forward with no logic of its
 * own.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class MapCoordinateSystemConfigurationMapLayerDefinitionVisitor : IMapLayerDefinitionVisitor
    {
        /// <summary>
        /// Result slot written by whichever Visit overload runs; it stays null if Accept invokes
        /// none, and the static Visit then returns null.
        /// </summary>
        private MapCoordinateSystemConfiguration _mapCoordinateSystemConfiguration;

        /// <summary>
        /// Private, so instances come only from the static Visit, where each is used for a single
        /// Accept call and then dropped.
        /// </summary>
        private MapCoordinateSystemConfigurationMapLayerDefinitionVisitor()
        {
        }

        /// <summary>
        /// A new visitor per call keeps the result field from carrying over between lookups; a
        /// shared instance would return the previous configuration whenever a later Accept reached
        /// no overload.
        /// </summary>
        public static MapCoordinateSystemConfiguration Visit(IMapLayerDefinition iMapLayerDefinition)
        {
            MapCoordinateSystemConfigurationMapLayerDefinitionVisitor mapCoordinateSystemConfigurationMapLayerDefinitionVisitor = new MapCoordinateSystemConfigurationMapLayerDefinitionVisitor();
            iMapLayerDefinition.Accept(mapCoordinateSystemConfigurationMapLayerDefinitionVisitor);
            return mapCoordinateSystemConfigurationMapLayerDefinitionVisitor._mapCoordinateSystemConfiguration;
        }

        /// <summary>
        /// The argument's static type selects the MapManager overload at compile time, which is why
        /// each definition kind needs its own Visit method rather than one taking
        /// IMapLayerDefinition.
        /// </summary>
        public void Visit(BingMapLayerDefinition bingMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(bingMapLayerDefinition);
        }
        public void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(dxfDatasetMapLayerDefinition);
        }
        public void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(locationCentroidSqlMapLayerDefinition);
        }
        public void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(locationGroupBoundsSqlMapLayerDefinition);
        }
        public void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(locationGroupCentroidSqlMapLayerDefinition);
        }
        public void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(projectBoundsSqlMapLayerDefinition);
        }
        public void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(projectCentroidSqlMapLayerDefinition);
        }
        public void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(savedSearchCentroidSqlMapLayerDefinition);
        }
        public void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(shpDatasetMapLayerDefinition);
        }
        public void Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(userDefinedWmsMapLayerDefinition);
        }
        public void Visit(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            _mapCoordinateSystemConfiguration = MapManager.GetMapCoordinateSystemConfiguration(wmsMapLayerDefinition);
        }
    }
}
