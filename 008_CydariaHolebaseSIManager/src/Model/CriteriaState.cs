/*
 * Turns a Criteria search description into SQL text held by an SQLBuilder. The constructor sets up
 * the root entity table, or an indexed view joined back to that table, plus a pre-filter on
 * deleted rows, and it adds default projections when none were asked for. Build then adds
 * projections, groupings or aggregates, orderings, paging and filters, and asks the builder for
 * data and count SQL. ResolveColumn is the step they all share: it maps a property to a column
 * expression and adds the joins it needs, recording table names in _joinedTables. BuildFilter,
 * BuildJunction and BuildCriterion turn filter trees into parenthesised WHERE text and register
 * parameters whose names come from a counter kept per instance.
 */
namespace Cydaria.HolebaseSI.Manager.Model
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using IOC;
	using Cydaria.HolebaseSI.Manager.Persistance;
	using Cydaria.HolebaseSI.Model.Common;
	using Cydaria.HolebaseSI.Model.Common.Searching;
	using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
	using Cydaria.HolebaseSI.Model.Persistance;

	/// <summary>
	/// SQL Generation from Criteria Object
	/// </summary>
	public sealed class CriteriaState
	{
		#region Fields

		/// <summary>
		/// The state of the query - the criteria
		/// </summary>
		private Criteria _criteria;

		/// <summary>
		/// The sql builder
		/// </summary>
		private SQLBuilder _sqlBuilder;

		/// <summary>
		/// tables that have already been joined
		/// </summary>
		private List<string> _joinedTables = new List<string>();

		/// <summary>
		/// does the query have a group by clause
		/// </summary>
		private readonly bool _isGrouping;

		/// <summary>
		/// parameter id
		/// </summary>
		private int _parameterCount;

		/// <summary>
		/// a cache of lookup tables that may be required as part of multiple joins
		/// only gets created once
		/// </summary>
		private List<string> _joinCache = new List<string>();

		#endregion

		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="CriteriaState"/> class.
		/// </summary>
		/// <param name="criteria">The criteria.</param>
		public CriteriaState(Criteria criteria)
		{
			_criteria = criteria;

			// The entity resolved from the search definition is the root of the query, and its
			// table is the first entry in _joinedTables.
			var entityDefinition = ServiceLocator.CPM.Model.GetEntity(_criteria.SearchDefinition);

			// With no indexed view the entity table is queried directly; otherwise the view is the
			// source and the entity table is joined back to it on Id.
			if (criteria.IndexedViewName == null)
			{
				_sqlBuilder = new SQLBuilder(entityDefinition, null, false);
			}
			else
			{
				_sqlBuilder = new SQLBuilder(entityDefinition, criteria.IndexedViewName, criteria.IsViewIndexed);

				var idProperty = ServiceLocator.CPM.Model.GetProperty(entityDefinition, "Id");
				// The view names its Id column by the alias the manager model gives the Id
				// property, so the join has to use that alias and not a literal "Id".
				var idPropertyAlias = ServiceLocator.Manager.Model.GetAlias(idProperty);
				_sqlBuilder.AddJoin($"INNER JOIN [dbo].[{entityDefinition.TableName}] on [dbo].[{entityDefinition.TableName}].Id = [dbo].[{criteria.IndexedViewName}].[{idPropertyAlias}]");
			}

			_sqlBuilder.Transaction = criteria.Transaction;
			_sqlBuilder.IsDistinct = criteria.IsDistinct && !criteria.IsCreatingIndexedView; // if creating an index view - Distinct is invalid SQL
			// Registering the root table means ResolveColumn never adds a join for properties
			// stored on it.
			_joinedTables.Add(entityDefinition.TableName);

			//all external tables should filter out deleted records
			if (!entityDefinition.IsView)
			{
				// Only rows whose sysAction differs from the delete parameter, or is null, pass
				// this pre-filter; views are not filtered this way.
				_sqlBuilder.AddPreFilterWhere(
					 $"[dbo].[{entityDefinition.TableName}].sysAction != @PsysActionDelete OR [dbo].[{entityDefinition.TableName}].sysAction is null", true);
			}

			// True only when a search definition exists and has at least one grouping; Build uses
			// it to choose between projecting groupings and projecting the main Id.
			_isGrouping = _criteria.SearchDefinition != null && _criteria.SearchDefinition.Groupings.Count > 0;

			// extra logic to handle condition where there is no grouping and no projections - pr. entity dynamic search
			if (_criteria.Projections.Count == 0
			    && criteria.SearchDefinition.Groupings.Count == 0
			    && !criteria.IncludeMainEntityId)
			{
				// When nothing specific is asked for, every property of the entity is projected:
				// Id is inserted first and the parent reference property, if there is one, is
				// added last.
				List<PropertyDefinition> projectionColumns = ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDefinition).ToList();

				// id must be include
				projectionColumns.Insert(0, ServiceLocator.CPM.Model.GetProperty(entityDefinition, "Id"));

				// for objects include the parent
				var parentPropery = ServiceLocator.CPM.Model.GetParentPropertyForEntity(entityDefinition);
				if (parentPropery != null)
				{
					projectionColumns.Add(parentPropery);
				}

				foreach (var propertyDefinition in projectionColumns)
				{
										// The projections are added to the criteria itself, each
										// aliased by its property name, so Build handles them like
										// any other projection.
										criteria.Projections.Add(new Projection(propertyDefinition, propertyDefinition.PropertyName));
				}
			}
		}

		private static string GetPropertyAlias(IPropertyDefinition iPropertyDefinition)
		{
			// The alias is just the property name, unchanged.
			return iPropertyDefinition.PropertyName;
		}

		#endregion

		#region build

		/// <summary>
		/// builds this instance.
		/// </summary>
		/// <returns>
		/// A SQLBuilder.
		/// </returns>
		public SQLBuilder Build(out List<string> aliases, out SQLCriteria dataCriteria, out SQLCriteria filteredCountCriteria, out SQLCriteria totalCountCriteria)
		{
			// All outputs start as null, so any output whose Include flag on the criteria is false
			// is returned as null.
			aliases = null;
			dataCriteria = null;
			filteredCountCriteria = null;
			totalCountCriteria = null;

			// If data criteria is not requested, aliases stays this empty list; otherwise it is
			// replaced by the builder's aliases further down.
			aliases = new List<string>(_criteria.Projections.Count());

			foreach (var criteriaProjection in _criteria.Projections)
			{
				// A projection's own TreatPickListAs wins over the criteria-wide one; for example,
				// a criteria set to Value with a projection set to Description gives the pick-list
				// Description column for that projection.
				var treatPickListAs = _criteria.TreatPickListAs;
				if (criteriaProjection.TreatPickListAs != null)
				{
					treatPickListAs = criteriaProjection.TreatPickListAs.Value;
				}

				string sql = ResolveColumn(criteriaProjection, treatPickListAs);
				string projectionAlias = null;

				// An explicit TransformerAlias is used when present; otherwise the model supplies
				// the alias.
				if (String.IsNullOrWhiteSpace(criteriaProjection.TransformerAlias))
				{
					projectionAlias = ServiceLocator.Manager.Model.GetAlias(criteriaProjection);
				}
				else
				{
					projectionAlias = criteriaProjection.TransformerAlias;
				}

				_sqlBuilder.AddProjection(new SQLProjection(projectionAlias, sql));
			}

			// if this is a groupby query and not only one distinct asked for, we group as well as the projection from the top ones

			if (_isGrouping)
			{
				for (int index = 0; index < _criteria.SearchDefinition.Groupings.Count; index++)
				{
					Grouping grouping = _criteria.SearchDefinition.Groupings[index];

					// The set only ever holds one mode, the grouping's own or else the criteria's,
					// so the inner loop runs once per grouping.
					HashSet<TreatPickListAs> treatPickListAss = new HashSet<TreatPickListAs>();
					treatPickListAss.Add(grouping.TreatPickListAs ?? _criteria.TreatPickListAs);

					foreach (var treatPickListAs in treatPickListAss)
					{
						// For indexed view queries the grouped column already exists in the view
						// under its alias, so it is selected directly; it is added to GROUP BY
						// only when group counts are requested and the grouping is not an
						// aggregate.
						if (_criteria.IsIndexedViewQuery)
						{
							string projectionAlias = ServiceLocator.Manager.Model.GetAlias(grouping);
							string projectionSQL = "[" + _criteria.IndexedViewName + "].[" + projectionAlias + "]";

							var groupingProjection = new SQLProjection(projectionAlias, projectionSQL);
							_sqlBuilder.AddProjection(groupingProjection);

							if (_criteria.IncludeGroupCount && grouping.Aggregate == Aggregate.None)
							{
								_sqlBuilder.AddGroupBy(groupingProjection);
							}
						}
						else
						{
							string projectionSQL = ResolveColumn(grouping, treatPickListAs);
							string projectionAlias = ServiceLocator.Manager.Model.GetAlias(grouping);

							// default grouping is just to return the distinct rows
							switch (grouping.Aggregate)
							{
								case Cydaria.HolebaseSI.Model.Common.Searching.Aggregate.None:

									var groupingProjection = new SQLProjection(projectionAlias, projectionSQL);
									_sqlBuilder.AddProjection(groupingProjection);
									_sqlBuilder.AddGroupBy(groupingProjection);
									break;

								case Cydaria.HolebaseSI.Model.Common.Searching.Aggregate.Avg:
									string functionAverage = "AVG(" + projectionSQL + ")";
									_sqlBuilder.AddProjection(new SQLProjection(projectionAlias, functionAverage), true);
									break;

								case Cydaria.HolebaseSI.Model.Common.Searching.Aggregate.Count:
									string functionCount = "COUNT(" + projectionSQL + ")";
									_sqlBuilder.AddProjection(new SQLProjection(projectionAlias, functionCount), true);
									break;

								case Cydaria.HolebaseSI.Model.Common.Searching.Aggregate.Max:
									string functionMax = "MAX(" + projectionSQL + ")";
									_sqlBuilder.AddProjection(new SQLProjection(projectionAlias, functionMax), true);
									break;

								case Cydaria.HolebaseSI.Model.Common.Searching.Aggregate.Min:
									string functionValueMin = "MIN(" + projectionSQL + ")";
									_sqlBuilder.AddProjection(new SQLProjection(projectionAlias, functionValueMin), true);
									break;

								case Cydaria.HolebaseSI.Model.Common.Searching.Aggregate.Sum:
									string functionSum = "SUM(" + projectionSQL + ")";
									_sqlBuilder.AddProjection(new SQLProjection(projectionAlias, functionSum), true);
									break;

								case Cydaria.HolebaseSI.Model.Common.Searching.Aggregate.Rank:

									// Rank builds its SQL from the full list of groupings, not
									// from this column, and is projected under
									// Criteria.RANK_ALIAS.
									RankSQLFunction func = new RankSQLFunction(_criteria.SearchDefinition.Groupings);

									string functionRank = func.GetSQL();
									SQLProjection p = new SQLProjection(Criteria.RANK_ALIAS, functionRank);
									_sqlBuilder.AddProjection(p, true);
									break;

								default:
									// Any aggregate value not listed above throws.
									throw new ArgumentException("Grouping.Aggregate");
							}
						}
					}
				}
			}
			else
			{
				if (_criteria.IncludeMainEntityId) // not top results - only grouping can do that
				{
					// Without grouping, the main Id is added under the alias "Id" only when asked
					// for; all other columns came from the projection loop above.
					PropertyDefinition idPropertyDef = ServiceLocator.CPM.Model.GetProperty(_criteria.SearchDefinition.EntityName, "Id");
					string projectionAlias = "Id";
					string projectionSQL = GetColumnSQL(idPropertyDef);
					SQLProjection p = new SQLProjection(projectionAlias, projectionSQL);
					_sqlBuilder.AddProjection(p);
				}
			}

			// order

			if (_criteria.SearchDefinition != null)
			{
				for (int index = 0; index < _criteria.SearchDefinition.Orderings.Count; index++)
				{
					Ordering order = _criteria.SearchDefinition.Orderings[index];

					string orderAlias = ServiceLocator.Manager.Model.GetAlias(order);
					// Orderings always resolve pick lists as Value, so a pick-list ordering sorts
					// by its value text whatever the criteria's mode. The alias is wrapped in
					// brackets.
					string orderSQL = ResolveColumn(order, TreatPickListAs.Value);
					_sqlBuilder.AddOrder(new SQLProjection("[" + orderAlias + "]", orderSQL), order.Ascending);
				}
			}

			// add anyy additional columnns we need to fetch for counting the grouping
			if (_isGrouping && _criteria.IncludeGroupCount)
			{
				// Grouped counts are turned on only when the query actually groups.
				_sqlBuilder.IncludeGroupedCounts = true;
			}

			// offset
			if (_criteria.SearchDefinition != null)
			{
				// FirstResult and MaxResults become the builder's offset and row limit.
				_sqlBuilder.OffSet = _criteria.SearchDefinition.FirstResult;
				_sqlBuilder.Top = _criteria.SearchDefinition.MaxResults;
			}

			// Filtering runs after projections and orderings but before any SQL is built, because
			// resolving filter columns can still add joins and parameters to the builder.
			BuildFilter(true, _sqlBuilder);

			if (_criteria.IncludeTotalCountCriteria)
			{
				// The total and filtered counts come from the same builder state and differ only
				// in the flag passed to BuildCount.
				totalCountCriteria = _sqlBuilder.BuildCount(false);
			}

			if (_criteria.IncludeFilteredCountCriteria)
			{
				filteredCountCriteria = _sqlBuilder.BuildCount(true);
			}

			if (_criteria.IncludeDataCriteria)
			{
				dataCriteria = _sqlBuilder.Build(true);
				// Aliases are read after Build, so they match the projections in the data SQL.
				aliases = _sqlBuilder.GetProjectionAliases();
			}

			return _sqlBuilder;
		}

		/// <summary>
		/// Finds or build up a path between two entity definitions
		/// </summary>
		/// <param name="start">The start.</param>
		/// <param name="end">The end.</param>
		/// <returns></returns>
		internal static LinkedList<PropertyDefinition> FindAnyPath(IEntityDefinition start, IEntityDefinition end)
		{
			// Depth-first search over the entity hierarchy, starting at start. It returns the
			// chain of properties leading to end, or null when no route is found; when start and
			// end are the same entity it returns an empty list.
			HashSet<HierarchyEntityDefinition> visited = new HashSet<HierarchyEntityDefinition>();
			Func<HierarchyEntityDefinition, LinkedList<PropertyDefinition>> search = null;

			search = current =>
			{
				LinkedList<PropertyDefinition> path = null;

				// Add returns false for an entity already seen, which stops cycles; such a call
				// returns null.
				if (visited.Add(current))
				{
					// Candidates are tried in this order: the parent, then references, then
					// children. The first one that reaches end wins, so routes through the parent
					// are preferred.
					var candidates = new List<Tuple<HierarchyEntityDefinition, PropertyDefinition>>(current.ChildrenEntities.Length + 2);
					candidates.Add(Tuple.Create(current.ParentEntity, current.ParentProperty));

					foreach (var referenceProperty in current.ReferenceProperties)
					{
						// Each reference property is matched to its entity where NHibernateType
						// equals EntityName; First throws if no entity matches.
						var referenceEntity = current.ReferenceEntities.First(e => e.EntityName == referenceProperty.NHibernateType);
						candidates.Add(Tuple.Create(referenceEntity, referenceProperty));
					}

					// never walk from one child of a project down into another
					if (current.EntityName != "Project"
						|| !visited.Any(e => current.ChildrenProperties.Any(p => p.NHibernateType == e.EntityName)))
					{
						// Children are paired with their properties by position.
						candidates.AddRange(current.ChildrenEntities.Zip(current.ChildrenProperties, (entity, property) => Tuple.Create(entity, property)));
					}

					// The loop stops as soon as any candidate yields a path.
					for (int index = 0; index < candidates.Count && path == null; index++)
					{
						var candidate = candidates[index];

						// Pairs with a null entity or property, such as the parent slot of the
						// root, are skipped.
						if (candidate.Item1 != null && candidate.Item2 != null)
						{
							// Reaching end starts an empty list, and each level prepends its own
							// property while the recursion returns, so the list runs from start to
							// end; for example, A to B through pA and B to C through pB gives [pA,
							// pB].
							path = candidate.Item1.EntityName.Equals(end.EntityName)
								? new LinkedList<PropertyDefinition>()
								: search(candidate.Item1);

							if (path != null)
							{
								path.AddFirst(candidate.Item2);
							}
						}
					}
				}

				return path;
			};

			if (!start.EntityName.Equals(end.EntityName))
			{
				return search(ServiceLocator.CPM.Model.GetHierarchy(start));
			}

			return new LinkedList<PropertyDefinition>();
		}

		/// <summary>
		/// Resolves the column.
		/// </summary>
		/// <param name="projection">The projection.</param>
		/// <returns>path & column name</returns>
		string ResolveColumn(Projection projection)
		{
			// Uses the same precedence as Build: the projection's own pick-list mode, else the
			// criteria's.
			return ResolveColumn(projection, projection.TreatPickListAs ?? _criteria.TreatPickListAs);
		}

		string CreateJoin(IEntityDefinition source, IEntityDefinition destination)
		{
			// The criteria's JoinType is the default. An OverrideJoinTypes entry for the
			// destination entity replaces it and also turns on table hints.
			var joinDefault = _criteria.JoinType;

			var useTableHints = false;
			if (_criteria.OverrideJoinTypes.ContainsKey(destination.EntityName))
			{
				joinDefault = _criteria.OverrideJoinTypes[destination.EntityName];
				useTableHints = true;
			}

			// The model produces the join text and is given _joinedTables and the builder as well.
			return ServiceLocator.Manager.Model.CreateJoin(source, destination, joinDefault, _joinedTables, _sqlBuilder, useTableHints);
		}

		/// <summary>
		/// Resolves the column.
		/// </summary>
		/// <param name="iPropertyDefinition">The i property definition.</param>
		/// <returns>path & column name</returns>
		private string ResolveColumn(IPropertyDefinition iPropertyDefinition, TreatPickListAs treatPickListAs)
		{
			string columnSQL = String.Empty;

			var propertyDefinition = ServiceLocator.CPM.Model.GetProperty(iPropertyDefinition);

			// For indexed view queries the value is read from the view, unless the property is a
			// pick list wanted as Description. The property must also be one of the projections or
			// groupings; otherwise the normal join path below is used.
			if (_criteria.IsIndexedViewQuery
				&& (propertyDefinition.Type != DataType.PickList || treatPickListAs != TreatPickListAs.Description)) // if the query is on a view get the value
			{
				var projecton = _criteria.Projections.FirstOrDefault(p => p.EntityName == iPropertyDefinition.EntityName && p.PropertyName == iPropertyDefinition.PropertyName);

				if (projecton != null || _criteria.SearchDefinition.Groupings.FirstOrDefault(p => p.EntityName == iPropertyDefinition.EntityName && p.PropertyName == iPropertyDefinition.PropertyName) != null)
				{
					string propertyAlias = ServiceLocator.Manager.Model.GetAlias(iPropertyDefinition);

					if (propertyDefinition.Type == DataType.PickList && treatPickListAs == TreatPickListAs.Value)
					{
						// A pick list wanted as Value reads the view column whose alias has "uui_"
						// replaced by "str_".
						propertyAlias = ServiceLocator.Manager.Model.GetAlias(propertyDefinition).Replace("uui_", "str_");
					}

					columnSQL = "[" + _criteria.IndexedViewName + "].[" + propertyAlias + "]";
					return columnSQL;
				}
			}

			EntityDefinition criteriaSearchDefition = ServiceLocator.CPM.Model.GetEntity(_criteria.SearchDefinition);

			EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(iPropertyDefinition);

			// The table holding the property decides whether a new join is needed.
			string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(propertyDefinition);

			string column = GetColumnSQL(propertyDefinition);

			// check if the table is already being joined anywhere, if not create a join
			if (!_joinedTables.Contains(tableName))
			{
				string joinsql = string.Empty;

				// A join from the search entity is created only for properties of another entity;
				// empty join text is not added.
				if (_criteria.SearchDefinition.EntityName != iPropertyDefinition.EntityName)
				{
					joinsql = CreateJoin(_criteria.SearchDefinition, iPropertyDefinition);
					
					if (!string.IsNullOrEmpty(joinsql))
					{
						_sqlBuilder.AddJoin(joinsql);	
					}
				}

				// external table relations - these tables will not be joined properly, why they always join on the entitydefintion table name and id
				if (tableName.StartsWith("EXT_"))
				{
					// LEFT JOIN keeps rows that have no external record, and recording the table
					// makes sure it is joined only once.
					string sql = string.Format("LEFT JOIN [dbo].[{0}] ON [dbo].[{0}].Id = [{1}].Id ", tableName, entityDefinition.TableName);
					_sqlBuilder.AddJoin(sql);
					_joinedTables.Add(tableName);
				}
			}

			// For pick lists, Id returns the raw column. Value and Description join CPM_PickList
			// under a fresh alias such as "p3" and read p3.Value or p3.Description.
			if (propertyDefinition.Type == DataType.PickList)
			{
				string sql = string.Empty;

				switch (treatPickListAs)
				{
					case TreatPickListAs.Id:
						columnSQL = column;
						break;

					case TreatPickListAs.Value:
					case TreatPickListAs.Description:

						// The counter rises on every call, so each pick-list resolution adds its
						// own join with a distinct alias, even for a property already resolved.
						string parameter = GetNextParameterName(false);
						sql = string.Format("LEFT JOIN [dbo].[CPM_PickList] {0} ON {0}.Id = {1}", parameter, column);

						if (treatPickListAs == TreatPickListAs.Description)
						{
							columnSQL = parameter + ".Description";
						}
						else
						{
							columnSQL = parameter + ".Value";
						}

						break;
					default:
						break;
				}


				// For Id, sql is still empty here, so AddJoin receives an empty string.
				_sqlBuilder.AddJoin(sql);
			}
			else
			{
				columnSQL = column;
			}

			return columnSQL;
		}

		/// <summary>
		/// Builds the filter.
		/// </summary>
		/// <param name="processAllFilters">if set to <c>true</c> [process all filters].</param>
		/// <param name="query">The query.</param>
		private void BuildFilter(bool processAllFilters, SQLBuilder query)
		{
			string projectFilter = string.Empty;
			string preFilter = string.Empty;
			string filter = string.Empty;

			// The project filter applies only when there is a current project and the saved search
			// is project aware. It compares Project.Id with the current project's Id, and
			// resolving it can add a join to the Project table.
			if (ServiceLocator.Manager.Project.HasCurrentProject && ServiceLocator.Manager.SavedSearch.IsProjectAware(_criteria.SearchDefinition))
			{
				Filter projectIdFilter = new Filter(ServiceLocator.CPM.Model.GetProperty("Project", "Id"), Operator.Equals, ServiceLocator.Manager.Project.CurrentProject.Id);
				projectFilter = BuildCriterion(projectIdFilter, query);
			}


			if (_criteria.SearchDefinition != null)
			{
				if (_criteria.SearchDefinition.PreFilterGroup != null)
				{
					preFilter = BuildJunction(_criteria.SearchDefinition.PreFilterGroup, query);
				}

				// Passing false for processAllFilters skips the main filter group and keeps only
				// the project filter and the pre-filter group.
				if (_criteria.SearchDefinition.FilterGroup != null && processAllFilters)
				{
					filter = BuildJunction(_criteria.SearchDefinition.FilterGroup, query);
				}
			}

			// The project filter and the pre-filter go to the pre-filter WHERE and the main filter
			// goes to WHERE; an absent part is passed as an empty string.
			query.AddPreFilterWhere(projectFilter, true);
			query.AddPreFilterWhere(preFilter, true);
			query.AddWhere(filter, true);
		}

		/// <summary>
		/// Processes the junction.
		/// </summary>
		/// <param name="junction">The filter group.</param>
		/// <param name="query">The query.</param>
		/// <returns></returns>
		string BuildJunction(FilterGroup junction, SQLBuilder query)
		{
			string filterSql = string.Empty;

			// Each non-empty filter and nested group is wrapped in parentheses and followed by the
			// connector, and the trailing connector is cut off at the end. For example, filters a
			// and b under AND give "((a) AND (b))". An empty group returns an empty string, which
			// a parent group skips.
			if (junction.Count > 0)
			{
				var builder = new StringBuilder();

				//AND or OR
				string andOr = junction.And ? " AND " : " OR ";

				foreach (var filter in junction.Filters)
				{
					var fs = BuildCriterion(filter, query);

					if (String.IsNullOrWhiteSpace(fs) == false)
					{
						builder.Append("(").Append(fs).Append(")").Append(andOr);
					}
				}

				foreach (var filterGroup1 in junction.FilterGroups)
				{
					var fs =  BuildJunction(filterGroup1, query);

					if (String.IsNullOrWhiteSpace(fs) == false)
					{
						builder.Append("(").Append(fs).Append(")").Append(andOr);
					}
				}

				if (!String.IsNullOrWhiteSpace(builder.ToString()))
					filterSql = "(" + builder.ToString().Substring(0, builder.Length - andOr.Length) + ")";
			}

			return filterSql;
		}

		private string GetColumnSQL(PropertyDefinition property)
		{
			return ServiceLocator.Manager.Model.GetColumnSQL(property);
		}

		/// <summary>
		/// Adds a parameter for each key of a comma separated list (or collection) and returns the parameter names
		/// </summary>
		private List<string> AddKeyParameters(object value, SQLBuilder query)
		{
			var parameters = new List<string>();

			if (value == null)
			{
				return parameters;
			}

			// The string case must be tested first, because a string is also IEnumerable. Strings
			// split on commas, are trimmed, and lose blank keys, so "a, ,b" gives two keys; other
			// enumerables give one key per element, and any other value is a single key.
			IEnumerable<object> keys = value is string
				? ((string)value).Split(',').Select(k => k.Trim()).Where(k => k.Length > 0).Cast<object>()
				: value is IEnumerable
					? ((IEnumerable)value).Cast<object>()
					: new[] { value };

			foreach (var key in keys)
			{
				// Each key gets its own parameter, and the names are returned in key order for use
				// in an IN list.
				var parameterNext = GetNextParameterName();
				query.AddParameter(parameterNext, key);
				parameters.Add(parameterNext);
			}

			return parameters;
		}

		/// <summary>
		/// Generates a sql parameter name that cannot tread on any reserved words such as group
		/// </summary>
		/// <returns></returns>
		private string GetNextParameterName(bool includeAt = true)
		{
			// The counter rises before use, so the first name is "p1", or "@p1@" with includeAt.
			// Names are unique within this instance, which also lets the bare form serve as a
			// table alias.
			this._parameterCount++;
			string param = "p" + this._parameterCount;

			// @ parameterized
			if (includeAt)
			{
				param = "@" + param + "@";
			}

			return param;
		}

		/// <summary>
		/// Processes the filter.
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <param name="query">The query.</param>
		/// <returns></returns>
		private string BuildCriterion(Filter filter, SQLBuilder query)
		{
			bool isStringOperation = false;
			bool whereInTreatment = false;

			var property = ServiceLocator.CPM.Model.GetProperty(filter);

			#region Resolve this filter to a query path
			// The column is resolved with the criteria-wide pick-list mode, and this step may add
			// joins to the query.
			string columnSQL = ResolveColumn(property, _criteria.TreatPickListAs);
			#endregion

			#region Build the SQL for resolving type uncertified operations

			// Type-specific formats are set first. An empty string value becomes a null-or-empty
			// test. A DateTime value with DateTime or Date display becomes a range from the value
			// up to an upper-bound parameter.
			string sqlFormat = string.Empty;

			switch (property.Type)
			{
				case DataType.String:

					if (filter.Value is string && (String.IsNullOrEmpty(filter.Value as string)))
					{
						sqlFormat = "({0} is null or {0} = '')";
					}

					break;
				case DataType.DateTime:

					if (filter.Value is DateTime)
					{
						var val = (DateTime)filter.Value;

						switch (property.DisplayType)
						{
							case DisplayType.DateTime:
								{
									var parameterNext = GetNextParameterName();
									sqlFormat = "({0} >= {1} AND {0} < " + parameterNext + ")";
									// The upper bound is one second later; for example, 10:15:30
									// gives a bound of 10:15:31.
									query.AddParameter(parameterNext, val.AddSeconds(1));
								}
								break;
							case DisplayType.Date:
								{
									val = val.Date;
									var parameterNext = GetNextParameterName();
									sqlFormat = "({0} >= {1} AND {0} < " + parameterNext + ")";
									// The upper bound is midnight at the start of the next day, so
									// the whole day from the given value onward matches.
									query.AddParameter(parameterNext, val.AddDays(1));
								}
								break;
							default:
								break;
						}
					}

					break;
				default:
					break;
			}

			#endregion

			// The text, numeric and inclusion cases overwrite the format from above; only the
			// Equals family keeps a type-specific format, since it sets its own format only when
			// none is set yet.
			switch (filter.Operator)
			{

				#region text

				case Operator.BeginsWith:
				case Operator.CaseInsensitiveBeginsWith:
					sqlFormat = "{0} like {1} + '%'";
					break;
				case Operator.NotBeginsWith:
				case Operator.NotCaseInsensitiveBeginsWith:
					// Negated operators set isStringOperation, which later wraps the expression in
					// NOT (...). The case-insensitive variants produce the same SQL as the plain
					// ones.
					isStringOperation = true;
					sqlFormat = "{0} like {1} + '%'";
					break;

				case Operator.EndsWith:
				case Operator.CaseInsensitiveEndsWith:
					sqlFormat = "{0} like '%' + {1}";
					break;
				case Operator.NotEndsWith:
				case Operator.NotCaseInsensitiveEndsWith:
					isStringOperation = true;
					sqlFormat = "{0} like '%' + {1}";
					break;

				case Operator.Contains:
				case Operator.CaseInsensitiveLike:
					sqlFormat = "{0} like '%' + {1} + '%'";
					break;
				case Operator.NotContains:
				case Operator.NotCaseInsensitiveLike:
					isStringOperation = true;
					sqlFormat = "{0} like '%' + {1} + '%'";
					break;

				case Operator.Equals:
				case Operator.CaseInsensitiveEquals:
				case Operator.NotEquals:
				case Operator.NotCaseInsensitiveEquals:
					if (filter.Operator == Operator.NotEquals || filter.Operator == Operator.NotCaseInsensitiveEquals)
					{
						isStringOperation = true;
					}

					if (filter.Value == null)
					{
						// A null value gives "is null", so NotEquals with null becomes NOT (column
						// is null).
						sqlFormat = "{0} is null";
					}
					else if (string.IsNullOrEmpty(sqlFormat))
					{
						sqlFormat = "{0} = {1}";
					}
					break;

				#endregion

				#region numeric

				case Operator.GreaterThan:
					sqlFormat = "{0} > {1}";
					break;
				case Operator.NotGreaterThan:
					isStringOperation = true;
					sqlFormat = "{0} > {1}";
					break;
				case Operator.GreaterThanOrEqualTo:
					sqlFormat = "{0} >= {1}";
					break;
				case Operator.NotGreaterThanEqualTo:
					isStringOperation = true;
					sqlFormat = "{0} >= {1}";
					break;
				case Operator.LessThan:
					sqlFormat = "{0} < {1}";
					break;
				case Operator.NotLessThan:
					isStringOperation = true;
					sqlFormat = "{0} < {1}";
					break;
				case Operator.LessThanOrEqualTo:
					sqlFormat = "{0} <= {1}";
					break;
				case Operator.NotLessThanOrEqualTo:
					isStringOperation = true;
					sqlFormat = "{0} <= {1}";
					break;

				#endregion

				#region inclusion

				case Operator.InSubQuery:
					{
						// A string value is placed into the IN list as it stands; other values get
						// one parameter per key. An empty list gives "1 = 0", which matches
						// nothing.
						var keyParameters = filter.Value is string ? new List<string> { (string)filter.Value } : AddKeyParameters(filter.Value, query);
						sqlFormat = keyParameters.Count > 0 ? "{0} in (" + String.Join(",", keyParameters) + ")" : "1 = 0";
						whereInTreatment = true;
					}
					break;
				case Operator.NotInSubQuery:
					{
						var keyParameters = filter.Value is string ? new List<string> { (string)filter.Value } : AddKeyParameters(filter.Value, query);
						// Here an empty list gives "1 = 1", so every row passes.
						sqlFormat = keyParameters.Count > 0 ? "{0} not in (" + String.Join(",", keyParameters) + ")" : "1 = 1";
						whereInTreatment = true;
					}
					break;

				case Operator.In:
				case Operator.NotIn:

					if (filter.Operator == Operator.NotIn)
					{
						isStringOperation = true;
					}

					List<Guid> pickListIds = new List<Guid>();
					Guid pickListId = Guid.Empty;
					bool isValues = true;

					// A string is split on commas without trimming; if any piece is not a GUID,
					// the whole filter is handled as a list of plain values.
					if (filter.Value is string)
					{
						foreach (string id in filter.Value.ToString().Split(','))
						{
							if (Guid.TryParse(id, out pickListId))
							{
								pickListIds.Add(pickListId);
							}
							else
							{
								isValues = false; break;
							}
						}
					}
					else
					{
						object[] values = ((IEnumerable)filter.Value).Cast<object>().ToArray();

						if (values.Length > 0)
						{
							foreach (var v in values)
							{
								if (v is Guid)
								{
									pickListIds.Add((Guid)v);
								}
								else
								{
									isValues = false; break;
								}
							}
						}
						else
						{
							// An empty collection also falls through to the plain-value branch,
							// where it becomes "1 = 0".
							isValues = false;
						}
					}

					if (isValues) // List<Guid>
					{
						// When every entry is a GUID, the ids are stored in a temporary session
						// and the column is matched through a subquery on SYS_Temporary. The
						// session id is kept on the filter and passed as a parameter.
						var wherInSessionId = ServiceLocator.DirectSQLManager.CreateTemporarySession(pickListIds);
						filter.WhereInSessionId = wherInSessionId;

						var parameterNext = GetNextParameterName();

						sqlFormat = "{0} in (SELECT [key] FROM [SYS_Temporary] WHERE [Session] = " + parameterNext + ")";
						query.AddParameter(parameterNext, filter.WhereInSessionId.Value);

						whereInTreatment = true; // cause we are handling this one with a subquery set rather than adding paramter

					}
					else
					{
						List<string> parameters = new List<string>();

						object[] values = filter.Value is string
							? filter.Value.ToString().Split(',')
							: ((IEnumerable)filter.Value).Cast<object>().ToArray();

						if (values.Length > 0)
						{
							foreach (var v in values)
							{
								var parameterNext = GetNextParameterName();
								query.AddParameter(parameterNext, v);
								parameters.Add(parameterNext);
							}

							sqlFormat = "{0} in (" + String.Join(",", parameters) + ")";
						}
						else
						{
							// With NotIn this becomes NOT (1 = 0), which matches every row.
							sqlFormat = "1 = 0"; // no values in the array
						}

						whereInTreatment = true; // cause we are handling this one with a list
					}

					break;
				#endregion

				default:
					throw new ArgumentException("Filter.Operator");
			}

			string filterSql = string.Empty;

			// An empty format gives an empty string, which BuildJunction leaves out.
			if (!string.IsNullOrWhiteSpace(sqlFormat))
			{
				// invert the expression if we are using a negative cirtero
				if (isStringOperation == true)
				{
					sqlFormat = "NOT (" + sqlFormat + ")";
				}

				string parameter = null;

				// Inclusion cases have already added their parameters, so only the column is
				// formatted in. All other cases bind filter.Value as one new parameter in {1}; for
				// example, GreaterThan 5 gives " column > @p4@ ".
				if (whereInTreatment == false)
				{
					parameter = GetNextParameterName();
					query.AddParameter(parameter, filter.Value);

					filterSql = " " + string.Format(sqlFormat, columnSQL, parameter) + " ";
				}
				else
				{
					filterSql = " " + string.Format(sqlFormat, columnSQL) + " ";
				}

			}

			return filterSql;
		}


		#endregion

	}
}
