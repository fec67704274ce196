/*
 * Part of the map manager that builds tooltip rows for map layer themes, decides which theme kinds
 * each kind of layer definition offers, and handles map definitions, their initial view and
 * saved-search legend entries. Tooltip results are built by resolving each tooltip's property
 * through the map manager and turning every returned value into either a link or a text row. Theme
 * kinds come from fixed flag sets per layer type, except shapefile and DXF datasets, whose flags
 * are read from the geometry types stored in their index tables. The initial view (latitude,
 * longitude, zoom) moves between a map definition and either the current user or the current
 * project, depending on the map's name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HoleBASESI.CoreResources.UI.Map;
using ThinkGeo.MapSuite.Core;
using ServiceLocator = Cydaria.HolebaseSI.Manager.IOC.ServiceLocator;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// The manager for map
    /// </summary>
    public sealed partial class MapManager : IDisposable
    {
        #region Methods

        /// <summary>
        /// Builds an unsaved tooltip for a table-column property: it shows the column under the
        /// property's long name, uses the default format, and takes the next free order within the
        /// theme so it is listed after any existing tooltips.
        /// </summary>
        internal static TableColumnMapLayerThemeToolTip CreateNewMapLayerThemeToolTip(TableColumnMapLayerProperty tableColumnMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, ToolTipMapLayerTheme toolTipMapLayerTheme)
        {
            TableColumnMapLayerThemeToolTip result = new TableColumnMapLayerThemeToolTip
                                                     {
                                                         Column = tableColumnMapLayerProperty.TableColumn.Name,
                                                         Format = DEFAULT_MAP_LAYER_THEME_TOOLTIP_FORMAT,
                                                         Name = tableColumnMapLayerProperty.LongName,
                                                         Order = ServiceLocator.CPM.Map.GetNextMapLayerThemeToolTipOrder(toolTipMapLayerTheme),
                                                         uui_MapLayerTheme = toolTipMapLayerTheme.Id,
                                                     };
            return result;
        }

        /// <summary>
        /// XML counterpart of the table-column overload: it sets the XPath in place of a column
        /// name and otherwise fills the same fields in the same way.
        /// </summary>
        internal static XmlMapLayerThemeToolTip CreateNewMapLayerThemeToolTip(XmlMapLayerProperty xmlMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, ToolTipMapLayerTheme toolTipMapLayerTheme)
        {
            XmlMapLayerThemeToolTip result = new XmlMapLayerThemeToolTip
                                             {
                                                 Format = DEFAULT_MAP_LAYER_THEME_TOOLTIP_FORMAT,
                                                 Name = xmlMapLayerProperty.LongName,
                                                 Order = ServiceLocator.CPM.Map.GetNextMapLayerThemeToolTipOrder(toolTipMapLayerTheme),
                                                 XPath = xmlMapLayerProperty.XPath,
                                                 uui_MapLayerTheme = toolTipMapLayerTheme.Id,
                                             };
            return result;
        }

        /// <summary>
        /// Turns each tooltip into zero or more result rows, in the order of the tooltips and then
        /// of their values, because one property can return several values. A LinkedList keeps that
        /// insertion order.
        /// </summary>
        public ICollection<IMapLayerThemeToolTipResult> GetMapLayerThemeToolTipResults(IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition, IEnumerable<MapLayerThemeToolTip> mapLayerThemeToolTips, MapLayerPropertyContextProvider mapLayerPropertyContextProvider)
        {
            ICollection<IMapLayerThemeToolTipResult> result = new LinkedList<IMapLayerThemeToolTipResult>();
            foreach (MapLayerThemeToolTip mapLayerThemeToolTip in mapLayerThemeToolTips)
            {
                MapLayerProperty mapLayerProperty = ServiceLocator.Manager.Map.GetMapLayerProperty(iToolTipMapLayerThemeMapLayerDefinition, mapLayerThemeToolTip);
                // The aggregate is read from the tooltip itself and passed both to the value query
                // and to any text result built from it.
                MapLayerPropertyAggregate? mapLayerPropertyAggregate = MapLayerPropertyAggregateMapLayerThemeToolTipVisitor.Visit(mapLayerThemeToolTip);
                foreach (MapLayerPropertyValue mapLayerPropertyValue in ServiceLocator.Manager.Map.GetMapLayerPropertyValues(mapLayerProperty, mapLayerPropertyAggregate, mapLayerThemeToolTip.Format, mapLayerPropertyContextProvider, (IMapLayerDefinition)iToolTipMapLayerThemeMapLayerDefinition))
                {
                    string name;

                    // The label is chosen in priority order: the tooltip's own name, then the
                    // property name carried by the value, then the property's short name. For
                    // example, a tooltip with a blank name and a value whose Property is "Depth"
                    // gets the label "Depth".
                    if (string.IsNullOrWhiteSpace(mapLayerThemeToolTip.Name))
                    {
                        if (string.IsNullOrWhiteSpace(mapLayerPropertyValue.Property))
                        {
                            name = mapLayerProperty.ShortName;
                        }
                        else
                        {
                            name = mapLayerPropertyValue.Property;
                        }
                    }
                    else
                    {
                        name = mapLayerThemeToolTip.Name;
                    }
                    IMapLayerThemeToolTipResult mapLayerThemeToolTipResult;
                    // A value that parses as a URI becomes a link result and keeps its original
                    // text; any other value is stored as text with its newlines replaced.
                    if (TryCreateUri(mapLayerPropertyValue.Value, out Uri uri))
                    {
                        mapLayerThemeToolTipResult = new UriMapLayerThemeToolTipResult(name, uri);
                    }
                    else
                    {
                        string value = ReplaceNewLines(mapLayerPropertyValue.Value);
                        mapLayerThemeToolTipResult = new StringMapLayerThemeToolTipResult(name, mapLayerPropertyAggregate, value);
                    }
                    result.Add(mapLayerThemeToolTipResult);
                }
            }
            return result;
        }

        /// <summary>
        /// Every WMS-style definition, user-defined or not, gets the same fixed flag set, with only
        /// the fifth flag set. The definition passed in is not read.
        /// </summary>
        private static MapLayerThemeTypes GetIWmsMapLayerDefinitionMapLayerThemeTypes(IWmsMapLayerDefinition iWmsMapLayerDefinition)
        {
            return new MapLayerThemeTypes(false, false, false, false, true, false);
        }

        /// <summary>
        /// Bing layers offer no theme kinds at all, so all six flags are false.
        /// </summary>
        internal static MapLayerThemeTypes GetMapLayerThemeTypes(BingMapLayerDefinition bingMapLayerDefinition)
        {
            return new MapLayerThemeTypes(false, false, false, false, false, false);
        }

        internal static MapLayerThemeTypes GetMapLayerThemeTypes(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
        {
            // The dataset index is loaded first because its table holds the geometry that the
            // flags are read from.
            ServiceLocator.CPM.Map.LoadMapDatasetIndex(dxfDatasetMapLayerDefinition, out DxfMapDatasetIndex dxfMapDatasetIndex);
            return GetMapLayerThemeTypes(dxfMapDatasetIndex);
        }

        internal static MapLayerThemeTypes GetMapLayerThemeTypes(DxfMapDatasetIndex dxfMapDatasetIndex)
        {
            // DXF datasets are read with the tooltip flag off, unlike shapefile datasets.
            return GetMapLayerThemeTypes(dxfMapDatasetIndex, false);
        }

        public MapLayerThemeTypes GetMapLayerThemeTypes(IMapLayerDefinition iMapLayerDefinition)
        {
            // Dispatches on the concrete definition type through the visitor, which is expected to
            // call one of the typed overloads in this file.
            return MapLayerThemeTypesMapLayerDefinitionVisitor.Visit(iMapLayerDefinition);
        }

        /// <summary>
        /// The centroid layers for locations, projects and saved searches share the same fixed
        /// flags; the location group centroid adds only the sixth flag on top of them.
        /// </summary>
        internal static MapLayerThemeTypes GetMapLayerThemeTypes(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            return new MapLayerThemeTypes(false, true, false, true, true, false);
        }

        internal static MapLayerThemeTypes GetMapLayerThemeTypes(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
        {
            // The bounds layers for location groups and projects set the first flag where the
            // centroid layers set the fourth; only the location group version also sets the sixth.
            return new MapLayerThemeTypes(true, true, false, false, true, true);
        }

        internal static MapLayerThemeTypes GetMapLayerThemeTypes(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            return new MapLayerThemeTypes(false, true, false, true, true, true);
        }

        internal static MapLayerThemeTypes GetMapLayerThemeTypes(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            return new MapLayerThemeTypes(true, true, false, false, true, false);
        }

        internal static MapLayerThemeTypes GetMapLayerThemeTypes(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            return new MapLayerThemeTypes(false, true, false, true, true, false);
        }

        internal static MapLayerThemeTypes GetMapLayerThemeTypes(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            return new MapLayerThemeTypes(false, true, false, true, true, false);
        }

        internal static MapLayerThemeTypes GetMapLayerThemeTypes(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            ServiceLocator.CPM.Map.LoadMapDatasetIndex(shpDatasetMapLayerDefinition, out ShpMapDatasetIndex shpMapDatasetIndex);
            return GetMapLayerThemeTypes(shpMapDatasetIndex);
        }

        private static MapLayerThemeTypes GetMapLayerThemeTypes(ShpMapDatasetIndex shpMapDatasetIndex)
        {
            // Shapefile datasets are read with the tooltip flag on.
            return GetMapLayerThemeTypes(shpMapDatasetIndex, true);
        }

        /// <summary>
        /// Reads the distinct geometry types in the index table's geometry column and sets a flag
        /// for each kind found. Because HasFlag is used, any type whose value contains the
        /// LineString, Point or Polygon bits counts. For example, a table holding only points and
        /// polygons gives line false, point true and bounds true. An empty table leaves all three
        /// false, while the second flag is always true and the sixth always false for datasets.
        /// </summary>
        private static MapLayerThemeTypes GetMapLayerThemeTypes(MapDatasetIndex mapDatasetIndex, bool tooltip)
        {
            ICollection<SqlGeometryType> distinctGeometryTypes = Scripts.GetDistinctGeometryTypes(mapDatasetIndex.TableName, GEOMETRY_GEOMETRY_COLUMN);
            bool boundsGeometry = false;
            bool lineGeometry = false;
            bool pointGeometry = false;
            foreach (SqlGeometryType sqlGeometryType in distinctGeometryTypes)
            {
                if (sqlGeometryType.HasFlag(SqlGeometryType.LineString))
                {
                    lineGeometry = true;
                }
                if (sqlGeometryType.HasFlag(SqlGeometryType.Point))
                {
                    pointGeometry = true;
                }
                if (sqlGeometryType.HasFlag(SqlGeometryType.Polygon))
                {
                    boundsGeometry = true;
                }
            }
            return new MapLayerThemeTypes(boundsGeometry, true, lineGeometry, pointGeometry, tooltip, false);
        }

        internal static MapLayerThemeTypes GetMapLayerThemeTypes(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
        {
            return GetIWmsMapLayerDefinitionMapLayerThemeTypes(userDefinedWmsMapLayerDefinition);
        }

        internal static MapLayerThemeTypes GetMapLayerThemeTypes(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            return GetIWmsMapLayerDefinitionMapLayerThemeTypes(wmsMapLayerDefinition);
        }

        public List<MapLegendGroupKey> GetMapLegendGroupKeys(MapDefinition mapDefinition, MapLayerDefinitionSelector mapLayerDefinitionSelector)
        {
            ICollection<MapLegendGroup> mapLegendGroups;
            ServiceLocator.CPM.Map.LoadMapLegendGroups(mapDefinition, mapLayerDefinitionSelector, out mapLegendGroups);
            // The list is sized to the number of loaded groups, though groups whose layer cannot
            // be loaded are dropped, so it may end up shorter.
            List<MapLegendGroupKey> mapLegendGroupKeys = new List<MapLegendGroupKey>(mapLegendGroups.Count);
            foreach (MapLegendGroup mapLegendGroup in mapLegendGroups)
            {
                try
                {
                    // Just check the MapLayerDefinition is available so a valid key can be created
                    MapLayerDefinition mapLayerDefinition;
                    // The layer definition has to load for the key to be built. Only a validation
                    // failure is caught, and that group is logged and skipped. Any other exception
                    // leaves this method.
                    ServiceLocator.CPM.Map.LoadMapLayerDefinition(mapLegendGroup, out mapLayerDefinition);

                    MapLegendGroupKey mapLegendGroupKey = new MapLegendGroupKey(mapLegendGroup, mapLayerDefinition);
                    mapLegendGroupKeys.Add(mapLegendGroupKey);
                }
                catch (HBValidationFailedException)
                {
                    Log.Error("could not load layer for maplegendgroup '{0}'", mapLegendGroup.Id);
                }
            }
            return mapLegendGroupKeys;
        }

        /// <summary>
        /// Builds the view parameters for one screen. The extra work here is working out how many
        /// metres one map unit stands for at the centre of the screen.
        /// </summary>
        public MapParameters GetMapParameters(MapCoordinateSystem mapCoordinateSystem, RectangleShape extent, double scale, int zoomLevelIndex, float screenWidth, float screenHeight, float? dpi = null)
        {
            GeographyUnit geographyUnit = ServiceLocator.Manager.Map.GetGeographyUnit(mapCoordinateSystem);
            DistanceUnit distanceUnit = geographyUnit.GetDistanceUnit();
            // The centre pixel and the pixel one to its right are turned into world points, so the
            // distance between them is the ground width of one pixel in the native system.
            float centreX = screenWidth / 2.0f;
            float centreY = screenHeight / 2.0f;
            PointShape originalPointShape = ExtentHelper.ToWorldCoordinate(extent, centreX, centreY, screenWidth, screenHeight);
            PointShape originalNeibourPointShape = ExtentHelper.ToWorldCoordinate(extent, centreX + 1, centreY, screenWidth, screenHeight);
            double originalDistanceInMetre = originalPointShape.GetDistanceTo(originalNeibourPointShape, geographyUnit, distanceUnit);

            // Calculate the factor of the original mapCoordinateSystem's distance to metres with longlat map
            MapCoordinateSystem longLatMapCoordinateSystem = ServiceLocator.Manager.Map.GetLongLatMapCoordinateSystem();
            GeographyUnit longLatGeographyUnit = ServiceLocator.Manager.Map.GetGeographyUnit(longLatMapCoordinateSystem);
            // Both points are projected into long/lat and measured again, and the factor is the
            // long/lat distance divided by the native distance. For example, 0.8 m in long/lat
            // against 1.0 in native units gives a factor of 0.8.
            ServiceLocator.Manager.Map.Convert(originalPointShape, mapCoordinateSystem, longLatMapCoordinateSystem, out originalPointShape);
            ServiceLocator.Manager.Map.Convert(originalNeibourPointShape, mapCoordinateSystem, longLatMapCoordinateSystem, out originalNeibourPointShape);
            double longLatDistanceInMetre = originalPointShape.GetDistanceTo(originalNeibourPointShape, longLatGeographyUnit, distanceUnit);
            double mapUnitToMetre = longLatDistanceInMetre / originalDistanceInMetre;

            // The zoom level object is looked up by index through the map manager, not derived
            // from the scale passed in.
            MapZoomLevel mapZoomLevel = ServiceLocator.Manager.Map.GetMapZoomLevel(zoomLevelIndex);
            return new MapParameters(mapCoordinateSystem, geographyUnit, extent, scale, mapZoomLevel, screenWidth, screenHeight, mapUnitToMetre, dpi);
        }

        public bool HasInitialViewValues(MapDefinition mapDefinition)
        {
            // All three values must be present, and a zoom of 0 counts as missing. So a map with
            // latitude and longitude set but a zoom of 0 has no initial view.
            return mapDefinition.InitialLatitude.HasValue && mapDefinition.InitialLongitude.HasValue && mapDefinition.InitialZoomScale.HasValue && mapDefinition.InitialZoomScale.Value != 0;
        }

        public void LoadCurrentMapDefinition(out MapDefinition mapDefinition)
        {
            // When a project is current, the map named by DefaultMapName is loaded; otherwise the
            // map named by ProjectMapName is loaded.
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                LoadDefaultMapDefinition(out mapDefinition);
            }
            else
            {
                LoadProjectMapDefinition(out mapDefinition);
            }
        }

        public void LoadDefaultMapDefinition(out MapDefinition mapDefinition)
        {
            LoadMapDefinition(MapResources.DefaultMapName, out mapDefinition);
        }

        public void LoadProjectMapDefinition(out MapDefinition mapDefinition)
        {
            LoadMapDefinition(MapResources.ProjectMapName, out mapDefinition);
        }

        private void LoadMapDefinition(string name, out MapDefinition mapDefinition)
        {
            // Called before the definition is loaded, with the argument true.
            GetLongLatMapCoordinateSystem(true);
            ServiceLocator.CPM.Map.LoadMapDefinition(name, out mapDefinition);
            // A missing definition is passed back as null, and no view values are applied.
            if (mapDefinition != null)
            {
                // The map named ProjectMapName takes its initial view from the current user. With
                // no user signed in, the stored values are kept.
                if (mapDefinition.Name == MapResources.ProjectMapName)
                {
                    UserDetails userDetails = ServiceLocator.Manager.Auth.CurrentUser;
                    if (userDetails != null)
                    {
                        SetMapInitialViewValuesFromUser(mapDefinition, userDetails);
                    }
                    HasInitialViewValues(mapDefinition);
                }
                else if (mapDefinition.Name == MapResources.DefaultMapName)
                {
                    // The map named DefaultMapName takes its initial view from the current
                    // project, if there is one.
                    DynamicModel project = ServiceLocator.Manager.Project.CurrentProject;
                    if (project != null)
                    {
                        SetMapInitialViewValuesFromProject(mapDefinition, project);
                    }
                    HasInitialViewValues(mapDefinition);
                }
            }
        }

        /// <summary>
        /// Saves the view to the same place LoadMapDefinition reads it from: the user for the
        /// project map, the project for the default map, and the map definition itself for any
        /// other name. With no user or project, the project and default maps save nothing.
        /// </summary>
        public void SaveInitialViewValues(MapDefinition mapDefinition)
        {
            if (mapDefinition.Name == MapResources.ProjectMapName)
            {
                UserDetails userDetails = ServiceLocator.Manager.Auth.CurrentUser;
                if (userDetails != null)
                {
                    // The user is changed in memory first and then saved through the auth manager.
                    // The same change-then-update order is used for the project below.
                    SetUserViewValuesFromMap(userDetails, mapDefinition);
                    ServiceLocator.Manager.Auth.UpdateCurrentUser();
                }
            }
            else if (mapDefinition.Name == MapResources.DefaultMapName)
            {
                DynamicModel project = ServiceLocator.Manager.Project.CurrentProject;
                if (project != null)
                {
                    SetProjectViewValuesFromMap(project, mapDefinition);
                    ServiceLocator.Manager.Project.UpdateProject(project);
                }
            }
            else
            {
                ServiceLocator.CPM.Map.UpdateMapDefinition(mapDefinition);
            }
        }

        public void SetMapInitialViewValuesFromUser(MapDefinition mapDefinition, UserDetails user)
        {
            mapDefinition.InitialLatitude = user.Latitude;
            mapDefinition.InitialLongitude = user.Longitude;
            mapDefinition.InitialZoomScale = user.ZoomLevel;
        }

        /// <summary>
        /// Reads the project's InitialLatitude, InitialLongitude and InitialZoomLevel fields. The
        /// zoom level field fills the map's InitialZoomScale.
        /// </summary>
        public void SetMapInitialViewValuesFromProject(MapDefinition mapDefinition, DynamicModel project)
        {
            mapDefinition.InitialLatitude = project.Get<decimal?>("InitialLatitude");
            mapDefinition.InitialLongitude = project.Get<decimal?>("InitialLongitude");
            mapDefinition.InitialZoomScale = project.Get<int?>("InitialZoomLevel");
        }

        public void SetUserViewValuesFromMap(UserDetails user, MapDefinition mapDefinition)
        {
            // Values are copied only when the map has a complete, non-zero initial view, so an
            // incomplete view never overwrites what the user already has stored.
            if (HasInitialViewValues(mapDefinition))
            {
                user.Latitude = mapDefinition.InitialLatitude.Value;
                user.Longitude = mapDefinition.InitialLongitude.Value;
                user.ZoomLevel = mapDefinition.InitialZoomScale.Value;
            }
        }

        public void SetProjectViewValuesFromMap(DynamicModel project, MapDefinition mapDefinition)
        {
            if (HasInitialViewValues(mapDefinition))
            {
                // Coordinates are rounded to 10 decimal places before storing. For example,
                // 51.123456789012 becomes 51.1234567890. The decimal Math.Round used here rounds
                // midpoints to even.
                project.Set("InitialLatitude", Math.Round(mapDefinition.InitialLatitude.Value, 10));
                project.Set("InitialLongitude", Math.Round(mapDefinition.InitialLongitude.Value, 10));
                project.Set("InitialZoomLevel", mapDefinition.InitialZoomScale.Value);
            }
        }

        /// <summary>
        /// Recomputes the stored centroids of every live location in a project, and then the
        /// project's own centroid, after its coordinate system has changed.
        /// </summary>
        public void UpdateCoordinateSystem(Guid projectId, ImportCoordinateField importCoordinate = ImportCoordinateField.EastingNorthing)
        {
            bool openProject = false;
            // The project is opened only when none is current, and is closed at the end only in
            // that case. If a different project is already current, it stays current.
            if (!ServiceLocator.Manager.Project.CurrentProjectID.HasValue)
            {
                ServiceLocator.Manager.Project.OpenProject(projectId);
                openProject = true;
            }
            IList<DynamicModel> locations;
            SQLCriteria criteria = SQLCriteria.ForEntity(ModelNames.Location.EntityName, "l");
            criteria.AddWhere("Project", projectId, true);
            // Rows whose sysAction is 'delete' are left out. The null check keeps rows that have
            // never had an action set.
            criteria.AddWhere("sysAction != 'delete' or sysAction is null", true);
            locations = ServiceLocator.DirectSQLManager.List<DynamicModel>(criteria);
            foreach (DynamicModel location in locations)
            {
                // The coordinate pair chosen as the source is marked as changed before the
                // centroid update and the bulk save. For any other enum value, no property is
                // marked but the centroid is still updated.
                switch (importCoordinate)
                {
                    case ImportCoordinateField.EastingNorthing:
                        location.ChangedProperties.Add(ModelNames.Location.EASTING);
                        location.ChangedProperties.Add(ModelNames.Location.NORTHING);
                        break;
                    case ImportCoordinateField.LatitudeLongitude:
                        location.ChangedProperties.Add(ModelNames.Location.LONGITUDE_NUMERIC);
                        location.ChangedProperties.Add(ModelNames.Location.LATITUDE_NUMERIC);
                        break;
                }
                UpdateLocationDetailsCentroid(location);
            }
            // All locations are written in one batch, and only then is the project centroid
            // updated.
            ServiceLocator.DirectSQLManager.Update(locations.ToArray());
            UpdateProjectCentroid(projectId);

            if (openProject)
            {
                ServiceLocator.Manager.Project.CloseProject();
            }
        }

        /// <summary>
        /// Returns the ids of the project's live location rows, using the same delete filter as
        /// UpdateCoordinateSystem but with a raw parameterised query.
        /// </summary>
        private IList<Guid> GetLocations(Guid projectId)
        {
            List<Guid> locations = new List<Guid>();
            string sql = @" SELECT  Id
                            FROM	COR_LocationDetails
                            WHERE	Project = @projectId
                            AND     (sysAction != 'delete' or sysAction IS NULL)";
            DirectSQLQuery query = new DirectSQLQuery();
            query.Sql = sql;
            query.AddParameter("@projectId", projectId);
            using (IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    locations.Add(Guid.Parse(reader[0].ToString()));
                }
            }
            return locations;
        }
        #endregion

        #region Saved Search Methods

        /// <summary>
        /// Sets a saved search up on the current map: it makes sure a centroid layer definition
        /// exists for the search, then replaces any legend group for it with a new hidden one.
        /// </summary>
        private static void ActivateSavedSearchMapMetadata(SavedSearchMapMetadata savedSearchMapMetadata)
        {
            MapLegendGroup mapLegendGroup;
            ISearchDefinitionMapLayerDefinition removeMapLayerThemeIfTypeNotSupportedmapLayerDefinition;
            // Loads any existing legend group and layer definition for the search definition.
            // Either one may come back null.
            LoadSavedSearchMapMetadata(savedSearchMapMetadata.SearchDefinition, out mapLegendGroup, out removeMapLayerThemeIfTypeNotSupportedmapLayerDefinition);
            if (removeMapLayerThemeIfTypeNotSupportedmapLayerDefinition == null)
            {
                // With no existing layer, a centroid layer named after the search is created and
                // saved, and its themes are reset. It then becomes the layer that the legend group
                // points to.
                SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition = new SavedSearchCentroidSqlMapLayerDefinition
                                                                                                    {
                                                                                                        Name = savedSearchMapMetadata.SearchDefinition.Name,
                                                                                                        uui_SearchDefinition = savedSearchMapMetadata.SearchDefinition.Id,
                                                                                                    };
                ServiceLocator.CPM.Map.SaveMapLayerDefinition(savedSearchCentroidSqlMapLayerDefinition);
                ServiceLocator.Manager.Map.ResetMapLayerThemes(savedSearchCentroidSqlMapLayerDefinition);
                removeMapLayerThemeIfTypeNotSupportedmapLayerDefinition = savedSearchCentroidSqlMapLayerDefinition;
            }
            // A legend group that already exists is logged as a warning and deleted, so that only
            // the group created below remains.
            if (mapLegendGroup != null)
            {
                Log.Warning("should not be a map legend group when activating a saved search");
                ServiceLocator.CPM.Map.DeleteMapLegendGroup(mapLegendGroup);
            }
            MapDefinition mapDefinition;
            ServiceLocator.Manager.Map.LoadCurrentMapDefinition(out mapDefinition);
            // The new group starts hidden, takes its order from the metadata (0 when that is
            // null), and is attached to the map definition LoadCurrentMapDefinition returns.
            mapLegendGroup = new MapLegendGroup
                             {
                                 InitiallyVisible = false,
                                 Order = savedSearchMapMetadata.Order.GetValueOrDefault(),
                                 uui_MapDefinition = mapDefinition.Id,
                                 uui_MapLayerDefinition = removeMapLayerThemeIfTypeNotSupportedmapLayerDefinition.Id,
                             };
            ServiceLocator.CPM.Map.SaveMapLegendGroup(mapLegendGroup);
        }

        #endregion
    }
}
