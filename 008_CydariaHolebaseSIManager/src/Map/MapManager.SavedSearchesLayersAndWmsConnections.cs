/*
 * Manages saved-search map entries, builds ThinkGeo map layers and drawing canvases, and maintains
 * WMS connections for the current map definition. A saved search is on the map when it has a
 * search-definition layer definition, and active when that definition also has a legend group in
 * the current map definition; the private LoadSavedSearchMapMetadata overload resolves both, and
 * the load and save methods build on it. Legend group orders for new entries are computed as the
 * current maximum plus one. WMS connections are listed by running one NHibernate criteria twice,
 * once for entities and once for projected flags, and pairing the rows by position. Layer
 * factories either cache one shared instance (Bing) or create a new layer per call.
 */
namespace Cydaria.HolebaseSI.Manager.Map
{
    using global::ThinkGeo.MapSuite.Core;
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using Cydaria.HolebaseSI.Manager.IOC;
    using Cydaria.HolebaseSI.Manager.Persistance;
    using Cydaria.HolebaseSI.Model.Common.Searching;
    using Cydaria.HolebaseSI.Model.Common.Validation;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
    using Cydaria.HolebaseSI.Model.Map;
    using Cydaria.HolebaseSI.Model.Map.Wms.V130;
    using NHibernate.Criterion;
    using NHibernate.SqlCommand;
    using NHibernate.Transform;
    using System;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Resource = Cydaria.HoleBASESI.CoreResources.UI.Map.MapResources;

    /// <summary>
    /// Encapsulates the Holebase SI MapManager
    /// </summary>
    public sealed partial class MapManager : IDisposable
    {

        #region Method

        /// <summary>
        /// Deletes the <paramref name="savedSearchMapMetadata"/>'s <see cref="MapLegendGroup"/>
        /// </summary>
        /// <param name="savedSearchMapMetadata"></param>
        private static void DeactivateSavedSearchMapMetadata(SavedSearchMapMetadata savedSearchMapMetadata)
        {
            // Only the search definition is taken from the metadata; the legend group to delete is
            // looked up again in the current map definition, not taken from the caller.
            MapLegendGroup mapLegendGroup;
            ISearchDefinitionMapLayerDefinition iSearchDefinitionMapLayerDefinition;

            LoadSavedSearchMapMetadata(savedSearchMapMetadata.SearchDefinition, out mapLegendGroup, out iSearchDefinitionMapLayerDefinition);
            ServiceLocator.CPM.Map.DeleteMapLegendGroup(mapLegendGroup);
        }

