/*
 * Manages location groups and their links to locations in the current project. CreateLocationGroup
 * builds an unsaved group model and turns a search into the distinct location ids that match it.
 * SaveLocationGroup and UpdateLocationGroup validate the group, write its row, then bring the link
 * rows into line through PersistLocationsForLocationGroup. DeleteLocationGroup removes the group's
 * map layers and marks the group and its links with sysAction 'delete'; the queries here leave out
 * rows marked that way. Queries are scoped by ServiceLocator.Manager.Project.CurrentProjectID, so
 * a current project must be set before any call.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;


namespace Cydaria.HolebaseSI.Manager.LocationGroup
{
    /// <summary>
    /// Keeps no fields; the current project, the current user and every data access come from
    /// ServiceLocator each time a method runs.
    /// </summary>
    public sealed class LocationGroupManager
    {
        #region Constructors

        public LocationGroupManager()
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// The returned group is new and unsaved, stamped only with the current project. The
        /// caller's searchDefinition is changed in place: its groupings, orderings, paging offset
        /// and prefilter are replaced. Grouping on the location Id makes the search yield one row
        /// per distinct location.
        /// </summary>
        public void CreateLocationGroup(IEntityDefinition iEntityDefinition, SearchDefinition searchDefinition, out DynamicModel locationGroup, out ICollection<Guid> locationIds)
        {
            locationGroup = new DynamicModel("LocationGroup");

            locationGroup.Set(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID);

            if (searchDefinition == null)
            {
                // A null search gives an empty id array, not null, so callers can enumerate the
                // result without a check.
                locationIds = new Guid[0];
                return;
            }

            // Change search definition
            IPropertyDefinition locationIdProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            // Any grouping or ordering left over from the caller's search would change or break
            // the one-row-per-location result, so both lists are cleared. Resetting FirstResult
            // also stops a paged search from skipping its first locations.
            searchDefinition.Groupings.Clear();
            searchDefinition.Orderings.Clear();
            searchDefinition.FirstResult = 0;
            searchDefinition.Groupings.Add(new Grouping(locationIdProperty));

            // Adding Prefilter
            EntityDefinition requiredEntity = (EntityDefinition)ServiceLocator.CPM.Model.GetEntity(iEntityDefinition);
            PropertyDefinition property = null;

            // A view refers to its location through a property named after the Location entity,
            // while a table is keyed by its own Id. Filtering that property as not null keeps only
            // rows tied to a location.
            if (requiredEntity.IsView)
            {
                property = (PropertyDefinition)ServiceLocator.CPM.Model.GetProperty(iEntityDefinition, ModelNames.Location.EntityName);
            }
            else
            {
                property = (PropertyDefinition)ServiceLocator.CPM.Model.GetProperty(iEntityDefinition, "Id");
            }

            // The caller's prefilter is nested inside a new AND group rather than overwritten.
            // Both conditions therefore hold: the location property is not null, and the original
            // filter still applies.
            FilterGroup mainFilterGroup = new FilterGroup() { And = true };

            mainFilterGroup.Filters.Add(new Filter(property, Operator.NotEquals, null));

            if (searchDefinition.PreFilterGroup != null)
            {
                mainFilterGroup.FilterGroups.Add(searchDefinition.PreFilterGroup);
            }

            searchDefinition.PreFilterGroup = mainFilterGroup;

            // Create criteria
            Criteria criteria = new Criteria(searchDefinition);

            // Only the data query is wanted, so no total, filtered or group counts are run.
            // Picklists are read as ids, and the single location-Id projection is what lets
            // Execute<Guid> return plain Guids.
            criteria.IncludeDataCriteria = true;
            criteria.IncludeFilteredCountCriteria = false;
            criteria.IncludeGroupCount = false;
            criteria.IncludeTotalCountCriteria = false;
            criteria.TreatPickListAs = TreatPickListAs.Id;
            criteria.Projections.Add(new Projection(locationIdProperty, null));

            CriteriaResult<Guid> Result = ServiceLocator.Manager.Model.Execute<Guid>(criteria);

            locationIds = Result.Results;
        }

        /// <summary>
        /// Any bounds or centroid map layer definitions for the group are deleted first. A single
        /// SQL batch then soft-deletes the group's link rows within the current project and the
        /// group row itself, which is matched by Id alone.
        /// </summary>
        public void DeleteLocationGroup(DynamicModel locationGroup)
        {
            LocationGroupBoundsSqlMapLayerDefinition hasBoundsMapLayerDefinition;
            LocationGroupCentroidSqlMapLayerDefinition hasCentroidMapLayerDefinition;

            ServiceLocator.CPM.Map.LoadMapLayerDefinition(locationGroup, out hasBoundsMapLayerDefinition, out hasCentroidMapLayerDefinition);
            if (hasBoundsMapLayerDefinition != null)
            {
                ServiceLocator.CPM.Map.DeleteIMapLayerDefinition(hasBoundsMapLayerDefinition);
            }
            if (hasCentroidMapLayerDefinition != null)
            {
                ServiceLocator.CPM.Map.DeleteIMapLayerDefinition(hasCentroidMapLayerDefinition);
            }

            // The link update passes over rows already marked 'delete', so their earlier sysUser
            // is left as it was. The group row is set to 'delete' without that check.
            DirectSQLQuery dsQueryDelete = new DirectSQLQuery(@"update COR_LocationGroupLink
                                 set sysAction = 'delete',
                                     sysUser = @sysUser
                                 where Project = @project 
                                 and LocationGroup = @locationGroup
                                 and (sysAction is null or sysAction != 'delete');
                                
                                 update COR_LocationGroup
                                 set sysAction = 'delete',
                                     sysUser = @sysUser
                                 where Id = @locationGroup;");

            dsQueryDelete.AddParameter("@sysUser", ServiceLocator.Manager.Auth.CurrentUserId);
            dsQueryDelete.AddParameter("@project", ServiceLocator.Manager.Project.CurrentProjectID);
            dsQueryDelete.AddParameter("@locationGroup", locationGroup.Id);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(dsQueryDelete);
        }

        /// <summary>
        /// Returns one summary row per non-deleted group in the current project. The joins that
        /// produce these rows are described at GetLocationGroupSummariesCriteria.
        /// </summary>
        public IEnumerable<LocationGroupSummary> GetLocationGroupSummaries()
        {
            var summariesCriteria = GetLocationGroupSummariesCriteria();

            return ServiceLocator.DirectSQLManager.List<LocationGroupSummary>(summariesCriteria);
        }

        /// <summary>
        /// Runs the same summary query as GetLocationGroupSummaries, with an extra condition
        /// restricting it to one group Id.
        /// </summary>
        public LocationGroupSummary GetLocationGroupSummary(Guid locationGroupId)
        {
            var summariesCriteria = GetLocationGroupSummariesCriteria(locationGroupId);

            return ServiceLocator.DirectSQLManager.Load<LocationGroupSummary>(summariesCriteria);
        }

        /// <summary>
        /// Reuses the project and not-deleted restrictions and adds the Id. A group that belongs to
        /// another project, or that is marked deleted, does not match.
        /// </summary>
        public void LoadLocationGroup(Guid id, out DynamicModel locationGroup)
        {
            DetachedCriteria criteria;
            LoadLocationGroupsCriteria(null, out criteria);
            criteria.Add(Restrictions.IdEq(id));

            locationGroup = ServiceLocator.Persistance.Load<DynamicModel>(criteria);
        }

        public void LoadLocationGroups(out ICollection<DynamicModel> locationGroups)
        {
            DetachedCriteria criteria;
            LoadLocationGroupsCriteria(null, out criteria);

            locationGroups = ServiceLocator.Persistance.List<DynamicModel>(criteria);
        }

        public void LoadLocationIds(DynamicModel locationGroup, out ICollection<Guid> locationIds)
        {
            locationIds = GetLocationIDsForLocationGroup(locationGroup.Id);
        }

        /// <summary>
        /// The alias is shared between the WHERE clauses built by GetLocationGroupLinksSQLCriteria
        /// and the projection added here. The projection reads the location column of each live
        /// link row as a Guid.
        /// </summary>
        public ICollection<Guid> GetLocationIDsForLocationGroup(Guid locationGroupId)
        {
            const string tableAlias = "lgl";

            var locationGroupLinksCriteria = GetLocationGroupLinksSQLCriteria(locationGroupId, tableAlias);
            // The property name has its prefix removed to form the column name, which is bracketed
            // and qualified with the alias.
            locationGroupLinksCriteria.Projections.Add(new SQLProjection("LocationDetails", $"{tableAlias}.[{ModelCPM.RemoveIdPrefixFromPropertyName("uui_LocationDetails")}]"));

            return ServiceLocator.DirectSQLManager.List<Guid>(locationGroupLinksCriteria);
        }

        /// <summary>
        /// Persists a Location Group to the COR_LocationGroup table.
        /// </summary>
        /// <param name="locationGroup">The location group to persist.</param>
        /// <param name="locationIds">The collection of Location IDs associated with the location group.</param>
        public void SaveLocationGroup(DynamicModel locationGroup, ICollection<Guid> locationIds)
        {
            // An invalid group makes the method throw before anything is written, so neither the
            // row nor its links change. A valid group is inserted through Persistance, and only
            // then are its links written, using its Id.
            ValidationErrors validationErrors = ValidateLocationGroup(locationGroup);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Save validation failed", validationErrors);
            }

            ServiceLocator.Persistance.Save(locationGroup);

            PersistLocationsForLocationGroup(locationGroup, locationIds);
        }

        /// <summary>
        /// Updates a Location Group in the COR_LocationGroup table.
        /// </summary>
        /// <param name="locationGroup">The location group to update.</param>
        /// <param name="locationIds">The collection of Location IDs associated with the location group.</param>
        public void UpdateLocationGroup(DynamicModel locationGroup, ICollection<Guid> locationIds)
        {
            // Uses the same validation as SaveLocationGroup, so the duplicate-name check again
            // excludes this group's own Id. Here the row is written with DirectSQLManager.Update
            // rather than Persistance.Save.
            ValidationErrors validationErrors = ValidateLocationGroup(locationGroup);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Update validation failed", validationErrors);
            }

            ServiceLocator.DirectSQLManager.Update(new DynamicModel[] { locationGroup });

            PersistLocationsForLocationGroup(locationGroup, locationIds);
        }

        public void PersistLocationsForLocationGroup(DynamicModel locationGroup, IEnumerable<Guid> locationIDsToPersist)
        {
            PersistLocationsForLocationGroup(locationGroup.Id, locationIDsToPersist);
        }

        /// <summary>
        /// Makes the live link rows match the requested ids. Example: existing links A, B, B and
        /// requested A, C, C. Distinct gives A, C; the dictionary holds A and the first B, and the
        /// second B is deleted as a duplicate. A is matched and dropped from the dictionary, so it
        /// is kept. C is inserted, and the leftover B is deleted. Only the differences are written.
        /// </summary>
        public void PersistLocationsForLocationGroup(Guid locationGroupId, IEnumerable<Guid> locationIDsToPersist)
        {
            // Cater for duplicate locationIDsToPersist
            locationIDsToPersist = locationIDsToPersist.Distinct();

            // Load existing linked record for Location Group
            // Note: No "link" to location matters when creating new Location Group, hence SQLCriteria must be used to load records directly (no NHibernate entities exist)
            SQLCriteria SQLCriteria = SQLCriteria.ForEntity("LocationGroupLink", "lgl");
            SQLCriteria.AddWhere("lgl.Project", ServiceLocator.Manager.Project.CurrentProjectID);
            SQLCriteria.AddWhere("lgl.LocationGroup", locationGroupId);
            SQLCriteria.AddWhere("lgl.sysAction is null or lgl.sysAction !=  'delete'");

            // The dictionary is keyed by location id, and only the first link row seen for each
            // location is kept in it.
            IList<DynamicModel> Existingll2Records = ServiceLocator.DirectSQLManager.List<DynamicModel>(SQLCriteria);

            // Process existing link records
            Dictionary<Guid, DynamicModel> ExistingLocations = new Dictionary<Guid, DynamicModel>();
            List<DynamicModel> Duplicates = new List<DynamicModel>();
            foreach (DynamicModel LinkRecord in Existingll2Records)
            {
                Guid LocationID =  LinkRecord.Get<Guid>("uui_LocationDetails");
                if (!ExistingLocations.ContainsKey(LocationID))
                {
                    ExistingLocations[LocationID] = LinkRecord;
                }
                else
                {
                    Duplicates.Add(LinkRecord);
                }
            }

            // Remove any duplicates from database (unlikely)
            if (Duplicates.Count > 0)
            {
                ServiceLocator.DirectSQLManager.Delete(Duplicates.ToArray());
            }

            // Determine which locations to create / delete
            Dictionary<Guid, DynamicModel> DeleteLinkRecords = ExistingLocations;
            List<Guid> NewLocations = new List<Guid>();
            foreach (Guid LocationID in locationIDsToPersist)
            {
                if (DeleteLinkRecords.ContainsKey(LocationID))
                {
                    // Link record exists - delete from deleteLocations dictionary - will later delete remainiing
                    DeleteLinkRecords.Remove(LocationID);
                }
                else
                {
                    // No record for Location entity - create 
                    NewLocations.Add(LocationID);
                }
            }

            // Persist new Link Record
            if (NewLocations.Count > 0)
            {   
                // Each new link carries the group id, the location id and the current project.
                // They are all sent in one Insert call.
                DynamicModel[] NewLinkRecords = new DynamicModel[NewLocations.Count];
                
                for (int i = 0; i < NewLinkRecords.Length; i++)
                {
                    DynamicModel NewLink = new DynamicModel("LocationGroupLink");
                    NewLink.Set("uui_LocationGroup", locationGroupId);
                    NewLink.Set("uui_LocationDetails", NewLocations[i]);
                    NewLink.Set(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID);
                    NewLinkRecords[i] = NewLink;
                }

                ServiceLocator.DirectSQLManager.Insert(NewLinkRecords);
            }

            // Delete location not used any more            
            if (DeleteLinkRecords.Count > 0)
            {
                // Whatever is still in the dictionary is a link to a location that was not
                // requested.
                ServiceLocator.DirectSQLManager.Delete(DeleteLinkRecords.Select(x => { return x.Value; }).ToArray());
            }
        }

        /// <summary>
        /// Collects problems instead of throwing; callers decide what to do when
        /// HasValidationErrors is set. A null group gives a single error. Otherwise the name is
        /// checked for being blank, then for matching NAME_REGEX, and finally for being used by
        /// another live group in the current project.
        /// </summary>
        public ValidationErrors ValidateLocationGroup(DynamicModel locationGroup)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            if (locationGroup == null)
            {
                validationErrors.Add("LocationGroup", "Location Group is null", null);
            }
            else
            {
                string name = locationGroup.Get<string>("GroupName");

                if (String.IsNullOrWhiteSpace(name))
                {
                    validationErrors.Add("Name", "Location Group Name is null", null);
                }
                else if (!ModelNames.NAME_REGEX.IsMatch(name))
                {
                    // Unlike the other errors here, this one is built explicitly with status Error
                    // and source Business.
                    validationErrors.Add(new ValidationError("Name", "Location Group Name contains invalid characters", null, ValidationStatus.Error, ValidationSource.Business));
                }

                // Check that the current project does not have a location group with the given name
                DirectSQLQuery query = new DirectSQLQuery("select count(Id)\r\n                                             from COR_LocationGroup\r\n                                             where GroupName = @GroupName\r\n                                             and Project = @Project\r\n                                             and Id != @Id\r\n                                             and (sysAction is null or sysAction != 'delete')");

                // The duplicate check runs even for a blank name. Excluding this group's own Id
                // lets an update keep its name: if group X is named "North", updating X with
                // "North" counts 0, but a new group Y named "North" counts 1 and fails.
                query.AddParameter("@GroupName", name);
                query.AddParameter("@Project", ServiceLocator.Manager.Project.CurrentProjectID);
                query.AddParameter("@Id", locationGroup.Id);

                int count = Convert.ToInt32(ServiceLocator.DirectSQLManager.ExecuteScalar(query));

                if (count != 0)
                {
                    validationErrors.Add("Name", String.Format("A Location Group named '{0}' already exists - try another name", name), null);
                }
            }

            return validationErrors;
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Builds an NHibernate criteria for the links of one group in the current project. The
        /// locationGroup argument must not be null, because its Id is read.
        /// </summary>
        private static void LoadLocationGroupLinksCriteria(DynamicModel locationGroup, out DetachedCriteria detachedCriteria)
        {
            detachedCriteria = DetachedCriteria
                                .ForEntityName("LocationGroupLink")
                                .Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID))
                                .Add(Restrictions.Eq("uui_LocationGroup", locationGroup.Id));
        }

        /// <summary>
        /// Produces only the FROM and WHERE part, for live links of one group in the current
        /// project. Callers add the projections they need.
        /// </summary>
        private static SQLCriteria GetLocationGroupLinksSQLCriteria(Guid locationGroupId, string tableAlias)
        {
            SQLCriteria sqlCriteria = SQLCriteria.ForEntity("LocationGroupLink", tableAlias);

            sqlCriteria.AddWhere($"{tableAlias}.{ModelCPM.RemoveIdPrefixFromPropertyName(ModelNames.PROJECT_ID_PROPERTY_NAME)}", ServiceLocator.Manager.Project.CurrentProjectID);
            sqlCriteria.AddWhere($"{tableAlias}.{ModelCPM.RemoveIdPrefixFromPropertyName("uui_LocationGroup")}", locationGroupId);
            sqlCriteria.AddWhere($"{tableAlias}.sysAction is null or {tableAlias}.sysAction != 'delete'");

            return sqlCriteria;
        }

        /// <summary>
        /// A null name returns every group in the current project, excluding soft-deleted ones.
        /// </summary>
        private static void LoadLocationGroupsCriteria(string name, out DetachedCriteria detachedCriteria)
        {
            // Rows whose sysAction is null are kept along with any value other than delete, so
            // groups never acted on are still returned.
            detachedCriteria = DetachedCriteria
                                .ForEntityName("LocationGroup")
                                .Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID))
                                .Add(Restrictions.Or(Restrictions.IsNull("sysAction"), Restrictions.Not(Restrictions.Eq("sysAction", SysAction.delete))));
            if (name != null)
            {
                detachedCriteria.Add(Restrictions.Eq("GroupName", name));
            }
        }

        /// <summary>
        /// The inner query counts each group's live links. Because it uses a left join and
        /// count(lgl.Id), a group with no links still appears with a count of 0. The outer joins
        /// attach the group's live bounds map layer definition and that layer's legend group, when
        /// they exist.
        /// </summary>
        private static SQLCriteria GetLocationGroupSummariesCriteria(Guid? locationGroupId = null)
        {
            var result = SQLCriteria.For<LocationGroupSummary>();

            result.Sql =
 $@"from (select lg.Id, lg.GroupName, count(lgl.Id) as LocationsCount
                        from COR_LocationGroup as lg
                        left outer join COR_LocationGroupLink as lgl
                                     on lgl.LocationGroup = lg.Id
                                    and lgl.Project = @ProjectId
                                    and (lgl.sysAction is null or lgl.sysAction != 'delete')
                        where lg.Project = @ProjectId
                        {(locationGroupId.HasValue ? "and lg.Id = @locationGroupId" : string.Empty)}
                        and (lg.sysAction is null or lg.sysAction != 'delete')        
                        group by lg.Id, lg.GroupName) as lg
                  left outer join CPM_MapLayerDefinition as mld
                               on mld.LocationGroup = lg.Id
                              and mld.Project = @ProjectId
                              and mld.[Type] = 'LocationGroupBoundsSql'
                              and (mld.sysAction is null or mld.sysAction != 'delete')
                  left outer join CPM_MapLegendGroup as mlg
                               on mlg.MapLayerDefinition = mld.Id
                              and (mlg.sysAction is null or mlg.sysAction != 'delete')";

            result.Projections.Add(new SQLProjection("Id", "lg.Id"));
            result.Projections.Add(new SQLProjection("GroupName", "lg.GroupName"));
            result.Projections.Add(new SQLProjection("LocationsCount", "lg.LocationsCount"));
            // Turns whether a row exists into a bit. A missing mld.Id becomes '', whose LEN is 0,
            // giving 0. A GUID becomes a 36-character string, whose length of 36 converts to bit
            // 1. IsActive uses the same method on the legend group, and LayerOrder is null when
            // there is no legend group.
            result.Projections.Add(new SQLProjection("HasMapLayerDefinition", "CONVERT(bit, LEN(ISNULL(CONVERT(VARCHAR(40), mld.Id), '')))"));
            result.Projections.Add(new SQLProjection("IsActive", "CONVERT(bit, LEN(ISNULL(CONVERT(VARCHAR(40), mlg.Id), '')))"));
            result.Projections.Add(new SQLProjection("LayerOrder", "mlg.[Order]"));

            // @ProjectId is used in several joins and in the WHERE clause. @locationGroupId is
            // added only when the matching filter text was put into the SQL above.
            result.Parameters.Add("@ProjectId", ServiceLocator.Manager.Project.CurrentProjectID);
            if (locationGroupId.HasValue)
            {
                result.Parameters.Add("@locationGroupId", locationGroupId.Value);
            }

            return result;
        }

        #endregion Private Methods
    }
}
