using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Geology;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.ConfigurationPack.VectorSymbols;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist
{
	/// <summary>
	/// Concrete implementation of the Configuration Pack Manager for Picklist Sets
	/// </summary>
	public class PickListSetCPM
	{
		/// <summary>
		/// Retrieve the CPM data for export for each of the supplied Picklist Sets.
		/// If no Picklist Sets are supplied then the data for all accessible Picklist Sets is returned.
		/// The result is that a list of all relevant picklist set links, picklist, 
		/// picklist groups and unit definition associated with the picklist sets
		/// are returned in a dictionary where the key is the type of the entities.
		/// </summary>
		public Dictionary<Type, List<CPMEntity>> GetExportItems(params PickListSetDefinition[] sets)
		{
			// An empty argument means export every accessible set, not export nothing.
			if (sets.Length == 0)
				sets = this.GetPickListSetDefinitions().ToArray();

			var export = new Dictionary<Type, List<CPMEntity>>();
			// An empty result, with no type keys at all, is returned when no sets are accessible.
			if (sets.Length == 0)
				return export;

			// Create dictionary arrays
			export.Add(typeof(PickListSetDefinition), new List<CPMEntity>());
			export.Add(typeof(PickListSetLinkDefinition), new List<CPMEntity>());
			export.Add(typeof(PickList), new List<CPMEntity>());
			export.Add(typeof(PickListGroupDefinition), new List<CPMEntity>());
			export.Add(typeof(VectorSymbol), new List<CPMEntity>());
			export.Add(typeof(GeologyLineStyleDefinition), new List<CPMEntity>());

			// Add picklist sets first - this is only entity where we dont filter on absolutely 
			// all associated picklists as per the rest of the dependency tree.
			// We only want to export the picklist sets they asked for, NOT all the ones linked to
			// whatever picklist may need to be exported.
			export[typeof(PickListSetDefinition)].AddRange(sets);

			// Get the picklist set links
			var links = GetAllLinksForPickListSets(sets);
			export[typeof(PickListSetLinkDefinition)].AddRange(links);

			// Get associated picklist ids
			var picklistIds = new HashSet<Guid>();
			// A HashSet drops picklists that several sets link to, so each is fetched once.
			foreach (var link in links)
				picklistIds.Add(link.uui_PickList);

			IEnumerable<PickList> picklists = ServiceLocator.CPM.PickList.GetPickListsFromIDs(picklistIds);
			IEnumerable<PickList> picklistsWithoutUnits = null;

			IEnumerable<PickListGroupDefinition> picklistGroups = ServiceLocator.CPM.PickList.GetGroupsForPicklists(picklistIds);

			// Get units - these are NOT returned with the picklists so we must grab those separately
			// First determine if the units group exists
			var unitsGroup = picklistGroups.FirstOrDefault(g => g.Name == ServiceLocator.CPM.Unit.UnitsGroupName);
			if (unitsGroup != null)
			{
				// The UnitDefinition key exists only when the units group is linked, so callers
				// must not assume it is present.
				export.Add(typeof(UnitDefinition), new List<CPMEntity>());

				// There are units so include them
				IEnumerable<PickList> units = ServiceLocator.CPM.Unit.GetAllUnits();
				// Unit picklists are exported as UnitDefinition entries from GetAllUnits, so they
				// are left out of the PickList list to avoid exporting them twice.
				picklistsWithoutUnits = picklists.Where(p => p.uui_pickListGroupDefinition != unitsGroup.Id);
				export[typeof(UnitDefinition)].AddRange(units);
			}
			else
			{
				picklistsWithoutUnits = picklists;
			}

			// Add base entities that form the dependency tree
			export[typeof(PickList)].AddRange(picklistsWithoutUnits);
			export[typeof(PickListGroupDefinition)].AddRange(picklistGroups);

			// Symbols and line styles use the full picklist list, units included, so styling
			// referenced by unit picklists is still exported.
			var vectorSymbols = ServiceLocator.CPM.PickList.GetVectorSymbolsForPickLists(picklists);
			export[typeof(VectorSymbol)].AddRange(vectorSymbols);

			var geologyLineStyles = ServiceLocator.CPM.PickList.GetGeologyLineStylesForPickLists(picklists);
			export[typeof(GeologyLineStyleDefinition)].AddRange(geologyLineStyles);

			// Get/merge the dependent export items
			Dictionary<Type, List<CPMEntity>> pickListExportItems = ServiceLocator.CPM.PickList.GetDocumentExportItemsForPickListExportItems(export);
			CPMImportFunctions.MergeExportDictionaries(export, pickListExportItems);

			return export;
		}

		/// <summary>
		/// Gets an available pick list set for the specified ID, if the current user has access.
		/// </summary>
		/// <param name="id">ID of the pick list to get</param>
		/// <returns><see cref="PickListSetDefinition"/> that matches the specified ID</returns>
		public PickListSetDefinition GetPickListSetDefinition(Guid id)
		{
			var criteria = SQLCriteria.For<PickListSetDefinition>("psd");
			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListSetDefinition), criteria, "psd");

			criteria.AddWhere("psd.Id", id);

			return ServiceLocator.DirectSQLManager.Load<PickListSetDefinition>(criteria);
		}

		/// <summary>
		/// Gets all pick list sets available to the current user.
		/// </summary>
		/// <returns>All accessible <see cref="PickListSetDefinition"/> entities.</returns>
		public IEnumerable<PickListSetDefinition> GetPickListSetDefinitions()
		{
			var criteria = SQLCriteria.For<PickListSetDefinition>("psd");
			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListSetDefinition), criteria, "psd");

			return ServiceLocator.DirectSQLManager.List<PickListSetDefinition>(criteria);
		}

		/// <summary>
		/// Add a new <see cref="PickListSetDefinition"/>.
		/// </summary>
		/// <param name="picklistSet">The definition to add.</param>
		/// <exception cref="HBValidationFailedException">Ref <see cref="ValidatePicklistSetForInsert"/></exception>
		public void AddPickListSetDefinition(PickListSetDefinition picklistSet)
		{
			// Check if there are validation errors for the insert
			var validationErrors = this.ValidatePicklistSetForInsert(picklistSet);
			if (validationErrors.HasValidationErrors)
				throw new HBValidationFailedException("Cannot add picklist set as failed validation", validationErrors);

			ServiceLocator.Persistance.Save(picklistSet);
		}

		/// <summary>
		/// Delete the specified <see cref="PickListSetDefinition"/>.
		/// </summary>
		/// <param name="picklistSet">The definition to remove.</param>
		/// <exception cref="HBValidationFailedException">Ref <see cref="ValidatePickListSetForDelete"/></exception>
		public void DeletePickListSetDefinition(PickListSetDefinition picklistSet)
		{
			var validationErrors = this.ValidatePickListSetForDelete(picklistSet);
			if (validationErrors.HasValidationErrors)
				throw new HBValidationFailedException("Cannot delete picklist set as failed validation", validationErrors);

			// Links are removed before the set so no live link refers to a deleted set.
			this.DeletePickListSetLinkDefinitionsForPickListSet(picklistSet);
			ServiceLocator.Persistance.Delete(picklistSet);
		}

		/// <summary>
		/// Update an existing <see cref="PickListSetDefinition"/>.
		/// </summary>
		/// <param name="picklistSet">The definition to update.</param>
		/// <exception cref="HBValidationFailedException">Ref <see cref="ValidatePicklistSetForUpdate"/></exception>
		public void UpdatePickListSetDefinition(PickListSetDefinition picklistSet)
		{
			// Check if there are validation errors for the update
			var validationErrors = this.ValidatePicklistSetForUpdate(picklistSet);
			if (validationErrors.HasValidationErrors)
				throw new HBValidationFailedException("Cannot edit picklist set as failed validation", validationErrors);

			ServiceLocator.Persistance.Update(picklistSet);
		}

		/// <summary>
		/// Validates picklist set for deletion.
		/// </summary>
		public ValidationErrors ValidatePickListSetForDelete(PickListSetDefinition picklistSet)
		{
			var validationErrors = new ValidationErrors();
			var query = new DirectSQLQuery(@"select count(*)
                           from COR_Project
                           where PickListSetDefinition = @picklistSet
                           and (sysAction is null or sysAction != 'delete')");

			query.Parameters.Add("@picklistSet", picklistSet.Id);

			// Projects marked for deletion are ignored; sysAction 'delete' marks a row as removed
			// throughout this class.
			if (Convert.ToInt32(ServiceLocator.DirectSQLManager.ExecuteScalar(query)) > 0)
			{
				// Use in projects is raised as a warning, not an error, but any entry counts in
				// HasValidationErrors and the delete throws.
				validationErrors.Add(new ValidationError("Picklist Set is used for one or more projects", ValidationStatus.Warning));
			}

			return validationErrors;
		}

		/// <summary>
		/// Validates a Picklist Set for insert
		/// </summary>
		public ValidationErrors ValidatePicklistSetForInsert(PickListSetDefinition picklistSet)
		{
			return ValidatePickListSet(picklistSet);
		}

		/// <summary>
		/// Validate an existing Picklist Set for update to the database
		/// </summary>
		public ValidationErrors ValidatePicklistSetForUpdate(PickListSetDefinition picklistSet)
		{
			return ValidatePickListSet(picklistSet);
		}

		private ValidationErrors ValidatePickListSet(PickListSetDefinition picklistSet)
		{
			var validationErrors = new ValidationErrors();

			if (string.IsNullOrWhiteSpace(picklistSet.Name))
			{
				validationErrors.Add("Name", "Name is required");
			}

			if (!validationErrors.HasValidationErrors)
			{
				// The name check runs only once a name is present; the Id comparison lets an
				// update keep its own name, and it is compared only against sets visible to the
				// current user.
				if (GetPickListSetDefinitions().FirstOrDefault(x => x.Name == picklistSet.Name && x.Id != picklistSet.Id) != null)
				{
					validationErrors.Add("Name", "Picklist Set with same Name already exists");
				}
			}

			return validationErrors;
		}

		/// <summary>
		/// Gets all picklists for a given group and set.
		/// </summary>
		public IEnumerable<PickList> GetPicklistsForGroupAndSet(PickListGroupDefinition picklistGroup, PickListSetDefinition picklistSet)
		{
			var criteria = SQLCriteria.For<PickList>("pl");
			criteria.IsDistinct = true;

			// Distinct keeps a picklist linked to the set more than once from being returned
			// twice.
			criteria.Sql += "INNER JOIN CPM_PickListSetLinkDefinition plsld ON pl.Id = plsld.Picklist";

			criteria.AddWhere("pl.PickListGroupDefinition", picklistGroup.Id);
			criteria.AddWhere("plsld.PicklistSetDefinition", picklistSet.Id);

			// The configuration pack filter is applied to both the picklist and the link tables.
			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), criteria, "pl");
			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListSetLinkDefinition), criteria, "plsld");

			return ServiceLocator.DirectSQLManager.List<PickList>(criteria);
		}

		/// <summary>
		/// Gets all picklist set links for a given group and set.
		/// </summary>
		public IEnumerable<PickListSetLinkDefinition> GetPicklistSetLinksForGroupAndSet(PickListGroupDefinition picklistGroup, PickListSetDefinition picklistSet)
		{
			var criteria = SQLCriteria.For<PickListSetLinkDefinition>("plsld");
			criteria.IsDistinct = true;

			criteria.Sql += "INNER JOIN CPM_PickList pl ON pl.Id = plsld.Picklist";

			criteria.AddWhere("pl.PickListGroupDefinition", picklistGroup.Id);
			criteria.AddWhere("plsld.PicklistSetDefinition", picklistSet.Id);

			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), criteria, "pl");
			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListSetLinkDefinition), criteria, "plsld");

			return ServiceLocator.DirectSQLManager.List<PickListSetLinkDefinition>(criteria);
		}

		/// <summary>
		/// Persists a collection of picklists for a given group and set.
		/// </summary>
		public void PersistPicklistsForGroupAndSet(PickListGroupDefinition picklistGroup, PickListSetDefinition picklistSet, IEnumerable<PickList> picklistsToPersist)
		{
			var validationErrors = ValidatePicklistsSelectionForGroupAndSet(picklistGroup, picklistSet, picklistsToPersist);
			// A null result is tolerated as no errors.
			if (validationErrors != null && validationErrors.HasValidationErrors)
				throw new HBValidationFailedException("Cannot save picklists for group and set as validation failed", validationErrors);

			// Now check if any of them are for a different group
			if (picklistsToPersist.Any(p => p.uui_pickListGroupDefinition != picklistGroup.Id))
				throw new PickListCPMException(PickListCPMException.ErrorType.Other, "Unable to save Picklist Set Links. One or more picklists do not belong to the specified group");

			// Get all PicklistSetLinkDefinitions the definition currently has
			var existingPicklistSetLinks = GetPicklistSetLinksForGroupAndSet(picklistGroup, picklistSet);

			// Build list for comparison
			var persistedPicklistIDs = existingPicklistSetLinks.Select(x => x.uui_PickList);

			// Now grab the ids of the picklists we want to persist
			var newPicklistIDs = picklistsToPersist.Select(x => x.Id);

			// grab existing ids to delete i.e. those not in the collection that was passed in
			var picklistIDsToDelete = persistedPicklistIDs.Except(newPicklistIDs);

			// grab ids of new picklist to persist i.e. not already persisted
			var picklistIDsToAdd = newPicklistIDs.Except(persistedPicklistIDs);

			// do the assignments by linking the picklist set defintion to picklists being added and don't re-create links that already exist
			ServiceLocator.Persistance.Save(picklistIDsToAdd.Select(x => new PickListSetLinkDefinition(picklistSet.Id, x)).ToArray());

			// delete any links not provided i.e. those in the existing collection
			ServiceLocator.Persistance.Delete(existingPicklistSetLinks.Where(x => picklistIDsToDelete.Contains(x.uui_PickList)).ToArray<Entity>());
		}

		/// <summary>
		/// Validates a collection of picklists prior to attempting persistance
		/// </summary>
		public ValidationErrors ValidatePicklistsSelectionForGroupAndSet(PickListGroupDefinition picklistGroup, PickListSetDefinition picklistSet, IEnumerable<PickList> picklistsToPersist)
		{
			var validationErrors = new ValidationErrors();

			// First check that the provided picklist group and set is valid
			PickListGroupDefinition definition = ServiceLocator.CPM.PickList.GetGroupDefinition(picklistGroup.Id);
			if (definition == null)
			{
				validationErrors.Add(new ValidationError(string.Format("Picklist Group '{0}' not found", picklistGroup.Name)));
			}
			else
			{
				if (definition.Name == ServiceLocator.CPM.Unit.UnitsGroupName)
				{
					validationErrors.Add(new ValidationError("Picklist Sets are not supported for Units"));
				}
			}

			// Picklist Set
			if (GetPickListSetDefinition(picklistSet.Id) == null)
			{
				validationErrors.Add(new ValidationError(string.Format("Picklist Set '{0}' not found", picklistSet.Name)));
			}

			if (validationErrors.HasValidationErrors)
				return validationErrors;

			// If no picklists have been provided return validation errors
			if (picklistsToPersist.Count() == 0)
				return validationErrors;

			// Now check if any of them are for a different group
			if (picklistsToPersist.Any(p => p.uui_pickListGroupDefinition != picklistGroup.Id))
			{
				validationErrors.Add(new ValidationError(string.Format("One or more of the given picklists do not belong to Picklist Group '{0}'", picklistGroup.Name)));
				return validationErrors;
			}

			// Check for bad picklists i.e. those not compatible with the picklist set
			var validPickListDefinitions = ServiceLocator.CPM.PickList.GetPickListDefinitionsForGroup(picklistGroup);
			// A group that no property uses cannot leave data orphaned, so no usage check is
			// needed.
			if (validPickListDefinitions.Count == 0)
				return validationErrors;

			// The selected ids go into SYS_Temporary so the SQL below can join against them
			// instead of building a long IN list.
			var sessionId = ServiceLocator.DirectSQLManager.CreateTemporarySession(picklistsToPersist.Select(x => x.Id));

			// Check at least one picklist id is invalid
			var invalidPicklistsQuery = new DirectSQLQuery(@"select count(t.[Key])
                                from SYS_Temporary as t
                                left outer join CPM_PickList as p
                                             on t.[Key] = p.Id
                                            and (p.sysAction is null or p.SysAction != 'delete')
                                where t.[Session] = @sessionId
                                and p.Id is null");
			invalidPicklistsQuery.AddParameter("@sessionId", sessionId);

			if (Convert.ToInt32(ServiceLocator.DirectSQLManager.ExecuteScalar(invalidPicklistsQuery)) > 0)
			{
				validationErrors.Add(new ValidationError(string.Format(@"One or more PickLists not found")));
			}

			// Navigate this manually - get the entity property definitions and associated queries
			if (!validationErrors.HasValidationErrors)
			{
				// We need entity and property definitions for the picklists and picklist sets
				EntityDefinition projectDefinition = ServiceLocator.CPM.Model.GetEntity("Project");
				PropertyDefinition projectIDPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(projectDefinition, "ProjectID");
				PropertyDefinition projectPicklistSetPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(projectDefinition, "uui_PickListSetDefinition");

				// Each entity could have invalid usages, so only need to find one, but we also need to report violations for each entity
				List<SQLCriteria> queries = new List<SQLCriteria>();
				List<Tuple<string, string>> entityNamesAndDisplayNames = new List<Tuple<string, string>>();
				for (int i = 0; i < validPickListDefinitions.Count; i++)
				{
					var pickListDefinition = validPickListDefinitions[i];
					PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(pickListDefinition);
					string fieldName = ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName);
					EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(propertyDefinition);

					// Store for error reporting later
					entityNamesAndDisplayNames.Add(new Tuple<string, string>(propertyDefinition.EntityName, fieldName));

					// Create the search definition
					if (entityDefinition.IsStatic)
					{
						// We have no way of navigating to a item in a static collection, unless this structure changes
						validationErrors.Clear();
						validationErrors.Add(new ValidationError(string.Format("Picklists Sets are not supported for Picklist Group '{0}'", picklistGroup.Name)));
						break;
					}
					SearchDefinition searchDefinition = new SearchDefinition(entityDefinition);
					// The source picklist value must be a configuration pack picklist that is not one of the picklists we are assigning
					string pickListsIDsOrphaned = @"select Id from CPM_PickList where (sysAction is null or sysAction != 'delete') and (ConfigPack is not null and Project is null)";
					Filter pickListsIDsOrphanedFilter = new Filter(propertyDefinition, Operator.InSubQuery, pickListsIDsOrphaned);
					// Together with the previous filter, finds rows still using a pack picklist
					// outside the new selection in projects on this set; any hit means removing
					// that picklist would orphan data.
					string pickListsIDs = "select [key] from SYS_Temporary where [Session] = '" + sessionId.ToString() + "'";
					Filter pickListsIDsFilter = new Filter(propertyDefinition, Operator.NotInSubQuery, pickListsIDs);
					// We do need to enumerate over all the projects to see if none are using the picklists we want to remove
					Filter pickListSetFilter = new Filter(projectPicklistSetPropertyDefinition, Operator.Equals, picklistSet.Id);
					// Join filters
					searchDefinition.FilterGroup.Filters.Add(pickListsIDsOrphanedFilter);
					searchDefinition.FilterGroup.Filters.Add(pickListsIDsFilter);
					searchDefinition.FilterGroup.Filters.Add(pickListSetFilter);
					Criteria criteria = new Criteria(searchDefinition) { IsDistinct = true };
					// Use 'DataCriteria' as this will include the any JOINS for drop down options that are PickListSetDependent
					criteria.Projections.Add(new Projection(propertyDefinition, null, TreatPickListAs.Id));
					criteria.Projections.Add(new Projection(projectIDPropertyDefinition, null, null));

					var results = ServiceLocator.Manager.Model.Build(criteria);

					// queries and entityNamesAndDisplayNames are filled in step, so index i in the
					// results maps back to the same entity and field.
					queries.Add(results.DataCriteria);
				}
				if (!validationErrors.HasValidationErrors)
				{

					// Execute the generated SQL and process results
					var results = ServiceLocator.DirectSQLManager.List(queries.ToArray());
					for (int i = 0; i < queries.Count; i++)
					{
						var queryResults = results[i] as List<object[]>;

						if (queryResults.Count == 0)
						{
							continue;
						}

						foreach (var parts in queryResults)
						{
							// Parts are Result rows are [0] the ID of the Picklist value, [1] the ProjectId that uses it.
							string pickListID = (string)parts[0];
							string pickListProjectID = (string)parts[1];
							string entity = entityNamesAndDisplayNames[i].Item1;
							string field = entityNamesAndDisplayNames[i].Item2;

							validationErrors.Add(new ValidationError(string.Format(@"Picklist '{0}' is used in project '{1}', field '{2}.{3}'",
								pickListID,
								pickListProjectID,
								entity,
								field)));
						}
					}
				}
			}

			// Removes the temporary session on every path reaching here; the early returns above
			// happen before the session is created.
			ServiceLocator.DirectSQLManager.DeleteTemperaryItems(sessionId);

			return validationErrors;
		}

		/// <summary>
		/// Adds joins and a filter to the query that restrict picklists to those allowed by the project's picklist set.
		/// </summary>
		public void AddPicklistSetFilterSql(DirectSQLQuery query, string picklistTableAlias, Guid? projectId = null)
		{
			Cydaria.HolebaseSI.Model.Dynamic.DynamicModel project = null;
			// With no projectId the current project is used; with an explicit id a different
			// project is loaded, and Guid.Empty with no matching current project leaves project
			// null so no filter is added.
			if (ServiceLocator.Manager.Project.HasCurrentProject && projectId == null)
			{
				project = ServiceLocator.Manager.Project.CurrentProject;
			}
			else if (projectId != null)
			{
				// projectId is valid AND (there is NO current project OR current project doesn't match specified Project ID)
				if (projectId != Guid.Empty && (!ServiceLocator.Manager.Project.HasCurrentProject || ((ServiceLocator.Manager.Project.CurrentProjectID == projectId) == false)))
				{
					project = ServiceLocator.Manager.Project.GetProject((Guid)projectId);
				}
				else if (ServiceLocator.Manager.Project.HasCurrentProject && (ServiceLocator.Manager.Project.CurrentProjectID == projectId))
				{
					project = ServiceLocator.Manager.Project.CurrentProject;
				}
			}
			// Without a project, or a project without a set, the query is left unfiltered and
			// every picklist stays visible.
			if (project == null)
			{
				//no project has been selected or set
				//so no picklist filters so return
				return;
			}

			Guid? pickListSetID = project.Get<Guid?>("uui_PickListSetDefinition");
			if (pickListSetID == null)
			{
				//no picklist set filtering (as no picklist set has been specified) so return
				return;
			}

			var parameter = query.AddParameter(pickListSetID);
			// Fixed aliases chosen to avoid clashing with the caller's own table aliases; a query
			// that already uses these names would collide.
			string t1 = "t123";
			string t2 = "t321";

			// t1 lists every group that has at least one live link in the set; the join is left so
			// picklists in unlisted groups keep a null here instead of being dropped.
			string sql = string.Format(@"left join
                               (select distinct p.PickListGroupDefinition
                                from CPM_PickList p
                                inner join CPM_PickListSetLinkDefinition pl
                                on p.Id = pl.Picklist
                                where pl.PicklistSetDefinition = {0}
                                and (p.sysAction is null or p.sysAction != 'delete')
                                and (pl.sysAction is null or pl.sysAction != 'delete')
                               ) as {1} 
                               on {1}.PickListGroupDefinition = [{2}].PickListGroupDefinition", parameter, t1, picklistTableAlias);
			query.AddJoin(sql);

			// t2 matches only a live link between this picklist and the set; a null Id means the
			// picklist is not in the set.
			sql = string.Format(@"left join CPM_PickListSetLinkDefinition as {0}
                  on {0}.PickList = [{1}].Id
                  and {0}.PicklistSetDefinition = {2}
                  and ({0}.sysAction is null or {0}.sysAction != 'delete')", t2, picklistTableAlias, parameter);

			query.AddJoin(sql);

			// A picklist passes when its group has no links in the set (t1 null, so sets only
			// restrict groups they mention), when it is linked to the set (t2 matched), or when it
			// belongs to a project rather than the configuration pack.
			query.AddWhere(string.Format("{0}.PickListGroupDefinition is null or {1}.Id is not null or {2}.Project is not null", t1, t2, picklistTableAlias));
		}

		/// <summary>
		/// Deletes any <see cref="PickListSetLinkDefinition"/> that reference the given
		/// picklist.
		/// </summary>
		/// <param name="picklist">The picklist whose links are deleted.</param>
		public void DeletePicklistSetLinkDefinitionsForPicklist(PickList picklist)
		{
			var query = SQLCriteria.For<PickListSetLinkDefinition>("p");
			query.AddWhere("p.PickList", picklist.Id);
			// Links already marked for deletion are skipped so they are not deleted again.
			query.AddWhere("p.sysAction is null or p.sysAction != 'delete'");
			var links = ServiceLocator.DirectSQLManager.List<PickListSetLinkDefinition>(query).ToArray();
			ServiceLocator.Persistance.Delete(links);
		}

		#region Private methods

		/// <summary>
		/// Gets all links for a given collection of picklist sets.
		/// </summary>
		private IList<PickListSetLinkDefinition> GetAllLinksForPickListSets(params PickListSetDefinition[] picklistSets)
		{
			// The set ids go into SYS_Temporary so any number of sets can be joined; the session
			// is removed once the list has been read.
			var sessionId = ServiceLocator.DirectSQLManager.CreateTemporarySession(picklistSets.Select(x => x.Id));
			var criteria = SQLCriteria.For<PickListSetLinkDefinition>("pll");
			criteria.AddJoin("inner join SYS_Temporary as t on t.[Key] = pll.PickListSetDefinition");
			criteria.AddWhere("t.[Session]", sessionId);
			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListSetLinkDefinition), criteria, "pll");
			var result = ServiceLocator.DirectSQLManager.List<PickListSetLinkDefinition>(criteria);
			ServiceLocator.DirectSQLManager.DeleteTemperaryItems(sessionId);
			return result;
		}

		/// <summary>
		/// Deletes all PickListSetLinkDefinitions for a given PickListSetDefinition.
		/// </summary>
		private void DeletePickListSetLinkDefinitionsForPickListSet(PickListSetDefinition picklistSet)
		{
			var query = SQLCriteria.For<PickListSetLinkDefinition>("p");
			query.AddWhere("p.PickListSetDefinition", picklistSet.Id);
			// Links already marked for deletion are skipped so they are not deleted again.
			query.AddWhere("p.sysAction is null or p.sysAction != 'delete'");
			var links = ServiceLocator.DirectSQLManager.List<PickListSetLinkDefinition>(query).ToArray();
			ServiceLocator.Persistance.Delete(links);
		}

		#endregion Private methods
	}
}
