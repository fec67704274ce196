/*
 * Collects the map layer properties a layer definition exposes for a given property reference, by
 * dispatching the definition to the MapManager.GetMapLayerPropertys overload for its concrete
 * type. The static Visit stores the reference in a new visitor, calls Accept on the definition,
 * and returns the collection written by the one instance Visit that ran. All eleven instance Visit
 * methods forward the same reference unchanged; only the definition's static type differs between
 * them.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class MapLayerPropertysMapLayerDefinitionVisitor : IMapLayerDefinitionVisitor
    {
        /// <summary>
        /// Fixed at construction and shared by every Visit overload; it is passed on as given,
        /// including when null.
        /// </summary>
        private IMapLayerPropertyReference _iMapLayerPropertyReference;
        /// <summary>
        /// Filled by the Visit overload that runs; null if none runs, and the static Visit returns
        /// whatever collection MapManager handed back without copying it.
        /// </summary>
        private ICollection<MapLayerProperty> _mapLayerPropertys;

        /// <summary>
        /// Private, keeping creation inside the static Visit so each lookup gets its own reference
        /// and result fields.
        /// </summary>
        private MapLayerPropertysMapLayerDefinitionVisitor(IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            _iMapLayerPropertyReference = iMapLayerPropertyReference;
        }

        /// <summary>
        /// Example: for a ShpDatasetMapLayerDefinition, Accept is expected to reach the Shp
        /// overload below, which sets the field from GetMapLayerPropertys(shp, reference), and that
        /// collection is returned here.
        /// </summary>
        public static ICollection<MapLayerProperty> Visit(IMapLayerDefinition iMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            MapLayerPropertysMapLayerDefinitionVisitor mapLayerPropertysMapLayerDefinitionVisitor = new MapLayerPropertysMapLayerDefinitionVisitor(iMapLayerPropertyReference);
            iMapLayerDefinition.Accept(mapLayerPropertysMapLayerDefinitionVisitor);
            return mapLayerPropertysMapLayerDefinitionVisitor._mapLayerPropertys;
        }

        /// <summary>
        /// Each overload replaces rather than appends to the field, so one visitor yields one
        /// collection per Accept.
        /// </summary>
        public void Visit(BingMapLayerDefinition bingMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(bingMapLayerDefinition, _iMapLayerPropertyReference);
        }
        public void Visit(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(dxfDatasetMapLayerDefinition, _iMapLayerPropertyReference);
        }
        public void Visit(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(locationCentroidSqlMapLayerDefinition, _iMapLayerPropertyReference);
        }
        public void Visit(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(locationGroupBoundsSqlMapLayerDefinition, _iMapLayerPropertyReference);
        }
        public void Visit(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(locationGroupCentroidSqlMapLayerDefinition, _iMapLayerPropertyReference);
        }
        public void Visit(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(projectBoundsSqlMapLayerDefinition, _iMapLayerPropertyReference);
        }
        public void Visit(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(projectCentroidSqlMapLayerDefinition, _iMapLayerPropertyReference);
        }
        public void Visit(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(savedSearchCentroidSqlMapLayerDefinition, _iMapLayerPropertyReference);
        }
        public void Visit(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(shpDatasetMapLayerDefinition, _iMapLayerPropertyReference);
        }
        public void Visit(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(userDefinedWmsMapLayerDefinition, _iMapLayerPropertyReference);
        }
        public void Visit(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            _mapLayerPropertys = MapManager.GetMapLayerPropertys(wmsMapLayerDefinition, _iMapLayerPropertyReference);
        }
    }
}
