/*
 * Reads location data for drawing through the dynamic search model. Each query builds a
 * SearchDefinition whose AND filter group keeps only locations with both easting and northing set,
 * then adds id filters and orderings. It wraps that in a Criteria with projections aliased to DTO
 * property names, turns it into SQL with ServiceLocator.Manager.Model.Build, and runs the SQL
 * through DirectSQLManager.List. The restore pair must be called in order: IsRestoreRequired
 * builds the search and hands it out, and RestoreRequiredLocationIds adds to that same search.
 * GetFilteredLocationIds turns location groups into the id lists that the other queries can take.
 */
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Locations
{
    public static class LocationPersistance
    {
        #region Restore

        /// <summary>
        /// Counts drawable locations inside DocumentManager.SelectedLocationGroupsFilter whose
        /// SysDate is later than time, and reports a restore when that count differs from
        /// expectedCount. For example, expectedCount 3 and a count of 5 gives true. The out values
        /// return the built search and id property so RestoreRequiredLocationIds can reuse them.
        /// </summary>
        public static bool IsRestoreRequired(DateTime time, int expectedCount,out SearchDefinition searchDefinition,out PropertyDefinition idPropertyDefinition)
        {
            // The Location "Id" property is the root; easting, northing and SysDate are resolved
            // relative to it so all filters share one path.
            idPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            var eastingPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Location.EASTING);
            var northingPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Location.NORTHING);
            var timestampPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Audit.SysDate);

            searchDefinition = new SearchDefinition(idPropertyDefinition)
            {
                FilterGroup = GetFilterGroup(idPropertyDefinition, eastingPropertyDefinition, northingPropertyDefinition),
                PreFilterGroup = DocumentManager.SelectedLocationGroupsFilter
            };
            // The timestamp filter joins the easting and northing filters in the same AND group,
            // so a counted location must pass all three.
            searchDefinition.FilterGroup.Filters.Add(new Filter(timestampPropertyDefinition, Operator.GreaterThan, time));

            // Any difference triggers a restore, whether the count is higher or lower than
            // expected.
            return ServiceLocator.Manager.SavedSearch.CountLocations(searchDefinition) != expectedCount;
        }

        /// <summary>
        /// Takes the search from IsRestoreRequired and changes its FilterGroup in place, so the
        /// coordinate and timestamp filters still apply. Calling it twice on the same search stacks
        /// a second NotIn filter.
        /// </summary>
        public static IList<Guid> RestoreRequiredLocationIds(
            SearchDefinition searchDefinition
           , PropertyDefinition idPropertyDefinition
           , List<Guid> existingIds)
        {
            // Leaves out ids the caller already holds. With existingIds {A, B} and matching
            // locations A, B and C, only C is returned.
            searchDefinition.FilterGroup.Filters.Add(new Filter(idPropertyDefinition, Operator.NotIn, existingIds));
            // Only the data query is generated; the total count, filtered count and group count
            // queries are switched off.
            var criteria = new Criteria(searchDefinition)
            {
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeGroupCount = false,
                IncludeMainEntityId = false,
                IncludeTotalCountCriteria = false,
            };
            // The only projection is the id, so each SQL row is read as a single Guid.
            criteria.Projections.Add(new Projection(idPropertyDefinition, ModelNames.GetPropertyName<Location>(x => x.Id)));
            var sql = ServiceLocator.Manager.Model.Build(criteria).DataCriteria;
            return ServiceLocator.DirectSQLManager.List<Guid>(sql);
        }

        #endregion

        #region Boreholes

        /// <summary>
        /// Loads drawable locations as Location objects, ordered by Id. A null or empty locationIds
        /// adds no id filter, so the result is every location with both coordinates rather than
        /// none.
        /// </summary>
        public static IList<Location> GetBoreholes(ICollection<Guid> locationIds, FilterGroup locationGroupsPreFilter)
        {
            var idPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            var eastingPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Location.EASTING);
            var northingPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Location.NORTHING);

            var searchDefinition = new SearchDefinition(idPropertyDefinition)
            {
                FilterGroup = GetFilterGroup(idPropertyDefinition, eastingPropertyDefinition, northingPropertyDefinition),
            };
            // The In filter is added only for a non-empty collection; an empty In list is never
            // sent.
            if (locationIds != null && locationIds.Count > 0)
            {
                searchDefinition.FilterGroup.Filters.Add(new Filter(idPropertyDefinition, Operator.In, locationIds));
            }

            searchDefinition.Orderings.Add(new Ordering(idPropertyDefinition, true));
            var criteria = new Criteria(searchDefinition)
            {
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeGroupCount = false,
                IncludeMainEntityId = false,
                IncludeTotalCountCriteria = false,
                TreatPickListAs = TreatPickListAs.Value,
            };
            //Projections
            criteria.Projections.Add(new Projection(idPropertyDefinition, ModelNames.GetPropertyName<Location>(x => x.Id)));
            // Each alias is the name of the matching Location property taken from the lambda, so
            // columns line up with properties when rows are read into Location. Renaming a
            // property in Location keeps the alias in step.
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Location.LOCATION_ID), ModelNames.GetPropertyName<Location>(x => x.LocationId)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Location.TYPE), ModelNames.GetPropertyName<Location>(x => x.LocationType)));
            criteria.Projections.Add(new Projection(eastingPropertyDefinition, ModelNames.GetPropertyName<Location>(x => x.Easting)));
            criteria.Projections.Add(new Projection(northingPropertyDefinition, ModelNames.GetPropertyName<Location>(x => x.Northing)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Location.GROUND_LEVEL), ModelNames.GetPropertyName<Location>(x => x.GroundLevel)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Location.FINAL_DEPTH), ModelNames.GetPropertyName<Location>(x => x.FinalDepth)));
            // SysDate is the same audit column that IsRestoreRequired compares with its time
            // argument, here read into TimeStamp.
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Audit.SysDate), ModelNames.GetPropertyName<Location>(x => x.TimeStamp)));

            var resultTransformer = new AliasResultTransformer<Location>(ServiceLocator.Manager.Model.GetPropertyAliasMap(criteria.Projections));

            var sql = ServiceLocator.Manager.Model.Build(criteria).DataCriteria;
            return ServiceLocator.DirectSQLManager.List<Location>(sql);
        }

        /// <summary>
        /// Resolves easting and northing from the given id property, then builds the same
        /// coordinate filter group as the three-argument overload.
        /// </summary>
        private static FilterGroup GetFilterGroup(PropertyDefinition idPropertyDefinition)
        {
            var eastingPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Location.EASTING);
            var northingPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(idPropertyDefinition, ModelNames.Location.NORTHING);
            return GetFilterGroup(idPropertyDefinition, eastingPropertyDefinition, northingPropertyDefinition);
        }

        /// <summary>
        /// Combines the filters with AND, so only the locations with both an easting and a northing
        /// (NotEquals with null gives NOT (... is null)) are selected: those that can be drawn.
        /// </summary>
        private static FilterGroup GetFilterGroup(PropertyDefinition idPropertyDefinition, PropertyDefinition eastingPropertyDefinition, PropertyDefinition northingPropertyDefinition)
        {
            var result = new FilterGroup
            {
                And = true,
            };
            result.Filters.Add(new Filter(eastingPropertyDefinition, Operator.NotEquals, null));
            result.Filters.Add(new Filter(northingPropertyDefinition, Operator.NotEquals, null));
            return result;
        }

        /// <summary>
        /// Loads StratumDetails rows for drawable locations as Geology, ordered by location link
        /// and then by DepthTop. The type argument names the StratumDetails property that is
        /// projected into Geology.Type, so the caller chooses which column supplies it.
        /// </summary>
        public static IList<Geology> GetGeologies(string type, ICollection<Guid> locationIds, FilterGroup locationGroupsPreFilter)
        {
            var entity = ServiceLocator.CPM.Model.GetEntity("StratumDetails");
            // The coordinate filters and the optional In filter are built on Location properties.
            // The rows themselves come from StratumDetails, and uui_LocationDetails is projected
            // as LocationId.
            var locationIdPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            var searchDefinition = new SearchDefinition(entity)
            {
                FilterGroup = GetFilterGroup(locationIdPropertyDefinition),
            };
            if (locationIds != null && locationIds.Count > 0)
            {
                searchDefinition.FilterGroup.Filters.Add(new Filter(locationIdPropertyDefinition, Operator.In, locationIds));
            }
            var locationLinkPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(entity, "uui_LocationDetails");
            var depthTopPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(entity, "DepthTop");
         
            searchDefinition.Orderings.Add(new Ordering(locationLinkPropertyDefinition, true));
            searchDefinition.Orderings.Add(new Ordering(depthTopPropertyDefinition, true));
            var criteria = new Criteria(searchDefinition)
            {
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeGroupCount = false,
                IncludeMainEntityId = false,
                IncludeTotalCountCriteria = false,
                TreatPickListAs = TreatPickListAs.Value,
            };
            //Projections
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(entity,"Id"), ModelNames.GetPropertyName<Geology>(x => x.Id)));
            criteria.Projections.Add(new Projection(locationLinkPropertyDefinition, ModelNames.GetPropertyName<Geology>(x => x.LocationId)));
            criteria.Projections.Add(new Projection(depthTopPropertyDefinition, ModelNames.GetPropertyName<Geology>(x => x.Top)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(entity, "DepthBase"), ModelNames.GetPropertyName<Geology>(x => x.Base)));
            // The type argument is passed unchanged to GetProperty, so it must name a property of
            // StratumDetails.
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(entity,type), ModelNames.GetPropertyName<Geology>(x => x.Type)));

            var sql = ServiceLocator.Manager.Model.Build(criteria).DataCriteria;
            return ServiceLocator.DirectSQLManager.List<Geology>(sql);
        }

        /// <summary>
        /// Loads OrientationAndInclination rows for drawable locations, filtered and ordered the
        /// same way as GetGeologies. Missing inclination and orientation values are replaced with
        /// fixed defaults before the rows are returned.
        /// </summary>
        public static List<InclinationAndOrientation> GetInclinationsAndOrientations(ICollection<Guid> locationIds, FilterGroup locationGroupsPreFilter)
        {
            var entity = ServiceLocator.CPM.Model.GetEntity("OrientationAndInclination");
            var locationIdPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            var searchDefinition = new SearchDefinition(entity)
            {
                FilterGroup = GetFilterGroup(locationIdPropertyDefinition),
            };
            if (locationIds != null && locationIds.Count > 0)
            {
                searchDefinition.FilterGroup.Filters.Add(new Filter(locationIdPropertyDefinition, Operator.In, locationIds));
            }
            var locationLinkPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(entity, "uui_LocationDetails");
            var depthTopPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(entity, "DepthTop");

            searchDefinition.Orderings.Add(new Ordering(locationLinkPropertyDefinition, true));
            searchDefinition.Orderings.Add(new Ordering(depthTopPropertyDefinition, true));
            var criteria = new Criteria(searchDefinition)
            {
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeGroupCount = false,
                IncludeMainEntityId = false,
                IncludeTotalCountCriteria = false,
                TreatPickListAs = TreatPickListAs.Value,
            };
            //Projections
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(entity, "Id"), ModelNames.GetPropertyName<InclinationAndOrientation>(x => x.Id)));
            criteria.Projections.Add(new Projection(locationLinkPropertyDefinition, ModelNames.GetPropertyName<InclinationAndOrientation>(x => x.LocationId)));
            criteria.Projections.Add(new Projection(depthTopPropertyDefinition, ModelNames.GetPropertyName<InclinationAndOrientation>(x => x.Top)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(entity, "DepthBase"), ModelNames.GetPropertyName<InclinationAndOrientation>(x => x.Base)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(entity, "Inclination"), ModelNames.GetPropertyName<InclinationAndOrientation>(x => x.Inclination)));
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(entity, "Orientation"), ModelNames.GetPropertyName<InclinationAndOrientation>(x => x.Orientation)));

            var sql = ServiceLocator.Manager.Model.Build(criteria).DataCriteria;
            // Rows are first read into the private temporary type, whose nullable fields can hold
            // missing values; the defaults are applied afterwards.
            var result = ServiceLocator.DirectSQLManager.List<InclinationAndOrientationTemp>(sql);
            var resultWithInclinationDefaults = new List<InclinationAndOrientation>();
            foreach (var record in result)
            {
                // A null Inclination becomes 90 and a null Orientation becomes 0. For example, a
                // row with Inclination null and Orientation 45 comes out as 90 and 45.
                resultWithInclinationDefaults.Add(new InclinationAndOrientation()
                {
                    Id = record.Id,
                    LocationId = record.LocationId,
                    Top = record.Top,
                    Base = record.Base,
                    Inclination = record.Inclination ?? 90,
                    Orientation = record.Orientation ?? 0,
                });
            }

            return resultWithInclinationDefaults;
        }
        /// <summary>
        /// Has the same property names as the projection aliases, so DirectSQLManager can fill it.
        /// Inclination and Orientation are nullable here only so the defaults can be applied
        /// afterwards.
        /// </summary>
        class InclinationAndOrientationTemp
        {
            public Guid Id { get; set; }
            public Guid LocationId { get; set; }
            public decimal Top { get; set; }
            public decimal Base { get; set; }
            public decimal? Inclination { get; set; }
            public decimal? Orientation { get; set; }
        }
        #endregion



        /// <summary>
        /// Get all location ids for the locations belonging to the provided list of locationGroups
        /// </summary>
        internal static List<Guid> GetFilteredLocationIds(List<Guid> locationGroups)
        {
            // locationGroups must not be null, since the foreach would throw on null.
            var locationIds = new List<Guid>();
            foreach (Guid locationGroup in locationGroups)
            {
                // A group that does not load stays null and is skipped without an error.
                DynamicModel newLocationGroup = null;
                ServiceLocator.Manager.LocationGroup.LoadLocationGroup(locationGroup, out newLocationGroup);
                if (newLocationGroup != null)
                {
                    ICollection<Guid> idsFromGroups = null;
                    ServiceLocator.Manager.LocationGroup.LoadLocationIds(newLocationGroup, out idsFromGroups);
                    // Groups whose id list is null or empty add nothing.
                    if (idsFromGroups != null && idsFromGroups.Count > 0)
                    {
                        locationIds.AddRange(idsFromGroups);
                    }
                }
            }
            // Duplicates are removed only when ids come from more than one group. For example, G1
            // {A, B} and G2 {B, C} give A, B, B, C, which becomes A, B, C.
            if (locationGroups.Count > 1 && locationIds.Count > 1)
            {
                locationIds = locationIds.Distinct().ToList();
            }
            // Returns null instead of an empty list. The query methods above treat a null
            // locationIds as no id filter, so passing this result to them would widen the query to
            // every drawable location.
            return locationIds.Count == 0 ? null : locationIds;
        }
    }
}
