/*
 * Validates, loads, saves, updates and deletes map configuration records: coordinate systems,
 * dataset indexes, map definitions and map layer definitions. Validation methods add to a shared
 * ValidationErrors collection, and the save and update paths turn any error into an
 * HBValidationFailedException before anything is persisted. Queries are built as NHibernate
 * DetachedCriteria and run through ServiceLocator.Persistance, and dataset-index loads are limited
 * to shared rows or rows of the current project by GetProjectCriterion. Deleting a layer
 * definition marks its legend groups deleted with direct SQL, then dispatches through a visitor to
 * type-specific overloads that remove themes, dataset indexes and data tables before MapCPMDelete.
 */
using System;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Scripts = Cydaria.HolebaseSI.Manager.Map.Scripts;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using LZ4Sharp;
using NHibernate.Criterion;
using Logger = Cydaria.HolebaseSI.Manager.Common.Logging.Log;
using System.Web;
using Cydaria.HolebaseSI.Model.Common.Validation;
using ThinkGeo.MapSuite.Core;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    public abstract partial class AbstractMapCPM
    {
        #region MapCoordinateSystem

        /// <summary>
        /// Adds every problem found to the caller's collection and never throws. Each of Name, Crs
        /// and Proj is checked on its own, so one call can report several errors.
        /// </summary>
        protected void ValidateMapCoordinateSystem(MapCoordinateSystem mapCoordinateSystem,
                    ValidationErrors validationErrors)
        {
            #region Mandatory Fields

            if (string.IsNullOrWhiteSpace(mapCoordinateSystem.Name))
            {
                validationErrors.Add("Name", "Name cannot be empty");
            }
            else
            {
                // The record's own Id is excluded, so an existing coordinate system being re-saved
                // under its current name does not count as a duplicate of itself.
                var criteria = DetachedCriteria.ForEntityName("MapCoordinateSystem")
                    .Add(Restrictions.Eq("Name", mapCoordinateSystem.Name))
                    .Add(Restrictions.Not(Restrictions.IdEq(mapCoordinateSystem.Id)));

                var mapCoordinateSystemDB = ServiceLocator.Persistance.Load<MapCoordinateSystem>(criteria);

                if (mapCoordinateSystemDB != null)
                {
                    // Unlike the empty-name error, this error carries only a message and no field
                    // key.
                    validationErrors.Add(new ValidationError("Name needs to be unique"));
                }
            }

            if (string.IsNullOrWhiteSpace(mapCoordinateSystem.Crs))
            {
                validationErrors.Add("Crs", "Crs cannot be empty");
            }
            else
            {
                // Crs uniqueness follows the same rule as Name: any other row with an equal Crs
                // value is a clash.
                var criteria = DetachedCriteria.ForEntityName("MapCoordinateSystem")
                    .Add(Restrictions.Eq("Crs", mapCoordinateSystem.Crs))
                    .Add(Restrictions.Not(Restrictions.IdEq(mapCoordinateSystem.Id)));

                var mapCoordinateSystemDB = ServiceLocator.Persistance.Load<MapCoordinateSystem>(criteria);

                if (mapCoordinateSystemDB != null)
                {
                    validationErrors.Add(new ValidationError("CRS needs to be unique"));
                }
            }

            if (string.IsNullOrWhiteSpace(mapCoordinateSystem.Proj))
            {
                validationErrors.Add("Proj", "Proj cannot be empty");
            }
            else
            {
                try
                {
                    // The Proj string is used as both source and target projection, and the
                    // projection is opened and closed at once. Proj counts as valid only if this
                    // round trip throws nothing.
                    var projection = new ManagedProj4Projection(mapCoordinateSystem.Proj, mapCoordinateSystem.Proj);
                    projection.Open();
                    projection.Close();
                }
                catch (Exception ex)
                {
                    // The failure is recorded as a validation error, not rethrown, so the
                    // remaining checks and the caller still go ahead. The exception is written to
                    // the log.
                    validationErrors.Add("Proj", "Value entered is not valid Proj format");
                    Logger.Error("Could not validate map coordinate system : {0} {1}",
                        ex, mapCoordinateSystem.Id, mapCoordinateSystem.Proj);
                }
            }

            #endregion
        }

        /// <summary>
        /// Collects errors for a single coordinate system through the overload that returns a new
        /// ValidationErrors, and throws if any were found.
        /// </summary>
        protected void ValidateMapCoordinateSystemAndThrow(MapCoordinateSystem mapCoordinateSystem)
        {
            ValidationErrors validationErrors = ValidateMapCoordinateSystem(mapCoordinateSystem);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Validation failed", validationErrors);
            }
        }

        /// <summary>
        /// Stops at the first invalid coordinate system, because that item's check throws. Items
        /// after it in the sequence are not checked.
        /// </summary>
        protected void ValidateMapCoordinateSystemsAndThrow(
            IEnumerable<MapCoordinateSystem> mapCoordinateSystems)
        {
            foreach (var mapCoordinateSystem in mapCoordinateSystems)
            {
                ValidateMapCoordinateSystemAndThrow(mapCoordinateSystem);
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Looks up the layer definition tied to this index and deletes it through the
        /// layer-definition delete path. The index itself is not removed directly here.
        /// </summary>
        public void DeleteMapDatasetIndex(MapDatasetIndex mapDatasetIndex)
        {
            IDatasetMapLayerDefinition iDatasetMapLayerDefinition;
            LoadMapLayerDefinition(mapDatasetIndex, out iDatasetMapLayerDefinition);
            DeleteIMapLayerDefinition(iDatasetMapLayerDefinition);
        }

        /// <summary>
        /// Drops the physical data table whose name is stored on the index. The script comes from
        /// the Scripts helper and runs as a non-query through the map SqlManager.
        /// </summary>
        public void DeleteMapDatasetIndexDataTable(MapDatasetIndex mapDatasetIndex)
        {
            var sqlScript = Scripts.GetDropTable(mapDatasetIndex.TableName);
            ServiceLocator.Manager.Map.SqlManager.ExecuteNonQuery(sqlScript);
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Builds a filter that matches shared rows (uui_Project is null) plus, when a project is
        /// open, rows of that project. With table "m" the column is "m.uui_Project"; with no table
        /// it is the bare "uui_Project". With no current project only the null test is returned, so
        /// project-owned rows are hidden.
        /// </summary>
        public ICriterion GetProjectCriterion(string table = null)
        {
            string uui_Project = null;
            if (table != null)
            {
                uui_Project = table + ".";
            }
            uui_Project += "uui_Project";
            ICriterion criterion = Restrictions.IsNull(uui_Project);
            var currentProjectId = ServiceLocator.Manager.Project.CurrentProjectID;
            if (currentProjectId != null)
            {
                criterion = Restrictions.Or(
                    criterion,
                    Restrictions.Eq(uui_Project,
                        (Guid)currentProjectId));
            }
            return criterion;
        }

        #endregion

        #region Load MapDatasetIndex

        /// <summary>
        /// Returns null in the out parameter when no row matches the id or the row belongs to a
        /// different project.
        /// </summary>
        public void LoadMapDatasetIndex(Guid id, out MapDatasetIndex mapDatasetIndex)
        {
            var criteria = DetachedCriteria.For<MapDatasetIndex>()
                .Add(ServiceLocator.CPM.Map.GetProjectCriterion())
                .Add(Restrictions.IdEq(id));
            mapDatasetIndex = ServiceLocator.Persistance.Load<MapDatasetIndex>(criteria);
        }

        public void LoadMapDatasetIndex(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition,
            out DxfMapDatasetIndex dxfMapDatasetIndex)
        {
            MapDatasetIndex mapDatasetIndex;
            LoadMapDatasetIndex(dxfDatasetMapLayerDefinition, out mapDatasetIndex);
            // The "as" cast gives null when the stored index is not a DXF index, as well as when
            // none was found.
            dxfMapDatasetIndex = mapDatasetIndex as DxfMapDatasetIndex;
        }

        public void LoadMapDatasetIndex(IDatasetMapLayerDefinition iDatasetMapLayerDefinition,
            out MapDatasetIndex mapDatasetIndex)
        {
            // The definition's uui_MapDatasetIndex must be set, because the cast to Guid fails
            // when it is null. DeleteIDatasetMapLayerDefinition checks this before calling.
            var criteria = DetachedCriteria.For<MapDatasetIndex>()
                .Add(Restrictions.IdEq((Guid)iDatasetMapLayerDefinition.uui_MapDatasetIndex))
                .Add(ServiceLocator.CPM.Map.GetProjectCriterion());
            mapDatasetIndex = ServiceLocator.Persistance.Load<MapDatasetIndex>(criteria);
        }

        public void LoadMapDatasetIndex(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition,
            out ShpMapDatasetIndex shpMapDatasetIndex)
        {
            MapDatasetIndex mapDatasetIndex;
            LoadMapDatasetIndex(shpDatasetMapLayerDefinition, out mapDatasetIndex);
            // The "as" cast gives null when no index is found or when the stored index is of
            // another subtype.
            shpMapDatasetIndex = mapDatasetIndex as ShpMapDatasetIndex;
        }

        #endregion

        #region Save MapDatasetIndex

        /// <summary>
        /// The project is stamped only after validation passes, so a new index always belongs to
        /// whatever project is current at save time, or to none if no project is open.
        /// </summary>
        public void SaveMapDatasetIndex(MapDatasetIndex mapDatasetIndex)
        {
            ValidationErrors validationErrors = ValidateMapDatasetIndex(mapDatasetIndex);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Save validation failed", validationErrors);
            }
            mapDatasetIndex.uui_Project = ServiceLocator.Manager.Project.CurrentProjectID;
            ServiceLocator.Persistance.Save(mapDatasetIndex);
        }

        #endregion

        #region Update MapDatasetIndex

        /// <summary>
        /// Unlike the save path, this does not reassign uui_Project.
        /// </summary>
        public void UpdateMapDatasetIndex(MapDatasetIndex mapDatasetIndex)
        {
            ValidationErrors validationErrors = ValidateMapDatasetIndex(mapDatasetIndex);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Update validation failed", validationErrors);
            }

            // The index row is updated first, and then its name is copied to the linked layer
            // definition so the two stay in step. This needs a layer definition to exist for the
            // index, because the loaded object is used without a null check.
            ServiceLocator.Persistance.Update(mapDatasetIndex);

            IDatasetMapLayerDefinition iDatasetMapLayerDefinition;
            LoadMapLayerDefinition(mapDatasetIndex, out iDatasetMapLayerDefinition);
            iDatasetMapLayerDefinition.DisableConfigPackIdReset = true; //Stop the ConfigPackId being set - we've just loaded it
            iDatasetMapLayerDefinition.Name = mapDatasetIndex.Name;
            UpdateIMapLayerDefinition(iDatasetMapLayerDefinition);
        }

        #endregion

        #region Validate MapDatasetIndex

        public ValidationErrors ValidateMapDatasetIndex(MapDatasetIndex mapDatasetIndex)
        {
            var validationErrors = new ValidationErrors();
            ValidateMapDatasetIndex(mapDatasetIndex, validationErrors);
            return validationErrors;
        }

        /// <summary>
        /// A null index adds one error and returns early, so none of the field checks below run on
        /// it.
        /// </summary>
        public void ValidateMapDatasetIndex(MapDatasetIndex mapDatasetIndex,
            ValidationErrors validationErrors)
        {
            if (mapDatasetIndex == null)
            {
                validationErrors.Add("MapDatasetIndex", "MapDatasetIndex is null");
                return;
            }

            #region Mandatory Fields

            if (string.IsNullOrWhiteSpace(mapDatasetIndex.Name))
            {
                validationErrors.Add("Name", "Name is not set");
            }
            else if (!ModelNames.NAME_REGEX.IsMatch(mapDatasetIndex.Name))
            {
                validationErrors.Add("Name", "Name contains invalid characters");
            }
            else
            {
                // Counts other indexes with the same name, leaving out this index's own Id. No
                // project criterion is added, so a name used in any project counts as taken.
                var criteria = DetachedCriteria.For<MapDatasetIndex>()
                    .Add(Restrictions.Eq("Name", mapDatasetIndex.Name))
                    .Add(Restrictions.Not(Restrictions.Eq(Projections.Id(), mapDatasetIndex.Id)))
                    .SetProjection(Projections.RowCount());

                var instanceCount = ServiceLocator.Persistance.Load<int>(criteria);
                if (instanceCount > 0)
                {
                    validationErrors.Add("Name", "Name is not available");
                }
            }

            if (string.IsNullOrWhiteSpace(mapDatasetIndex.TableName))
            {
                validationErrors.Add("TableName", "TableName cannot be null");
            }

            // The coordinate system must be set and must also resolve to an existing record. A
            // Guid that points at nothing adds a different error from a missing one.
            if (mapDatasetIndex.uui_MapCoordinateSystem == null)
            {
                validationErrors.Add("MapCoordinateSystem", "MapCoordinateSystem cannot be null");
            }
            else
            {
                MapCoordinateSystem mapCoordinateSystem;
                LoadMapCoordinateSystem((Guid)mapDatasetIndex.uui_MapCoordinateSystem, out mapCoordinateSystem);
                if (mapCoordinateSystem == null)
                {
                    validationErrors.Add("MapCoordinateSystem", "MapCoordinateSystem value is not valid");
                }
            }

            #endregion
        }

        #endregion

        #region MapDefinition

        /// <summary>
        /// Persists through MapCPMSave only after every check, including the config-pack uniqueness
        /// check, has passed.
        /// </summary>
        public void SaveMapDefinition(MapDefinition mapDefinition)
        {
            ValidationErrors validationErrors = ValidateMapDefinition(mapDefinition);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Save validation failed", validationErrors);
            }

            MapCPMSave(mapDefinition);
        }

        public void UpdateMapDefinition(MapDefinition mapDefinition)
        {
            ValidationErrors validationErrors = ValidateMapDefinition(mapDefinition);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Update validation failed", validationErrors);
            }

            MapCPMUpdate(mapDefinition);
        }

        public ValidationErrors ValidateMapDefinition(MapDefinition mapDefinition)
        {
            var validationErrors = new ValidationErrors();
            ValidateMapDefinition(mapDefinition, validationErrors);
            return validationErrors;
        }

        /// <summary>
        /// Same early return on null as the dataset-index validator, and the same order of name
        /// checks: blank, then regex, then uniqueness.
        /// </summary>
        protected void ValidateMapDefinition(MapDefinition mapDefinition,
            ValidationErrors validationErrors)
        {
            if (mapDefinition == null)
            {
                validationErrors.Add("MapDefinition", "Map Definition is not set");
                return;
            }

            #region Mandatory Fields

            if (string.IsNullOrWhiteSpace(mapDefinition.Name))
            {
                validationErrors.Add("Name", "Map Definition Name is not set");
            }
            else if (!ModelNames.NAME_REGEX.IsMatch(mapDefinition.Name))
            {
                validationErrors.Add("Name", "Map Definition Name contains invalid characters");
            }
            else
            {
                // Name uniqueness here is limited by the config-pack filter from the CPM manager,
                // so the same name can exist outside the active filter. The row count is read with
                // List(...).Single(), which expects exactly one result row.
                var criteria = DetachedCriteria.For<MapDefinition>()
                    .Add(Restrictions.Eq("Name", mapDefinition.Name))
                    .Add(Restrictions.Not(Restrictions.Eq(Projections.Id(), mapDefinition.Id)))
                    .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                    .SetProjection(Projections.RowCount());

                var instanceCount = ServiceLocator.Persistance.List<int>(criteria).Single();
                if (instanceCount > 0)
                {
                    validationErrors.Add("Name", "Map Definition Name is already used - choose another name");
                }
            }

            if (mapDefinition.uui_MapCoordinateSystem == null)
            {
                validationErrors.Add("Map Coordinate System", "Map Definition must have a Map Coordinate System set");
            }
            else
            {
                MapCoordinateSystem mapCoordinateSystem;
                LoadMapCoordinateSystem((Guid)mapDefinition.uui_MapCoordinateSystem, out mapCoordinateSystem);
                if (mapCoordinateSystem == null)
                {
                    validationErrors.Add("Map Coordinate System", "Map Definition does not refer to an existing Map Coordinate System");
                }
            }
            #endregion

            // The manager's uniqueness check runs only when all mandatory-field checks passed. A
            // definition with a bad name or coordinate system never reaches it.
            if (!validationErrors.HasValidationErrors)
            {
                validationErrors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(mapDefinition));
            }
        }

        protected void ValidateMapDefinitionAndThrow(MapDefinition mapDefinition)
        {
            ValidationErrors validationErrors = ValidateMapDefinition(mapDefinition);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Validation failed", validationErrors);
            }
        }

        #endregion MapDefinition

        #region MapLayerDefinition

        #region DeleteMapLayerDefinition

        /// <summary>
        /// Legend groups are not removed as rows. Their sysAction is set to 'delete' and the
        /// current user is recorded, with the config-pack filter added to the WHERE clause. This
        /// runs before the visitor so the groups are marked no matter which type-specific delete
        /// follows.
        /// </summary>
        public void DeleteMapLayerDefinition(MapLayerDefinition mapLayerDefinition)
        {
            // 1. Delete MapLegendGroup from the Database
            var query = new DirectSQLQuery(
            @"update CPM_MapLegendGroup
                                       set sysAction = 'delete',
                                       sysUser = @sysUser
                                       where MapLayerDefinition = @mapLayerDefinitionId");

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(MapLegendGroup), query);

            query.AddParameter("@sysUser", ServiceLocator.Manager.Auth.CurrentUserId);
            query.AddParameter("@mapLayerDefinitionId", mapLayerDefinition.Id);
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);

            // 2. Call the visitor
            DeleteMapLayerDefinitionVisitor.Visit(mapLayerDefinition);
        }

        /// <summary>
        /// Static overloads have no instance, so they reach MapCPMDelete through
        /// ServiceLocator.CPM.Map.
        /// </summary>
        protected internal static void DeleteMapLayerDefinition(BingMapLayerDefinition bingMapLayerDefinition)
        {
            ServiceLocator.CPM.Map.MapCPMDelete(bingMapLayerDefinition);
        }

        /// <summary>
        /// Dataset-backed layers remove their index and data table first, and then the definition
        /// itself.
        /// </summary>
        protected internal static void DeleteMapLayerDefinition(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition)
        {
            DeleteIDatasetMapLayerDefinition(dxfDatasetMapLayerDefinition);
            ServiceLocator.CPM.Map.MapCPMDelete(dxfDatasetMapLayerDefinition);
        }

        /// <summary>
        /// Definitions with no linked index are skipped. Otherwise the index must be loaded before
        /// its row is deleted, because DeleteMapDatasetIndexDataTable reads TableName from that
        /// loaded object to drop the table.
        /// </summary>
        protected static void DeleteIDatasetMapLayerDefinition(IDatasetMapLayerDefinition iDatasetMapLayerDefinition)
        {
            if (iDatasetMapLayerDefinition.uui_MapDatasetIndex != null)
            {
                MapDatasetIndex mapDatasetIndex;
                ServiceLocator.CPM.Map.LoadMapDatasetIndex(iDatasetMapLayerDefinition, out mapDatasetIndex);
                ServiceLocator.Persistance.Delete(mapDatasetIndex); // Ensure the MapDatasetIndex is also deleted
                ServiceLocator.CPM.Map.DeleteMapDatasetIndexDataTable(mapDatasetIndex);
            }
        }

        protected static void DeleteILocationGroupMapLayerDefinition(ILocationGroupMapLayerDefinition iLocationGroupMapLayerDefinition)
        {

        }

        /// <summary>
        /// Themes are loaded through the non-validating path, and each one is passed to
        /// DeleteMapLayerTheme before the owning definition is deleted by the caller.
        /// </summary>
        protected void DeleteIMapLayerThemeMapLayerDefinition(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            ICollection<MapLayerTheme> mapLayerThemes;
            LoadMapLayerThemesWithoutValidation(iMapLayerThemeMapLayerDefinition, out mapLayerThemes);
            foreach (var mapLayerTheme in mapLayerThemes)
            {
                ServiceLocator.CPM.Map.DeleteMapLayerTheme(mapLayerTheme);
            }
        }

        protected static void DeleteISearchDefinitionMapLayerDefinition(ISearchDefinitionMapLayerDefinition iSearchDefinitionMapLayerDefinition)
        {
        }

        protected internal void DeleteMapLayerDefinition(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition)
        {
            DeleteIMapLayerThemeMapLayerDefinition(locationCentroidSqlMapLayerDefinition);
            MapCPMDelete(locationCentroidSqlMapLayerDefinition);
        }

        /// <summary>
        /// Location-group layers run the location-group step, then theme deletion, then
        /// MapCPMDelete. The same order is used by the centroid variant below.
        /// </summary>
        protected internal void DeleteMapLayerDefinition(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition)
        {
            DeleteILocationGroupMapLayerDefinition(locationGroupBoundsSqlMapLayerDefinition);
            DeleteIMapLayerThemeMapLayerDefinition(locationGroupBoundsSqlMapLayerDefinition);
            MapCPMDelete(locationGroupBoundsSqlMapLayerDefinition);
        }

        protected internal void DeleteMapLayerDefinition(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition)
        {
            DeleteILocationGroupMapLayerDefinition(locationGroupCentroidSqlMapLayerDefinition);
            DeleteIMapLayerThemeMapLayerDefinition(locationGroupCentroidSqlMapLayerDefinition);
            MapCPMDelete(locationGroupCentroidSqlMapLayerDefinition);
        }

        protected internal void DeleteMapLayerDefinition(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition)
        {
            DeleteIMapLayerThemeMapLayerDefinition(projectBoundsSqlMapLayerDefinition);
            MapCPMDelete(projectBoundsSqlMapLayerDefinition);
        }

        protected internal void DeleteMapLayerDefinition(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition)
        {
            DeleteIMapLayerThemeMapLayerDefinition(projectCentroidSqlMapLayerDefinition);
            MapCPMDelete(projectCentroidSqlMapLayerDefinition);
        }

        /// <summary>
        /// Saved-search layers delete their themes, run the search-definition step, and then delete
        /// the definition.
        /// </summary>
        protected internal void DeleteMapLayerDefinition(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition)
        {
            DeleteIMapLayerThemeMapLayerDefinition(savedSearchCentroidSqlMapLayerDefinition);
            DeleteISearchDefinitionMapLayerDefinition(savedSearchCentroidSqlMapLayerDefinition);
            MapCPMDelete(savedSearchCentroidSqlMapLayerDefinition);
        }

        protected internal static void DeleteMapLayerDefinition(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition)
        {
            DeleteIDatasetMapLayerDefinition(shpDatasetMapLayerDefinition);
            ServiceLocator.CPM.Map.MapCPMDelete(shpDatasetMapLayerDefinition);
        }

        protected internal static void DeleteMapLayerDefinition(UserDefinedWmsMapLayerDefinition userDefinedWmsMapLayerDefinition)
        {
            ServiceLocator.CPM.Map.MapCPMDelete(userDefinedWmsMapLayerDefinition);
        }

        protected internal static void DeleteMapLayerDefinition(WmsMapLayerDefinition wmsMapLayerDefinition)
        {
            ServiceLocator.CPM.Map.MapCPMDelete(wmsMapLayerDefinition);
        }

        #endregion DeleteMapLayerDefinition

        #region LoadMapLayerDefinition

        /// <summary>
        /// A definition that is found is validated at once and throws if invalid. When nothing is
        /// found the out value is null and no validation runs.
        /// </summary>
        public void LoadMapLayerDefinition(Guid id, out MapLayerDefinition mapLayerDefinition)
        {
            LoadMapLayerDefinitionWithoutValidation(id, out mapLayerDefinition);
            if (mapLayerDefinition != null)
            {
                ValidateMapLayerDefinitionAndThrow(mapLayerDefinition);
            }
        }

        public void LoadMapLayerDefinition(MapDataset mapDataset, out IDatasetMapLayerDefinition iDatasetMapLayerDefinition)
        {
            LoadMapLayerDefinition(mapDataset.MapDatasetIndex, out iDatasetMapLayerDefinition);
        }

        /// <summary>
        /// Looks up the dataset layer definition by the index's Id, which connects an index to its
        /// definition.
        /// </summary>
        public void LoadMapLayerDefinition(MapDatasetIndex mapDatasetIndex, out IDatasetMapLayerDefinition iDatasetMapLayerDefinition)
        {
            LoadMapLayerDefinition(mapDatasetIndex.Id, out iDatasetMapLayerDefinition);
        }

        /// <summary>
        /// Follows two links, tooltip to theme to definition, both without validation. The result
        /// is null when the definition does not implement the tooltip interface.
        /// </summary>
        public void LoadMapLayerDefinition(MapLayerThemeToolTip mapLayerThemeToolTip,
                    out IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition)
        {
            MapLayerTheme mapLayerTheme;
            LoadMapLayerThemeWithoutValidation((Guid)mapLayerThemeToolTip.uui_MapLayerTheme, out mapLayerTheme);
            MapLayerDefinition mapLayerDefinition;
            LoadMapLayerDefinitionWithoutValidation((Guid)mapLayerTheme.uui_MapLayerDefinition, out mapLayerDefinition);
            iToolTipMapLayerThemeMapLayerDefinition = mapLayerDefinition as IToolTipMapLayerThemeMapLayerDefinition;
        }

        public void LoadMapLayerDefinition(MapLayerTheme mapLayerTheme,
            out IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition)
        {
            MapLayerDefinition mapLayerDefinition;
            LoadMapLayerDefinitionWithoutValidation((Guid)mapLayerTheme.uui_MapLayerDefinition, out mapLayerDefinition);
            // The "as" cast gives null when the definition found does not support themes.
            iMapLayerThemeMapLayerDefinition = mapLayerDefinition as IMapLayerThemeMapLayerDefinition;
        }

        public void LoadMapLayerDefinition(MapLegendGroup mapLegendGroup, out MapLayerDefinition mapLayerDefinition)
        {
            // Unlike the theme overloads, this goes through the validating load, so an invalid
            // definition throws here.
            LoadMapLayerDefinition((Guid)mapLegendGroup.uui_MapLayerDefinition, out mapLayerDefinition);
        }

        #endregion LoadMapLayerDefinition

        #region SaveMapLayerDefinition

        /// <summary>
        /// Validation must pass before MapCPMSave is called, matching the map-definition save path.
        /// </summary>
        public void SaveMapLayerDefinition(MapLayerDefinition mapLayerDefinition)
        {
            ValidationErrors validationErrors = ValidateMapLayerDefinition(mapLayerDefinition);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Save validation failed", validationErrors);
            }
            MapCPMSave(mapLayerDefinition);
        }

        #endregion

        #endregion MapLayerDefinition
    }
}
