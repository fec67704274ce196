/*
 * Eight overloads, the same set as IMapLayerThemeMapLayerDefinitionVisitor, so the DXF and SHP
 * dataset layers are dispatched here too although their names lack Sql. Bing and WMS layer classes
 * have no overload here.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface ISqlMapLayerDefinitionVisitor
    {
        void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition);
        void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition);
        void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition);
        void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition);
        void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition);
        void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition);
        void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition);
        void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition);
    }
}
