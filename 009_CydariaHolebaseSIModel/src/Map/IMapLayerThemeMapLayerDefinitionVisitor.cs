/*
 * Eight overloads: the DXF and SHP dataset layers and the six SQL layers, with no Bing or WMS
 * definitions, unlike IMapLayerDefinitionVisitor. Its overloads match
 * ISqlMapLayerDefinitionVisitor one for one, so the two lists are identical.
 */
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;

namespace Cydaria.HolebaseSI.Model.Map
{
    public interface IMapLayerThemeMapLayerDefinitionVisitor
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
