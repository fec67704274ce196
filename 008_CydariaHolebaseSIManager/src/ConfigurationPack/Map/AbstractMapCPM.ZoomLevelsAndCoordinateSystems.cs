/*
 * Supplies the fixed zoom-level tables used by map layers and handles persistence and validation
 * for map layer definitions and map coordinate systems. The interface-typed layer definition
 * methods cast to the concrete type and hand off to the matching concrete method. Coordinate
 * systems are read by id through the shared data cache, while the no-argument load fetches every
 * row, ordered by name, and pushes them into that cache. Other queries build NHibernate criteria
 * or raw SQL and run them through the persistence or direct SQL services. Saving or updating a
 * coordinate system runs its validation first.
 */
namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using NHibernate.Criterion;
    using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;
    using NHibernate.SqlCommand;
    using Cydaria.HolebaseSI.Manager.IOC;
    using Cydaria.HolebaseSI.Manager.Persistance;
    using Cydaria.HolebaseSI.Model;
    using Cydaria.HolebaseSI.Model.Common.Validation;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
    using Cydaria.HolebaseSI.Model.Map;
    using Cydaria.HolebaseSI.Model.Persistance;
    using Cydaria.HolebaseSI.Model.Dynamic;

    public abstract partial class AbstractMapCPM
    {
        /// <summary>
        /// Each entry pairs two adjacent zoom levels with three decimal values, covering Level01 to
        /// Level04 in two entries.
        /// </summary>
        protected static IEnumerable<Tuple<MapZoomLevel, MapZoomLevel, decimal, decimal, decimal>> GetLocationByDepthMapZoomLevelsAndScaleFactors()
        {
            return new[]
            {
                Tuple.Create(MapZoomLevel.Level01, MapZoomLevel.Level02, 8.0m, 1.0m, 5.0m),
                Tuple.Create(MapZoomLevel.Level03, MapZoomLevel.Level04, 12.5m, 1.5m, 7.5m)
            };
        }

        /// <summary>
        /// Same shape as the depth table, but with four entries covering Level01 to Level08 and
        /// larger decimal values at each step.
        /// </summary>
        protected static IEnumerable<Tuple<MapZoomLevel, MapZoomLevel, decimal, decimal, decimal>> GetLocationByTypeMapZoomLevelsAndScaleFactors()
        {
            return new[]
            {
                Tuple.Create(MapZoomLevel.Level01, MapZoomLevel.Level02, 8.0m, 6.0m, 10.0m),
                Tuple.Create(MapZoomLevel.Level03, MapZoomLevel.Level04, 12.5m, 9.0m, 15.0m),
                Tuple.Create(MapZoomLevel.Level05, MapZoomLevel.Level06, 20.0m, 18.0m, 25.0m),
                Tuple.Create(MapZoomLevel.Level07, MapZoomLevel.Level08, 40.0m, 36.0m, 50.0m),
            };
        }

        /// <summary>
        /// Each entry names the same zoom level twice with one decimal value, except the last,
        /// which pairs Level19 with Level20.
        /// </summary>
        protected static IEnumerable<Tuple<MapZoomLevel, MapZoomLevel, decimal>> GetProjectGeometryMapZoomLevelsAndScaleFactors()
        {
            return new[]
            {
                Tuple.Create(MapZoomLevel.Level01, MapZoomLevel.Level01, 20.0m),
                Tuple.Create(MapZoomLevel.Level02, MapZoomLevel.Level02, 36.0m),
                Tuple.Create(MapZoomLevel.Level03, MapZoomLevel.Level03, 76.0m),
                Tuple.Create(MapZoomLevel.Level04, MapZoomLevel.Level04, 150.0m),
                Tuple.Create(MapZoomLevel.Level05, MapZoomLevel.Level05, 240.0m),
                Tuple.Create(MapZoomLevel.Level06, MapZoomLevel.Level06, 300.0m),
                Tuple.Create(MapZoomLevel.Level07, MapZoomLevel.Level07, 350.0m),
                Tuple.Create(MapZoomLevel.Level08, MapZoomLevel.Level08, 400.0m),
                Tuple.Create(MapZoomLevel.Level09, MapZoomLevel.Level09, 800.0m),
                Tuple.Create(MapZoomLevel.Level10, MapZoomLevel.Level10, 1600.0m),
                Tuple.Create(MapZoomLevel.Level11, MapZoomLevel.Level11, 2400.0m),
                Tuple.Create(MapZoomLevel.Level12, MapZoomLevel.Level12, 4000.0m),
                Tuple.Create(MapZoomLevel.Level13, MapZoomLevel.Level13, 5120.0m),
                Tuple.Create(MapZoomLevel.Level14, MapZoomLevel.Level14, 10240.0m),
                Tuple.Create(MapZoomLevel.Level15, MapZoomLevel.Level15, 20480.0m),
                Tuple.Create(MapZoomLevel.Level16, MapZoomLevel.Level16, 41960.0m),
                Tuple.Create(MapZoomLevel.Level17, MapZoomLevel.Level17, 81920.0m),
                Tuple.Create(MapZoomLevel.Level18, MapZoomLevel.Level18, 163960.0m),
                Tuple.Create(MapZoomLevel.Level19, MapZoomLevel.Level20, 320000.0m),
            };
        }

        /// <summary>
        /// Same shape as the project geometry table, but only covering Level01 to Level07. Each
        /// value here is half the geometry value for the same level.
        /// </summary>
        protected static IEnumerable<Tuple<MapZoomLevel, MapZoomLevel, decimal>> GetProjectLabelsMapZoomLevelsAndScaleFactors()
        {
            return new[]
            {
                Tuple.Create(MapZoomLevel.Level01, MapZoomLevel.Level01, 10.0m),
                Tuple.Create(MapZoomLevel.Level02, MapZoomLevel.Level02, 18.0m),
                Tuple.Create(MapZoomLevel.Level03, MapZoomLevel.Level03, 38.0m),
                Tuple.Create(MapZoomLevel.Level04, MapZoomLevel.Level04, 75.0m),
                Tuple.Create(MapZoomLevel.Level05, MapZoomLevel.Level05, 120.0m),
                Tuple.Create(MapZoomLevel.Level06, MapZoomLevel.Level06, 150.0m),
                Tuple.Create(MapZoomLevel.Level07, MapZoomLevel.Level07, 175.0m)
            };
        }

        /// <summary>
        /// Returns the property found by the map manager even when an aggregate error was added. It
        /// returns null only when the lookup itself fails, so callers must read validationErrors as
        /// well as the return value.
        /// </summary>
        protected static MapLayerProperty ValidateIMapLayerPropertyReference(IMapLayerDefinition iMapLayerDefinition, IMapLayerPropertyReference iMapLayerPropertyReference, ValidationErrors validationErrors)
        {
            // Find the property 

            MapLayerProperty mapLayerProperty = ServiceLocator.Manager.Map.GetMapLayerProperty(iMapLayerDefinition, iMapLayerPropertyReference);

            if (mapLayerProperty == null)
                validationErrors.Add("Property", "The referenced property could not be found : " + iMapLayerPropertyReference.ToString());
            else
            {
                // Checked only once the property is known, because the list of allowed aggregates
                // is looked up from that property.
                MapLayerPropertyParameters mapLayerPropertyParameters = ServiceLocator.Manager.Map.GetMapLayerPropertyParameters(iMapLayerPropertyReference);
                if (!ServiceLocator.Manager.Map.GetMapLayerPropertyAggregates(mapLayerProperty).Contains(mapLayerPropertyParameters.Aggregate))
                    validationErrors.Add("Aggregate", "The referenced property cannot be used with this aggregate");
            }

            return mapLayerProperty;
        }

        public void DeleteIMapLayerDefinition(IMapLayerDefinition iMapLayerDefinition)
        {
            // The `as` cast passes null when the argument is some other implementation of the
            // interface. The same pattern is used by the Save, Update and Validate wrappers below.
            DeleteMapLayerDefinition(iMapLayerDefinition as MapLayerDefinition);
        }

        public System.Nullable<System.DateTime> GetIMapLayerDefinitionThemesLastModifiedDateTime(IMapLayerDefinition iMapLayerDefinition)
        {
            // Takes the largest audit SysDate across all themes whose uui_MapLayerDefinition
            // equals this definition's Id.
            var criteria = DetachedCriteria
                .For<MapLayerTheme>()
                .Add(Restrictions.Eq(ModelNames.GetPropertyName<MapLayerTheme>(x => x.uui_MapLayerDefinition), iMapLayerDefinition.Id))
                .SetProjection(Projections.Max(ModelNames.Audit.SysDate));

            // The Max projection gives a single row, so SingleOrDefault yields that date, or null
            // when no theme matches.
            return ServiceLocator.Persistance.List<System.Nullable<System.DateTime>>(criteria).SingleOrDefault();
        }

        public void SaveIMapLayerDefinition(IMapLayerDefinition iMapLayerDefinition)
        {
            SaveMapLayerDefinition(iMapLayerDefinition as MapLayerDefinition);
        }

        public void UpdateIMapLayerDefinition(IMapLayerDefinition iMapLayerDefinition)
        {
            UpdateMapLayerDefinition(iMapLayerDefinition as MapLayerDefinition);
        }

        public ValidationErrors ValidateIMapLayerDefinition(IMapLayerDefinition iMapLayerDefinition)
        {
            return ValidateMapLayerDefinition(iMapLayerDefinition as MapLayerDefinition);
        }

        public void ValidateIMapLayerDefinition(IMapLayerDefinition iMapLayerDefinition, ValidationErrors validationErrors)
        {
            ValidateMapLayerDefinition(iMapLayerDefinition as MapLayerDefinition, validationErrors);
        }

        protected internal void ValidateIMapZoomLevelRange(IMapZoomLevelRange iMapZoomLevelRange, ValidationErrors validationErrors)
        {
            // Checked only when both bounds are set, and equal levels pass. For example, minimum
            // Level05 with maximum Level03 adds two errors, one keyed to each property, so both
            // fields are flagged.
            if (iMapZoomLevelRange.MaximumMapZoomLevel.HasValue && iMapZoomLevelRange.MinimumMapZoomLevel.HasValue)
                if (iMapZoomLevelRange.MaximumMapZoomLevel < iMapZoomLevelRange.MinimumMapZoomLevel)
                {
                    validationErrors.Add(nameof(iMapZoomLevelRange.MaximumMapZoomLevel), Cydaria.HolebaseSI.Model.Resources.Messages.Map_ERROR_ValidateIMapZoomLevelRange_MinimumNotGreaterThanMaximum);
                    validationErrors.Add(nameof(iMapZoomLevelRange.MinimumMapZoomLevel), Cydaria.HolebaseSI.Model.Resources.Messages.Map_ERROR_ValidateIMapZoomLevelRange_MaximumNotLessThanMinimum);
                }
        }

        public IEnumerable<string> ProjectsUsingCoordinateSystem(Guid mapCoordinateSystemId)
        {
            // Queries the Project entity under alias "p" through the direct SQL manager rather
            // than NHibernate criteria.
            var criteria = SQLCriteria.ForEntity("Project", "p");
            criteria.AddWhere("p.MapCoordinateSystem", mapCoordinateSystemId, true /*bracketsRequired*/);
            // Rows whose sysAction is null are kept, and only rows marked 'delete' are dropped.
            criteria.AddWhere("sysAction is null or sysAction != 'delete'", true /*bracketsRequired*/);
            criteria.Projections.Add(new SQLProjection("ProjectID", "ProjectID"));

            return ServiceLocator.DirectSQLManager.List<string>(criteria);
        }

        public void DeleteMapCoordinateSystem(MapCoordinateSystem mapCoordinateSystem)
        {
            ServiceLocator.Persistance.Delete(mapCoordinateSystem);
        }

        public void LoadMapCoordinateSystem(DynamicModel dynamicModel, out MapCoordinateSystem mapCoordinateSystem)
        {
            // Only "Project" models are supported. The coordinate system Guid is read from the
            // project and resolved through the cache-backed overload, and any other type throws
            // NotImplementedException.
            switch (dynamicModel.Type)
            {
                case "Project":
                {
                    var uui_MapCoordinateSystem = dynamicModel.Get<Guid>(ModelNames.Project.CoordinateSystem);
                    LoadMapCoordinateSystem(uui_MapCoordinateSystem, out mapCoordinateSystem);
                    break;
                }                
                default:
                    throw new NotImplementedException();
            }
        }

        public void SetMapCoordinateSystemActive(List<string> Crss)
        {
            // Wraps each value in single quotes, doubles any embedded quote, and turns null into
            // an empty string. For example, ["X1", "O'K"] gives 'X1','O''K'. An empty list gives
            // '' and so matches only rows whose Crs is empty.
            string crsList = "'" + string.Join("','", Crss.Select(crs => (crs ?? string.Empty).Replace("'", "''"))) + "'";
            // Only sets IsActive to 1 for the listed Crs values. Rows not in the list keep their
            // current flag.
            string sQuery = string.Format("UPDATE [CPM_MapCoordinateSystem] Set IsActive = 1 WHERE Crs IN ({0});", crsList);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(sQuery);
        }

        public void LoadMapCoordinateSystem(Guid id, out MapCoordinateSystem mapCoordinateSystem)
        {
            // Served from the shared data cache keyed by Guid. The no-argument overload below
            // fills that cache.
            mapCoordinateSystem = ServiceLocator.Manager.DataCache.GetItem<MapCoordinateSystem, Guid>(id);            
        }

        public void LoadMapCoordinateSystem(MapDefinition mapDefinition, out MapCoordinateSystem mapCoordinateSystem)
        {
            // Requires uui_MapCoordinateSystem to hold a value, since .Value is read directly.
            LoadMapCoordinateSystem(mapDefinition.uui_MapCoordinateSystem.Value, out mapCoordinateSystem);
        }
        
        public void LoadMapCoordinateSystem(out IEnumerable<MapCoordinateSystem> mapCoordinateSystems)
        {
            // Get ALL coordinate systems
            DetachedCriteria criteria = DetachedCriteria.For<MapCoordinateSystem>()
                .AddOrder(Order.Asc(nameof(MapCoordinateSystem.Name)));

            // Loads every coordinate system ordered ascending by Name, with no filter.
            mapCoordinateSystems = ServiceLocator.Persistance.List<MapCoordinateSystem>(criteria);

            if (mapCoordinateSystems.Any())
            {// Populate the cache with the complete list
                // Keyed by Id so that later Guid lookups through LoadMapCoordinateSystem(Guid,
                // ...) find these entries.
                var cacheValues = mapCoordinateSystems.Select(x => new KeyValuePair<Guid, MapCoordinateSystem>(x.Id, x));

                ServiceLocator.Manager.DataCache.AddOrUpdateCacheItems(cacheValues);
            }
        }
        /// <summary>
        /// Reads straight from the database through the direct SQL manager, skipping the data cache
        /// used by the other Guid overload.
        /// </summary>
        public MapCoordinateSystem LoadMapCoordinateSystemFromDB(Guid id)
        {
            return ServiceLocator.DirectSQLManager.Load<MapCoordinateSystem>(id);
        }

        public void SaveMapCoordinateSystem(MapCoordinateSystem mapCoordinateSystem)
        {
            // Validation runs ahead of Save, so Save is reached only if that call returns
            // normally. UpdateMapCoordinateSystem follows the same order.
            ValidateMapCoordinateSystemAndThrow(mapCoordinateSystem);
            ServiceLocator.Persistance.Save(mapCoordinateSystem);
        }

        public void UpdateMapCoordinateSystem(MapCoordinateSystem mapCoordinateSystem)
        {
            ValidateMapCoordinateSystemAndThrow(mapCoordinateSystem);
            ServiceLocator.Persistance.Update(mapCoordinateSystem);
        }

        public ValidationErrors ValidateMapCoordinateSystem(MapCoordinateSystem mapCoordinateSystem)
        {
            // Builds a fresh collection and fills it through the two-argument overload. An empty
            // result means no errors were found.
            var validationErrors = new ValidationErrors();
            ValidateMapCoordinateSystem(mapCoordinateSystem, validationErrors);
            return validationErrors;
        }
    }
}
