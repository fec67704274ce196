using System;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// Resolves an entity name for each map layer definition type. SQL layers give the entity
    /// definition's EntityName, DXF and SHP datasets give the index TableName, and WMS layers give
    /// the entity URI as text.
    /// </summary>
    internal sealed class EntityNameMapLayerDefinitionVisitor : IMapLayerDefinitionVisitor
    {
        /// <summary>
        /// Holds the entity name.
        /// </summary>
        private string _entityName;

        /// <summary>
        /// Private so that instances are only made through the static Visit.
        /// </summary>
        private EntityNameMapLayerDefinitionVisitor()
        {
        }

        /// <summary>
        /// Visits the specified i map layer definition.
        /// </summary>
        /// <param name="iMapLayerDefinition">The i map layer definition.</param>
        /// <returns>The entity name.</returns>
        public static string Visit(IMapLayerDefinition iMapLayerDefinition)
        {
            // Create the visitor
            EntityNameMapLayerDefinitionVisitor visitor = new EntityNameMapLayerDefinitionVisitor();
            // Visit the object
            iMapLayerDefinition.Accept(visitor);
            // Return the entity name
            return visitor._entityName;
        }

        #region IMapLayerDefinitionVisitor Members

        /// <summary>
        /// Gets the specified bing map layer definition.
        /// </summary>
        /// <param name="bingMapLayerDefinition">The Bing map layer definition.</param>
        public void Visit(BingMapLayerDefinition bingMapLayerDefinition)
        {
            // Bing layers get the name straight from the out parameter, without an intermediate
            // entity.
            MapManager.GetMapLayerEntity(bingMapLayerDefinition, out _entityName);
        }

        /// <summary>
        /// Visits the specified dxf dataset map layer definition.
        /// </summary>
        /// <param name="dxfDatasetMapLayerDefinition">The dxf dataset map layer definition.</param>
        public void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
        {
            DxfMapDatasetIndex dxfMapDatasetIndex;
            MapManager.GetMapLayerEntity(dxfDatasetMapLayerDefinition, out dxfMapDatasetIndex);
            // Reads TableName straight off the index returned through the out parameter.
            _entityName = dxfMapDatasetIndex.TableName;
        }

        /// <summary>
        /// Visits the specified location centroid SQL map layer definition.
        /// </summary>
        /// <param name="locationCentroidSqlMapLayerDefinition">The location centroid SQL map layer definition.</param>
        public void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            EntityDefinition entityDefinition;
            MapManager.GetMapLayerEntity(locationCentroidSqlMapLayerDefinition, out entityDefinition);
            // The location, project and saved search SQL layers all name their layer by
            // EntityDefinition.EntityName.
            _entityName = entityDefinition.EntityName;
        }

        /// <summary>
        /// Visits the specified location group bounds SQL map layer definition.
        /// </summary>
        /// <param name="locationGroupBoundsSqlMapLayerDefinition">The location group bounds SQL map layer definition.</param>
        public void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
        {
            EntityDefinition entityDefinition;
            MapManager.GetMapLayerEntity(locationGroupBoundsSqlMapLayerDefinition, out entityDefinition);
            _entityName = entityDefinition.EntityName;
        }

        /// <summary>
        /// Visits the specified location group centroid SQL map layer definition.
        /// </summary>
        /// <param name="locationGroupCentroidSqlMapLayerDefinition">The location group centroid SQL map layer definition.</param>
        public void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            EntityDefinition entityDefinition;
            MapManager.GetMapLayerEntity(locationGroupCentroidSqlMapLayerDefinition, out entityDefinition);
            _entityName = entityDefinition.EntityName;
        }

        /// <summary>
        /// Visits the specified project bounds SQL map layer definition.
        /// </summary>
        /// <param name="projectBoundsSqlMapLayerDefinition">The project bounds SQL map layer definition.</param>
        public void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            EntityDefinition entityDefinition;
            MapManager.GetMapLayerEntity(projectBoundsSqlMapLayerDefinition, out entityDefinition);
            _entityName = entityDefinition.EntityName;
        }

        /// <summary>
        /// Gets the specified project centroid SQL map layer definition.
        /// </summary>
        /// <param name="projectCentroidSqlMapLayerDefinition">The project centroid SQL map layer definition.</param>
        public void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            EntityDefinition entityDefinition;
            MapManager.GetMapLayerEntity(projectCentroidSqlMapLayerDefinition, out entityDefinition);
            _entityName = entityDefinition.EntityName;
        }

        /// <summary>
        /// Visits the specified saved search centroid SQL map layer definition.
        /// </summary>
        /// <param name="savedSearchCentroidSqlMapLayerDefinition">The saved search centroid SQL map layer definition.</param>
        public void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            EntityDefinition entityDefinition;
            MapManager.GetMapLayerEntity(savedSearchCentroidSqlMapLayerDefinition, out entityDefinition);
            _entityName = entityDefinition.EntityName;
        }

        /// <summary>
        /// Visits the specified shp dataset map layer definition.
        /// </summary>
        /// <param name="shpDatasetMapLayerDefinition">The shp dataset map layer definition.</param>
        public void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            ShpMapDatasetIndex shpMapDatasetIndex;
            MapManager.GetMapLayerEntity(shpDatasetMapLayerDefinition, out shpMapDatasetIndex);
            _entityName = shpMapDatasetIndex.TableName;
        }

        /// <summary>
        /// User-defined and built-in WMS layers both use the entity's full URI string as the name.
        /// </summary>
        public void Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
        {
            WmsMapLayerEntity wmsMapLayerEntity = MapManager.GetMapLayerEntity(userDefinedWmsMapLayerDefinition);
            _entityName = wmsMapLayerEntity.Uri.ToString();
        }

        /// <summary>
        /// Visits the specified wms map layer definition.
        /// </summary>
        /// <param name="wmsMapLayerDefinition">The wms map layer definition.</param>
        public void Visit(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            WmsMapLayerEntity wmsMapLayerEntity = MapManager.GetMapLayerEntity(wmsMapLayerDefinition);
            _entityName = wmsMapLayerEntity.Uri.ToString();
        }
        #endregion
    }
}
