/*
 * Serves one map's configuration (its definition, layer definitions, themes, theme conditions,
 * tooltips and legend groups) from an in-memory cache filled by a single batched SQL request. The
 * cache is built lazily on the first read of CurrentMapCache, and rebuilt when a different map
 * name is requested, on refresh, and after each update or delete. A save instead appends the new
 * entity to the matching cached list. Layer, theme, condition, tooltip and legend lookups filter
 * the cached lists under CacheLock, and the validating lookups call the base class checks after
 * the lock is released. _mapName decides which map definition and legend groups a load reads.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Map;
using Content = Cydaria.HoleBASESI.CoreResources;

#endregion

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map.Web
{
    /// <summary>
    ///   Represents where to get Maps from in a Web environment.
    /// </summary>
    public class WebMapCPM : AbstractMapCPM
    {
        #region Constructors

        /// <summary>
        ///   Creates a new instance of <see cref="WebMapCPM" />.
        /// </summary>
        public WebMapCPM()
        {
            // The field initializer runs before this body, so this name replaces the empty string.
            // Until LoadMapDefinition is called, both the lazy load and RefreshMapCPMCache read
            // the map with this name.
            _mapName = "Default Map";
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        ///   Is the initial load.
        /// </summary>
        public bool IsInitialLoad { get; set; }

        #region Cache

        /// <summary>
        /// Backing field that stays null until the first read of CurrentMapCache. MapCPMSave tests
        /// this field directly so it can tell whether any cache exists without starting a load.
        /// </summary>
        private MapCPMCache _currentMapCache;

        /// <summary>
        /// Name of the map whose definition and legend groups the next load reads.
        /// LoadMapDefinition overwrites it with every requested name, including a null one.
        /// </summary>
        private string _mapName = string.Empty;

        /// <summary>
        /// Lazily built cache shared by every lookup in this class. The getter never returns null.
        /// The first read creates an instance, marks IsInitialLoad and runs LoadMapCPMCache, which
        /// assigns another fresh instance through the setter, so the object returned is the one the
        /// load filled.
        /// </summary>
        private MapCPMCache CurrentMapCache
        {
            get
            {
                // Testing the field rather than the property stops recursion: LoadMapCPMCache
                // reads CurrentMapCache again after assigning it, and by then the field is set.
                if (_currentMapCache == null)
                {
                    _currentMapCache = new MapCPMCache();
                    // Set only here, when the first cache is built; nothing in this class sets it
                    // back to false.
                    IsInitialLoad = true;

                    // LoadMapCPMCache takes CacheLock. When this getter is first reached from a
                    // lookup that already holds CacheLock, the same thread simply re-enters the
                    // lock, because the C# lock statement is reentrant.
                    LoadMapCPMCache();
                }

                return _currentMapCache;
            }

            // LoadMapCPMCache uses this setter to swap in a new, empty cache at the start of every
            // load.
            set { _currentMapCache = value; }
        }

        #endregion

        #endregion Properties

        #region Methods

        #region Map Definition

        /// <summary>
        ///   Gets the Map definition of the specified Map name.
        /// </summary>
        /// <param name="name">The name of the Map to load a definition for.</param>
        /// <param name="mapDefinition">The Map definition of the specified Map name.</param>
        public override void LoadMapDefinition(string name, out MapDefinition mapDefinition)
        {
            // The name is stored before CurrentMapCache is read. So when the field is still null,
            // the lazy load already reads this map, the names below match, and no second load
            // runs.
            _mapName = name;

            // The null test never succeeds, because the getter always returns an instance; a
            // reload happens when the cached name differs. Example: a call for "North" after
            // "South" reloads, and a second call for "North" reuses the cache. MapName is assigned
            // only after the query returns, so after a failed load the names can differ and the
            // next call tries again.
            if (CurrentMapCache == null || CurrentMapCache.MapName != name)
            {
                LoadMapCPMCache();
            }

            // Read without taking CacheLock. The value is null when the loaded list of map
            // definitions was empty.
            mapDefinition = CurrentMapCache.MapDefinition;
        }

        #endregion Map Definition

        #region MapLayerDefinition

        /// <summary>
        ///   Loads the required project bounds map layer definition.
        /// </summary>
        /// <param name="projectBoundsSqlMapLayerDefinition">The Project Bounds Sql Map Layer Definition.</param>
        public override void LoadMapLayerDefinition(
            out ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            // The query runs under CacheLock so a concurrent LoadMapCPMCache cannot replace the
            // cached lists partway through; validation runs after the lock is released.
            lock (CacheLock)
            {
                // Layers are matched on the resource-defined project bounds layer name and then
                // narrowed to the project bounds type. SingleOrDefault yields null when none match
                // and throws InvalidOperationException when two or more do.
                IEnumerable<MapLayerDefinition> mapLayerDefinitions =
                    CurrentMapCache.MapLayerDefinitions.Where(
                        x => x.Name == Content.UI.Map.MapResources.ProjectBoundsLayerName);

                projectBoundsSqlMapLayerDefinition =
                    mapLayerDefinitions.OfType<ProjectBoundsSqlMapLayerDefinition>().SingleOrDefault();
            }

            // Validation is skipped when no layer was found, so the caller receives null rather
            // than an exception.
            if (projectBoundsSqlMapLayerDefinition != null)
            {
                ValidateMapLayerDefinitionAndThrow(projectBoundsSqlMapLayerDefinition);
            }
        }

        /// <summary>
        ///   Loads the required location centroid map layer definition.
        /// </summary>
        /// <param name="locationCentroidSqlMapLayerDefinition">The Location Centroid Sql Map Layer Definition.</param>
        public override void LoadMapLayerDefinition(
            out LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            // Same pattern as the project bounds lookup, keyed on the locations-by-type layer name
            // and the location centroid type. Duplicates make SingleOrDefault throw.
            lock (CacheLock)
            {
                IEnumerable<MapLayerDefinition> mapLayerDefinitions =
                    CurrentMapCache.MapLayerDefinitions.Where(
                        x => x.Name == Content.UI.Map.MapResources.LocationsByTypeLayerName);

                locationCentroidSqlMapLayerDefinition =
                    mapLayerDefinitions.OfType<LocationCentroidSqlMapLayerDefinition>().SingleOrDefault();
            }

            if (locationCentroidSqlMapLayerDefinition != null)
            {
                ValidateMapLayerDefinitionAndThrow(locationCentroidSqlMapLayerDefinition);
            }
        }

        /// <summary>
        ///   Loads the required location group map layer definitions.
        /// </summary>
        /// <param name="locationGroup">The Location Group to load Map Definitions for.</param>
        /// <param name="locationGroupBoundsSqlMapLayerDefinition">The Location Bounds Sql Map Layer Definition.</param>
        /// <param name="locationGroupCentroidSqlMapLayerDefinition">The Location Type Centroid Sql Map Layer Definition.</param>
        public override void LoadMapLayerDefinition(DynamicModel locationGroup,
                                                    out LocationGroupBoundsSqlMapLayerDefinition
                                                        locationGroupBoundsSqlMapLayerDefinition,
                                                    out LocationGroupCentroidSqlMapLayerDefinition
                                                        locationGroupCentroidSqlMapLayerDefinition)
        {
            // Both layer kinds are looked up by the group's Id inside one lock. Either output can
            // be null independently of the other, and a duplicate of either kind throws from
            // SingleOrDefault.
            lock (CacheLock)
            {
                locationGroupBoundsSqlMapLayerDefinition =
                    CurrentMapCache.MapLayerDefinitions.OfType<LocationGroupBoundsSqlMapLayerDefinition>().SingleOrDefault(
                        x => x.uui_LocationGroup == locationGroup.Id);

                locationGroupCentroidSqlMapLayerDefinition =
                    CurrentMapCache.MapLayerDefinitions.OfType<LocationGroupCentroidSqlMapLayerDefinition>().
                        SingleOrDefault(x => x.uui_LocationGroup == locationGroup.Id);
            }

            // Each found layer is validated on its own, so a missing bounds layer does not stop
            // the centroid layer from being checked.
            if (locationGroupBoundsSqlMapLayerDefinition != null)
            {
                ValidateMapLayerDefinitionAndThrow(locationGroupBoundsSqlMapLayerDefinition);
            }

            if (locationGroupCentroidSqlMapLayerDefinition != null)
            {
                ValidateMapLayerDefinitionAndThrow(locationGroupCentroidSqlMapLayerDefinition);
            }
        }

        /// <summary>
        ///   Loads the required search definition map layer definitions.
        /// </summary>
        /// <param name="searchDefinition">The Search Definition to load Map Definitions for.</param>
        /// <param name="iSearchDefinitionMapLayerDefinition">The Search Definition Map Layer Definition.</param>
        public override void LoadMapLayerDefinition(SearchDefinition searchDefinition,
                                                    out ISearchDefinitionMapLayerDefinition
                                                        iSearchDefinitionMapLayerDefinition)
        {
            lock (CacheLock)
            {
                // Only saved-search centroid layers are searched, matched on the search
                // definition's Id. The single result is handed back through the interface type.
                IEnumerable<SavedSearchCentroidSqlMapLayerDefinition> savedSearchCentroidSqlMapLayerDefinitions =
                    CurrentMapCache.MapLayerDefinitions.OfType<SavedSearchCentroidSqlMapLayerDefinition>().
                        Where(x => x.uui_SearchDefinition == searchDefinition.Id);

                iSearchDefinitionMapLayerDefinition = savedSearchCentroidSqlMapLayerDefinitions.SingleOrDefault();
            }

            if (iSearchDefinitionMapLayerDefinition != null)
            {
                ValidateMapLayerDefinitionAndThrow(iSearchDefinitionMapLayerDefinition);
            }
        }

        /// <summary>
        ///   Loads the required dataset map layer definition.
        /// </summary>
        /// <param name="mapDatasetIndex"> The Id of a dataset Index. </param>
        protected override void LoadMapLayerDefinition(Guid mapDatasetIndex,
                                                       out IDatasetMapLayerDefinition iDatasetMapLayerDefinition)
        {
            lock (CacheLock)
            {
                // Unlike the other lookups, Single throws both when no dataset layer has this
                // index and when several do, so past this point a layer always exists.
                iDatasetMapLayerDefinition =
                    CurrentMapCache.MapLayerDefinitions.OfType<IDatasetMapLayerDefinition>().Where(
                        x => x.uui_MapDatasetIndex == mapDatasetIndex).Single();
            }

            // No null check is needed, because Single has already thrown for a missing layer.
            ValidateMapLayerDefinitionAndThrow(iDatasetMapLayerDefinition);
        }

        /// <summary>
        ///   Loads a MapLayerDefinition, without performing validation.
        /// </summary>
        /// <param name="id">The Id of the MapLayerDefinition to load.</param>
        /// <param name="mapLayerDefinition">The loaded MapLayerDefinition.</param>
        protected override void LoadMapLayerDefinitionWithoutValidation(Guid id,
                                                                        out MapLayerDefinition mapLayerDefinition)
        {
            lock (CacheLock)
            {
                // FirstOrDefault returns null for an unknown Id and the first entry when Ids
                // repeat. No validation runs, so the caller gets the cached object as it is.
                mapLayerDefinition = CurrentMapCache.MapLayerDefinitions.FirstOrDefault(x => x.Id == id);
            }
        }

        #endregion MapLayerDefinition

        #region MapLayerTheme

        /// <summary>
        ///   Gets the next map layer theme order.
        /// </summary>
        /// <typeparam name="TMapLayerTheme">The type of <see cref="MapLayerTheme" /> to load.</typeparam>
        /// <param name="iToolTipMapLayerThemeMapLayerDefinition">The <see cref="MapLayerDefinition" /> that contains the ToolTip theme.</param>
        /// <returns>The next map layer theme order.</returns>
        public override decimal GetNextMapLayerThemeOrder<TMapLayerTheme>(
            IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition)
        {
            // Stays null when the definition has no cached themes, and becomes zero in the return
            // expression.
            decimal? maxOrder = null;

            lock (CacheLock)
            {
                // Every cached theme of this definition is ranked, whatever its concrete type.
                // After the descending sort, the first item holds the highest order.
                MapLayerTheme maxOrderMapLayerTheme =
                    CurrentMapCache.MapLayerThemes.Where(x => x.uui_MapLayerDefinition == iToolTipMapLayerThemeMapLayerDefinition.Id).
                    OrderByDescending(x => x.Order).FirstOrDefault();

                if (maxOrderMapLayerTheme != null)
                {
                    maxOrder = maxOrderMapLayerTheme.Order;
                }
            }

            // Example: themes with orders 1, 2 and 5 give 6. With no themes, null becomes 0 and
            // the result is 1.
            return maxOrder.GetValueOrDefault(decimal.Zero) + decimal.One;
        }

        /// <summary>
        ///   Loads the map layer themes of the given type for a map layer definition, without performing validation.
        /// </summary>
        /// <typeparam name="TMapLayerTheme">The type of <see cref="MapLayerTheme" /> to load.</typeparam>
        /// <param name="iMapLayerDefinition">The Id of the map layer definition that holds the themes.</param>
        /// <param name="mapLayerThemes">The loaded map layer themes.</param>
        protected override void LoadMapLayerThemesWithoutValidation<TMapLayerTheme>(Guid iMapLayerDefinition,
                                                                                    out ICollection<TMapLayerTheme>
                                                                                        mapLayerThemes)
        {
            lock (CacheLock)
            {
                // The type test in the predicate lets Cast succeed for every remaining item. The
                // result is a new list, empty when nothing matches, so later additions to the
                // cached list do not appear in it.
                mapLayerThemes =
                    CurrentMapCache.MapLayerThemes.Where(
                        x => x.uui_MapLayerDefinition == iMapLayerDefinition && x is TMapLayerTheme).
                        Cast<TMapLayerTheme>().ToList();
            }
        }

        /// <summary>
        /// Finds a cached theme by Id among themes of the requested type only. An Id that belongs
        /// to a theme of another type yields null, as does an unknown Id.
        /// </summary>
        protected override void LoadMapLayerThemeWithoutValidation<TMapLayerTheme>(Guid id, out TMapLayerTheme mapLayerTheme)
        {
            lock (CacheLock)
            {
                mapLayerTheme = CurrentMapCache.MapLayerThemes.OfType<TMapLayerTheme>().FirstOrDefault(x => x.Id == id);
            }
        }

        #endregion MapLayerTheme

        #region MapLayerThemeCondition

        /// <summary>
        ///   Loads the required map layer theme condition.
        /// </summary>
        /// <param name="mapLayerTheme">The Map Layer Theme to load the condition for.</param>
        /// <param name="mapLayerThemeCondition">The System Map Layer Theme Condition.</param>
        public override void LoadMapLayerThemeCondition(MapLayerTheme mapLayerTheme,
                                                        out MapLayerThemeCondition mapLayerThemeCondition)
        {
            lock (CacheLock)
            {
                // Returns the first condition attached to the theme, or null when it has none; any
                // further conditions for the same theme are not returned.
                mapLayerThemeCondition =
                    CurrentMapCache.MapLayerThemeConditions.FirstOrDefault(
                        x => x.uui_MapLayerTheme == mapLayerTheme.Id);
            }
        }

        #endregion MapLayerThemeCondition


        #region MapLayerThemeTooltip

        /// <summary>
        ///   Loads a collection of tooltips for the given toolTipMapLayerTheme.
        /// </summary>
        /// <param name="toolTipMapLayerTheme">The ToolTip map layer theme to load tooltips for.</param>
        /// <param name="mapLayerThemeToolTips">The collection of tooltips to load.</param>
        protected override void LoadMapLayerThemeToolTipsWithoutValidation(
            ToolTipMapLayerTheme toolTipMapLayerTheme, out ICollection<MapLayerThemeToolTip> mapLayerThemeToolTips)
        {
            lock (CacheLock)
            {
                // All tooltips of the theme are copied into a new list, which is empty when the
                // theme has none.
                mapLayerThemeToolTips =
                    CurrentMapCache.MapLayerThemeTooltips.Where(x => x.uui_MapLayerTheme == toolTipMapLayerTheme.Id).ToList();
            }
        }

        /// <summary>
        ///   Gets the next tooltip order for the given <see cref="ToolTipMapLayerTheme" />.
        /// </summary>
        /// <param name="toolTipMapLayerTheme">The ToolTip map layer theme to get the next order for.</param>
        /// <returns>The Next Tooltip Order for the given map layer theme.</returns>
        public override decimal GetNextMapLayerThemeToolTipOrder(ToolTipMapLayerTheme toolTipMapLayerTheme)
        {
            decimal? maxOrder = null;

            lock (CacheLock)
            {
                // Tooltips are ranked only among those of this theme; the first after the
                // descending sort carries the highest order.
                MapLayerThemeToolTip maxOrderMapLayerThemeToolTip =
                    CurrentMapCache.MapLayerThemeTooltips.Where(
                        x => x.uui_MapLayerTheme == toolTipMapLayerTheme.Id).OrderByDescending(
                        x => x.Order).FirstOrDefault();

                if (maxOrderMapLayerThemeToolTip != null)
                {
                    maxOrder = maxOrderMapLayerThemeToolTip.Order;
                }
            }

            // Example: tooltip orders 1 and 3 give 4. A theme without tooltips gives 1.
            return maxOrder.GetValueOrDefault(decimal.Zero) + decimal.One;
        }

        #endregion MapLayerThemeTooltip
        
        #region MapLegendGroup

        /// <summary>
        ///   Loads a collection of Map legend groups for the given Map definition, Map layer selector.
        /// </summary>
        /// <param name="mapDefinition">The map definition, that will be used to filter the Map legend groups</param>
        /// <param name="mapLayerDefinitionSelector">The selecting Map layer definitions.</param>
        /// <param name="mapLegendGroups">The collection of Map legend groups to load.</param>
        public override void LoadMapLegendGroups(MapDefinition mapDefinition,
                                                 MapLayerDefinitionSelector mapLayerDefinitionSelector,
                                                 out ICollection<MapLegendGroup> mapLegendGroups)
        {
            lock (CacheLock)
            {
                // Starts from every cached legend group. The filters below are chained lazily and
                // only run at ToList, which is still inside the lock.
                IEnumerable<MapLegendGroup> tempMapLegendGroups = CurrentMapCache.MapLegendGroups;

                // Collects the Ids of definitions whose runtime type exactly equals one of the
                // selector's types. A subclass of a listed type is not matched.
                List<Guid> selectedMapLayerDefinitionIds = new List<Guid>();
                // Records whether the selector listed any type at all, not whether any definition
                // matched one.
                bool mapLayerDefinitionTypesFound = false;
                foreach (Type mapLayerDefinitionType in mapLayerDefinitionSelector.MapLayerDefinitionTypes)
                {
                    selectedMapLayerDefinitionIds.AddRange(
                        CurrentMapCache.MapLayerDefinitions.Where(x => x.GetType() == mapLayerDefinitionType).Select(x => x.Id));
                    mapLayerDefinitionTypesFound = true;
                }
                // When types were listed, a group is kept only if its layer definition Id was
                // collected. Example: selector type WmsMapLayerDefinition, with cached Wms layers
                // A and B and a Bing layer C, keeps the groups of A and B and drops C's. If no
                // layer has a listed type, the result is empty.
                if (mapLayerDefinitionTypesFound)
                {
                    tempMapLegendGroups = tempMapLegendGroups.Where(x => selectedMapLayerDefinitionIds.Contains(x.uui_MapLayerDefinition.Value));
                }

                // An explicit layer definition Id narrows the result further, on top of any type
                // filter above.
                if (mapLayerDefinitionSelector.MapLayerDefinitionId != null)
                {
                    tempMapLegendGroups =
                        tempMapLegendGroups.Where(x => x.uui_MapLayerDefinition == mapLayerDefinitionSelector.MapLayerDefinitionId.Value);
                }
                // A null map definition skips this filter, so groups are not restricted to any one
                // map definition.
                if (mapDefinition != null)
                {
                    tempMapLegendGroups =
                        tempMapLegendGroups.Where(x => x.uui_MapDefinition == mapDefinition.Id);
                }

                // The lazy filters are evaluated here, inside the lock, producing a new list.
                mapLegendGroups = tempMapLegendGroups.ToList();
            }

            // Validation runs on the finished list after the lock is released.
            ValidateMapLegendGroupAndThrow(mapLegendGroups);
        }

        #endregion MapLegendGroup
        
        #region Persistence 

        #region Load

        /// <summary>
        ///   Refreshes the Map CPM Cache.
        /// </summary>
        public void RefreshMapCPMCache()
        {
            // _mapName is null only after LoadMapDefinition was given a null name; otherwise the
            // cache is rebuilt for the current name.
            if (_mapName != null)
            {
                LoadMapCPMCache();
            }
        }

        /// <summary>
        ///   Loads all the Map components from the database and populates the CurrentMapCache object.
        /// </summary>
        protected void LoadMapCPMCache()
        {
            // The whole rebuild holds CacheLock, so lookups that take the lock wait for it instead
            // of reading a half-filled cache.
            lock (CacheLock)
            {
                try
                {
                    // The new cache replaces the old one before any query runs. If a later step
                    // throws, the cache keeps only the fields assigned up to that point.
                    CurrentMapCache = new MapCPMCache();

                    // setup the criteria, then read all of them in a single request
                    SQLCriteria mapDefinitionCriteria = SQLCriteria.For<MapDefinition>();
                    // Definitions are matched on their Name property against _mapName, then
                    // restricted by the configuration pack filter for the MapDefinition type.
                    mapDefinitionCriteria.AddWhere(ModelNames.GetPropertyName<MapDefinition>(m => m.Name), _mapName, true);
                    ServiceLocator.CPM.
                        Manager.AppendConfigPackFilterSQL(typeof (MapDefinition), mapDefinitionCriteria);

                    // Legend groups use alias g and are joined to CPM_MapDefinition as m so they
                    // can be filtered by the owning map's name. The same alias g goes to the
                    // configuration pack filter so its SQL refers to the group table.
                    SQLCriteria mapLegendGroupCriteria = SQLCriteria.For<MapLegendGroup>("g");
                    mapLegendGroupCriteria.AddJoin("INNER JOIN CPM_MapDefinition m ON m.Id = g.MapDefinition");
                    mapLegendGroupCriteria.AddWhere("m." + ModelNames.GetPropertyName<MapDefinition>(m => m.Name),
                                                    _mapName, true);
                    ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof (MapLegendGroup), mapLegendGroupCriteria, "g");

                    // Each helper returns one criteria object per concrete subtype, each keyed on
                    // a Type discriminator column.
                    List<SQLCriteria> mapLayerCriteria = GetAllMapLayerCriteria(_mapName);
                    List<SQLCriteria> mapLayerThemeCriteria = GetAllMapLayerThemeCriteria(_mapName);
                    List<SQLCriteria> mapLayerThemeConditionCriteria = GetAllMapLayerThemeConditionCriteria(_mapName);
                    List<SQLCriteria> mapLayerThemeToolTipCriteria = GetAllMapLayerThemeToolTipCriteria(_mapName);

                    // The order here only decides the order of result lists; the results are later
                    // told apart by element type, not by position.
                    List<SQLCriteria> criteria = new List<SQLCriteria>();
                    criteria.Add(mapDefinitionCriteria);
                    criteria.Add(mapLegendGroupCriteria);
                    criteria.AddRange(mapLayerCriteria);
                    criteria.AddRange(mapLayerThemeCriteria);
                    criteria.AddRange(mapLayerThemeConditionCriteria);
                    criteria.AddRange(mapLayerThemeToolTipCriteria);

                    // All criteria go in a single request. The result is iterated as a list of
                    // lists, one inner list per criteria object.
                    IList criteriaResults =
                        ServiceLocator.DirectSQLManager.List(criteria.ToArray());

                    CurrentMapCache.MapName = _mapName;

                    // Takes the first list of MapDefinition rows and its first row, so an empty
                    // list leaves MapDefinition null.
                    CurrentMapCache.MapDefinition =
                        criteriaResults.OfType<List<MapDefinition>>().FirstOrDefault().FirstOrDefault();

                    // The returned legend group list is stored as it is, and MapCPMSave later
                    // appends new groups to it.
                    CurrentMapCache.MapLegendGroups =
                        criteriaResults.OfType<List<MapLegendGroup>>().FirstOrDefault();

                    List<MapLayerDefinition> mapLayerDefinitions = new List<MapLayerDefinition>();

                    // Layer lists are recognised by the runtime base type of their first row. The
                    // Count check skips empty lists, which could not be indexed and add nothing.
                    // Only types deriving directly from MapLayerDefinition qualify.
                    foreach (IList criteriaResult in criteriaResults)
                    {
                        if (criteriaResult.Count > 0 &&
                            criteriaResult[0].GetType().BaseType == typeof (MapLayerDefinition))
                        {
                            mapLayerDefinitions.AddRange(criteriaResult as IEnumerable<MapLayerDefinition>);
                        }
                    }
                    // Rows from all eleven layer criteria end up merged in this one list.
                    CurrentMapCache.MapLayerDefinitions = mapLayerDefinitions;

                    // Same base-type test for themes; lists from the five theme criteria are
                    // merged into one.
                    List<MapLayerTheme> mapLayerThemes = new List<MapLayerTheme>();
                    foreach (IList criteriaResult in criteriaResults)
                    {
                        if (criteriaResult.Count > 0 &&
                            criteriaResult[0].GetType().BaseType == typeof (MapLayerTheme))
                        {
                            mapLayerThemes.AddRange(criteriaResult as IEnumerable<MapLayerTheme>);
                        }
                    }
                    CurrentMapCache.MapLayerThemes = mapLayerThemes;

                    // Same test for conditions, merging the lists of the eleven condition
                    // criteria.
                    List<MapLayerThemeCondition> mapLayerThemeConditions = new List<MapLayerThemeCondition>();
                    foreach (IList criteriaResult in criteriaResults)
                    {
                        if (criteriaResult.Count > 0 &&
                            criteriaResult[0].GetType().BaseType == typeof (MapLayerThemeCondition))
                        {
                            mapLayerThemeConditions.AddRange(criteriaResult as IEnumerable<MapLayerThemeCondition>);
                        }
                    }
                    CurrentMapCache.MapLayerThemeConditions = mapLayerThemeConditions;

                    // Same test for tooltips, merging the lists of the three tooltip criteria.
                    List<MapLayerThemeToolTip> mapLayerThemeToolTips = new List<MapLayerThemeToolTip>();
                    foreach (IList criteriaResult in criteriaResults)
                    {
                        if (criteriaResult.Count > 0 &&
                            criteriaResult[0].GetType().BaseType == typeof (MapLayerThemeToolTip))
                        {
                            mapLayerThemeToolTips.AddRange(criteriaResult as IEnumerable<MapLayerThemeToolTip>);
                        }
                    }
                    CurrentMapCache.MapLayerThemeTooltips = mapLayerThemeToolTips;
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown, so callers continue with whatever the
                    // cache holds.
                    Log.Error("Error Loading Map Cache", ex);
                }
            }
        }

        /// <summary>
        /// One criteria object per layer subtype, each matched on its own discriminator value. A
        /// layer subtype without an entry here never reaches the cache.
        /// </summary>
        protected List<SQLCriteria> GetAllMapLayerCriteria(string mapName)
        {
            return new List<SQLCriteria>
            {
                GetMapLayerCriteria<BingMapLayerDefinition>(mapName, "Bing"),
                GetMapLayerCriteria<DxfDatasetMapLayerDefinition>(mapName, "DxfDataset"),
                GetMapLayerCriteria<LocationCentroidSqlMapLayerDefinition>(mapName, "LocationCentroidSql"),
                GetMapLayerCriteria<LocationGroupBoundsSqlMapLayerDefinition>(mapName, "LocationGroupBoundsSql"),
                GetMapLayerCriteria<LocationGroupCentroidSqlMapLayerDefinition>(mapName, "LocationGroupCentroidSql"),
                GetMapLayerCriteria<ProjectBoundsSqlMapLayerDefinition>(mapName, "ProjectBoundsSql"),
                GetMapLayerCriteria<ProjectCentroidSqlMapLayerDefinition>(mapName, "ProjectCentroidSql"),
                GetMapLayerCriteria<SavedSearchCentroidSqlMapLayerDefinition>(mapName, "SavedSearchCentroidSql"),
                GetMapLayerCriteria<ShpDatasetMapLayerDefinition>(mapName, "ShpDataset"),
                GetMapLayerCriteria<UserDefinedWmsMapLayerDefinition>(mapName, "UserDefinedWms"),
                GetMapLayerCriteria<WmsMapLayerDefinition>(mapName, "Wms")
            };
        }

        /// <summary>
        /// One criteria object per theme subtype. A theme type missing here is never cached, and so
        /// is not seen by the theme lookups or order calculations.
        /// </summary>
        protected List<SQLCriteria> GetAllMapLayerThemeCriteria(string mapName)
        {
            return new List<SQLCriteria>
            {
                GetMapLayerThemeCriteria<AreaMapLayerTheme>(mapName, "Area"),
                GetMapLayerThemeCriteria<LabelMapLayerTheme>(mapName, "Label"),
                GetMapLayerThemeCriteria<LineMapLayerTheme>(mapName, "Line"),
                GetMapLayerThemeCriteria<PointMapLayerTheme>(mapName, "Point"),
                GetMapLayerThemeCriteria<ToolTipMapLayerTheme>(mapName, "ToolTip")
            };
        }

        /// <summary>
        /// One criteria object per condition subtype, each keyed on its discriminator value.
        /// </summary>
        protected List<SQLCriteria> GetAllMapLayerThemeConditionCriteria(string mapName)
        {
            return new List<SQLCriteria>
            {
                GetMapLayerThemeConditionCriteria<BeginsWithMapLayerThemeCondition>(mapName, "BeginsWith"),
                GetMapLayerThemeConditionCriteria<ContainsMapLayerThemeCondition>(mapName, "Contains"),
                GetMapLayerThemeConditionCriteria<EndsWithMapLayerThemeCondition>(mapName, "EndsWith"),
                GetMapLayerThemeConditionCriteria<EqualToMapLayerThemeCondition>(mapName, "EqualTo"),
                GetMapLayerThemeConditionCriteria<NotContainsMapLayerThemeCondition>(mapName, "NotContains"),
                GetMapLayerThemeConditionCriteria<NotEqualToMapLayerThemeCondition>(mapName, "NotEqualTo"),
                GetMapLayerThemeConditionCriteria<LessThanMapLayerThemeCondition>(mapName, "LessThan"),
                GetMapLayerThemeConditionCriteria<LessThanOrEqualToMapLayerThemeCondition>(mapName,
                                                                                           "LessThanOrEqualTo"),
                GetMapLayerThemeConditionCriteria<GreaterThanMapLayerThemeCondition>(mapName, "GreaterThan"),
                GetMapLayerThemeConditionCriteria<GreaterThanOrEqualToMapLayerThemeCondition>(mapName,
                                                                                              "GreaterThanOrEqualTo"),
                GetMapLayerThemeConditionCriteria<RangeMapLayerThemeCondition>(mapName, "Range")
            };
        }

        /// <summary>
        /// One criteria object per tooltip subtype, each keyed on its discriminator value.
        /// </summary>
        protected List<SQLCriteria> GetAllMapLayerThemeToolTipCriteria(string mapName)
        {
            return new List<SQLCriteria>
            {
                GetMapLayerThemeToolTipCriteria<PropertyDefinitionMapLayerThemeToolTip>(mapName, "PropertyDefinition"),
                GetMapLayerThemeToolTipCriteria<TableColumnMapLayerThemeToolTip>(mapName, "TableColumn"),
                GetMapLayerThemeToolTipCriteria<XmlMapLayerThemeToolTip>(mapName, "Xml")
            };
        }

        protected SQLCriteria GetMapLayerCriteria<T>(string mapName, string discriminator)
        {
            // Builds a query for type T under alias l. The same alias is used in the Type
            // condition and handed to the configuration pack filter, so both refer to the same
            // table.
            SQLCriteria criteria = SQLCriteria.For<T>("l");
            criteria.AddWhere("l.Type", discriminator, true);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(T), criteria, "l");
            return criteria;
        }

        protected SQLCriteria GetMapLayerThemeCriteria<T>(string mapName, string discriminator)
        {
            // Theme query under alias t, filtered on the t.Type discriminator and the
            // configuration pack filter for T.
            SQLCriteria criteria = SQLCriteria.For<T>("t");
            criteria.AddWhere("t.Type", discriminator, true);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(T), criteria, "t");
            return criteria;
        }

        protected SQLCriteria GetMapLayerThemeConditionCriteria<T>(string mapName, string discriminator)
        {
            // Condition query under alias c, filtered on the c.Type discriminator and the
            // configuration pack filter for T.
            SQLCriteria criteria = SQLCriteria.For<T>("c");
            criteria.AddWhere("c.Type", discriminator, true);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(T), criteria, "c");
            return criteria;
        }

        protected SQLCriteria GetMapLayerThemeToolTipCriteria<T>(string mapName, string discriminator)
        {
            // Tooltip query under alias o, filtered on the o.Type discriminator and the
            // configuration pack filter for T.
            SQLCriteria criteria = SQLCriteria.For<T>("o");
            criteria.AddWhere("o.Type", discriminator, true);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(T), criteria, "o");
            return criteria;
        }

        #endregion Load

        #region Save

        /// <summary>
        ///   Saves an object to persistence layer.
        /// </summary>
        /// <param name="entity">The object to be saved.</param>
        protected override void MapCPMSave(Entity entity)
        {
            // The entity is persisted first and only then appended to the cache, so a save that
            // throws leaves the cache unchanged.
            ServiceLocator.Persistance.Save(entity);

            // The field is checked rather than the getter, so a fresh instance does not start a
            // load here. The later lazy load will then read the saved entity from the database.
            if (_currentMapCache != null)
            {
                // Entities are routed by their runtime base type, so only direct subclasses of
                // these five bases are added. Any other entity is saved but not placed in the
                // cache.
                if (entity.GetType().BaseType == typeof(MapLayerDefinition))
                {
                    CurrentMapCache.MapLayerDefinitions.Add((MapLayerDefinition)entity);
                }
                else if (entity.GetType().BaseType == typeof(MapLayerTheme))
                {
                    CurrentMapCache.MapLayerThemes.Add((MapLayerTheme)entity);
                }
                else if (entity.GetType().BaseType == typeof (MapLayerThemeCondition))
                {
                    CurrentMapCache.MapLayerThemeConditions.Add((MapLayerThemeCondition) entity);
                }
                else if (entity.GetType().BaseType == typeof (MapLegendGroup))
                {
                    CurrentMapCache.MapLegendGroups.Add((MapLegendGroup) entity);
                }
                else if (entity.GetType().BaseType == typeof (MapLayerThemeToolTip))
                {
                    CurrentMapCache.MapLayerThemeTooltips.Add((MapLayerThemeToolTip) entity);
                }
            }
        }

        #endregion Save

        #region Update

        /// <summary>
        ///   Updates an object in the persistence layer.
        /// </summary>
        /// <param name="entity">The object to update in the persistence layer.</param>
        protected override void MapCPMUpdate(Entity entity)
        {
            // Unlike a save, an update rebuilds the whole cache from the database rather than
            // patching the changed entity. Reading CurrentMapCache on a fresh instance first
            // starts the lazy load.
            ServiceLocator.Persistance.Update(entity);

            // The reload runs only when the cache has a recorded map name.
            if (CurrentMapCache.MapName != null)
            {
                LoadMapCPMCache();
            }
        }

        #endregion Update

        #region Delete

        /// <summary>
        ///   Deletes an object from the persistence layer.
        /// </summary>
        /// <param name="entity">The object to be deleted.</param>
        protected override void MapCPMDelete(Entity entity)
        {
            // Follows the update pattern: persist the change, then rebuild the cache from the
            // database so the removed row no longer appears in any lookup.
            ServiceLocator.Persistance.Delete(entity);

            if (CurrentMapCache.MapName != null)
            {
                LoadMapCPMCache();
            }
        }

        #endregion Delete

        #endregion Persistence

        #endregion Methods
    }
}
