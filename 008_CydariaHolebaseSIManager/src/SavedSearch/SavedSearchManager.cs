/*
 * Loads, validates, saves, updates and deletes saved search definitions, and counts their results.
 * Loading goes through one secured criteria builder that limits results by the user's role and the
 * current project. Save and Update both run ValidateForPersist, which runs Validate and then a
 * duplicate-name check, and throw HBValidationFailedException instead of persisting when errors
 * are found. The count methods reshape a cloned definition into a location-grouped count query and
 * run it through the direct SQL manager. The Extract helpers walk the prefilter and filter group
 * trees recursively, plus groupings and orderings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.SavedSearch;

using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.SavedSearch
{
    /// <summary>
    /// The class has no fields. Every call reads the current user, project and model from
    /// ServiceLocator when it runs, so the same call can give different results under a different
    /// session.
    /// </summary>
    public class SavedSearchManager
    {
        /// <summary>
        /// Runs one filtered-count query for a single definition. The definition is reshaped on its
        /// clone, so the paging, grouping and ordering changes below are made on that object and
        /// not on the argument.
        /// </summary>
        public int CountLocations(SearchDefinition searchDefinition)
        {
            PropertyDefinition locationIdProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");

            searchDefinition = searchDefinition.Clone() as SearchDefinition;
            searchDefinition.FirstResult = 0;
            // Any groupings are replaced with a single grouping on the Location entity's Id
            // property, so the count query is built over location-level groups.
            searchDefinition.Groupings.Clear();
            searchDefinition.Groupings.Add(new Grouping(locationIdProperty));
            // Paging and ordering are reset because only the count query is used, never a page of
            // data.
            searchDefinition.MaxResults = 0;
            searchDefinition.Orderings.Clear();

            // Only the filtered count query is requested. Data, total-count and group-count
            // queries are turned off, and pick-list values are treated as values.
            var sqlBuilderCriteria = new Criteria(searchDefinition)
            {
                IncludeDataCriteria = false,
                IncludeFilteredCountCriteria = true,
                IncludeGroupCount = false,
                IncludeMainEntityId = true,
                IncludeTotalCountCriteria = false,
                TreatPickListAs = TreatPickListAs.Value
            };

            var criteriaResult = ServiceLocator.Manager.Model.Build(sqlBuilderCriteria);

            // Reads the single integer the filtered count query returns.
            return ServiceLocator.DirectSQLManager.Load<int>(criteriaResult.FilteredCountCriteria);
        }

        /// <summary>
        /// Does the same reshaping as CountLocations for each definition, but sends all the count
        /// queries in one List call. Results are matched back by position. Example: definitions [A,
        /// B] give criteria [cA, cB], and rawList[1] holds B's result. IncludeMainEntityId is false
        /// here, unlike in CountLocations.
        /// </summary>
        public Dictionary<Guid, int> GetResultCountLookupById(List<SearchDefinition> searchDefinitions)
        {
            var locationIdProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");

            // Build list of criteria
            var sqlCriteriaList = new List<SQLCriteria>();

            foreach (var searchDefinition in searchDefinitions)
            {
                SearchDefinition newSD = (SearchDefinition)searchDefinition.Clone();
                newSD.FirstResult = 0;
                newSD.Groupings.Clear();
                newSD.Groupings.Add(new Grouping(locationIdProperty));
                newSD.MaxResults = 0;
                newSD.Orderings.Clear();

                var sqlBuilderCriteria = new Criteria(newSD)
                {
                    IncludeDataCriteria = false,
                    IncludeFilteredCountCriteria = true,
                    IncludeGroupCount = false,
                    IncludeMainEntityId = false,
                    IncludeTotalCountCriteria = false,
                    TreatPickListAs = TreatPickListAs.Value
                };

                var criteriaResult = ServiceLocator.Manager.Model.Build(sqlBuilderCriteria);

                sqlCriteriaList.Add(criteriaResult.FilteredCountCriteria);
            }

            // List over each criterio and get the output
            var rawList = ServiceLocator.DirectSQLManager.List(sqlCriteriaList.ToArray());

            // Build dictionary with ids and count
            var dict = new Dictionary<Guid, int>();
            
            // This relies on rawList having one entry per definition, in the same order as
            // sqlCriteriaList. The indexer assignment means a repeated Id keeps the count of its
            // last occurrence.
            for (var i = 0; i < searchDefinitions.Count; i++)
            {
                // The id of the search definition
                var id = ((SearchDefinition)searchDefinitions[i]).Id;
                
                // The count output - unboxing the first output and then the first object statement first output
                var count = (int)((List<object[]>)rawList[i])[0][0];

                // Add id and count to the dictionary
                dict[id] = count;
            }

            return dict;
        }

        /// <summary>
        /// The definition is deleted first. Then any map layer definition that the Map component
        /// finds for it is deleted too. If the second step throws, the first has already been
        /// issued.
        /// </summary>
        public void Delete(SearchDefinition searchDefinition)
        {
            ServiceLocator.Persistance.Delete(searchDefinition);

            ISearchDefinitionMapLayerDefinition mapLayerDefinition;
            ServiceLocator.CPM.Map.LoadMapLayerDefinition(searchDefinition, out mapLayerDefinition);

            // Not every saved search has a map layer, so a null lookup result just means there is
            // nothing more to remove.
            if (mapLayerDefinition is not null)
            {
                ServiceLocator.CPM.Map.DeleteIMapLayerDefinition(mapLayerDefinition);
            }
        }

        /// <summary>
        /// Collects entities named by both filter trees, the groupings and the orderings. Names
        /// missing from the model are logged and skipped, not returned. Distinct removes repeats
        /// using EntityDefinition's equality.
        /// </summary>
        public List<EntityDefinition> ExtractUsedEntities(SearchDefinition searchDefinition)
        {
            var usedEntities = new List<EntityDefinition>();

            usedEntities.AddRange(ExtractUsedEntities(searchDefinition.PreFilterGroup));
            usedEntities.AddRange(ExtractUsedEntities(searchDefinition.FilterGroup));
            usedEntities.AddRange(this.ExtractUsedEntities(searchDefinition.Groupings));
            usedEntities.AddRange(this.ExtractUsedEntities(searchDefinition.Orderings));

            return usedEntities.Distinct().ToList();
        }

        /// <summary>
        /// Gathers every WhereInSessionId set on a filter in either tree. There is no Distinct
        /// here, so the same id can appear more than once.
        /// </summary>
        public List<Guid> ExtractWhereInSessionIds(SearchDefinition searchDefinition)
        {
            var whereInSessionIds = new List<Guid>();

            whereInSessionIds.AddRange(ExtractWhereInSessionIds(searchDefinition.PreFilterGroup));
            whereInSessionIds.AddRange(ExtractWhereInSessionIds(searchDefinition.FilterGroup));

            return whereInSessionIds;
        }

        /// <summary>
        /// First asks the model whether the definition itself passes IsAncestorOf against the
        /// Project entity. If it doesn't, it checks each used entity that relates to the
        /// definition, and stops at the first one that passes the same test. It returns false when
        /// neither check matches.
        /// </summary>
        public bool IsProjectAware(SearchDefinition searchDefinition)
        {
            bool isProjectAware = false;

            // Check to see if the entity is the Project entity
            var projectEntity = ServiceLocator.CPM.Model.GetEntity("Project");

            if (ServiceLocator.CPM.Model.IsAncestorOf(searchDefinition, projectEntity))
            {
                isProjectAware = true;
            }
            else
            {
                // Check to see if linked entities are project entity
                var usedEntities = this.ExtractUsedEntities(searchDefinition);
                foreach (var entity in usedEntities)
                {
                    if (ServiceLocator.CPM.Model.DoEntitiesRelate(searchDefinition, entity))
                    {
                        if (ServiceLocator.CPM.Model.IsAncestorOf(entity, projectEntity))
                        {
                            isProjectAware = true;
                            break;
                        }
                    }
                }
            }

            return isProjectAware;
        }

        /// <summary>
        /// Depth-first walk: a group's own filters are listed before those of its sub-groups. A
        /// null group, or null Filters or FilterGroups collections, add nothing.
        /// </summary>
        private static List<EntityDefinition> ExtractUsedEntities(FilterGroup filterGroup)
        {
            var usedEntities = new List<EntityDefinition>();

            if (filterGroup is not null)
            {
                if (filterGroup.Filters is not null)
                {
                    foreach (var filter in filterGroup.Filters)
                    {
                        var entity = ServiceLocator.CPM.Model.GetEntity(filter.EntityName);

                        if (entity is null)
                        {
                            Log.Warning("Search definition references entity name : " + filter.EntityName + " which is not pressent in the model");
                        }
                        else
                        {
                            usedEntities.Add(entity);
                        }
                    }
                }

                if (filterGroup.FilterGroups is not null)
                {
                    foreach (var subFilterGroup in filterGroup.FilterGroups)
                    {
                        usedEntities.AddRange(ExtractUsedEntities(subFilterGroup));
                    }
                }
            }

            return usedEntities;
        }

        /// <summary>
        /// Same depth-first walk as the entity extractor, but it collects only the filters whose
        /// WhereInSessionId has a value.
        /// </summary>
        private static List<Guid> ExtractWhereInSessionIds(FilterGroup filterGroup)
        {
            var whereInSessionIds = new List<Guid>();

            if (filterGroup is not null)
            {
                if (filterGroup.Filters is not null)
                {
                    foreach (var filter in filterGroup.Filters)
                    {
                        if (filter.WhereInSessionId.HasValue)
                        {
                            whereInSessionIds.Add(filter.WhereInSessionId.Value);
                        }
                    }
                }

                if (filterGroup.FilterGroups is not null)
                {
                    foreach (var subFilterGroup in filterGroup.FilterGroups)
                    {
                        whereInSessionIds.AddRange(ExtractWhereInSessionIds(subFilterGroup));
                    }
                }
            }

            return whereInSessionIds;
        }

        /// <summary>
        /// Instance overload used for groupings and orderings. A null sequence gives an empty list,
        /// and names not found in the model are logged and skipped.
        /// </summary>
        private List<EntityDefinition> ExtractUsedEntities(IEnumerable<IPropertyDefinition> iPropertyDefinitions)
        {
            var usedEntities = new List<EntityDefinition>();

            if (iPropertyDefinitions is not null)
            {
                foreach (var iPropertyDefinition in iPropertyDefinitions)
                {
                    var entity = ServiceLocator.CPM.Model.GetEntity(iPropertyDefinition.EntityName);

                    if (entity is null)
                    {
                        Log.Warning("Search definition references entity name : " + iPropertyDefinition.EntityName + " which is not pressent in the model");
                    }
                    else
                    {
                        usedEntities.Add(entity);
                    }
                }
            }

            return usedEntities;
        }

        /// <summary>
        /// Filters, groupings and orderings are all treated as property definitions here. Unlike
        /// ExtractUsedEntities, Groupings and Orderings go straight into AddRange, which throws on
        /// null, so both must be non-null.
        /// </summary>
        public List<IPropertyDefinition> ExtractUsedProperties(SearchDefinition searchDefinition)
        {
            var usedProperties = new List<IPropertyDefinition>();

            usedProperties.AddRange(ExtractUsedProperties(searchDefinition.PreFilterGroup));
            usedProperties.AddRange(ExtractUsedProperties(searchDefinition.FilterGroup));
            usedProperties.AddRange(searchDefinition.Groupings);
            usedProperties.AddRange(searchDefinition.Orderings);

            return usedProperties.Distinct().ToList();
        }

        /// <summary>
        /// Adds the filters themselves as property definitions, then recurses into sub-groups. Null
        /// collections at any level are skipped.
        /// </summary>
        private static List<IPropertyDefinition> ExtractUsedProperties(FilterGroup filterGroup)
        {
            var usedProperties = new List<IPropertyDefinition>();

            if (filterGroup is not null)
            {
                if (filterGroup.Filters is not null)
                {
                    usedProperties.AddRange(filterGroup.Filters);
                }

                if (filterGroup.FilterGroups is not null)
                {
                    foreach (var subFilterGroup in filterGroup.FilterGroups)
                    {
                        usedProperties.AddRange(ExtractUsedProperties(subFilterGroup));
                    }
                }
            }

            return usedProperties;
        }

        /// <summary>
        /// Flattens both filter trees into one list. Distinct drops a filter object reached twice,
        /// using Filter's equality.
        /// </summary>
        public List<Filter> ExtractFilters(SearchDefinition searchDefinition)
        {
            var usedFilters = new List<Filter>();

            usedFilters.AddRange(ExtractFilters(searchDefinition.PreFilterGroup));
            usedFilters.AddRange(ExtractFilters(searchDefinition.FilterGroup));

            return usedFilters.Distinct().ToList();
        }

        private static List<Filter> ExtractFilters(FilterGroup filterGroup)
        {
            var usedFilters = new List<Filter>();

            if (filterGroup is not null)
            {
                if (filterGroup.Filters is not null)
                {
                    usedFilters.AddRange(filterGroup.Filters);
                }

                if (filterGroup.FilterGroups is not null)
                {
                    foreach (var subFilterGroup in filterGroup.FilterGroups)
                    {
                        usedFilters.AddRange(ExtractFilters(subFilterGroup));
                    }
                }
            }

            return usedFilters;
        }

        /// <summary>
        /// Returns every definition the secured criteria allow: visible to the current user and in
        /// the current project, or with no project when none is current.
        /// </summary>
        public List<SearchDefinition> Load()
        {
            // Secured search saved searches
            var saveSearchDetachedCriteria = GetSecureSavedSearchDetachedCriteria();

            return ServiceLocator.Persistance.List<SearchDefinition>(saveSearchDetachedCriteria).ToList();
        }

        /// <summary>
        /// Runs the synchronous Load on a thread-pool thread via Task.Run, so the caller's thread
        /// is not blocked by the database call.
        /// </summary>
        public virtual async Task<List<SearchDefinition>> LoadSearchDefinitionsAsync()
        {
            return await Task.Run(() =>
            {
                return Load();
            });
        }

        /// <summary>
        /// Same Task.Run wrapping as the list version, for a single definition by id.
        /// </summary>
        public virtual async Task<SearchDefinition> LoadSearchDefinitionAsync(Guid id)
        {
            return await Task.Run(() =>
            {
                return Load(id);
            });
        }

        public SearchDefinition Load(Guid id)
        {
            // Secured search saved searches
            var saveSearchDetachedCriteria = GetSecureSavedSearchDetachedCriteria();
            // The Id restriction is added on top of the security and project restrictions. A
            // definition that exists but is hidden from this user or project is filtered out by
            // the query.
            saveSearchDetachedCriteria.Add(Restrictions.Eq("Id", id));

            return ServiceLocator.Persistance.Load<SearchDefinition>(saveSearchDetachedCriteria);
        }

        /// <summary>
        /// Owner and project are overwritten with the current user and project before validation.
        /// So the passed object is changed even when validation then throws and nothing is saved.
        /// </summary>
        public void Save(SearchDefinition searchDefinition)
        {
            // Ensure that uui_Owner and uui_Project are set
            searchDefinition.uui_Owner = ServiceLocator.Manager.Auth.CurrentUserId;
            searchDefinition.uui_Project = ServiceLocator.Manager.Project.CurrentProjectID;

            // All errors from both validation stages are gathered first, then thrown together in
            // one exception.
            var validationErrors = ValidateForPersist(searchDefinition);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Search definition failed validation on save", validationErrors);
            }

            ServiceLocator.Persistance.Save(searchDefinition);
        }

        /// <summary>
        /// Unlike Save, Update leaves owner and project as they are on the object. It runs the same
        /// validation and throws the same way before anything is persisted.
        /// </summary>
        public void Update(SearchDefinition searchDefinition)
        {
            var validationErrors = ValidateForPersist(searchDefinition);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Search definition failed validation on update", validationErrors);
            }

            ServiceLocator.Persistance.Update(searchDefinition);
        }

        /// <summary>
        /// Summaries come from hand-written SQL, not the NHibernate mapping, scoped to the current
        /// project.
        /// </summary>
        public IEnumerable<SavedSearchSummary> GetSavedSearchSummaries()
        {
            var sql = GetSavedSearchSummariesCriteria();

            return ServiceLocator.DirectSQLManager.List<SavedSearchSummary>(sql);
        }

        public SavedSearchSummary GetSavedSearchSummary(Guid savedSearchId)
        {
            var sql = GetSavedSearchSummariesCriteria(savedSearchId);

            return ServiceLocator.DirectSQLManager.Load<SavedSearchSummary>(sql);
        }

        /// <summary>
        /// The duplicate-name check only runs when Validate found nothing, so a database query is
        /// avoided for a definition that is already invalid. An empty name never reaches it.
        /// </summary>
        public ValidationErrors ValidateForPersist(SearchDefinition searchDefinition)
        {
            var validationErrors = Validate(searchDefinition);

            if (!validationErrors.HasValidationErrors)
            {
                // Check for duplicate name
                var criteria =
                    DetachedCriteria
                        .For<SearchDefinition>()
                        .Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID))
                        .Add(Restrictions.Eq("Name", searchDefinition.Name))
                        .Add(Restrictions.Not(Restrictions.Eq("Id", searchDefinition.Id)));

                if (ServiceLocator.Persistance.Count<SearchDefinition>(criteria) > 0)
                {
                    validationErrors.Add(
                        new ValidationError(string.Format(SavedSearchResources.DuplicateName, searchDefinition.Name),
                        ValidationStatus.Critical,
                        ValidationSource.ModelObject));
                }
            }

            return validationErrors;
        }

        /// <summary>
        /// Runs three independent checks and adds errors instead of throwing: the name is present,
        /// every referenced property exists in the model, and each filter relates to the main
        /// entity with a value of a fitting type.
        /// </summary>
        public ValidationErrors Validate(SearchDefinition searchDefinition)
        {
            var validationErrors = new ValidationErrors();

            if (string.IsNullOrWhiteSpace(searchDefinition.Name))
            {
                validationErrors.Add(
                    new ValidationError(
                        SavedSearchResources.NameRequired,
                        ValidationStatus.Critical,
                        ValidationSource.ModelObject));
            }

            // Validate raw model properties
            foreach (var usedProperty in this.ExtractUsedProperties(searchDefinition))
            {
                var property = ServiceLocator.CPM.Model.GetProperty(usedProperty);

                // A null from the model means the entity and property pair is unknown. The error
                // names both parts so the bad reference can be found.
                if (property == null)
                {
                    validationErrors.Add(
                        new ValidationError(
                            "Search definition : " +
                            searchDefinition.Name +
                            ", references property : " +
                            usedProperty.EntityName +
                            "." +
                            usedProperty.PropertyName +
                            ", which does not exist in the model",
                        ValidationStatus.Critical,
                        ValidationSource.ModelObject));
                }
            }

            // Validate the filters
            foreach (var filter in this.ExtractFilters(searchDefinition))
            {
                // Filters are also used properties, so a filter whose property is missing was
                // already reported by the loop above. It skips both checks below.
                var property = ServiceLocator.CPM.Model.GetProperty(filter);

                if (property is not null)
                {
                    // The relation check is skipped when the definition has no main entity name,
                    // because there is nothing to relate to.
                    if (!string.IsNullOrEmpty(searchDefinition.EntityName) && !ServiceLocator.CPM.Model.DoEntitiesRelate(searchDefinition, property))
                    {
                        validationErrors.Add(
                            new ValidationError(
                                "Field : " + property.ToString() + " does not relate to query main entity : " + searchDefinition.EntityName,
                                ValidationStatus.Critical,
                                ValidationSource.ModelObject));
                    }
                }

                // A null filter value is not type-checked.
                if (property is not null && filter.Value is not null)
                {
                    // Validate property and value match types
                    var propertyType = property.CLRDataType;
                    var valueType = filter.Value.GetType();

                    // Logic flow:
                    // 1 - Property types match = OK
                    // 2 - "In", "Not In" operator and IEnumerable value matching property and type = OK (safe but not constraining value to actual expectation)
                    // 3 - Guid property type expects a string = OK

                    var typesMatch = false;

                    // Types are compared exactly, so a value of a derived type counts as a
                    // mismatch here and has to be allowed by one of the rules below. typesMatch is
                    // only ever set to true, so the first rule that accepts a value wins.
                    if (propertyType != valueType)
                    {
                        // 2
                        if (filter.Operator == Operator.In || filter.Operator == Operator.NotIn)
                        {
                            // A string value with In or NotIn is accepted outright. The interface
                            // scan below still runs, but it can only set typesMatch to true.
                            if (valueType == typeof(string))
                            {
                                typesMatch = true;
                            }

                            // Value must be an IEnumerable
                            var valueInterfaces = valueType.GetInterfaces();

                            // There may be just a list, for "In" and "NotIn" operator
                            if (valueInterfaces.Count() == 0)
                            {
                                typesMatch = true;
                            }
                            else
                            {
                                foreach (var valueInterface in valueInterfaces)
                                {
                                    // Only IEnumerable<T> interfaces are looked at. Their item
                                    // type is compared with the property type. Example: an int
                                    // property with a List<int> value exposes IEnumerable<int> and
                                    // matches, but a List<long> value does not and produces an
                                    // error.
                                    if (valueInterface.IsGenericType && valueInterface.GetGenericTypeDefinition().Equals(typeof(IEnumerable<>)))
                                    {
                                        var valueItemType = valueInterface.GetGenericArguments()[0];

                                        // Exception to the rule: 
                                        // Ids for links are Guids, but search UI passes strings in the options
                                        if(property.Type == DataType.Dynamic)
                                        {
                                            if(valueItemType == typeof(string) || valueItemType == typeof(Guid))
                                            {
                                                typesMatch = true;
                                            }
                                        }
                                        else if (valueItemType == propertyType)
                                        {
                                            typesMatch = true;
                                        }
                                    }
                                }
                            }
                        }

                        // 3
                        if (filter.Operator == Operator.Contains && valueType == typeof(string))
                        {
                            typesMatch = true;
                        }
                        
                        // 3
                        if (property.Type == DataType.Dynamic && valueType == typeof(string))
                        {
                            typesMatch = true;
                        }
                    }
                    else
                    {
                        // 1
                        typesMatch = true;
                    }

                    // Example: a DateTime property with a string value under an operator other
                    // than In, NotIn or Contains, on a property that is not Dynamic, matches no
                    // rule and reaches this error.
                    if (!typesMatch)
                    {
                        validationErrors.Add(
                            new ValidationError(
                                "Value : " +
                                filter.Value.ToString() +
                                " on filter for property : " +
                                property.ToString() +
                                " is type : " +
                                filter.Value.GetType().Name +
                                ", where as property type is : " +
                                property.CLRType.Name,
                            ValidationStatus.Critical,
                            ValidationSource.ModelObject));
                    }
                }
            }

            return validationErrors;
        }

        /// <summary>
        /// Builds the base criteria used by both Load overloads. Callers may add more restrictions
        /// to the returned object, as Load(Guid) does.
        /// </summary>
        private DetachedCriteria GetSecureSavedSearchDetachedCriteria()
        {
            var criteria = DetachedCriteria.For<SearchDefinition>();

            // If user cannot manage saved searches, limit search to searches that are public or owned by the user
            if (!ServiceLocator.Manager.Auth.CurrentUserHasRole(Auth.AuthRoleConstants.CAN_MANAGE_SAVED_SEARCHES))
            {
                // Property names come from lambdas over SearchDefinition, so renaming a property
                // changes the generated criteria with it.
                var isPublicOrOwned = new Disjunction()
                    .Add(Restrictions.Eq(ModelNames.GetPropertyName<SearchDefinition>(x => x.IsPublic), true))
                    .Add(
                        new Conjunction()
                            .Add(Restrictions.Eq(ModelNames.GetPropertyName<SearchDefinition>(x => x.IsPublic), false))
                            .Add(Restrictions.Eq(ModelNames.GetPropertyName<SearchDefinition>(x => x.uui_Owner), ServiceLocator.Manager.Auth.CurrentUserId)));

                criteria.Add(isPublicOrOwned);
            }

            // Limit to current project
            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                criteria.Add(Restrictions.Eq(ModelNames.GetPropertyName<SearchDefinition>(x => x.uui_Project), ServiceLocator.Manager.Project.CurrentProjectID));
            }
            else
            {
                criteria.Add(Restrictions.IsNull(ModelNames.GetPropertyName<SearchDefinition>(x => x.uui_Project)));
            }

            return criteria;
        }

        /// <summary>
        /// With no id it lists every definition in the current project. With an id it adds an
        /// equality clause on sd.Id and the matching parameter.
        /// </summary>
        private static SQLCriteria GetSavedSearchSummariesCriteria(Guid? savedSearchId = null)
        {
            var sql = SQLCriteria.For<SavedSearchSummary>();

            // Both joins are left outer joins, so a definition with no centroid map layer or
            // legend group still gives a row. Rows whose sysAction is 'delete' are left out at
            // every level, and layers and legend groups must be in the same project.
            sql.Sql =
    @"from CPM_SearchDefinition as sd
 left outer join CPM_MapLayerDefinition as mld
              on mld.SearchDefinition = sd.Id
             and mld.Project = @ProjectId
             and mld.[Type] = 'SavedSearchCentroidSql'
             and (mld.sysAction is null or mld.sysAction != 'delete')
 left outer join CPM_MapLegendGroup as mlg
              on mlg.MapLayerDefinition = mld.Id
             and mlg.Project = @ProjectId
             and (mlg.sysAction is null or mlg.sysAction != 'delete')
 where sd.Project = @ProjectId " +
 (savedSearchId.HasValue ? "and sd.Id = @savedSearchId" : string.Empty) + 
 @" and (sd.sysAction is null or sd.sysAction != 'delete')";

            // Projections
            sql.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection("Id", "sd.Id"));
            sql.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection("Name", "sd.Name"));
            // A missing layer gives a null Id, which ISNULL turns into an empty string of length
            // 0, and CONVERT to bit gives 0. A present Id converts to its 36-character text, and
            // any nonzero length converts to 1.
            sql.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection("HasMapLayerDefinition", "CONVERT(bit, LEN(ISNULL(CONVERT(VARCHAR(40), mld.Id), '')))"));
            // Same length trick on the legend group's Id, so IsActive is 1 only when a live legend
            // group exists for the layer.
            sql.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection("IsActive", "CONVERT(bit, LEN(ISNULL(CONVERT(VARCHAR(40), mlg.Id), '')))"));
            // Null when no legend group joined.
            sql.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection("LayerOrder", "mlg.[Order]"));

            // Parameters
            sql.Parameters.Add("@ProjectId", ServiceLocator.Manager.Project.CurrentProjectID);

            // The parameter is added under the same condition that put @savedSearchId into the SQL
            // text, so the SQL and its parameters stay in step.
            if (savedSearchId.HasValue)
            {
                sql.Parameters.Add("@savedSearchId", savedSearchId.Value);
            }

            return sql;
        }
    }
}
