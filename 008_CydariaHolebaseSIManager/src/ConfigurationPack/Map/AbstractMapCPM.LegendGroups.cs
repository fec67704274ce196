/*
 * Validates and persists map legend groups and validates map layer theme tooltips for the map
 * configuration pack manager. Save and update run validation first and throw an
 * HBValidationFailedException carrying the collected errors, so nothing reaches MapCPMSave or
 * MapCPMUpdate when a required field is missing. Deleting one group goes through MapCPMDelete,
 * while deleting many goes straight to ServiceLocator.DirectSQLManager. Both public
 * LoadMapLegendGroups overloads build a MapLayerDefinitionSelector, by layer id or by layer type,
 * and forward it to a selector-based overload. A static helper keeps a location group's bounds
 * area theme matched to the point theme of its centroid layer.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    public abstract partial class AbstractMapCPM
    {
        /// <summary>
        /// A single lock object; because it is static, every instance and caller that locks on it
        /// shares the same lock.
        /// </summary>
        public static readonly object CacheLock = new object();

        #region MapLayerThemeToolTip

        /// <summary>
        /// Tooltips are checked in sequence order and the first invalid one throws, so later ones
        /// are never checked; an empty sequence passes.
        /// </summary>
        protected void ValidateMapLayerThemeToolTipAndThrow(IEnumerable<MapLayerThemeToolTip> mapLayerThemeToolTips)
        {
            foreach (MapLayerThemeToolTip mapLayerThemeToolTip in mapLayerThemeToolTips)
            {
                ValidateMapLayerThemeToolTipAndThrow(mapLayerThemeToolTip);
            }
        }

        /// <summary>
        /// The exception carries the full error set from this one tooltip, not just the first
        /// error.
        /// </summary>
        protected void ValidateMapLayerThemeToolTipAndThrow(MapLayerThemeToolTip mapLayerThemeToolTip)
        {
            ValidationErrors validationErrors = ValidateMapLayerThemeToolTip(mapLayerThemeToolTip);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Validation failed", validationErrors);
            }
        }

        #endregion

        #region MapLegendGroup

        public void DeleteMapLegendGroup(MapLegendGroup mapLegendGroup)
        {
            MapCPMDelete(mapLegendGroup);
        }

        /// <summary>
        /// Unlike the single-item overload, the whole array goes to DirectSQLManager in one call
        /// instead of through MapCPMDelete.
        /// </summary>
        public void DeleteMapLegendGroups(MapLegendGroup[] mapLegendGroups)
        {
            ServiceLocator.DirectSQLManager.Delete(mapLegendGroups);
        }

        /// <summary>
        /// Selects legend groups by the Id of the given layer definition.
        /// </summary>
        public void LoadMapLegendGroups(MapDefinition mapDefinition, IMapLayerDefinition iMapLayerDefinition, out ICollection<MapLegendGroup> mapLegendGroups)
        {
            MapLayerDefinitionSelector mapLayerDefinitionSelector = new MapLayerDefinitionSelector();
            mapLayerDefinitionSelector.MapLayerDefinitionId = iMapLayerDefinition.Id;
            LoadMapLegendGroups(mapDefinition, mapLayerDefinitionSelector, out mapLegendGroups);
        }

        /// <summary>
        /// Selects legend groups by layer definition type rather than by a specific layer.
        /// </summary>
        public void LoadMapLegendGroups<TMapLayerDefinition>(MapDefinition mapDefinition, out ICollection<MapLegendGroup> mapLegendGroups) where TMapLayerDefinition : MapLayerDefinition
        {
            MapLayerDefinitionSelector mapLayerDefinitionSelector = new MapLayerDefinitionSelector();
            mapLayerDefinitionSelector.Add<TMapLayerDefinition>();
            LoadMapLegendGroups(mapDefinition, mapLayerDefinitionSelector, out mapLegendGroups);
        }

        /// <summary>
        /// Validation runs before saving, so an invalid group leaves storage untouched.
        /// </summary>
        public void SaveMapLegendGroup(MapLegendGroup mapLegendGroup)
        {
            ValidationErrors validationErrors = ValidateMapLegendGroup(mapLegendGroup);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Save validation failed", validationErrors);
            }

            MapCPMSave(mapLegendGroup);
        }

        public void UpdateMapLegendGroup(MapLegendGroup mapLegendGroup)
        {
            ValidationErrors validationErrors = ValidateMapLegendGroup(mapLegendGroup);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Update validation failed", validationErrors);
            }

            MapCPMUpdate(mapLegendGroup);
        }

        /// <summary>
        /// Wraps the overload below with a fresh error collection, so the result holds only this
        /// group's errors.
        /// </summary>
        public ValidationErrors ValidateMapLegendGroup(MapLegendGroup mapLegendGroup)
        {
            ValidationErrors validationErrors = new ValidationErrors();
            ValidateMapLegendGroup(mapLegendGroup, validationErrors);
            return validationErrors;
        }

        /// <summary>
        /// Appends to the caller's collection, so several entities can report into one set. A null
        /// group records one error and stops. Otherwise the four required fields are checked
        /// independently, so every missing field is reported: a group lacking both Order and
        /// InitiallyVisible adds two errors.
        /// </summary>
        public void ValidateMapLegendGroup(MapLegendGroup mapLegendGroup, ValidationErrors validationErrors)
        {
            if (mapLegendGroup == null)
            {
                validationErrors.Add("MapLegendGroup", "MapLegendGroup is not set", null);
                return;
            }

            if (!mapLegendGroup.uui_MapDefinition.HasValue)
            {
                validationErrors.Add("MapDefinition", "MapDefinition is not set", null);
            }

            if (!mapLegendGroup.uui_MapLayerDefinition.HasValue)
            {
                validationErrors.Add("MapLayerDefinition", "MapLayerDefinition is not set", null);
            }

            if (!mapLegendGroup.Order.HasValue)
            {
                validationErrors.Add("Order", "Order is not set", null);
            }

            if (!mapLegendGroup.InitiallyVisible.HasValue)
            {
                validationErrors.Add("InitiallyVisible", "InitiallyVisible is not set", null);
            }
        }

        /// <summary>
        /// Stops at the first invalid group, so the exception describes only that group.
        /// </summary>
        protected void ValidateMapLegendGroupAndThrow(IEnumerable<MapLegendGroup> mapLegendGroups)
        {
            foreach (MapLegendGroup mapLegendGroup in mapLegendGroups)
            {
                ValidateMapLegendGroupAndThrow(mapLegendGroup);
            }
        }

        protected void ValidateMapLegendGroupAndThrow(MapLegendGroup mapLegendGroup)
        {
            ValidationErrors validationErrors = ValidateMapLegendGroup(mapLegendGroup);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Validation failed", validationErrors);
            }
        }

        #endregion
        
        /// <summary>
        /// Acts only when the theme is a point theme whose layer is a location group centroid
        /// layer; all other cases do nothing. It then copies the point theme's colour and zoom
        /// range onto the area theme of the same group's bounds layer, creating and saving that
        /// area theme first if none exists.
        /// </summary>
        protected static void TryUpdateLocationGroupBoundsAreaMapLayerThemeIfMapLayerDefinitionIsLocationGroupCentroidAndMapLayerThemeIsPointMapLayerTheme(MapLayerTheme mapLayerTheme)
        {
            PointMapLayerTheme pointMapLayerTheme = mapLayerTheme as PointMapLayerTheme;

            if (pointMapLayerTheme != null)
            {
                MapLayerDefinition mapLayerDefinition;
                // Value throws if the theme's layer definition id is unset.
                ServiceLocator.CPM.Map.LoadMapLayerDefinition(mapLayerTheme.uui_MapLayerDefinition.Value, out mapLayerDefinition);

                LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition = mapLayerDefinition as LocationGroupCentroidSqlMapLayerDefinition;

                if (locationGroupCentroidSqlMapLayerDefinition != null)
                {
                    // The location group is identified by the id stored on the centroid layer and
                    // is used to look up both of its layer definitions.
                    DynamicModel locationGroup = new DynamicModel("LocationGroup", locationGroupCentroidSqlMapLayerDefinition.uui_LocationGroup.Value);
                    LocationGroupBoundsSqlMapLayerDefinition ignoreMe;
                    // Despite its name, ignoreMe receives the bounds layer definition and is used
                    // below, while the centroid variable is overwritten.
                    ServiceLocator.CPM.Map.LoadMapLayerDefinition(locationGroup, out ignoreMe, out locationGroupCentroidSqlMapLayerDefinition);
                    ICollection<MapLayerTheme> locationGroupBoundsMapLayerThemes;
                    ServiceLocator.CPM.Map.LoadMapLayerThemes(ignoreMe, out locationGroupBoundsMapLayerThemes);
                    // SingleOrDefault gives null when there is no area theme and throws when there
                    // is more than one.
                    AreaMapLayerTheme locationGroupBoundsAreaMapLayerTheme = locationGroupBoundsMapLayerThemes.OfType<AreaMapLayerTheme>().SingleOrDefault();

                    if (locationGroupBoundsAreaMapLayerTheme == null)
                    {
                        // The new theme takes the point theme's name and is saved before the
                        // shared update below.
                        locationGroupBoundsAreaMapLayerTheme = ServiceLocator.Manager.Map.CreateAreaMapLayerTheme(ignoreMe);
                        locationGroupBoundsAreaMapLayerTheme.Name = pointMapLayerTheme.Name;
                        ServiceLocator.CPM.Map.SaveMapLayerTheme(locationGroupBoundsAreaMapLayerTheme);
                    }

                    // These copies and the update run for both newly created and existing area
                    // themes.
                    locationGroupBoundsAreaMapLayerTheme.Colour = pointMapLayerTheme.Colour;
                    locationGroupBoundsAreaMapLayerTheme.MaximumMapZoomLevel = pointMapLayerTheme.MaximumMapZoomLevel;
                    locationGroupBoundsAreaMapLayerTheme.MinimumMapZoomLevel = pointMapLayerTheme.MinimumMapZoomLevel;
                    ServiceLocator.CPM.Map.UpdateMapLayerTheme(locationGroupBoundsAreaMapLayerTheme);
                }
            }
        }
    }
}
