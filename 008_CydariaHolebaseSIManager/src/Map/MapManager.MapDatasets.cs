/*
 * Manages imported map datasets: each one is stored as a dataset index plus a layer definition,
 * and it shows on the current map only through legend groups. Import objects become an index and a
 * layer definition through visitors, are validated, and are saved only when valid. Listing builds
 * one NHibernate criteria query that joins index, layer definition, coordinate system and
 * current-map legend groups, and projects the rows into MapDataset objects. Active means a legend
 * group exists in the current map definition, so activating saves one and deactivating deletes
 * them. Updates write the index, apply any activation change, then copy settings onto the layer
 * definition and legend groups. Tile cache directories can be cleared per dataset, per WMS
 * connection or all at once.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map.Import;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Map;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using NHibernate.Transform;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using MapCoordinateSystem = Cydaria.HolebaseSI.Model.ConfigurationPack.Map.MapCoordinateSystem;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Resolution is delegated to a visitor on the definition; where it resolves to a WMS
        /// overload below, the result is null, so callers must handle null.
        /// </summary>
        public MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(IMapLayerDefinition iMapLayerDefinition)
        {
            return MapCoordinateSystemConfigurationMapLayerDefinitionVisitor.Visit(iMapLayerDefinition);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The argument only selects the overload and its value is not read; the coordinate system
        /// is null when no project is open.
        /// </summary>
        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            return new MapCoordinateSystemConfiguration(GeometryColumnSuffix.Geometry, GetProjectMapCoordinateSystem());
        }

        /// <summary>
        /// Centroid layers read the Centroid geometry column suffix instead of Geometry, with the
        /// same project coordinate system, which may be null.
        /// </summary>
        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            return new MapCoordinateSystemConfiguration(GeometryColumnSuffix.Centroid, GetProjectMapCoordinateSystem());
        }

        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            return new MapCoordinateSystemConfiguration(GeometryColumnSuffix.Centroid, GetProjectMapCoordinateSystem());
        }

        /// <summary>
        /// Shapefile datasets take their configuration from the shared dataset-layer helper rather
        /// than from the current project.
        /// </summary>
        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            return GetIDatasetMapLayerDefinitionMapCoordinateSystemConfiguration(shpDatasetMapLayerDefinition);
        }

        /// <summary>
        /// Null means no coordinate-system configuration for user-defined WMS layers.
        /// </summary>
        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(UserDefinedWmsMapLayerDefinition userdefinedWmsMapLayerDefinition)
        {
            return null;
        }

        internal static MapCoordinateSystemConfiguration GetMapCoordinateSystemConfiguration(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            return null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Stays null when no project is open; otherwise it holds whatever the configuration-pack
        /// map loader writes to the out parameter.
        /// </summary>
        private static MapCoordinateSystem GetProjectMapCoordinateSystem()
        {
            DynamicModel dynamicProject = ServiceLocator.Manager.Project.CurrentProject;

            MapCoordinateSystem mapCoordinateSystem = null;

            if (dynamicProject is null == false)
            {
                ServiceLocator.CPM.Map.LoadMapCoordinateSystem(dynamicProject, out mapCoordinateSystem);
            }

            return mapCoordinateSystem;
        }

        /// <summary>
        /// The dataset must get an order before SynchroniseProperties runs, because that call
        /// copies mapDataset.Order onto the new legend group. Deactivation reverses this by
        /// deleting the group.
        /// </summary>
        private void ActivateMapDataset(MapDataset mapDataset)
        {
            // A dataset with no order goes after the highest active order, so if the current
            // maximum is 4 it gets 5.
            if (mapDataset.Order.HasValue is false)
            {
                mapDataset.Order = GetNextMapDatasetOrder();
            }

            IDatasetMapLayerDefinition iDatasetMapLayerDefinition;

            ServiceLocator.CPM.Map.LoadMapLayerDefinition(mapDataset, out iDatasetMapLayerDefinition);

            MapDefinition currentMapDefinition;

            ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out currentMapDefinition);

            // Exactly one legend group links the current map definition to this layer definition,
            // and its existence is what makes the dataset count as active. Order is a placeholder
            // 0 that SynchroniseProperties overwrites.
            IEnumerable<MapLegendGroup> mapLegendGroups = new MapLegendGroup[]
            {
                new MapLegendGroup
                {
                    InitiallyVisible = false,
                    Order = default(decimal),
                    uui_MapDefinition = currentMapDefinition.Id,
                    uui_MapLayerDefinition = iDatasetMapLayerDefinition.Id
                }
            };

            // Copies caching and zoom range onto the layer definition, sets its name, index link
            // and IsActive from the stored index, and sets the legend group order.
            SynchroniseProperties(mapDataset, iDatasetMapLayerDefinition, mapLegendGroups);

            foreach (MapLegendGroup mapLegendGroup in mapLegendGroups)
            {
                ServiceLocator.CPM.Map.SaveMapLegendGroup(mapLegendGroup);
            }
        }

        /// <summary>
        /// Nothing is persisted unless validation passes; even then the index and definition come
        /// back through the out parameter. The index is saved first, and the layer definition
        /// refers to it by Id.
        /// </summary>
        internal static ValidationErrors CreateMapDataset(AbstractImport abstractImport, out MapDatasetIndex mapDatasetIndex)
        {
            IDatasetMapLayerDefinition iDatasetMapLayerDefinition;

            ValidationErrors validationErrors = ValidateMapDataset(abstractImport, out mapDatasetIndex, out iDatasetMapLayerDefinition);

            if (validationErrors.IsValid)
            {
                ServiceLocator.CPM.Map.SaveMapDatasetIndex(mapDatasetIndex);
                ServiceLocator.CPM.Map.SaveIMapLayerDefinition(iDatasetMapLayerDefinition);
            }

            return validationErrors;
        }

        /// <summary>
        /// The new definition is marked active, named after the index and linked to it by the index
        /// Id.
        /// </summary>
        internal static DxfDatasetMapLayerDefinition NewMapLayerDefinition(DxfMapDatasetIndex dxfMapDatasetIndex)
        {
            DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition = new DxfDatasetMapLayerDefinition();

            SynchroniseProperties(dxfMapDatasetIndex, dxfDatasetMapLayerDefinition);

            return dxfDatasetMapLayerDefinition;
        }

        internal static ShpDatasetMapLayerDefinition NewMapLayerDefinition(ShpMapDatasetIndex shpMapDatasetIndex)
        {
            ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition = new ShpDatasetMapLayerDefinition();

            SynchroniseProperties(shpMapDatasetIndex, shpDatasetMapLayerDefinition);

            return shpDatasetMapLayerDefinition;
        }

        /// <summary>
        /// Loads the stored index for the dataset; the static overload then finds its layer
        /// definition and resets that definition's themes.
        /// </summary>
        public void ResetMapLayerThemes(MapDataset mapDataset)
        {
            MapDatasetIndex mapDatasetIndex;

            ServiceLocator.Manager.Map.LoadMapDatasetIndex(mapDataset, out mapDatasetIndex);

            ResetMapLayerThemes(mapDatasetIndex);
        }
        internal static void ResetMapLayerThemes(MapDatasetIndex mapDatasetIndex)
        {
            IDatasetMapLayerDefinition iDatasetMapLayerDefinition;

            ServiceLocator.CPM.Map.LoadMapLayerDefinition(mapDatasetIndex, out iDatasetMapLayerDefinition);

            ServiceLocator.Manager.Map.ResetMapLayerThemes(iDatasetMapLayerDefinition);
        }

        /// <summary>
        /// The index Id must already be set when the object is constructed, because the table name
        /// is built from it straight away.
        /// </summary>
        internal static MapDatasetIndex CreateMapDatasetIndex(DxfOgrFileImport dxfOgrFileImport)
        {
            MapDatasetIndex mapDatasetIndex = new DxfMapDatasetIndex()
            {
                Description = dxfOgrFileImport.Description,
                Name = dxfOgrFileImport.Name,
                uui_MapCoordinateSystem = dxfOgrFileImport.MapCoordinateSystemId
            };

            // "N" formats the Guid as 32 hex digits without hyphens, so the result is "DXF_"
            // followed by those digits in upper case, giving one table name per index.
            mapDatasetIndex.TableName = string.Concat("DXF_", mapDatasetIndex.Id.ToString("N")).ToUpperInvariant();

            return mapDatasetIndex;
        }

        internal static MapDatasetIndex CreateMapDatasetIndex(ShpOgrFileImport shpOgrFileImport)
        {
            MapDatasetIndex mapDatasetIndex = new ShpMapDatasetIndex()
            {
                Description = shpOgrFileImport.Description,
                Name = shpOgrFileImport.Name,
                uui_MapCoordinateSystem = shpOgrFileImport.MapCoordinateSystemId
            };

            // Same naming scheme as DXF but with the "SHP_" prefix, so the two kinds never share a
            // table name.
            mapDatasetIndex.TableName = string.Concat("SHP_", mapDatasetIndex.Id.ToString("N")).ToUpperInvariant();

            return mapDatasetIndex;
        }

        /// <summary>
        /// Deletes only the legend groups that tie this layer to the current map definition.
        /// IsActive is computed from their presence, so the dataset then lists as inactive, and
        /// groups in other map definitions stay untouched.
        /// </summary>
        private void DeactivateMapDataset(MapDataset mapDataset)
        {
            IDatasetMapLayerDefinition iDatasetMapLayerDefinition;

            ServiceLocator.CPM.Map.LoadMapLayerDefinition(mapDataset, out iDatasetMapLayerDefinition);

            MapDefinition currentMapDefinition;

            ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out currentMapDefinition);

            ICollection<MapLegendGroup> mapLegendGroups;

            ServiceLocator.CPM.Map.LoadMapLegendGroups(currentMapDefinition, iDatasetMapLayerDefinition, out mapLegendGroups);

            ServiceLocator.DirectSQLManager.Delete(mapLegendGroups.ToArray());
        }

        /// <summary>
        /// Clears the cache of the passed in MapDataset and deletes its MapDatasetIndex.
        /// </summary>
        /// <param name="mapDataset"></param>
        public void DeleteMapDataset(MapDataset mapDataset)
        {
            // ClearMapLayerCache loads the index on its own, so the cache is cleared before the
            // index is deleted.
            ServiceLocator.Manager.Map.ClearMapLayerCache(mapDataset);
            MapDatasetIndex mapDatasetIndex;
            LoadMapDatasetIndex(mapDataset, out mapDatasetIndex);
            ServiceLocator.CPM.Map.DeleteMapDatasetIndex(mapDatasetIndex);

        }

        public decimal GetNextMapDatasetOrder()
        {
            // Reuses the listing query limited to active datasets, which have a legend group in
            // the current map definition. The sort is removed because the query now returns one
            // aggregate value.
            DetachedCriteria detachedCriteria = LoadMapDatasets(null, true);

            detachedCriteria.ClearOrders();
            detachedCriteria.SetProjection(Projections.Max("MapLegendGroup.Order"));

            // The maximum legend order plus one; for active orders 1, 2 and 5 this gives 6.
            return ServiceLocator.Persistance.Load<decimal>(detachedCriteria) + decimal.One;
        }

        private void LoadMapDatasetIndex(MapDataset mapDataset, out MapDatasetIndex mapDatasetIndex)
        {
            // The MapDataset carries its index only as an Id, so the full index is fetched by that
            // Id.
            ServiceLocator.CPM.Map.LoadMapDatasetIndex(mapDataset.MapDatasetIndex, out mapDatasetIndex);
        }

        internal static void LoadMapDataset(MapDatasetIndex mapDatasetIndex, out MapDataset mapDataset)
        {
            // Listed MapDataset rows are keyed by the index Id, which is projected under the alias
            // "MapDatasetIndex", so the index Id finds its dataset.
            ServiceLocator.Manager.Map.LoadMapDataset(mapDatasetIndex.Id, out mapDataset);
        }

        public void LoadMapDataset(Guid id, out MapDataset mapDataset)
        {
            ICollection<MapDataset> mapDatasets;

            LoadMapDatasets(id, null, out mapDatasets);

            // Null when no row matches; SingleOrDefault throws if the joins return more than one
            // row for the Id.
            mapDataset = mapDatasets.SingleOrDefault();
        }

        public void LoadMapDatasets(out ICollection<MapDataset> mapDatasets)
        {
            LoadMapDatasets(null, null, out mapDatasets);
        }

        public void LoadMapDatasets(bool isActive, out ICollection<MapDataset> mapDatasets)
        {
            LoadMapDatasets(null, isActive, out mapDatasets);
        }

        private static void LoadMapDatasets(Guid? id, bool? isActive, out ICollection<MapDataset> mapDatasets)
        {
            DetachedCriteria detachedCriteria = LoadMapDatasets(id, isActive);
            mapDatasets = ServiceLocator.Persistance.List<MapDataset>(detachedCriteria);
        }

        private static DetachedCriteria LoadMapDatasets(Guid? id, bool? isActive)
        {
            // The root is the index restricted by the project criterion; the aliases set here are
            // used by every restriction and projection below.
            DetachedCriteria detachedCriteria = DetachedCriteria.For<MapDatasetIndex>("MapDatasetIndex").Add(ServiceLocator.CPM.Map.GetProjectCriterion("MapDatasetIndex"));

            MapDefinition currentMapDefinition;

            ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out currentMapDefinition);

            // The layer-definition join is inner, so an index without a matching definition is
            // dropped. The legend-group join is a left outer join limited to the current map
            // definition, so inactive datasets still appear with a null legend group.
            detachedCriteria
                .CreateCriteria("MapLayerDefinitions", "MapLayerDefinition", JoinType.InnerJoin, ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("MapLayerDefinition"))
                .CreateCriteria("MapLegendGroups", "MapLegendGroup", JoinType.LeftOuterJoin, Restrictions.And(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("MapLegendGroup"), Restrictions.Eq("MapLegendGroup.uui_MapDefinition", currentMapDefinition.Id)));
            detachedCriteria
                .CreateCriteria("MapCoordinateSystem", "MapCoordinateSystem");

            // A null id returns all matching datasets instead of one.
            if (id is null == false)
            {
                detachedCriteria
                    .Add(Restrictions.Eq("MapDatasetIndex.Id", id.Value));
            }

            // Null applies no activity filter; true keeps rows with a current-map legend group and
            // false keeps rows without one.
            if (isActive is null == false)
            {
                if (isActive.Value)
                {
                    detachedCriteria.Add(Restrictions.IsNotNull("MapLegendGroup.Id"));
                }
                else
                {
                    detachedCriteria.Add(Restrictions.IsNull("MapLegendGroup.Id"));
                }
            }

            // IsActive is true only when the left join found a legend group in the current map
            // definition.
            IProjection isActiveProjection = Projections.Conditional(Restrictions.IsNull("MapLegendGroup.Id"), Projections.Constant(false, NHibernate.NHibernateUtil.Boolean), Projections.Constant(true, NHibernate.NHibernateUtil.Boolean));

            // A dataset counts as project level when its index has a project Id; a null project Id
            // means it is global.
            IProjection isProjectLevelProjection = Projections.Conditional(Restrictions.IsNull("MapDatasetIndex.uui_Project"), Projections.Constant(false, NHibernate.NHibernateUtil.Boolean), Projections.Constant(true, NHibernate.NHibernateUtil.Boolean));

            ICriterion isStyleableCriterion;

            // With a project open, only datasets in the project's coordinate system are listed,
            // and only the project's own datasets are styleable. With no project open, only global
            // datasets are styleable.
            if (ServiceLocator.Manager.Project.CurrentProjectID is Guid currentProjectID)
            {
                Guid projectCoordinateSytemId = ServiceLocator.Manager.Project.CurrentProject.Get<Guid>("uui_MapCoordinateSystem");

                detachedCriteria.Add(Restrictions.Eq("MapCoordinateSystem.Id", projectCoordinateSytemId));

                isStyleableCriterion = Restrictions.Eq("MapDatasetIndex.uui_Project", currentProjectID);
            }
            else
            {
                isStyleableCriterion = Restrictions.IsNull("MapDatasetIndex.uui_Project");
            }

            IProjection isStyleableProjection = Projections.Conditional(isStyleableCriterion, Projections.Constant(true, NHibernate.NHibernateUtil.Boolean), Projections.Constant(false, NHibernate.NHibernateUtil.Boolean));

            // Each alias must match a MapDataset property name, because AliasToBean fills the
            // properties by alias. Type is read from the root table's Type column with raw SQL.
            detachedCriteria
                .GetCriteriaByAlias("MapDatasetIndex")
                .SetProjection
                (
                    Projections.ProjectionList()
                    .Add(Projections.Property("MapDatasetIndex.Description").As("Description"))
                    .Add(Projections.Alias(isActiveProjection, "IsActive"))
                    .Add(Projections.Property("MapLayerDefinition.IsCached").As("IsCached"))
                    .Add(Projections.Alias(isProjectLevelProjection, "IsProjectLevel"))
                    .Add(Projections.Alias(isStyleableProjection, "IsStyleable"))
                    .Add(Projections.Property("MapCoordinateSystem.Name").As("MapCoordinateSystem"))
                    .Add(Projections.Property("MapDatasetIndex.Id").As("MapDatasetIndex"))
                    .Add(Projections.Property("MapLayerDefinition.MaximumMapZoomLevel").As("MaximumMapZoomLevel"))
                    .Add(Projections.Property("MapLayerDefinition.MinimumMapZoomLevel").As("MinimumMapZoomLevel"))
                    .Add(Projections.Property("MapDatasetIndex.Name").As("Name"))
                    .Add(Projections.Property("MapLegendGroup.Order").As("Order"))
                    .Add(Projections.SqlProjection("{alias}.Type", new string[] { "Type"}, new NHibernate.Type.IType[] { NHibernate.NHibernateUtil.String }))
                )
                .AddOrder(Order.Asc("MapLegendGroup.Order"))
                .SetResultTransformer(Transformers.AliasToBean<MapDataset>());

            return detachedCriteria;
        }

        /// <summary>
        /// Used both for new definitions and during updates, so a definition is always marked
        /// active and renamed from its index.
        /// </summary>
        private static void SynchroniseProperties(MapDatasetIndex mapDatasetIndex, IDatasetMapLayerDefinition iDatasetMapLayerDefinition)
        {
            iDatasetMapLayerDefinition.IsActive = true;
            iDatasetMapLayerDefinition.Name = mapDatasetIndex.Name;
            iDatasetMapLayerDefinition.uui_MapDatasetIndex = mapDatasetIndex.Id;
        }

        /// <summary>
        /// Synchronises the MapDatsetIndex and dependent MapDataset to the IMapLayerDefinition.
        /// 
        /// IMPORTANT: Do not try to synchronise IsProjectLevel and IsActive via this method because:-
        /// 1. IsProjectLevel is a calculated field based on the map dataset's project,
        /// 2. IsActive is a calculated field based on the current map definition.
        /// 
        /// </summary>
        /// <param name="mapDataset"></param>
        /// <param name="iDatasetMapLayerDefinition"></param>
        /// <param name="mapLegendGroups"></param>
        private static void SynchroniseProperties(MapDataset mapDataset, IDatasetMapLayerDefinition iDatasetMapLayerDefinition, IEnumerable<MapLegendGroup> mapLegendGroups)
        {
            iDatasetMapLayerDefinition.IsCached = mapDataset.IsCached;
            iDatasetMapLayerDefinition.MaximumMapZoomLevel = mapDataset.MaximumMapZoomLevel;
            iDatasetMapLayerDefinition.MinimumMapZoomLevel = mapDataset.MinimumMapZoomLevel;

            MapDatasetIndex mapDatasetIndex;

            // The name is taken from the stored index rather than from the MapDataset passed in.
            ServiceLocator.Manager.Map.LoadMapDatasetIndex(mapDataset, out mapDatasetIndex);

            SynchroniseProperties(mapDatasetIndex, iDatasetMapLayerDefinition);

            // Inactive datasets have no legend groups here, so their order is not stored anywhere.
            foreach(MapLegendGroup mapLegendGroup in mapLegendGroups)
            {
                mapLegendGroup.Order = mapDataset.Order;
            }
        }

        public ValidationErrors UpdateMapDataset(MapDataset mapDataset)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            // Zoom-range and index errors collect in one list; if there is any error, nothing
            // below is persisted.
            ServiceLocator.CPM.Map.ValidateIMapZoomLevelRange(mapDataset, validationErrors);

            MapDatasetIndex mapDatasetIndex;

            ServiceLocator.Manager.Map.LoadMapDatasetIndex(mapDataset, out mapDatasetIndex);

            // Edits are copied onto the loaded index before validation so the new name and
            // description are the values checked.
            mapDatasetIndex.Description = mapDataset.Description;
            mapDatasetIndex.Name = mapDataset.Name;

            ServiceLocator.CPM.Map.ValidateMapDatasetIndex(mapDatasetIndex, validationErrors);

            if (validationErrors.HasValidationErrors is false)
            {
                ServiceLocator.CPM.Map.UpdateMapDatasetIndex(mapDatasetIndex);

                // IsActive holds the current state and ChangeIsActive asks for a toggle, so true
                // deactivates and false activates. If IsActive is null, nothing changes and the
                // request flag stays set.
                if (mapDataset.ChangeIsActive)
                {
                    if (mapDataset.IsActive.HasValue)
                    {
                        if (mapDataset.IsActive.Value)
                        {
                            DeactivateMapDataset(mapDataset);
                            mapDataset.IsActive = false;
                        }
                        else
                        {
                            ActivateMapDataset(mapDataset);
                            mapDataset.IsActive = true;
                        }
                        mapDataset.ChangeIsActive = false;
                    }
                }

                IDatasetMapLayerDefinition iDatasetMapLayerDefinition;

                // The definition is loaded after any toggle, so a legend group saved by activation
                // is among those synced below, and after deactivation there are none.
                ServiceLocator.CPM.Map.LoadMapLayerDefinition(mapDatasetIndex, out iDatasetMapLayerDefinition);

                iDatasetMapLayerDefinition.DisableConfigPackIdReset = true;

                MapDefinition currentMapDefinition;

                ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out currentMapDefinition);

                ICollection<MapLegendGroup> mapLegendGroups;

                ServiceLocator.CPM.Map.LoadMapLegendGroups(currentMapDefinition, iDatasetMapLayerDefinition, out mapLegendGroups);

                SynchroniseProperties(mapDataset, iDatasetMapLayerDefinition, mapLegendGroups);

                ServiceLocator.CPM.Map.UpdateIMapLayerDefinition(iDatasetMapLayerDefinition);

                foreach(MapLegendGroup mapLegendGroup in mapLegendGroups)
                {
                    ServiceLocator.CPM.Map.UpdateMapLegendGroup(mapLegendGroup);
                }
            }

            return validationErrors;
        }

        /// <summary>
        /// The import becomes an index, and the index becomes a layer definition. Only the index is
        /// validated, and both are returned through the out parameters even when invalid.
        /// </summary>
        private static ValidationErrors ValidateMapDataset(AbstractImport abstractImport, out MapDatasetIndex mapDatasetIndex, out IDatasetMapLayerDefinition iDatasetMapLayerDefinition)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            mapDatasetIndex = NewMapDatasetIndexAbstractImportVisitor.Visit(abstractImport);

            iDatasetMapLayerDefinition = NewMapLayerDefinitionMapDatasetIndexVisitor.Visit(mapDatasetIndex);

            ServiceLocator.CPM.Map.ValidateMapDatasetIndex(mapDatasetIndex, validationErrors);

            return validationErrors;
        }
        #endregion

        #region "Clear Cache"
        public void ClearAllMapLayerCaches()
        {
            // Refresh makes DirectoryInfo read the disk again, so Exists reflects the current
            // state; a missing directory leaves nothing to do.
            DirectoryInfo cacheParent = new DirectoryInfo(ServiceLocator.CPM.Map.TileCacheDirectory);

            cacheParent.Refresh();

            if (cacheParent.Exists)
            {
                // The whole tile cache tree is deleted and recreated empty. Failures are logged
                // and not rethrown, so if Create fails the directory can be left missing.
                try
                {
                    cacheParent.Delete(true);
                    cacheParent.Create();
                    cacheParent.Refresh();
                }
                catch (Exception exception)
                {
                    Log.Error("clear cache directory", exception);
                }
            }
        }
        public void ClearMapLayerCache(MapDataset mapDataset)
        {
            MapDatasetIndex mapDatasetIndex;

            // The cache is tied to the index, so the index is loaded from the dataset first.
            ServiceLocator.Manager.Map.LoadMapDatasetIndex(mapDataset, out mapDatasetIndex);

            MapDatasetMapLayerCache.ClearMapLayerCache(mapDatasetIndex);
        }

        public void ClearMapLayerCache(WmsConnection wmsConnection)
        {
            // WMS caches are cleared through the connection's layer definition rather than through
            // a dataset index.
            WmsMapLayerCache.ClearCacheDirectory(wmsConnection.IWmsMapLayerDefinition);
        }
        private static MapDatasetMapLayerCache GetMapLayerCache(IDatasetMapLayerDefinition iDatasetMapLayerDefinition, MapDatasetIndex mapDatasetIndex)
        {
            // A null IsCached is treated as false, so a cache object exists only when caching is
            // explicitly on.
            return iDatasetMapLayerDefinition.IsCached ?? false
                 ? new MapDatasetMapLayerCache(iDatasetMapLayerDefinition, mapDatasetIndex)
                 : null;
        }
        #endregion
    }


    
}
