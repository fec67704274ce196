/*
 * Validates, updates, deletes, loads and saves map layer definitions and map layer themes for the
 * map configuration pack manager. Public Validate methods build a ValidationErrors collection and
 * hand it to a visitor, which calls the overload below that matches the concrete definition or
 * theme type. Those overloads add errors and query persistence through ServiceLocator for missing
 * references and duplicate names. Save and Update validate first and throw
 * HBValidationFailedException before anything is written. Loads fetch without validation and then
 * validate each result, throwing on the first invalid one. Deletes dispatch through a visitor and
 * remove a theme's condition before the theme.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Map;
using NHibernate.Criterion;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    /// <summary>
    /// Abstract ConfigurationPackManager for Map entities.
    /// </summary>
    public abstract partial class AbstractMapCPM
    {
        #region Public Methods

        #region MapLayerDefinition Update

        /// <summary>
        /// Update an MapLayerDefinition in Persistance
        /// </summary>
        /// <param name="mapLayerDefinition">MapLayerDefinition entity</param>
        public void UpdateMapLayerDefinition(MapLayerDefinition mapLayerDefinition)
        {
            // Validation runs before any write, so an invalid definition never reaches
            // persistence.
            ValidationErrors validationErrors = ValidateMapLayerDefinition(mapLayerDefinition);

            // The exception carries the whole collection, so the caller sees every failing field
            // at once, not just the first.
            if (validationErrors.HasValidationErrors)
                throw new HBValidationFailedException("Update validation failed", validationErrors);

            // Reached only when validation produced no errors.
            MapCPMUpdate(mapLayerDefinition);
        }

        #endregion

        #region MapLayerDefinition Validate

        #region Private and protected overloaded MethodsValidateIMapLayerDefinition

        /// <summary>
        /// Shared check for dataset-backed layers; the DXF and SHP overloads both call it. It
        /// requires a dataset index id, then requires that index to exist, and only then checks the
        /// name's characters and uniqueness.
        /// </summary>
        protected static void ValidateIDatasetMapLayerDefinition(IDatasetMapLayerDefinition iDatasetMapLayerDefinition, ValidationErrors validationErrors)
        {
            // Nullable id: an unset index is reported as "must be set", while a set id with no row
            // behind it is reported as "does not exist".
            Guid? mapDatasetIndexId = iDatasetMapLayerDefinition.uui_MapDatasetIndex;

            if (mapDatasetIndexId.HasValue)
            {
                MapDatasetIndex mapDatasetIndex;
                // The index is loaded from the definition itself; a null result means no matching
                // index was found.
                ServiceLocator.CPM.Map.LoadMapDatasetIndex(iDatasetMapLayerDefinition, out mapDatasetIndex);

                if (mapDatasetIndex == null)
                {
                    validationErrors.Add("MapDatasetIndex", "MapDatasetIndex refers to an entity that does not exist");
                    // Returning early skips the name checks, so a definition with a dangling index
                    // gets only the MapDatasetIndex error.
                    return;
                }


                //if the name is a valid name, check if it already exists
                if (iDatasetMapLayerDefinition.Name != null && ModelNames.NAME_REGEX.IsMatch(iDatasetMapLayerDefinition.Name))
                {
                    // Counts other MapLayerDefinitions in the current configuration pack with the
                    // same name, excluding this one by Id so re-validating a saved row does not
                    // clash with itself. Example: a row "Roads" with Id A exists; validating Id A
                    // named "Roads" counts 0, while a new Id B named "Roads" counts 1 and gets
                    // "Name is not available".
                    DetachedCriteria criteria = DetachedCriteria.For<MapLayerDefinition>()
                        .Add(Restrictions.Eq("Name", iDatasetMapLayerDefinition.Name))
                        .Add(Restrictions.Not(

                                Restrictions.IdEq(iDatasetMapLayerDefinition.Id)
                                )
                            )
                        .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())

                        .SetProjection(Projections.RowCount());

                    //get the results

                    if (ServiceLocator.Persistance.List<int>(criteria).Single() > 0)
                        validationErrors.Add("Name", "Name is not available");
                }
                else
                {
                    // A null Name also lands here, so a missing name on a dataset layer is
                    // reported as invalid characters, not as "not set".
                    validationErrors.Add("Name", "Name contains invalid characters");
                }
            }
            else
            {
                // Without an index id the name is not checked at all.
                validationErrors.Add("MapDatasetIndex", "MapDatasetIndex must be set");
            }
        }

        /// <summary>
        /// Shared by the location group bounds and centroid overloads. The name and the location
        /// group are checked separately, so both errors can be reported together.
        /// </summary>
        protected static void ValidateILocationGroupMapLayerDefinition(ILocationGroupMapLayerDefinition iLocationGroupMapLayerDefinition, ValidationErrors validationErrors)
        {
            // IsNullOrWhiteSpace treats null, "" and "   " all as unset.
            if (string.IsNullOrWhiteSpace(iLocationGroupMapLayerDefinition.Name))
            {
                validationErrors.Add("Name", "Name is not set");
            }

            if (iLocationGroupMapLayerDefinition.uui_LocationGroup.HasValue)
            {
                DynamicModel locationGroup;
                // Looks the group up by its id through the location group manager; a null result
                // means no such group exists.
                ServiceLocator.Manager.LocationGroup.LoadLocationGroup(iLocationGroupMapLayerDefinition.uui_LocationGroup.Value, out locationGroup);

                if (locationGroup == null)
                {
                    validationErrors.Add("LocationGroup", "LocationGroup refers to an entity that does not exist");
                    return;
                }
            }
            else
            {
                // Only the presence of the id is required here; its existence is checked in the
                // branch above.
                validationErrors.Add("LocationGroup", "LocationGroup is not set");
            }
        }

        #endregion

        /// <summary>
        /// Validate a MapLayerDefinition without loading it from Persistance
        /// </summary>
        /// <param name="mapLayerDefinition">the MapLayerDefinition to validate</param>
        /// <returns>ValidationErrors</returns>
        public ValidationErrors ValidateMapLayerDefinition(MapLayerDefinition mapLayerDefinition)
        {
            // Each call gets a fresh collection, so errors from earlier validations never leak
            // into this result.
            var validationErrors = new ValidationErrors();
            ValidateMapLayerDefinition(mapLayerDefinition, validationErrors);
            return validationErrors;
        }

        /// <summary>
        /// Validate a MapLayerDefinition without loading it from Persistance
        /// </summary>
        /// <param name="mapLayerDefinition">the MapLayerDefinition to validate</param>
        /// <param name="validationErrors">the passed in validationErrors collection</param>
        public void ValidateMapLayerDefinition(MapLayerDefinition mapLayerDefinition,
                                               ValidationErrors validationErrors)
        {
            // The null guard must come first, because every later step reads properties of the
            // definition.
            if (mapLayerDefinition == null)
            {
                // The early return means a null definition yields exactly this one error.
                validationErrors.Add("MapLayerDefinition", "Map Layer Definition is not set");
                return;
            }

            // The zoom level range is checked for every definition type, before the type-specific
            // checks.
            ServiceLocator.CPM.Map.ValidateIMapZoomLevelRange(mapLayerDefinition, validationErrors);

            // The visitor calls the ValidateMapLayerDefinition overload below that matches the
            // concrete type. All errors go into the same collection, so the zoom range errors and
            // the type errors come back together.
            ValidationMapLayerDefinitionVisitor.Visit(mapLayerDefinition,validationErrors);
        }

        #region DERIVED MapLayerDefinition Validation method overloads

        /// <summary>
        /// Bing layers have no reference to check; only a non-blank name is required.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(BingMapLayerDefinition bingMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            if (string.IsNullOrWhiteSpace(bingMapLayerDefinition.Name))
            {
                validationErrors.Add("Name", "Name is not set");
            }
        }

        /// <summary>
        /// DXF layers need a dataset index that exists and a unique name matching NAME_REGEX.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            ValidateIDatasetMapLayerDefinition(dxfDatasetMapLayerDefinition, validationErrors);
        }

        /// <summary>
        /// For definitions that own themes, the name is checked first. Then the stored themes are
        /// loaded and each is validated against this definition, so a definition whose stored theme
        /// is invalid also fails.
        /// </summary>
        protected static void ValidateMapLayerDefinition(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, ValidationErrors validationErrors)
        {
            if (string.IsNullOrWhiteSpace(iMapLayerThemeMapLayerDefinition.Name))
            {
                validationErrors.Add("Name", "Name is not set");
            }

            ICollection<MapLayerTheme> mapLayerThemes;
           // In this class, LoadMapLayerThemes validates each loaded theme and throws
           // HBValidationFailedException on the first invalid one. An invalid stored theme can
           // therefore end the call with an exception before the loop below adds anything to
           // validationErrors.
           ServiceLocator.CPM.Map.LoadMapLayerThemes(iMapLayerThemeMapLayerDefinition, out mapLayerThemes);

            //check each of the themes are valid
            foreach (MapLayerTheme mapLayerTheme in mapLayerThemes)
            {
                // The definition is passed in directly, so ValidateMapLayerTheme compares against
                // it and does not reload it from persistence.
                ServiceLocator.CPM.Map.ValidateMapLayerTheme(mapLayerTheme, iMapLayerThemeMapLayerDefinition, validationErrors);
            }
        }

        /// <summary>
        /// Location centroid layers require only a non-blank name.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(LocationCentroidSqlMapLayerDefinition
                                                                      locationCentroidSqlMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            if (string.IsNullOrWhiteSpace(locationCentroidSqlMapLayerDefinition.Name))
            {
                validationErrors.Add("Name", "Name is not set");
            }
        }

        /// <summary>
        /// Bounds layers require a name and a location group that exists, through the shared
        /// location group check.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(LocationGroupBoundsSqlMapLayerDefinition
                                                                      locationGroupBoundsSqlMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            ValidateILocationGroupMapLayerDefinition(locationGroupBoundsSqlMapLayerDefinition, validationErrors);
         }

        /// <summary>
        /// Uses the same shared check as the bounds layer: a name, plus a location group id that
        /// resolves to an existing group.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(LocationGroupCentroidSqlMapLayerDefinition
                                                                      locationGroupCentroidSqlMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            ValidateILocationGroupMapLayerDefinition(locationGroupCentroidSqlMapLayerDefinition, validationErrors);
        }

        /// <summary>
        /// Project bounds layers require only a non-blank name.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(ProjectBoundsSqlMapLayerDefinition
                                                                      projectBoundsSqlMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            if (string.IsNullOrWhiteSpace(projectBoundsSqlMapLayerDefinition.Name))
            {
                validationErrors.Add("Name", "Name is not set");
            }
        }

        /// <summary>
        /// Project centroid layers require only a non-blank name.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(ProjectCentroidSqlMapLayerDefinition
                                                                      projectCentroidSqlMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            if (string.IsNullOrWhiteSpace(projectCentroidSqlMapLayerDefinition.Name))
            {
                validationErrors.Add("Name", "Name is not set");
            }
        }

        /// <summary>
        /// Saved search layers need a name and a search definition id. Only the id's presence is
        /// checked; it is not looked up in persistence.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(SavedSearchCentroidSqlMapLayerDefinition
                                                                      savedSearchCentroidSqlMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            if (string.IsNullOrWhiteSpace(savedSearchCentroidSqlMapLayerDefinition.Name))
            {
                validationErrors.Add("Name", "Name is not set");
            }

            if (!savedSearchCentroidSqlMapLayerDefinition.uui_SearchDefinition.HasValue)
            {
                validationErrors.Add("SearchDefinition", "SearchDefinition is not set");
            }
        }

        /// <summary>
        /// SHP layers go through the same dataset check as DXF layers.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            ValidateIDatasetMapLayerDefinition(shpDatasetMapLayerDefinition, validationErrors);
        }

        /// <summary>
        /// User-defined and standard WMS layers share one check for name and Uri.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(UserDefinedWmsMapLayerDefinition
                                                                      userDefinedWmsMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            ValidateIWmsMapLayerDefinition(userDefinedWmsMapLayerDefinition, validationErrors);
        }

        /// <summary>
        /// Goes through the same WMS check as the user-defined overload above.
        /// </summary>
        protected internal static void ValidateMapLayerDefinition(WmsMapLayerDefinition wmsMapLayerDefinition,
                                                                  ValidationErrors validationErrors)
        {
            ValidateIWmsMapLayerDefinition(wmsMapLayerDefinition, validationErrors);
        }

        /// <summary>
        /// WMS checks: the name must be non-blank and unused, and the Uri must be non-blank and
        /// must parse. The name and Uri checks run independently, so both can fail together.
        /// </summary>
        protected static void ValidateIWmsMapLayerDefinition(IWmsMapLayerDefinition iWmsMapLayerDefinition, ValidationErrors validationErrors)
        {
            if (string.IsNullOrWhiteSpace(iWmsMapLayerDefinition.Name))
            {
                validationErrors.Add("Name", "Name is not set");
            }
            else
            {
                #region Check for duplicate names

                // The query targets IWmsMapLayerDefinition, so a name must be unique across every
                // WMS definition type in the configuration pack, excluding this Id. No NAME_REGEX
                // check is applied here, unlike dataset layers.
                DetachedCriteria criteria = DetachedCriteria.For<IWmsMapLayerDefinition>()
                                                .Add(Restrictions.Eq("Name", iWmsMapLayerDefinition.Name))
                                                .Add(Restrictions.Not(

                                                    Restrictions.IdEq(iWmsMapLayerDefinition.Id)
                                                    )
                                                )
                                                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
                                                .SetProjection(Projections.RowCount()); //count matching records


                //get the results
                foreach (int result in ServiceLocator.Persistance.List<int>(criteria))
                {
                    //if there are no results then we can continue with the rest of our checks
                    if (result > 0)
                    {
                        // Any positive row count means another WMS definition already uses the
                        // name.
                        validationErrors.Add("Name", "Name is not available");
                        // Stops after the first positive count, so at most one "Name is not
                        // available" error is added.
                        break;
                    }
                }

                #endregion
            }

            //validate the Uri
            if (String.IsNullOrWhiteSpace(iWmsMapLayerDefinition.Uri))
            {
                // A blank Uri gets this error instead of a parse attempt.
                validationErrors.Add("Uri", "Uri is not set");
                // Returning skips building the WMS entity, since there is no Uri text to parse.
                return;
            }

            //try and create a Uri
            Uri uri = MapManager.GetWmsMapLayerEntity(iWmsMapLayerDefinition).Uri;

            //if we could not create a valid Uri then add an error
            if (uri == null)
                validationErrors.Add("Uri", "Uri must be a valid Uri", iWmsMapLayerDefinition.Uri);
        }

        /// <summary>
        /// Validate the entity being saved
        /// </summary>
        /// <param name="iMapLayerDefinition">the IMapLayerDefinition to validate</param>
        protected void ValidateMapLayerDefinitionAndThrow(IMapLayerDefinition iMapLayerDefinition)
        {
            // Validate the entity being saved
            ValidationErrors validationErrors = ValidateIMapLayerDefinition(iMapLayerDefinition);

            //if any errors, raise as an exception
            if (validationErrors.HasValidationErrors)
                throw new HBValidationFailedException("Validation failed", validationErrors);
        }

        #endregion

        #endregion

        #region MapLayerTheme Delete

        #region DERIVED MapLayerTheme Delete Overloads

        #region MapLayerTheme By Visitor Pattern Delete

        /// <summary>
        /// Entry point for deleting a theme. The visitor calls the DeleteMapLayerTheme overload for
        /// the theme's concrete type.
        /// </summary>
        public void DeleteMapLayerTheme(MapLayerTheme mapLayerTheme)
        {
            //Call Visitor Pattern equivalent for Deleting MapLayerThemes
            DeleteMapLayerThemeVisitor.Visit(mapLayerTheme);
        }

        #endregion

        /// <summary>
        /// Area themes have no extra dependants, so the generic delete (condition first, then the
        /// theme) is enough.
        /// </summary>
        protected internal static void DeleteMapLayerTheme(AreaMapLayerTheme areaMapLayerTheme)
        {
            DeleteMapLayerTheme<AreaMapLayerTheme>(areaMapLayerTheme);
        }

        /// <summary>
        /// Label themes use the generic delete: the condition first, then the theme.
        /// </summary>
        protected internal static void DeleteMapLayerTheme(LabelMapLayerTheme labelMapLayerTheme)
        {
            DeleteMapLayerTheme<LabelMapLayerTheme>(labelMapLayerTheme);
        }

        /// <summary>
        /// Line themes use the generic delete: the condition first, then the theme.
        /// </summary>
        protected internal static void DeleteMapLayerTheme(LineMapLayerTheme lineMapLayerTheme)
        {
            DeleteMapLayerTheme<LineMapLayerTheme>(lineMapLayerTheme);
        }

        /// <summary>
        /// Point themes use the generic delete: the condition first, then the theme.
        /// </summary>
        protected internal static void DeleteMapLayerTheme(PointMapLayerTheme pointMapLayerTheme)
        {
            DeleteMapLayerTheme<PointMapLayerTheme>(pointMapLayerTheme);
        }

        /// <summary>
        /// Tooltip themes need more steps. Other themes' references to this one are cleared, the
        /// theme and its condition are deleted, and then its attached tooltips are deleted.
        /// </summary>
        protected internal void DeleteMapLayerTheme(ToolTipMapLayerTheme toolTipMapLayerTheme)
        {
            Dictionary<string, Object> parameters = new Dictionary<string, Object>(2);

            // The key must match the :ToolTipMapLayerTheme placeholder in the statement below.
            parameters.Add("ToolTipMapLayerTheme", toolTipMapLayerTheme.Id);

            // Sets uui_ToolTipMapLayerTheme to NULL on every MapLayerTheme row that points at this
            // tooltip theme. This runs before the delete, so no row is left holding the deleted
            // theme's id.
            ServiceLocator.Persistance.ExecuteUpdate(
                @"UPDATE MapLayerTheme SET uui_ToolTipMapLayerTheme = NULL WHERE uui_ToolTipMapLayerTheme = :ToolTipMapLayerTheme",
                parameters);


            // Removes the theme's condition, if one exists, and then the theme.
            DeleteMapLayerTheme<ToolTipMapLayerTheme>(toolTipMapLayerTheme);

            

            // Load any attached MapLayerThemeToolTips
            // and delete them
            ICollection<MapLayerThemeToolTip> mapLayerThemeToolTips;
            // The tooltips are loaded without validation, so an invalid tooltip cannot stop the
            // delete; each one is then deleted through the map CPM.
            LoadMapLayerThemeToolTipsWithoutValidation(toolTipMapLayerTheme, out mapLayerThemeToolTips);

            //Delete Each MapLayerThemeToolTip
            foreach (MapLayerThemeToolTip mapLayerThemeToolTip in mapLayerThemeToolTips)
            {
                // Delete it
                ServiceLocator.CPM.Map.DeleteMapLayerThemeToolTip(mapLayerThemeToolTip);
            }
        }

        #endregion

        #region Private and protected overloaded Methods

        /// <summary>
        /// Builds a criteria for TMapLayerTheme that is limited to the current configuration pack.
        /// Callers add their own id or parent restrictions.
        /// </summary>
        protected static DetachedCriteria GetLoadMapLayerTheme<TMapLayerTheme>()
            where TMapLayerTheme : MapLayerTheme
        {
            DetachedCriteria criteria = DetachedCriteria.For<TMapLayerTheme>()
                .Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            return criteria;
        }

        /// <summary>
        /// The condition is deleted before the theme it belongs to.
        /// </summary>
        protected static void DeleteMapLayerTheme<TMapLayerTheme>(TMapLayerTheme mapLayerTheme) where TMapLayerTheme : MapLayerTheme
        {
            // Delete it's Condition (if it is set)
            MapLayerThemeCondition mapLayerThemeCondition;
            // A null result means the theme has no condition, and the condition delete is skipped.
            ServiceLocator.CPM.Map.LoadMapLayerThemeCondition(mapLayerTheme, out mapLayerThemeCondition);

            //if the condition was set then delete it
            if (mapLayerThemeCondition != null)
                ServiceLocator.CPM.Map.DeleteMapLayerThemeCondition(mapLayerThemeCondition);

            //Delete the MapLayerTheme
            ServiceLocator.CPM.Map.MapCPMDelete(mapLayerTheme);
        }

        #endregion

        #endregion

        #region MapLayerTheme Load

        /// <summary>
        /// Load an MapLayerTheme from Persistance and validate it after load
        /// </summary>
        /// <param name="id">Id of the MapLayerTheme</param>
        /// <param name="mapLayerTheme">MapLayerTheme entity</param>
        public void LoadMapLayerTheme(Guid id, out MapLayerTheme mapLayerTheme)
        {
            // Non-generic form: loads the theme as the base MapLayerTheme type.
            LoadMapLayerTheme<MapLayerTheme>(id, out mapLayerTheme);
        }

        /// <summary>
        /// Load an MapLayerTheme from Persistance and validate it after load
        /// </summary>
        /// <param name="id">Id of the MapLayerTheme</param>
        /// <param name="mapLayerTheme">MapLayerTheme entity</param>
        public void LoadMapLayerTheme<TMapLayerTheme>(Guid id, out TMapLayerTheme mapLayerTheme)
            where TMapLayerTheme : MapLayerTheme
        {
            // Loads the theme first, then validates it. An invalid theme raises
            // HBValidationFailedException, so the caller does not continue with it as though it
            // were valid.
            LoadMapLayerThemeWithoutValidation(id, out mapLayerTheme);
            ValidateMapLayerThemeAndThrow(mapLayerTheme);
        }

        #endregion

        #region MapLayerTheme Load Multiple

        /// <summary>
        /// Load a number of MapLayerThemes from Persistance and validate them after load
        /// </summary>
        /// <param name="iMapLayerThemeMapLayerDefinition">Id of the MapLayerDefinistion the MapLayerTheme belongs to</param>
        /// <param name="mapLayerThemes">collection of MapLayerThemes</param>
        public void LoadMapLayerThemes(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, out ICollection<MapLayerTheme> mapLayerThemes)
        {
            // Non-generic form: returns every theme of the definition as the base type.
            LoadMapLayerThemes<MapLayerTheme>(iMapLayerThemeMapLayerDefinition, out mapLayerThemes);
        }

        /// <summary>
        /// Load a number of MapLayerThemes from Persistance and validate them after load
        /// </summary>
        /// <param name="iMapLayerThemeMapLayerDefinition">Id of the MapLayerDefinistion the MapLayerTheme belongs to</param>
        /// <param name="mapLayerThemes">collection of MapLayerThemes</param>
        public void LoadMapLayerThemes<TMapLayerTheme>(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition,
                                                       out ICollection<TMapLayerTheme> mapLayerThemes) where TMapLayerTheme : MapLayerTheme
        {
            // Loads the themes by the definition's id, without validating them.
            LoadMapLayerThemesWithoutValidation(iMapLayerThemeMapLayerDefinition, out mapLayerThemes);

            // The first invalid theme throws and stops the loop, so later themes are not checked.
            foreach (TMapLayerTheme mapLayerTheme in mapLayerThemes)
            {
                MapLayerTheme theme = mapLayerTheme;
                ServiceLocator.CPM.Map.ValidateMapLayerThemeAndThrow(theme);
            }     
        }

        /// <summary>
        /// Adapter that turns a definition into its Id for the id-based loader.
        /// </summary>
        protected void LoadMapLayerThemesWithoutValidation<TMapLayerTheme>(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, out ICollection<TMapLayerTheme> mapLayerThemes) where TMapLayerTheme : MapLayerTheme
        {
            LoadMapLayerThemesWithoutValidation(iMapLayerThemeMapLayerDefinition.Id, out mapLayerThemes);
        }

        /// <summary>
        /// Load a number of ToolTipMapLayerThemes from Persistance and validate them after load
        /// </summary>
        /// <param name="iToolTipMapLayerThemeMapLayerDefinition">Id of the MapLayerDefinistion the MapLayerTheme belongs to</param>
        /// <param name="mapLayerThemes">collection of MapLayerThemes</param>
        public void LoadMapLayerThemes(IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition, out ICollection<ToolTipMapLayerTheme> mapLayerThemes)
        {
            // Loads tooltip themes by the definition's id, then validates each one the same way as
            // the generic overload.
            LoadMapLayerThemesWithoutValidation(iToolTipMapLayerThemeMapLayerDefinition.Id, out mapLayerThemes);

            foreach (MapLayerTheme mapLayerTheme in mapLayerThemes)
            {
                // Throws on the first invalid tooltip theme.
                ServiceLocator.CPM.Map.ValidateMapLayerThemeAndThrow(mapLayerTheme);
            }
        }
        #endregion

        #region MapLayerTheme Save

        /// <summary>
        /// Save an MapLayerTheme to Persistance
        /// </summary>
        /// <param name="mapLayerTheme">MapLayerTheme entity</param>
        public void SaveMapLayerTheme(MapLayerTheme mapLayerTheme)
        {
            // Same rule as Update: validate first and write only if there are no errors.
            ValidationErrors validationErrors = ValidateMapLayerTheme(mapLayerTheme);

            if (validationErrors.HasValidationErrors)
                throw new HBValidationFailedException("Save validation failed", validationErrors);

            // Reached only when validation passed.
            MapCPMSave(mapLayerTheme);
        }

        /// <summary>
        /// Issues an UPDATE that sets Id to itself, so the row is written without any value
        /// changing. A null id skips the statement.
        /// </summary>
        protected static void TouchMapLayerTheme(Guid? mapLayerThemeId)
        {
            if (mapLayerThemeId.HasValue)
            {
                //update where id is equal - not the greatest sql - but it does the job
                Dictionary<string, Object> parameters = new Dictionary<string, Object>()
                                                        {
                                                            {"id", mapLayerThemeId}
                                                        };

                // The :id placeholder is bound from the dictionary key "id".
                ServiceLocator.Persistance.ExecuteUpdate(@"UPDATE MapLayerTheme SET Id = Id WHERE Id = :id",
                                                         parameters);
            }
        }

        #endregion

        #region MapLayerTheme Update

        /// <summary>
        /// Update an MapLayerTheme in Persistance
        /// </summary>
        /// <param name="mapLayerTheme">MapLayerTheme entity</param>
        public void UpdateMapLayerTheme(MapLayerTheme mapLayerTheme)
        {
            // The theme is validated against its own stored definition, which the two-argument
            // overload loads.
            ValidationErrors validationErrors = ValidateMapLayerTheme(mapLayerTheme);

            if (validationErrors.HasValidationErrors)
                throw new HBValidationFailedException("Update validation failed", validationErrors);

            // The theme is persisted before the follow-up step below runs.
            MapCPMUpdate(mapLayerTheme);
            // Called after every successful update; as its name states, it acts on location group
            // centroid definitions with point themes.
            TryUpdateLocationGroupBoundsAreaMapLayerThemeIfMapLayerDefinitionIsLocationGroupCentroidAndMapLayerThemeIsPointMapLayerTheme(mapLayerTheme);
        }

        #endregion

        #region MapLayerTheme Validate

        #region Private and protected Overloaded Methods

        #region ValidateMapLayerThemeInternals

        /// <summary>
        /// Generic Method to validate user set properties within an IMapLayerTheme object
        /// </summary>
        /// <param name="opacity">The opacity to validate</param>
        /// <param name="hex">The colour to validate</param>
        /// <param name="validationErrors">The ValidationErrors object</param>
        /// <param name="isOutline">whether we are validating the outline or not</param>
        protected static void Validate(byte? opacity, string hex, ValidationErrors validationErrors, bool isOutline)
        {
            // The prefix is "Outline " or null. Concatenating null adds nothing, so messages read
            // "Opacity is not set" or "Outline Opacity is not set".
            String type = isOutline ? "Outline " : null;

            // Only presence is checked; the byte type already limits the value to 0 to 255.
            if (!opacity.HasValue)
                validationErrors.Add("Opacity", type + "Opacity is not set");

            // A null or blank colour is reported as not set, and the hex checks are skipped.
            if (string.IsNullOrWhiteSpace(hex))
            {
                validationErrors.Add("Colour", type + "Colour is not set");
            }
            else
            {
                // Can we create the colour from the string hex value?
                if (hex.Length == 6)
                {
                    // Example: "FF8800" has 6 characters and parses as 16746496, so it passes.
                    // "GG0000" fails the parse. "FFF" fails the length check. HexNumber also
                    // allows leading and trailing white space, so " FFFF " passes.
                    int value;
                    // The parsed value is discarded; only whether the parse succeeds matters.
                    if (!Int32.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture,
                                        out value))
                        validationErrors.Add("Colour", type + "Colour is not a valid hexadecimal number");
                }
                else
                    validationErrors.Add("Colour", type + "Colour is not the correct length - must be 6 characters long");
            }
        }

        /// <summary>
        /// Generic Method to validate user set properties within an IMapLayerTheme object
        /// </summary>
        /// <param name="validationErrors">The validationErrors object</param>
        /// <param name="isOutline">whether we are validating the outline or not</param>
        protected static void Validate(decimal? size, DistanceUnit? sizeUnit, ValidationErrors validationErrors, bool isOutline)
        {
            // Uses the same prefix scheme as the colour check. The size unit parameter is accepted
            // but not examined.
            String type = isOutline ? "Outline " : null;

            // Only the presence of a size is checked; zero and negative sizes are not rejected
            // here.
            if (!size.HasValue)
                validationErrors.Add("Size", type + "Size is not set");
        }

        #endregion

        /// <summary>
        /// Validate a MapLayerTheme without loading it from Persistance
        /// </summary>
        /// <param name="mapLayerTheme">the MapLayerTheme to validate</param>
        /// <returns>ValidationErrors</returns>
        public ValidationErrors ValidateMapLayerTheme(MapLayerTheme mapLayerTheme)
        {
            // Fresh collection per call, filled by the overload below.
            var validationErrors = new ValidationErrors();
            // The definition is resolved from the theme's own uui_MapLayerDefinition.
            ValidateMapLayerTheme(mapLayerTheme, validationErrors);
            return validationErrors;
        }

        /// <summary>
        /// Validate a MapLayerTheme without loading it from Persistance
        /// </summary>
        /// <param name="mapLayerTheme">the MapLayerTheme to validate</param>
        /// <param name="validationErrors">the passed in validationErrors collection</param>
        public void ValidateMapLayerTheme(MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
        {
            // Loaded without validation, so a faulty definition does not throw here; only the
            // theme is being judged.
            MapLayerDefinition mapLayerDefinition;

            //if there is a MapLayerDefinitionId then load it
            if (mapLayerTheme.uui_MapLayerDefinition.HasValue)
                LoadMapLayerDefinitionWithoutValidation(mapLayerTheme.uui_MapLayerDefinition.Value,
                                                        out mapLayerDefinition);
            else
                mapLayerDefinition = null;

            // If the theme has no definition id, the definition stays null and is reported as
            // "MapLayerDefinition is not set".
            ValidateMapLayerTheme(mapLayerTheme, mapLayerDefinition, validationErrors);
        }

        /// <summary>
        /// Validate a MapLayerTheme without loading it from Persistance
        /// </summary>
        /// <param name="mapLayerTheme">the MapLayerTheme to validate</param>
        /// <param name="iMapLayerDefinition">the MapLayerDefinition the MapLayerTheme is attached to</param>
        /// <param name="validationErrors">the passed in validationErrors collection</param>
        public void ValidateMapLayerTheme(MapLayerTheme mapLayerTheme, IMapLayerDefinition iMapLayerDefinition,
                                          ValidationErrors validationErrors)
        {
            // A null theme yields one error, and nothing else is checked.
            if (mapLayerTheme == null)
            {
                validationErrors.Add("MapLayerTheme", "MapLayerTheme is not set");
                return;
            }

            // Theme checks need the owning definition, so none run without one.
            if (iMapLayerDefinition == null)
            {
                validationErrors.Add("MapLayerTheme", "MapLayerDefinition is not set");
                return;
            }


            // The theme must reference the definition it is being validated against. A mismatch
            // gets one error and skips all type-specific checks.
            if (mapLayerTheme.uui_MapLayerDefinition == iMapLayerDefinition.Id)
            {
                //check it isn't null.. just in case !!
                if (!mapLayerTheme.uui_MapLayerDefinition.HasValue)
                    validationErrors.Add("MapLayerDefinition", "MapLayerDefinition must be set");

                //Call the visitor for the inherited map layer theme
                ValidationMapLayerThemeVisitor validationMapLayerThemeVisitor = new ValidationMapLayerThemeVisitor(iMapLayerDefinition, validationErrors);
                // Accept calls the ValidateMapLayerTheme overload for the theme's concrete type;
                // for example, an AreaMapLayerTheme goes to the overload below, along with this
                // definition and the shared error collection.
                mapLayerTheme.Accept(validationMapLayerThemeVisitor);
            }
            else
                validationErrors.Add("MapLayerDefinition",
                                     "The referenced MapLayerDefinition is different to the MapLayerDefinition that was passed");
        }

        #region DERIVED MapLayerTheme Validation method overloads

        /// <param name="areaMapLayerTheme">The AreaMapLayerTheme to Validate</param>
        /// <param name="iMapLayerDefinition">The MapLayerDefinition to compare the IMapLayerThemeMapLayerDefinition against</param>
        /// <param name="validationErrors">The validationErrors object passed in</param>
        protected internal static void ValidateMapLayerTheme(AreaMapLayerTheme areaMapLayerTheme, IMapLayerDefinition iMapLayerDefinition, ValidationErrors validationErrors)
        {
            //check it is a mapLayerThemeMapLayerDefinition
            IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition = iMapLayerDefinition as IMapLayerThemeMapLayerDefinition;

            // Area themes can only belong to definitions that own themes. Any other definition
            // type stops the checks here.
            if (iMapLayerThemeMapLayerDefinition == null)
            {
                validationErrors.Add("MapLayerDefinition", "MapLayerDefinition is not IMapLayerThemeMapLayerDefinition");
                return;
            }


            // The name is checked independently of the colour and outline checks.
            if (String.IsNullOrWhiteSpace(areaMapLayerTheme.Name))
            {
                validationErrors.Add("Name", "Name is not set");
            }


            // Fill opacity and colour are always required.
            Validate(areaMapLayerTheme.Opacity, areaMapLayerTheme.Colour, validationErrors, false);

            // A null OutlineColour means there is no outline, and the outline checks are skipped.
            // An empty string still enters and fails with "Outline Colour is not set".
            if (areaMapLayerTheme.OutlineColour != null)
            {
                // Requires an outline size; messages carry the "Outline " prefix.
                Validate(areaMapLayerTheme.OutlineSize, areaMapLayerTheme.OutlineSizeUnit, validationErrors, true);
                // Outline opacity and colour follow the same presence, 6-character length and hex
                // rules as the fill.
                Validate(areaMapLayerTheme.OutlineOpacity, areaMapLayerTheme.OutlineColour, validationErrors, true);
            }

            // Checks the theme's tooltip settings against the owning definition.
            ValidateIToolTipMapLayerTheme(areaMapLayerTheme, iMapLayerThemeMapLayerDefinition, validationErrors);

            // Each area theme also gets its own zoom level range check, separate from the
            // definition's range.
            ServiceLocator.CPM.Map.ValidateIMapZoomLevelRange(areaMapLayerTheme, validationErrors);
        }

        #endregion

        #endregion

        #endregion

        #endregion
        }
}