        /// <summary>
        /// Gets the next <see cref="MapLegendGroup"/> Order
        /// </summary>
        /// <returns></returns>
        public Decimal GetNextSavedSearchMapMetadataOrder()
        {
            // Three nested subqueries: ids of the current project's search definitions, then ids
            // of the config-pack-filtered centroid SQL layer definitions that point at those
            // searches, then the maximum Order of the legend groups on those layers.
            DetachedCriteria searchDefinitionIds = DetachedCriteria.For<SearchDefinition>()
                                                 .Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID))
                                                 .SetProjection(Projections.Id());
            DetachedCriteria mapLayerDefinitionIds = DetachedCriteria.For<SavedSearchCentroidSqlMapLayerDefinition>()
                                                 .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                                                 .Add(Subqueries.PropertyIn("uui_SearchDefinition", searchDefinitionIds))
                                                 .SetProjection(Projections.Id());
            DetachedCriteria maxOrderCriteria = DetachedCriteria.For<MapLegendGroup>()
                                                 .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                                                 .Add(Subqueries.PropertyIn("MapLayerDefinition", mapLayerDefinitionIds))
                                                 .SetProjection(Projections.Max("Order"));
            // The next order is the existing maximum plus one, so with existing orders 1, 2 and 5
            // the result is 6.
            return ServiceLocator.Persistance.Load<Decimal>(maxOrderCriteria) + Decimal.One;
        }

        /// <summary>
        /// Gets <paramref name="searchDefinition"/>'s <see cref="MapLegendGroup"/> and <see cref="ISearchDefinitionMapLayerDefinition"/>
        /// </summary>
        /// <param name="searchDefinition"></param>
        /// <param name="mapLegendGroup"></param>
        /// <param name="iSearchDefinitionMapLayerDefinition"></param>
        private static void LoadSavedSearchMapMetadata(SearchDefinition searchDefinition, out MapLegendGroup mapLegendGroup, out ISearchDefinitionMapLayerDefinition iSearchDefinitionMapLayerDefinition)
        {
            // A null layer definition means the search has never been put on the map; both outputs
            // are then null and the legend group lookup is skipped.
            ServiceLocator.CPM.Map.LoadMapLayerDefinition(searchDefinition, out iSearchDefinitionMapLayerDefinition);

            if (iSearchDefinitionMapLayerDefinition == null)
            {
                mapLegendGroup = null;
                return;
            }

            MapDefinition mapDefinition;
            ICollection<MapLegendGroup> mapLegendGroups;

            // Legend groups are scoped to the current map definition, so a layer definition with
            // no group in this map gives a null group; SingleOrDefault throws if more than one
            // group matches.
            ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out mapDefinition);
            ServiceLocator.CPM.Map.LoadMapLegendGroups(mapDefinition, iSearchDefinitionMapLayerDefinition, out mapLegendGroups);
            mapLegendGroup = mapLegendGroups.SingleOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="SavedSearchMapMetadata"/> for the specified <paramref name="searchDefinition"/>
        /// </summary>
        /// <param name="searchDefinition">search definition</param>
        /// <param name="savedSearchMapMetadata"></param>
        public void LoadSavedSearchMapMetadata(SearchDefinition searchDefinition, out SavedSearchMapMetadata savedSearchMapMetadata)
        {
            MapLegendGroup mapLegendGroup;
            ISearchDefinitionMapLayerDefinition iSearchDefinitionMapLayerDefinition;
            Boolean hasMapLayerDefinition;
            Boolean hasMapLegendGroup;
            Decimal? order;

            // The two flags can differ: a layer definition without a legend group in the current
            // map definition gives hasMapLayerDefinition true, hasMapLegendGroup false and a null
            // order.
            LoadSavedSearchMapMetadata(searchDefinition, out mapLegendGroup, out iSearchDefinitionMapLayerDefinition);

            hasMapLayerDefinition = iSearchDefinitionMapLayerDefinition != null;

            if (mapLegendGroup == null)
            {
                hasMapLegendGroup = false;
                order = default(Decimal?);
            }
            else
            {
                hasMapLegendGroup = true;
                order = mapLegendGroup.Order;
            }

            savedSearchMapMetadata = new SavedSearchMapMetadata(hasMapLayerDefinition, hasMapLegendGroup, order, searchDefinition);
        }

        /// <summary>
        /// Gets the SavedSearch map layer definition
        /// </summary>
        /// <param name="savedSearchMapMetadata"></param>
        /// <param name="iSearchDefinitionMapLayerDefinition"></param>
        public void LoadMapLayerDefinition(SavedSearchMapMetadata savedSearchMapMetadata, out ISearchDefinitionMapLayerDefinition iSearchDefinitionMapLayerDefinition)
        {
            ServiceLocator.CPM.Map.LoadMapLayerDefinition(savedSearchMapMetadata.SearchDefinition, out iSearchDefinitionMapLayerDefinition);
        }

        /// <summary>
        /// Saves the <paramref name="savedSearchMapMetadata"/>
        /// </summary>
        /// <param name="savedSearchMapMetadata"></param>
        /// <param name="validationErrors"></param>
        public void SaveSavedSearchMapMetadata(SavedSearchMapMetadata savedSearchMapMetadata, ValidationErrors validationErrors)
        {
            Boolean isValid;

            // When the active state is unchanged, isValid follows IsActive, so an inactive record
            // is left alone and an active one has its order and name updated below. When the state
            // changed, only activation or deactivation runs in this call and isValid is forced to
            // false, so order and name are not written.
            if (savedSearchMapMetadata.WasActive == savedSearchMapMetadata.IsActive)
            {
                isValid = savedSearchMapMetadata.IsActive;
            }
            else
            {
                if (savedSearchMapMetadata.WasActive)
                {
                    DeactivateSavedSearchMapMetadata(savedSearchMapMetadata);
                }
                else
                {
                    ActivateSavedSearchMapMetadata(savedSearchMapMetadata);
                }

                isValid = false;
            }

            // Precondition: an active record is expected to have both a layer definition and a
            // legend group in the current map definition, since both are dereferenced here.
            if (isValid)
            {
                MapLegendGroup mapLegendGroup;
                ISearchDefinitionMapLayerDefinition iSearchDefinitionMapLayerDefinition;

                LoadSavedSearchMapMetadata(savedSearchMapMetadata.SearchDefinition, out mapLegendGroup, out iSearchDefinitionMapLayerDefinition);
                // The order comes from the caller's metadata, and the layer definition's name is
                // kept equal to the search definition's name.
                mapLegendGroup.Order = savedSearchMapMetadata.Order;
                iSearchDefinitionMapLayerDefinition.Name = savedSearchMapMetadata.SearchDefinition.Name;
                ServiceLocator.CPM.Map.ValidateMapLegendGroup(mapLegendGroup, validationErrors);
                ServiceLocator.CPM.Map.ValidateIMapLayerDefinition(iSearchDefinitionMapLayerDefinition, validationErrors);

                // Both validations write into the same validationErrors, and the two updates run
                // only when it reports valid afterwards, so either both objects are updated or
                // neither is.
                if (validationErrors.IsValid)
                {
                    ServiceLocator.CPM.Map.UpdateMapLegendGroup(mapLegendGroup);
                    ServiceLocator.CPM.Map.UpdateIMapLayerDefinition(iSearchDefinitionMapLayerDefinition);
                }
            }
        }

        /// <summary>
        /// Gets the BING map layer
        /// </summary>
        /// <param name="bingMapLayerMetadata">the <see cref="BingMapLayerMetadata"/> to use</param>
        /// <returns>a new BING map layer</returns>
        public ThinkGeo.BingMapLayer GetBingMapLayer(BingMapLayerMetadata bingMapLayerMetadata)
        {
            // BING_MAP_LAYER is created once and then reused; visibility, name, proxy and timeout
            // come from the first call, and later calls get the same instance whatever metadata
            // they pass.
            if (BING_MAP_LAYER == null)
            {
                ThinkGeo.BingMapLayer bingMapLayer = new ThinkGeo.BingMapLayer();
                bingMapLayer.DrawingExceptionMode = DrawingExceptionMode.DrawException;
                bingMapLayer.IsVisible = bingMapLayerMetadata.InitiallyVisible;
                bingMapLayer.Name = Resource.BingLayerName;
                bingMapLayer.Proxy = ServiceLocator.CPM.Map.Proxy;
                // The cast truncates fractional seconds, so a 30.9 second timeout becomes 30.
                bingMapLayer.TimeoutInSeconds = (Int32)(ServiceLocator.CPM.Map.ConnectionTimeout.TotalSeconds);

                BING_MAP_LAYER = bingMapLayer;
            }

            return BING_MAP_LAYER;
        }

        /// <summary>
        /// Gets a <see cref="GdiPlusGeoCanvas"/>
        /// </summary>
        /// <returns>a <see cref="GdiPlusGeoCanvas"/></returns>
        public GdiPlusGeoCanvas GetGdiPlusGeoCanvas(Single dpi)
        {
            // A new canvas is created on each call, with the caller's DPI and the same fixed
            // high-quality rendering settings.
            GdiPlusGeoCanvas canvas = new GdiPlusGeoCanvas { CompositingQuality = CompositingQuality.AssumeLinear };
            canvas.Dpi = dpi;
            canvas.DrawingQuality = DrawingQuality.HighQuality;
            canvas.InterpolationMode = InterpolationMode.HighQualityBicubic;
            canvas.SmoothingMode = SmoothingMode.AntiAlias;
            canvas.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            return canvas;
        }

        /// <summary>
        /// Gets a <see cref="GdiPlusRasterLayer"/>
        /// </summary>
        /// <param name="name"></param>
        /// <returns>a <see cref="GdiPlusRasterLayer"/></returns>
        public GdiPlusRasterLayer GetGdiPlusRasterLayer(String name)
        {
            // A new raster layer is returned with only its name, bicubic interpolation and a fixed
            // PathFilename set.
            GdiPlusRasterLayer rasterLayer = new GdiPlusRasterLayer { InterpolationMode = InterpolationMode.HighQualityBicubic };
            rasterLayer.Name = name;
            rasterLayer.PathFilename = "dummypath";

            return rasterLayer;
        }

        /// <summary>
        /// Gets a <see cref="InMemoryFeatureLayer"/>
        /// </summary>
        /// <returns>a <see cref="InMemoryFeatureLayer"/></returns>
        public InMemoryFeatureLayer GetInMemoryFeatureLayer(String name)
        {
            InMemoryFeatureLayer featureLayer = new InMemoryFeatureLayer();
            featureLayer.Name = name;

            // Shares the drawing settings in SetCommonProperties with the SQL feature layer.
            SetCommonProperties(featureLayer);

            return featureLayer;
        }

        /// <summary>
        /// Gets a <see cref="SqlFeatureLayer"/>
        /// </summary>
        /// <param name="sqlMapLayerMetadata">the <see cref="SqlMapLayerMetadata"/> to use</param>
        /// <returns>a new Sql Feature Layer</returns>
        public ThinkGeo.SqlFeatureLayer GetSqlFeatureLayer(SqlMapLayerMetadata sqlMapLayerMetadata)
        {
            ThinkGeo.SqlFeatureLayer sqlFeatureLayer = new ThinkGeo.SqlFeatureLayer();
            // The connection string and the where clause are both derived from the metadata
            // through Manager.Map; the layer is named after the layer definition, not after the
            // table.
            sqlFeatureLayer.DatabaseConnection = ServiceLocator.Manager.Map.GetConnectionString(sqlMapLayerMetadata.ISqlMapLayerDefinition);
            sqlFeatureLayer.IsVisible = sqlMapLayerMetadata.InitiallyVisible;
            sqlFeatureLayer.Name = sqlMapLayerMetadata.ISqlMapLayerDefinition.Name;
            sqlFeatureLayer.TableName = sqlMapLayerMetadata.TableName;
            sqlFeatureLayer.WhereClause = ServiceLocator.Manager.Map.GetWhereClause(sqlMapLayerMetadata);

            SetCommonProperties(sqlFeatureLayer);

            return sqlFeatureLayer;
        }

        /// <summary>
        /// Gets the <see cref="WmsRasterLayer"/>
        /// </summary>
        /// <param name="wmsMapLayerMetadatum"></param>
        /// <param name="hasExpired"></param>
        /// <returns>a new <see cref="WmsRasterLayer"/></returns>
        /// <remarks>
        /// <para><see cref="WmsRasterLayer.Parameters"/>, the ThinkGeo WMS map layer client doesn't set its value</para>
        /// <para>the generic <see cref="CustomWmsRasterLayer.Parameters"/> property is implemented more restrictively; the ThinkGeo WMS map layer client will append the <see cref="CustomWmsRasterLayer.Parameters"/> correctly if the expected dictionary keys are present; this includes SLD and VIEWPARAMS</para>
        /// </remarks>
        public WmsRasterLayer GetWmsRasterLayer(WmsMapLayerMetadatum wmsMapLayerMetadatum, out Boolean hasExpired)
        {
            // Expiry compares dates only, against the server's timestamp: a definition expiring on
            // the 10th is still used on the 10th and counts as expired from the 11th, when its
            // cache directory is cleared. The layer is still built and returned when expired, so
            // the caller must check hasExpired.
            hasExpired = false;

            if (wmsMapLayerMetadatum.IWmsMapLayerDefinition.ExpiryDate.HasValue)
            {
                if (wmsMapLayerMetadatum.IWmsMapLayerDefinition.ExpiryDate.Value.Date < ServiceLocator.Audit.GetServerTimestamp().Date)
                {
                    WmsMapLayerCache.ClearCacheDirectory(wmsMapLayerMetadatum.IWmsMapLayerDefinition);
                    hasExpired = true;
                }
            }

            ThinkGeo.CustomWmsRasterLayer wmsRasterLayer = new ThinkGeo.CustomWmsRasterLayer(wmsMapLayerMetadatum);
            wmsRasterLayer.AxisOrder = WmsAxisOrder.LatitudeLongitude;
            wmsRasterLayer.Credentials = wmsMapLayerMetadatum.WmsMapLayerMetadata.ICredentials;
            wmsRasterLayer.IsTransparent = true;
            wmsRasterLayer.IsVisible = wmsMapLayerMetadatum.WmsMapLayerMetadata.InitiallyVisible;
            // A missing scale denominator means no limit on that side: the lower threshold falls
            // back to Double.MinValue and the upper one to Double.MaxValue.
            wmsRasterLayer.LowerThreshold = wmsMapLayerMetadatum.WmsLayer.MinScaleDenominator ?? Double.MinValue;
            wmsRasterLayer.Name = wmsMapLayerMetadatum.WmsLayer.Title;
            wmsRasterLayer.OutputFormat = wmsMapLayerMetadatum.MapFormat;
            wmsRasterLayer.Proxy = ServiceLocator.CPM.Map.Proxy;
            wmsRasterLayer.TimeoutInSecond = (Int32)(ServiceLocator.CPM.Map.ConnectionTimeout.TotalSeconds);
            // A null opacity falls back to Byte.MaxValue (255); the byte value is passed through
            // unscaled, so an opacity of 128 gives a transparency of 128.
            wmsRasterLayer.Transparency = (Single)(wmsMapLayerMetadatum.IWmsMapLayerDefinition.Opacity ?? Byte.MaxValue);
            wmsRasterLayer.UpperThreshold = wmsMapLayerMetadatum.WmsLayer.MaxScaleDenominator ?? Double.MaxValue;
            wmsRasterLayer.Uri = wmsMapLayerMetadatum.WmsLayer.WmsCapabilities.Uri;
            // Each raster layer requests just one named WMS layer from the service.
            wmsRasterLayer.ActiveLayerNames.Add(wmsMapLayerMetadatum.WmsLayer.Name);

            try
            {
                // A failure to open is logged and the unopened layer is still returned, so the
                // caller gets a layer even when the service cannot be reached.
                wmsRasterLayer.Open();
            }
            catch (Exception ex)
            {
                Log.Error("Open wms layer", ex);
            }

            return wmsRasterLayer;
        }

        /// <summary>
        /// Applies the drawing settings shared by the in-memory and SQL feature layers, including
        /// an 80 percent drawing margin and exceptions drawn on the map rather than thrown.
        /// </summary>
        private static void SetCommonProperties<T>(T featureLayer) where T : FeatureLayer
        {
            featureLayer.DrawingExceptionMode = DrawingExceptionMode.DrawException;
            featureLayer.DrawingMarginPercentage = 80;
            featureLayer.DrawingQuality = DrawingQuality.HighQuality;
            featureLayer.WrappingMode = WrappingMode.OnlyDetailsBased;
        }

        /// <summary>
        /// We can't use the following snippet:
        /// <para><c>return Uri.IsWellFormedUriString(value, UriKind.Absolute) && Uri.TryCreate(value, UriKind.Absolute, out uri);</c></para>
        /// <para>because the following test will fail: <c>Uri.IsWellFormedUriString(@"http://test.org/ë/", UriKind.Absolute)</c></para>
        /// </summary>
        /// <param name="value"></param>
        /// <param name="uri"></param>
        /// <returns></returns>
        internal static bool TryCreateUri(String value, out Uri uri)
        {
            uri = null;

            UriKind uriKind = UriKind.Absolute;

            // The checks short-circuit in order, so CheckSchemeName only runs once TryCreate has
            // produced a URI.
            bool isValid = Uri.IsWellFormedUriString(value, uriKind) && Uri.TryCreate(value, uriKind, out uri) && Uri.CheckSchemeName(uri.Scheme);

            if (!isValid)
            {
                // uri is reset here so that a URI created by TryCreate but rejected by the scheme
                // check is not handed back.
                uri = null;
            }

            return isValid;
        }

        private void ActivateWmsConnection(WmsConnection wmsConnection)
        {
            // A connection without an order is given the next free WMS order before its legend
            // group is built, so the group never gets a null order from here.
            if (!wmsConnection.Order.HasValue)
            {
                wmsConnection.Order = GetNextWmsConnectionOrder();
            }

            MapDefinition mapDefinition;

            ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out mapDefinition);

            // One new legend group, initially hidden, links the connection's layer definition to
            // the current map definition; it is wrapped in an array so it can go through the same
            // SynchroniseProperties loop.
            IEnumerable<MapLegendGroup> mapLegendGroups = new[] { new MapLegendGroup { InitiallyVisible = false, uui_MapDefinition = mapDefinition.Id, uui_MapLayerDefinition = wmsConnection.IWmsMapLayerDefinition.Id } };

            SynchroniseProperties(wmsConnection, mapLegendGroups);

            foreach (MapLegendGroup mapLegendGroup in mapLegendGroups)
            {
                ServiceLocator.CPM.Map.SaveMapLegendGroup(mapLegendGroup);
            }
        }

        /// <summary>
        /// Creates a new <see cref="WmsConnection"/>
        /// </summary>
        /// <returns>a new <see cref="WmsConnection"/> </returns>
        public WmsConnection CreateWmsConnection()
        {
            // Nothing is saved here; the connection starts inactive and styleable, and is
            // project-level only when a project is open, in which case the definition is tied to
            // that project id.
            WmsConnection wmsConnection = new WmsConnection
            {
                IsActive = false,
                IsProjectLevel = ServiceLocator.Manager.Project.HasCurrentProject,
                IsStyleable = true,
                IWmsMapLayerDefinition = new UserDefinedWmsMapLayerDefinition { uui_Project = ServiceLocator.Manager.Project.CurrentProjectID }
            };

            return wmsConnection;
        }

        /// <summary>
        /// Deletes the <see cref="MapLegendGroup"/>s of the <paramref name="wmsConnection"/>
        /// </summary>
        /// <param name="wmsConnection"></param>
        private void DeactivateWmsConnection(WmsConnection wmsConnection)
        {
            ICollection<MapLegendGroup> mapLegendGroups = GetMapLegendGroups(wmsConnection);

            // Deletes every legend group the connection has in the current map definition,
            // removing it from this map while leaving its layer definition in place.
            ServiceLocator.DirectSQLManager.Delete(mapLegendGroups.ToArray());
        }

        /// <summary>
        /// Deletes the <paramref name="wmsConnection"/>
        /// </summary>
        /// <param name="wmsConnection"></param>
        public void DeleteWmsConnection(WmsConnection wmsConnection)
        {
            // The layer cache is cleared before the layer definition itself is deleted.
            ServiceLocator.Manager.Map.ClearMapLayerCache(wmsConnection);
            ServiceLocator.CPM.Map.DeleteIMapLayerDefinition(wmsConnection.IWmsMapLayerDefinition);
        }

        private static ICollection<MapLegendGroup> GetMapLegendGroups(WmsConnection wmsConnection)
        {
            MapDefinition mapDefinition;

            ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out mapDefinition);

            ICollection<MapLegendGroup> mapLegendGroups;

            // Only legend groups belonging to the current map definition are returned.
            ServiceLocator.CPM.Map.LoadMapLegendGroups(mapDefinition, wmsConnection.IWmsMapLayerDefinition, out mapLegendGroups);

            return mapLegendGroups;
        }

        /// <summary>
        /// Gets the next <see cref="MapLegendGroup.Order"/> ready for use in a new <see cref="WmsConnection"/>
        /// </summary>
        /// <returns></returns>
        public Decimal GetNextWmsConnectionOrder()
        {
            String iWmsMapLayerDefinitionAlias;
            String mapLegendGroupAlias;
            // Reusing the listing criteria means only legend groups joined for
            // config-pack-filtered WMS definitions in the current map definition take part in the
            // maximum.
            DetachedCriteria criteria = GetWmsConnectionsDetachedCriteria(out iWmsMapLayerDefinitionAlias, out mapLegendGroupAlias);
            // remove the descending Name search order
            criteria.ClearOrders();
            criteria.SetProjection(Projections.Max(mapLegendGroupAlias + ".Order"));

            // Rows without a legend group give null through the left join; Max ignores nulls and
            // GetValueOrDefault turns an all-null or empty result into 0, so the first order is 1,
            // and existing orders 2 and 7 give 8.
            return ServiceLocator.Persistance.List<Decimal?>(criteria).Max().GetValueOrDefault() + Decimal.One;
        }

        /// <summary>
        /// Gets the <see cref="WmsConnection"/>s
        /// </summary>
        /// <returns>a collection of WmsConnections</returns>
        public ICollection<WmsConnection> GetWmsConnections()
        {
            // alias the table names for use with the filter criteria
            String iWmsMapLayerDefinitionAlias;
            String mapLegendGroupAlias;
            // The same criteria feeds two queries: one loads the definition entities, the other a
            // projected clone producing the connection flags; their rows are then paired by
            // position.
            DetachedCriteria criteria = GetWmsConnectionsDetachedCriteria(out iWmsMapLayerDefinitionAlias, out mapLegendGroupAlias);
            // IsActive is true when the left join found a legend group for the current map
            // definition, and false when the group columns are null.
            IProjection isActiveProjection = Projections.Conditional(Restrictions.IsNull(mapLegendGroupAlias + ".Id"), Projections.Constant(false, NHibernate.NHibernateUtil.Boolean), Projections.Constant(true, NHibernate.NHibernateUtil.Boolean));
            // IsProjectLevel is true whenever the definition carries a project id, whichever
            // project that is.
            IProjection isProjectLevelProjection = Projections.Conditional(Restrictions.IsNull(iWmsMapLayerDefinitionAlias + ".uui_Project"), Projections.Constant(false, NHibernate.NHibernateUtil.Boolean), Projections.Constant(true, NHibernate.NHibernateUtil.Boolean));

            Guid? currentProjectId = ServiceLocator.Manager.Project.CurrentProjectID;
            ICriterion isCurrentProjectCriterion;

            // With no open project only definitions without a project match, so IsStyleable is
            // true for definitions owned by the open project, or for global ones when no project
            // is open.
            if (currentProjectId.HasValue)
            {
                isCurrentProjectCriterion = Restrictions.Eq(iWmsMapLayerDefinitionAlias + ".uui_Project", currentProjectId.Value);
            }
            else
            {
                isCurrentProjectCriterion = Restrictions.IsNull(iWmsMapLayerDefinitionAlias + ".uui_Project");
            }

            IProjection isStyleableProjection = Projections.Conditional(isCurrentProjectCriterion, Projections.Constant(true, NHibernate.NHibernateUtil.Boolean), Projections.Constant(false, NHibernate.NHibernateUtil.Boolean));
            ProjectionList projectionList = Projections.ProjectionList();
            projectionList.Add(isActiveProjection.As("IsActive"));
            projectionList.Add(isProjectLevelProjection.As("IsProjectLevel"));
            projectionList.Add(isStyleableProjection.As("IsStyleable"));
            projectionList.Add(Projections.Property(mapLegendGroupAlias + ".Order").As("Order"));

            // The projection is applied to a clone so the original criteria still returns whole
            // entities; AliasToBean fills WmsConnection properties whose names match the
            // projection aliases.
            DetachedCriteria wmsConnectionCriteria = NHibernate.CriteriaTransformer.Clone(criteria)
                                                    .GetCriteriaByAlias(iWmsMapLayerDefinitionAlias)
                                                    .SetProjection(projectionList)
                                                    .SetResultTransformer(Transformers.AliasToBean<WmsConnection>());

            IList<IWmsMapLayerDefinition> iWmsMapLayerDefinitions = ServiceLocator.Persistance.List<IWmsMapLayerDefinition>(criteria);
            ICollection<WmsConnection> wmsConnections = ServiceLocator.Persistance.List<WmsConnection>(wmsConnectionCriteria);

            // The positional pairing below is only sound when both queries return the same number
            // of rows, so a mismatch stops here instead of attaching the wrong definitions.
            if (iWmsMapLayerDefinitions.Count != wmsConnections.Count)
                throw new Common.Exceptions.HBBaseException("the last two queries need to return the same number of rows");

            Int32 index = 0;

            // Pairing by index relies on both queries keeping the descending Name order inherited
            // from the shared criteria.
            foreach (WmsConnection wmsConnection in wmsConnections)
            {
                wmsConnection.IWmsMapLayerDefinition = iWmsMapLayerDefinitions[index];
                index++;
            }

            return wmsConnections;
        }

        private static DetachedCriteria GetWmsConnectionsDetachedCriteria(out String iWmsMapLayerDefinitionAlias, out String mapLegendGroupAlias)
        {
            // The aliases are returned so that callers can build property paths such as
            // "MapLegendGroup.Order" on the same criteria.
            iWmsMapLayerDefinitionAlias = "IWmsMapLayerDefinition";
            mapLegendGroupAlias = "MapLegendGroup";

            // The root query selects config-pack-filtered WMS layer definitions, ordered by name
            // descending.
            DetachedCriteria criteria = DetachedCriteria.For<IWmsMapLayerDefinition>(iWmsMapLayerDefinitionAlias)
                                                 .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(iWmsMapLayerDefinitionAlias))
                                                 .AddOrder(Order.Desc(iWmsMapLayerDefinitionAlias + ".Name"));
            MapDefinition mapDefinition;

            ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out mapDefinition);
            // The config-pack and map-definition conditions are in the join's ON clause, not in
            // WHERE, so a definition with no legend group in the current map still gives one row
            // with null group columns instead of being dropped.
            criteria.CreateCriteria("MapLegendGroups", mapLegendGroupAlias, JoinType.LeftOuterJoin, Restrictions.And(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(mapLegendGroupAlias),
                                                                                                    Restrictions.Eq(mapLegendGroupAlias + ".uui_MapDefinition", mapDefinition.Id)));

            return criteria;
        }

        /// <summary>
        /// Gets the XML tool tips of the <paramref name="wmsConnection"/>
        /// </summary>
        /// <returns>the XML tool tips of the <paramref name="wmsConnection"/></returns>
        public WmsConnectionSimpleXmlToolTips GetWmsConnectionSimpleXmlToolTips(WmsConnection wmsConnection)
        {
            ICollection<ToolTipMapLayerTheme> toolTipMapLayerThemes;

            // The cast throws if the connection's definition does not implement the tooltip theme
            // interface.
            ServiceLocator.CPM.Map.LoadMapLayerThemes((IToolTipMapLayerThemeMapLayerDefinition)(wmsConnection.IWmsMapLayerDefinition), out toolTipMapLayerThemes);

            HashSet<WmsConnectionSimpleXmlToolTip> toolTips = new HashSet<WmsConnectionSimpleXmlToolTip>();

            // Tooltips are read only when exactly one tooltip theme exists; none or several give
            // an empty set.
            if (toolTipMapLayerThemes.Count == 1)
            {
                ICollection<MapLayerThemeToolTip> mapLayerThemeToolTips;

                ServiceLocator.CPM.Map.LoadMapLayerThemeToolTips(toolTipMapLayerThemes.Single(), out mapLayerThemeToolTips);

                // Only XML tooltips are taken and the others are ignored; the HashSet merges
                // duplicates according to WmsConnectionSimpleXmlToolTip's equality.
                foreach (XmlMapLayerThemeToolTip xmlToolTip in mapLayerThemeToolTips.OfType<XmlMapLayerThemeToolTip>())
                {
                    WmsConnectionSimpleXmlToolTip toolTip = new WmsConnectionSimpleXmlToolTip(xmlToolTip.Name);

                    toolTips.Add(toolTip);
                }
            }

            return new WmsConnectionSimpleXmlToolTips(wmsConnection, toolTips);
        }

        private static void SynchroniseProperties(WmsConnection wmsConnection, IEnumerable<MapLegendGroup> mapLegendGroups)
        {
            // Only the order is copied from the connection to each legend group.
            foreach (MapLegendGroup mapLegendGroup in mapLegendGroups)
            {
                mapLegendGroup.Order = wmsConnection.Order;
            }
        }

        public Task<IWmsCapabilitiesResult> TestWmsConnection(WmsConnection wmsConnection, CancellationToken cancellationToken)
        {
            // The connection's definition is turned into a WMS layer entity and its capabilities
            // are requested asynchronously; the task is returned without being awaited, and the
            // caller's token is passed on for cancellation.
            return GetWmsCapabilities.Get(new WmsCapabilitiesAsyncParameter(GetWmsMapLayerEntity(wmsConnection.IWmsMapLayerDefinition)) { CancellationToken = cancellationToken });
        }

        #endregion Method
    }
}
