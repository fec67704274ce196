/*
 * Lets a caller handle each concrete layer definition separately, with one overload per type and
 * eleven in all. Adding a layer class means adding an overload here, and every implementer must
 * then supply it.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerDefinitionVisitor
    {
        /// <summary>
        /// Bing layers have an overload only here; the themed, SQL and WMS visitors have none for
        /// them.
        /// </summary>
        void Visit(BingMapLayerDefinition bingMapLayerDefinition);
        void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition);
        void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition);
        void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition);
        void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition);
        void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition);
        void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition);
        void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition);
        void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition);
        void Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition);
        void Visit(WmsMapLayerDefinition wmsMapLayerDefinition);
    }
}
