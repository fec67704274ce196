using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Persistance;
using ThinkGeo.MapSuite.Core;

using Grouping = Cydaria.HolebaseSI.Model.Common.Searching.Grouping;
using Projection = Cydaria.HolebaseSI.Model.Common.Searching.Projection;
using SearchDefinition = Cydaria.HolebaseSI.Model.Common.Searching.SearchDefinition;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// Provides services that can be used for the creation of
    /// map layers and their metadata.
    /// </summary>
    public sealed partial class MapManager : IDisposable
    {
        #region Internal static methods

        /// <summary>
        /// Creates an entity for an "omitted capibilities" and
        /// "user defined" WMS map layer .
        /// </summary>
        /// <param name="iWmsMapLayerDefinition">The WMS configuration.</param>
        /// <returns>A new WMS map layer entity instance.</returns>
        internal static WmsMapLayerEntity GetWmsMapLayerEntity(IWmsMapLayerDefinition iWmsMapLayerDefinition)
        {
            Uri uri;
            TryCreateUri(iWmsMapLayerDefinition.Uri, out uri);

            // The entity is built from whatever URI the definition yields, whether or not
            // TryCreateUri accepted the text.
            WmsMapLayerEntity wmsMapLayerEntity = new WmsMapLayerEntity(uri);

            // HTTP basic authentication required? 
            if (!string.IsNullOrWhiteSpace(iWmsMapLayerDefinition.HttpBasicPassword) ||
                !string.IsNullOrWhiteSpace(iWmsMapLayerDefinition.HttpBasicUsername))
            {
                NetworkCredential networkCredentials = new NetworkCredential(
                    iWmsMapLayerDefinition.HttpBasicUsername,
                    iWmsMapLayerDefinition.HttpBasicPassword
                    );

                wmsMapLayerEntity.ICredentials = networkCredentials;
            }


            return wmsMapLayerEntity;
        }

        /// <summary>
        /// Gets the entity for a Bing map layer.
        /// </summary>
        /// <param name="bingMapLayerDefinition">The Bing map layer definition.</param>
        /// <param name="entityName">Outputs the entity name.</param>
        internal static void GetMapLayerEntity(BingMapLayerDefinition bingMapLayerDefinition,
            out string entityName)
        {
            // Bing layers have no table, so the entity name is always null.
            entityName = null;
        }

        /// <summary>
        /// Gets the entity for a DXF dataset map layer. DXF datasets are really just a series
        /// of linked tables which need scripted and populated first. This function
        /// retrieves the entity used to add a Table layer from which we can query for
        /// attributes for the displayed DXF features.
        /// </summary>
        /// <param name="dxfDatasetMapLayerDefinition">The DXF dataset map layer definition.</param>
        /// <param name="dxfMapDatasetIndex">Outputs the DXF map dataset index.</param>
        internal static void GetMapLayerEntity(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition,
            out DxfMapDatasetIndex dxfMapDatasetIndex)
        {
            // DXF datasets are a set of linked tables. The index loaded here names the table that
            // holds the attributes of the drawn features.
            ServiceLocator.CPM.Map.LoadMapDatasetIndex(dxfDatasetMapLayerDefinition, out dxfMapDatasetIndex);          
        }

        /// <summary>
        /// Determines the entity (aka MapInfo table name) name for a map layer definition.
        /// </summary>
        /// <param name="iMapLayerDefinition">The map layer definition.</param>
        /// <returns>The entity name.</returns>
        internal static string GetMapLayerEntityName(IMapLayerDefinition iMapLayerDefinition)
        {
            // The name is chosen by the visitor according to the concrete definition type.
            return EntityNameMapLayerDefinitionVisitor.Visit(iMapLayerDefinition);
        }

        /// <summary>
        /// Gets the entity for a location centroid SQL map layer.
        /// </summary>
        /// <param name="locationCentroidSqlMapLayerDefinition">The location centroid SQL map layer definition.</param>
        /// <param name="locationEntityDefinition">Outputs the location entity definition.</param>
        internal static void GetMapLayerEntity(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition,
            out EntityDefinition locationEntityDefinition)
        {
            // Location centroid layers read their geometry from the Location entity.
            locationEntityDefinition = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
        }

        /// <summary>
        /// Gets the entity for a location group bounds SQL map layer.
        /// </summary>
        /// <param name="locationGroupBoundsSqlMapLayerDefinition">The location group bounds SQL map layer definition.</param>
        /// <param name="locationGroupEntityDefinition">Outputs the location group entity definition.</param>
        internal static void GetMapLayerEntity(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition,
            out EntityDefinition locationGroupEntityDefinition)
        {
            locationGroupEntityDefinition = ServiceLocator.CPM.Model.GetEntity("LocationGroup");
        }

        /// <summary>
        /// Gets the entity for a location group centroid SQL map layer.
        /// </summary>
        /// <param name="locationGroupCentroidSqlMapLayerDefinition">The location group centroid SQL map layer definition.</param>
        /// <param name="locationEntityDefinition">Outputs the location entity definition.</param>
        internal static void GetMapLayerEntity(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition,
            out EntityDefinition locationEntityDefinition)
        {
            locationEntityDefinition = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
        }

        /// <summary>
        /// Gets the entity for a project bounds SQL map layer.
        /// </summary>
        /// <param name="projectBoundsSqlMapLayerDefinition">The project bounds SQL map layer definition.</param>
        /// <param name="projectEntityDefinition">Outputs the project entity definition.</param>
        internal static void GetMapLayerEntity(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition,
            out EntityDefinition projectEntityDefinition)
        {
            projectEntityDefinition = ServiceLocator.CPM.Model.GetEntity("Project");
        }

        /// <summary>
        /// Gets the entity for a project centroid SQL map layer.
        /// </summary>
        /// <param name="projectCentroidSqlMapLayerDefinition">The project centroid SQL map layer definition.</param>
        /// <param name="projectEntityDefinition">Outputs the project entity definition.</param>
        internal static void GetMapLayerEntity(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition,
            out EntityDefinition projectEntityDefinition)
        {
            projectEntityDefinition = ServiceLocator.CPM.Model.GetEntity("Project");
        }

        /// <summary>
        /// Saved searches return locations, so their centroid layer uses the Location entity.
        /// </summary>
        internal static void GetMapLayerEntity(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition,
            out EntityDefinition locationEntityDefinition)
        {
            locationEntityDefinition = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
        }

        /// <summary>
        /// Gets the entity for a shape file dataset map layer.
        /// </summary>
        /// <param name="shpDatasetMapLayerDefinition">The shape file dataset map layer definition.</param>
        /// <param name="shpMapDatasetIndex">Outputs the shape file map dataset index.</param>
        internal static void GetMapLayerEntity(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition,
            out ShpMapDatasetIndex shpMapDatasetIndex)
        {
            ServiceLocator.CPM.Map.LoadMapDatasetIndex(shpDatasetMapLayerDefinition, out shpMapDatasetIndex);
        }

        /// <summary>
        /// Gets the entity for a map layer definition.
        /// </summary>
        /// <param name="userDefinedWmsMapLayerDefinition">The user defined WMS map layer definition.</param>
        /// <returns>A new WMS map layer entity instance.</returns>
        internal static WmsMapLayerEntity GetMapLayerEntity(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
        {
            return GetWmsMapLayerEntity(userDefinedWmsMapLayerDefinition);
        }

        /// <summary>
        /// Gets the entity for a map layer definition.
        /// </summary>
        /// <param name="wmsMapLayerDefinition">The WMS map layer definition.</param>
        /// <returns>A new WMS map layer entity instance.</returns>
        internal static WmsMapLayerEntity GetMapLayerEntity(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            return GetWmsMapLayerEntity(wmsMapLayerDefinition);
        }

        #endregion

        #region Private static methods

        /// <summary>
        /// Adds the where clause for the current project (can be <c>null</c>).
        /// </summary>
        /// <param name="whereClauses"></param>
        private static void AddCurrentProjectWhereClause(ICollection<string> whereClauses)
        {
            string whereClause;

            // With no current project, only records that belong to no project are shown. Records
            // of every project are excluded rather than all being included.
            if (ServiceLocator.Manager.Project.CurrentProjectID == null)
            {
                whereClause = string.Format(
                    CultureInfo.InvariantCulture,
                    "T.[{1}] IS NULL",
                    ROOT_TABLE_ALIAS,
                    ModelCPM.RemoveIdPrefixFromPropertyName(ModelNames.PROJECT_ID_PROPERTY_NAME)
                    );
            }
            else
            {
                // With a current project, records are limited to that project's identifier.
                whereClause = string.Format(
                    CultureInfo.InvariantCulture,
                    "T.[{1}] = '{2}'",
                    ROOT_TABLE_ALIAS,
                    ModelCPM.RemoveIdPrefixFromPropertyName(ModelNames.PROJECT_ID_PROPERTY_NAME),
                    ServiceLocator.Manager.Project.CurrentProjectID.Value
                    );
            }

            whereClauses.Add(whereClause);
        }

        /// <summary>
        /// Adds the where clause for entities that are not deleted.
        /// </summary>
        /// <param name="whereClauses"></param>
        /// <param name="entityTableAlias"></param>
        private static void AddEntityNotDeletedWhereClause(ICollection<string> whereClauses, string entityTableAlias)
        {
            // Only return entities that are not deleted! 
            string whereClause = string.Format(
                CultureInfo.InvariantCulture,
                "T.[{1}] != '{2}'",
                entityTableAlias,
                ModelCPM.RemoveIdPrefixFromPropertyName(ModelNames.Audit.SysAction),
                SysAction.delete
                );

            whereClauses.Add(whereClause);
        }


        #endregion

        #region Public instance methods

        /// <summary>
        /// Gets the metadata for a Bing map layer.
        /// </summary>
        /// <param name="mapLayerMetadataAsyncParameter">The map layer metadata asynchronous parameter.</param>
        /// <returns>A new Bing map layer metadata instance.</returns>
        public BingMapLayerMetadata GetMapLayerMetadata(MapLayerMetadataAsyncParameter<BingMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            // Only these three imagery styles get a cache, so the dictionary holds exactly one
            // entry per style; a style missing here has no cache in the metadata.
            BingMapsMapType[] bingMapsMapTypes = {
                BingMapsMapType.Aerial,
                BingMapsMapType.AerialWithLabels,
                BingMapsMapType.Road
            };
            // The capacity is one more than the number of styles, so the three adds never have to
            // grow the dictionary.
            Dictionary<BingMapsMapType, IMapLayerCache> mapLayerCaches = new Dictionary<BingMapsMapType, IMapLayerCache>(bingMapsMapTypes.Length + 1);

            foreach (BingMapsMapType bingMapsMapType in bingMapsMapTypes)
            {
                BingMapLayerCache bingMapLayerCache = new BingMapLayerCache(bingMapsMapType);
                mapLayerCaches.Add(bingMapsMapType, bingMapLayerCache);
            }

            // A layer whose legend group leaves InitiallyVisible unset starts hidden.
            BingMapLayerMetadata bingMapLayerMetadata = new BingMapLayerMetadata(
                mapLayerMetadataAsyncParameter.MapLegendGroup.InitiallyVisible.GetValueOrDefault(false),
                mapLayerCaches
                );

            return bingMapLayerMetadata;
        }

        /// <summary>
        /// Gets the metadata for a DXF dataset map layer.
        /// </summary>
        /// <param name="mapLayerMetadataAsyncParameter">The map layer metadata asynchronous parameter.</param>
        /// <returns>A new SQL map layer metadata instance.</returns>
        public SqlMapLayerMetadata GetMapLayerMetadata(MapLayerMetadataAsyncParameter<DxfDatasetMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            DxfMapDatasetIndex dxfMapDatasetIndex;
            GetMapLayerEntity(mapLayerMetadataAsyncParameter.IMapLayerDefinition, out dxfMapDatasetIndex);

            // DXF layers are never selection layers and carry no where clauses and no entity
            // definition. Drawing and attribute lookup rely on the dataset table and the cache
            // built from its index.
            SqlMapLayerMetadata sqlMapLayerMetadata = new SqlMapLayerMetadata(mapLayerMetadataAsyncParameter.IMapLayerDefinition,
                false,
                dxfMapDatasetIndex.TableName,
                mapLayerMetadataAsyncParameter.MapLegendGroup.InitiallyVisible.GetValueOrDefault(false),
                Enumerable.Empty<string>(),
                null,
                GetMapLayerCache(mapLayerMetadataAsyncParameter.IMapLayerDefinition, dxfMapDatasetIndex)
                );

            return sqlMapLayerMetadata;
        }

        /// <summary>
        /// Gets the metadata for a location centroid SQL map layer.
        /// </summary>
        /// <param name="mapLayerMetadataAsyncParameter">The map layer metadata asynchronous parameter.</param>
        /// <returns>A new SQL map layer metadata instance.</returns>
        public SqlMapLayerMetadata GetMapLayerMetadata(MapLayerMetadataAsyncParameter<LocationCentroidSqlMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            EntityDefinition locationEntityDefinition;
            GetMapLayerEntity(mapLayerMetadataAsyncParameter.IMapLayerDefinition, out locationEntityDefinition);

            // The capacity of three fits the not-deleted clause, the project clause and one more
            // that a caller may add.
            ICollection<string> whereClauses = new List<string>(3);
            AddEntityNotDeletedWhereClause(whereClauses, ROOT_TABLE_ALIAS);
            AddCurrentProjectWhereClause(whereClauses);

            SqlMapLayerMetadata sqlMapLayerMetadata = new SqlMapLayerMetadata(
                mapLayerMetadataAsyncParameter.IMapLayerDefinition,
                (ServiceLocator.Manager.Project.HasCurrentProject && mapLayerMetadataAsyncParameter.IMapLayerDefinition.IsSelectionLayer.GetValueOrDefault(false)),
                locationEntityDefinition.TableName,
                mapLayerMetadataAsyncParameter.MapLegendGroup.InitiallyVisible.GetValueOrDefault(false),
                whereClauses,
                locationEntityDefinition,
                null);

            return sqlMapLayerMetadata;
        }

        /// <summary>
        /// Gets the metadata for a location group bounds SQL map layer.
        /// </summary>
        /// <param name="mapLayerMetadataAsyncParameter">The map layer metadata asynchronous parameter.</param>
        /// <returns>A new SQL map layer metadata instance.</returns>
        public SqlMapLayerMetadata GetMapLayerMetadata(MapLayerMetadataAsyncParameter<LocationGroupBoundsSqlMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            EntityDefinition locationGroupEntityDefinition;
            GetMapLayerEntity(mapLayerMetadataAsyncParameter.IMapLayerDefinition, out locationGroupEntityDefinition);

            ICollection<string> whereClauses = new List<string>(3);
            AddEntityNotDeletedWhereClause(whereClauses, ROOT_TABLE_ALIAS);
            AddCurrentProjectWhereClause(whereClauses);

            // Only the one group named by the definition is drawn. uui_LocationGroup must have a
            // value, because reading Value on an empty nullable throws.
            string whereClause = string.Format(
                CultureInfo.InvariantCulture,
                "T.[{1}] = '{2}'",
                ROOT_TABLE_ALIAS,
                ModelCPM.RemoveIdPrefixFromPropertyName("Id"),
                mapLayerMetadataAsyncParameter.IMapLayerDefinition.uui_LocationGroup.Value
                );
            whereClauses.Add(whereClause);

            SqlMapLayerMetadata sqlMapLayerMetadata = new SqlMapLayerMetadata(
                mapLayerMetadataAsyncParameter.IMapLayerDefinition,
                false,
                locationGroupEntityDefinition.TableName,
                mapLayerMetadataAsyncParameter.MapLegendGroup.InitiallyVisible.GetValueOrDefault(false),
                whereClauses,
                locationGroupEntityDefinition,
                null);

            return sqlMapLayerMetadata;
        }

        /// <summary>
        /// Gets the metadata for a location group centroid SQL map layer.
        /// </summary>
        /// <param name="mapLayerMetadataAsyncParameter">The map layer metadata asynchronous parameter.</param>
        /// <returns>A new SQL map layer metadata instance.</returns>
        public SqlMapLayerMetadata GetMapLayerMetadata(MapLayerMetadataAsyncParameter<LocationGroupCentroidSqlMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            // The definition's search is turned into a query of distinct location Ids. The results
            // are then drawn from the location table, not the group table.
            Criteria criteria = new Criteria(GetMapLayerSearchDefinition(mapLayerMetadataAsyncParameter.IMapLayerDefinition))
            {
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeGroupCount = false,
                IncludeMainEntityId = true,
                IncludeTotalCountCriteria = false,
                TreatPickListAs = TreatPickListAs.Id
            };
            // The joins to the group tables get the JoinType.None override, so they do not
            // multiply or restrict the rows that the search itself produces.
            criteria.OverrideJoinTypes.Add("LocationGroup", JoinType.None);
            criteria.OverrideJoinTypes.Add("LocationGroupLink", JoinType.None);
            criteria.IsDistinct = true;
            // Only the estimated SQL text is taken. The query is not run here and is embedded in
            // the layer filter.
            string dataQuery = ServiceLocator.Manager.Model.Build(criteria).DataCriteria.EstimatedExecuteSQL;

            string whereClause = string.Format(
                CultureInfo.InvariantCulture,
                "T.[{1}] IN ({2})",
                ROOT_TABLE_ALIAS,
                "Id",
                dataQuery
                );

            // The clause list is a fixed-size array, so nothing can be appended to it later. No
            // not-deleted or project clause is added, and only the search subquery filters this
            // layer.
            ICollection<string> whereClauses = new[] { whereClause };

            EntityDefinition locationEntityDefinition;
            GetMapLayerEntity(mapLayerMetadataAsyncParameter.IMapLayerDefinition, out locationEntityDefinition);

            SqlMapLayerMetadata sqlMapLayerMetadata = new SqlMapLayerMetadata(
                mapLayerMetadataAsyncParameter.IMapLayerDefinition,
                false,
                locationEntityDefinition.TableName,
                mapLayerMetadataAsyncParameter.MapLegendGroup.InitiallyVisible.GetValueOrDefault(false),
                whereClauses,
                locationEntityDefinition,
                null);

            return sqlMapLayerMetadata;
        }

        private static void GetSqlProjectMapLayerMetadata<T>(T mapLayerDefinition,
            EntityDefinition entityDefinition,
            out ICollection<string> whereClauses)
            where T : MapLayerDefinition, IProjectMapLayerDefinition, ISqlMapLayerDefinition
        {
            // Project layers filter on the project's own Id, not on a project foreign key. That is
            // why they use their own clauses instead of AddCurrentProjectWhereClause.
            whereClauses = new List<string>(3);
            AddEntityNotDeletedWhereClause(whereClauses, ROOT_TABLE_ALIAS);

            // There are three cases. An open project limits the layer to that one project. A user
            // who is not a system administrator sees only the projects linked to them through user
            // groups. A system administrator sees every project that is not deleted.
            if (ServiceLocator.Manager.Project.CurrentProjectID != null)
            {
                string whereClause = string.Format(
                    CultureInfo.InvariantCulture,
                    "T.[{1}] = '{2}'",
                    ROOT_TABLE_ALIAS,
                    ModelCPM.RemoveIdPrefixFromPropertyName("Id"),
                    ServiceLocator.Manager.Project.CurrentProjectID.Value
                    );
                whereClauses.Add(whereClause);
            }
            else if (!ServiceLocator.Manager.Auth.CurrentUserIsSysAdmin())
            {
                EntityDefinition authUserGroupEntityDefinition = ServiceLocator.CPM.Model.GetEntity(typeof(AuthUserGroup).Name);
                SearchDefinition searchDefinition = new SearchDefinition(authUserGroupEntityDefinition);

                // e.g. AuthUserGroup.uui_Project
                PropertyDefinition projectPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(authUserGroupEntityDefinition,
                    ModelNames.GetPropertyName<AuthUserGroup>(x => x.uui_Project));
                PropertyDefinition authUserPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(authUserGroupEntityDefinition,
                    ModelNames.GetPropertyName<AuthUserGroup>(x => x.uui_AuthUser));
                // The subquery returns the distinct project Ids of the current user's group
                // memberships and is embedded as an IN list.
                searchDefinition.FilterGroup.Filters.Add(new Filter(authUserPropertyDefinition, Operator.Equals, ServiceLocator.Manager.Auth.CurrentUserId));

                Criteria criteria = new Criteria(searchDefinition) { IsDistinct = true };
                criteria.Projections.Add(new Projection(projectPropertyDefinition));
                string dataQuery = ServiceLocator.Manager.Model.Build(criteria).DataCriteria.EstimatedExecuteSQL;

                string whereClause = string.Format(
                    CultureInfo.InvariantCulture,
                    "T.[{1}] IN ({2})",
                    ROOT_TABLE_ALIAS,
                    ModelCPM.RemoveIdPrefixFromPropertyName("Id"),
                    dataQuery
                    );
                whereClauses.Add(whereClause);
            }
        }

        /// <summary>
        /// Gets the metadata for a project bounds SQL map layer.
        /// </summary>
        /// <param name="mapLayerMetadataAsyncParameter">The map layer metadata asynchronous parameter.</param>
        /// <returns>A new SQL map layer metadata instance.</returns>
        public SqlMapLayerMetadata GetMapLayerMetadata(MapLayerMetadataAsyncParameter<ProjectBoundsSqlMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            EntityDefinition projectEntityDefinition;
            GetMapLayerEntity(mapLayerMetadataAsyncParameter.IMapLayerDefinition, out projectEntityDefinition);

            ICollection<string> whereClauses;
            GetSqlProjectMapLayerMetadata(mapLayerMetadataAsyncParameter.IMapLayerDefinition,
                projectEntityDefinition,
                out whereClauses);

            SqlMapLayerMetadata sqlMapLayerMetadata = new SqlMapLayerMetadata(mapLayerMetadataAsyncParameter.IMapLayerDefinition,
                false,
                projectEntityDefinition.TableName,
                mapLayerMetadataAsyncParameter.MapLegendGroup.InitiallyVisible.GetValueOrDefault(false),
                whereClauses,
                projectEntityDefinition,
                null);

            return sqlMapLayerMetadata;
        }

        /// <summary>
        /// Gets the metadata for a project centroid SQL map layer.
        /// </summary>
        /// <param name="mapLayerMetadataAsyncParameter">The map layer metadata asynchronous parameter.</param>
        /// <returns>A new SQL map layer metadata instance.</returns>
        public SqlMapLayerMetadata GetMapLayerMetadata(MapLayerMetadataAsyncParameter<ProjectCentroidSqlMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            EntityDefinition projectEntityDefinition;
            GetMapLayerEntity(mapLayerMetadataAsyncParameter.IMapLayerDefinition, out projectEntityDefinition);

            ICollection<string> whereClauses;
            GetSqlProjectMapLayerMetadata(mapLayerMetadataAsyncParameter.IMapLayerDefinition,
                projectEntityDefinition,
                out whereClauses);

            SqlMapLayerMetadata sqlMapLayerMetadata = new SqlMapLayerMetadata(mapLayerMetadataAsyncParameter.IMapLayerDefinition,
                (!ServiceLocator.Manager.Project.HasCurrentProject && mapLayerMetadataAsyncParameter.IMapLayerDefinition.IsSelectionLayer.GetValueOrDefault(false)),
                projectEntityDefinition.TableName,
                mapLayerMetadataAsyncParameter.MapLegendGroup.InitiallyVisible.GetValueOrDefault(false),
                whereClauses,
                projectEntityDefinition,
                null);

            return sqlMapLayerMetadata;
        }

        public SqlMapLayerMetadata GetMapLayerMetadata(MapLayerMetadataAsyncParameter<SavedSearchCentroidSqlMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            EntityDefinition locationEntityDefinition;
            GetMapLayerEntity(mapLayerMetadataAsyncParameter.IMapLayerDefinition, out locationEntityDefinition);

            ICollection<string> whereClauses = new List<string>(3);
            AddEntityNotDeletedWhereClause(whereClauses, ROOT_TABLE_ALIAS);
            AddCurrentProjectWhereClause(whereClauses);

            // The Id property of Location is used as the single grouping, so the saved search
            // yields one row per location.
            PropertyDefinition idPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");

            SearchDefinition searchDefinition = GetMapLayerSearchDefinition(mapLayerMetadataAsyncParameter.IMapLayerDefinition);
            if (searchDefinition != null)
            {
                // Paging is reset and orderings are cleared, so the search returns every matching
                // Id instead of one page. An ordered subquery inside IN would also not suit SQL
                // Server.
                searchDefinition.FirstResult = 0;
                searchDefinition.Groupings.Clear();
                searchDefinition.Groupings.Add(new Grouping(idPropertyDefinition));
                searchDefinition.MaxResults = 0;
                searchDefinition.Orderings.Clear();

                // IncludeMainEntityId is off because the Id grouping already supplies the only
                // column the IN list needs.
                Criteria criteria = new Criteria(searchDefinition)
                {
                    IncludeDataCriteria = true,
                    IncludeFilteredCountCriteria = false,
                    IncludeGroupCount = false,
                    IncludeMainEntityId = false,
                    IncludeTotalCountCriteria = false,
                    TreatPickListAs = TreatPickListAs.Id
                };
                string dataQuery = ServiceLocator.Manager.Model.Build(criteria).DataCriteria.EstimatedExecuteSQL;

                string whereClause = string.Format(
                    CultureInfo.InvariantCulture,
                    "T.[{1}] IN ({2})",
                    ROOT_TABLE_ALIAS,
                    "Id",
                    dataQuery
                    );

                // The saved search is combined with the not-deleted and current-project clauses,
                // so it can only narrow those rules.
                whereClauses.Add(whereClause);

                SqlMapLayerMetadata sqlMapLayerMetadata = new SqlMapLayerMetadata(
                    mapLayerMetadataAsyncParameter.IMapLayerDefinition,
                    false,
                    locationEntityDefinition.TableName,
                    mapLayerMetadataAsyncParameter.MapLegendGroup.InitiallyVisible.GetValueOrDefault(false),
                    whereClauses,
                    locationEntityDefinition,
                    null);

                return sqlMapLayerMetadata;
            }
            else
            {
                // When there is no search definition, no layer metadata is produced and callers
                // receive null.
                return null;
            }
        }

        /// <summary>
        /// Gets the metadata for a shape file dataset map layer.
        /// </summary>
        /// <param name="mapLayerMetadataAsyncParameter">The map layer metadata asynchronous parameter.</param>
        /// <returns>A new SQL map layer metadata instance.</returns>
        public SqlMapLayerMetadata GetMapLayerMetadata(MapLayerMetadataAsyncParameter<ShpDatasetMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            ShpMapDatasetIndex shpMapDatasetIndex;
            GetMapLayerEntity(mapLayerMetadataAsyncParameter.IMapLayerDefinition, out shpMapDatasetIndex);

            // Shape file layers follow the same rules as DXF layers: not selectable, unfiltered,
            // with no entity definition and with a cache built from the dataset index.
            SqlMapLayerMetadata sqlMapLayerMetadata = new SqlMapLayerMetadata(mapLayerMetadataAsyncParameter.IMapLayerDefinition,
                false,
                shpMapDatasetIndex.TableName,
                mapLayerMetadataAsyncParameter.MapLegendGroup.InitiallyVisible.GetValueOrDefault(false),
                Enumerable.Empty<string>(),
                null,
                GetMapLayerCache(mapLayerMetadataAsyncParameter.IMapLayerDefinition, shpMapDatasetIndex)
                );

            return sqlMapLayerMetadata;
        }

        /// <summary>
        /// Gets the metadata for a user defined WMS map layer.
        /// </summary>
        /// <param name="mapLayerMetadataAsyncParameter">The map layer metadata asynchronous parameter.</param>
        /// <returns>A new WMS map layer metadata instance.</returns>
        public Task<WmsMapLayerMetadata> GetMapLayerMetadata(MapLayerMetadataAsyncParameter<UserDefinedWmsMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            // User-defined WMS layers share the metadata path with configured WMS layers and
            // differ only in where their definition comes from.
            return GetWmsMapLayerMetadata.Get(mapLayerMetadataAsyncParameter);
        }

        /// <summary>
        /// Gets the metadata for a WMS map layer.
        /// </summary>
        /// <param name="mapLayerMetadataAsyncParameter">The map layer metadata asynchronous parameter.</param>
        /// <returns>A new WMS map layer metadata instance.</returns>
        public Task<WmsMapLayerMetadata> GetMapLayerMetadata(MapLayerMetadataAsyncParameter<WmsMapLayerDefinition> mapLayerMetadataAsyncParameter)
        {
            return GetWmsMapLayerMetadata.Get(mapLayerMetadataAsyncParameter);
        }


        /// <summary>
        /// Gets the SQL layer geometry column name for a map coordinate system.
        /// </summary>
        /// <param name="iMapLayerDefinition">The map layer definition.</param>
        /// <param name="mapCoordinateSystem">The map coordinate system.</param>
        /// <returns>The geometry column name, or <c>null</c> if none matches.</returns>
        public string GetSqlLayerColumnName(IMapLayerDefinition iMapLayerDefinition, MapCoordinateSystem mapCoordinateSystem)
        {
            // A layer with no coordinate system configuration has no geometry column for any
            // system.
            MapCoordinateSystemConfiguration mapCoordinateSystemConfiguration = GetMapCoordinateSystemConfiguration(iMapLayerDefinition);
            if (mapCoordinateSystemConfiguration == null)
            {
                return null;
            }

            string sqlLayerColumnNameGeom;
            string sqlLayerColumnNameLongLat;
            // One suffix yields three column names: the native geometry, long/lat and Bing
            // projections.
            string sqlLayerColumnNameBing; GetSqlLayerColumnNames(mapCoordinateSystemConfiguration.GeometryColumnSuffix,
                out sqlLayerColumnNameGeom,
                out sqlLayerColumnNameLongLat,
                out sqlLayerColumnNameBing);

            // The configured system is checked first, so if it equals the Bing or long/lat system,
            // the native geometry column wins.
            if ((mapCoordinateSystemConfiguration.MapCoordinateSystem != null) &&
                Equals(mapCoordinateSystemConfiguration.MapCoordinateSystem, mapCoordinateSystem))
            {
                return sqlLayerColumnNameGeom;
            }
            else if (Equals(GetBingMapCoordinateSystem(), mapCoordinateSystem))
            {
                return sqlLayerColumnNameBing;
            }
            else if (Equals(GetLongLatMapCoordinateSystem(), mapCoordinateSystem))
            {
                return sqlLayerColumnNameLongLat;
            }

            // Any other coordinate system has no matching column, and the result is null.
            return null;
        }

        #endregion
    }
}
