/*
 * Assembles a SQL query for one entity definition as an SQLCriteria whose Sql text starts at FROM,
 * with the select list carried separately as projections. Callers first feed an SQLBuilder its
 * joins, where conditions, parameters, projections, group-bys and orders. Build then turns that
 * shared state into a plain query, a ROW_NUMBER paged query, or a query that counts rows per
 * group. BuildCount reuses the same state for a total count. Where text is kept twice so counts
 * can be taken with or without the user filters, and SQLFilter carries a SQL fragment with an
 * optional parameter.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Persistance;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// Holds mutable query state that Build reads but does not reset, so the same instance can be
    /// built more than once; Build in grouped-count mode also records the result aliases that
    /// GetProjectionAliases returns.
    /// </summary>
    public class SQLBuilder
    {
        /// <summary>
        /// Full condition text, either empty or starting with "WHERE ", built by the private
        /// AddWhere; it also contains every pre-filter condition.
        /// </summary>
        string _where = string.Empty;
        /// <summary>
        /// Only the conditions added through AddPreFilterWhere, in the same form; BuildCount uses
        /// it in place of _where when filters are to be left out.
        /// </summary>
        string _preWhere = string.Empty;
        /// <summary>
        /// Bracketed table or view source set once in the constructor and reused in every FROM
        /// clause that Build and BuildCount emit.
        /// </summary>
        string _from = string.Empty;
        public Dictionary<string, object> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        /// <summary>
        /// Extra GROUP BY expressions passed to AddProjection; Build appends them whether or not
        /// any aggregate projection exists.
        /// </summary>
        List<string> _additionalGroupBys = new List<string>();

        /// <summary>
        /// One entry per AddOrder call, kept in call order, which becomes the ORDER BY order.
        /// </summary>
        List<SQLOrder> _orders = new List<SQLOrder>();
        List<string> _joins = new List<string>();

        List<SQLProjection> _aggregateProjections = new List<SQLProjection>();
        /// <summary>
        /// Bracketed aliases in AddProjection call order; this list, not the positions in the
        /// projection lists, sets the select-column order, and it also serves for the
        /// duplicate-alias check.
        /// </summary>
        List<string> _projectionOrder = new List<string>();

        List<SQLProjection> _projections = new List<SQLProjection>();
        /// <summary>
        /// Explicit group-by projections; in grouped-count mode their aliases become the outer
        /// GROUP BY and the key columns of the result.
        /// </summary>
        List<SQLProjection> _groupBYs = new List<SQLProjection>();

        EntityDefinition _entity;

        Dictionary<string, object> _parameters = new Dictionary<string, object>();

        /// <summary>
        /// Rows to skip; Build pages only when both this and Top are above zero, so with OffSet 0
        /// the row limit is left to criteria.Top alone.
        /// </summary>
        public int OffSet { get; set; }
        public int Top { get; set; }
        /// <summary>
        /// Only ever set to true here, by AddJoin; nothing in this class clears it.
        /// </summary>
        public bool HasOuterJoins { get; set; }

        public bool IsDistinct { get; set; }

        public IDbTransaction Transaction { get; set; }

        /// <summary>
        /// When at least one group-by exists, this makes Build return one row per group with a
        /// count instead of the projected rows.
        /// </summary>
        public bool IncludeGroupedCounts { get; set; }

        /// <summary>
        /// With no view name the source is "[dbo].[Table]"; with a view name it is "[View]", and
        /// the noexpand hint is added only when hasIndexes is true.
        /// </summary>
        public SQLBuilder(EntityDefinition entity, string indexedViewName = null, bool hasIndexes = false)
        {
            if (indexedViewName == null)
            {
                _from = "[dbo].[" + entity.TableName + "]";
            }
            else
            {
                _from = "[" + indexedViewName + "]";
                if (hasIndexes)
                {
                    _from += " with (noexpand)";
                }
            }
            _entity = entity;

            // Every built query receives this parameter, because Build and BuildCount copy
            // Parameters into the criteria.
            AddParameter("@PsysActionDelete", SysAction.delete.ToString());
        }

        public void AddGroupBy(SQLProjection projection)
        {
            _groupBYs.Add(projection);
        }

        /// <summary>
        /// The alias is bracketed and may be suffixed before storing, and the passed projection
        /// object itself is changed; index -1 appends, and any other value is a list position that
        /// must be valid for List.Insert.
        /// </summary>
        public void AddProjection(SQLProjection projection, bool aggregate = false, int index = -1, string additionalGroupBy = null)
        {
            if (_projectionOrder.Contains(projection.Alias))
            {
                throw new HBPersistanceException("Projection with alias : " + projection.Alias + ", already added");
            }

            // The unbracketed original is kept so that each retry builds its suffix from it and
            // not from the previous attempt.
            string originalAlias = projection.Alias.Clone() as string;
            projection.Alias = AddBrackets(projection.Alias);
            bool aliasInUse = false;
            int aliasSuffix = 1;
            // While the target list already contains an equal projection, as judged by
            // SQLProjection equality, the suffix rises from 2: "Name" becomes "[Name]", then
            // "[Name_2]", then "[Name_3]".
            do
            {
                aliasInUse = false;
                if (aggregate)
                {
                    if (_aggregateProjections.Contains(projection))
                    {
                        aliasInUse = true;
                    }
                }
                else
                {
                    if (_projections.Contains(projection))
                    {
                        aliasInUse = true;
                    }
                }

               

                if (aliasInUse)
                {
                    aliasSuffix++;
                    projection.Alias = AddBrackets(originalAlias + "_" + aliasSuffix.ToString());
                }

            } while (aliasInUse);


            if (index == -1)
            {
                if (aggregate)
                {
                    _aggregateProjections.Add(projection);
                }
                else
                {
                    _projections.Add(projection);
                }
            }
            else
            {
                if (aggregate)
                {
                    _aggregateProjections.Insert(index, projection);
                }
                else
                {
                    _projections.Insert(index, projection);
                }
            }


            // The final, possibly suffixed, alias is recorded, so GetOrderedProjections can find
            // the projection by it later.
            _projectionOrder.Add(projection.Alias);
            if (!string.IsNullOrWhiteSpace(additionalGroupBy))
            {
                _additionalGroupBys.Add(additionalGroupBy);
            }
        }

        /// <summary>
        /// Blank text is ignored; a join whose upper-cased text holds a LEFT, RIGHT or FULL join
        /// form, or "VIEW_", sets HasOuterJoins.
        /// </summary>
        public void AddJoin(string sql)
        {
            if (!string.IsNullOrWhiteSpace(sql))
            {
                string sqlU = sql.ToUpper();
                if (sqlU.Contains("LEFT JOIN") || sqlU.Contains("RIGHT JOIN") || sqlU.Contains("FULL JOIN") ||
                    sqlU.Contains("LEFT OUTER JOIN") || sqlU.Contains("RIGHT OUTER JOIN") || sqlU.Contains("FULL OUTER JOIN") || sqlU.Contains("VIEW_"))
                {
                    HasOuterJoins = true;
                }
                _joins.Add(sql);
            }
        }

     
        /// <summary>
        /// Mutates the given projection: its alias is bracketed, and if no plain or aggregate
        /// projection carries that alias, the alias is replaced by the SQL expression so that ORDER
        /// BY still names something valid.
        /// </summary>
        public void AddOrder(SQLProjection projection, bool ascending = true)
        {
            projection.Alias = AddBrackets(projection.Alias);
            SQLProjection matchingProjection = _projections.FirstOrDefault(p => p.Alias == projection.Alias);
            SQLProjection matchingAggregateProjection = _aggregateProjections.FirstOrDefault(p => p.Alias == projection.Alias);

            if (matchingProjection == null && matchingAggregateProjection == null)
            {
                projection.Alias = projection.SQL;               
            }

            _orders.Add(new SQLOrder(projection, ascending));
        }

        /// <summary>
        /// The alias is matched against plain projections first and then aggregate ones, by alias
        /// or by SQL text, and an exception is thrown when neither matches; the stored projection
        /// is passed on, and bracketing it again changes nothing.
        /// </summary>
        public void AddOrder(string alias, bool ascending = true)
        {
            alias = AddBrackets(alias);
            SQLProjection projection = _projections.FirstOrDefault(p => p.Alias == alias || p.SQL == alias);
            if (projection == null)
            {
                projection = _aggregateProjections.FirstOrDefault(p => p.Alias == alias || p.SQL == alias);
                if (projection == null)
                {
                    throw new HBBaseException("Could not find project for order alise : " + alias);
                }
            }
            AddOrder(projection, ascending);
        }

        public void AddWhere(string sql, bool and = true)
        {
            _where = AddWhere(_where, sql, and);
        }

        /// <summary>
        /// The condition goes into both clauses, so it still applies when BuildCount leaves the
        /// ordinary filters out.
        /// </summary>
        public void AddPreFilterWhere(string sql, bool and = true)
        {
            _where = AddWhere(_where, sql, and);
            _preWhere = AddWhere(_preWhere, sql, and);
        }

        /// <summary>
        /// Collections are rejected, and enum values are stored as their names; an existing key is
        /// overwritten, so the last value given wins.
        /// </summary>
        public void AddParameter(string key, object value)
        {
            if (value is ICollection)
            {
                throw new HBPersistanceException("Cannot add sql parameter : " + key + ", which is a collection");
            }

            if (value != null)
            {
                if (value.GetType().IsEnum)
                {
                    value = value.ToString();
                }
            }

            if (_parameters.ContainsKey(key))
            {
                _parameters.Remove(key);
            }
            _parameters.Add(key, value);
        }

        /// <summary>
        /// Only the full clause is emptied; pre-filter conditions stay in _preWhere and still reach
        /// unfiltered counts.
        /// </summary>
        public void ClearWhere()
        {
            _where = string.Empty;
        }

        /// <summary>
        /// Group-bys, extra group-bys, joins, conditions and parameters are kept.
        /// </summary>
        public void ClearProjections()
        {
            _projections.Clear();
            _aggregateProjections.Clear();
            _projectionOrder.Clear();
            _orders.Clear();
        }

        /// <summary>
        /// The Sql text starts at FROM, and the select list comes from criteria.Projections;
        /// includeOrder false also turns off paging, which BuildCount relies on.
        /// </summary>
        public SQLCriteria Build(bool includeOrder = true)
        {
            SQLCriteria criteria = SQLCriteria.ForEntity(_entity.EntityName, _entity.TableName);
           
            criteria.Transaction = Transaction;
            criteria.IsDistinct = IsDistinct;
            criteria.Top = Top;

            List<string> groupBys = new List<string>();
            List<string> sqlOrders = new List<string>();
            List<string> sqlAliasOrders = new List<string>();

            bool addGroupedProjections = false;

            // Grouped-count mode is chosen only when it is requested and there is something to
            // group by.
            if (IncludeGroupedCounts && _groupBYs.Count > 0)
            {
                addGroupedProjections = true;
            }

            // Outside grouped-count mode, any aggregate forces every plain projection's expression
            // into GROUP BY, as SQL requires for non-aggregated columns.
            if (_aggregateProjections.Count > 0 && !addGroupedProjections)
            {
                foreach (SQLProjection item in _projections)
                {
                    groupBys.Add(item.SQL);
                }
            }

            if (!addGroupedProjections)
            {
                foreach (SQLProjection item in _groupBYs)
                {
                    groupBys.Add(item.SQL);
                }
            }

            // Both forms are kept: expressions for the inner ROW_NUMBER window, where select
            // aliases cannot be referenced, and aliases for a plain ORDER BY.
            if (includeOrder)
            {
                foreach (SQLOrder item in _orders)
                {
                    string alias = item.Projection.Alias;
                    string sql = item.Projection.SQL;

                    if (!item.Ascending)
                    {
                        alias += " DESC";
                        sql += " DESC";
                    }
                    sqlAliasOrders.Add(alias);
                    sqlOrders.Add(sql);
                }
            }


            groupBys.AddRange(_additionalGroupBys);

            // Paging wraps the query in a derived table numbered by ROW_NUMBER; with OffSet 5 and
            // Top 3 the outer filter keeps RowNr 6 to 8.
            if (OffSet > 0 && Top > 0 && includeOrder && !addGroupedProjections)
            {
                List<SQLProjection> projections = GetOrderedProjections();

                string orderedProj = ServiceLocator.DirectSQLManager.BuildSelectStatment(projections, false, 0);

                foreach (SQLProjection item in projections)
                {
                    // Outside the derived table only the inner aliases exist, so each outer column
                    // selects its alias by name.
                    criteria.Projections.Add(new SQLProjection(item.Alias, item.Alias));
                }

                string sql = @"
                    FROM ( 
                        SELECT ROW_NUMBER() OVER(ORDER BY " + (sqlOrders.Count > 0 ? string.Join(",", sqlOrders) : "(SELECT NULL)") + " ) as RowNr, " + orderedProj + @"
                        FROM " + _from + " " + string.Join(" ", _joins) + " " + _where;

                if (groupBys.Count > 0)
                {
                    sql += " GROUP BY " + string.Join(",", groupBys);
                }

                sql += @"
                    ) qry WHERE RowNr BETWEEN @pRowOffSet AND (@pRowOffSet + (@pTop - 1))
                     
                ";

                // The outer ORDER BY uses RowNr because only the inner query's columns are
                // visible outside the derived table.
                if (sqlAliasOrders.Count > 0)
                {
                    sql += "ORDER BY RowNr";
                }

                criteria.AddParameter("@pRowOffSet", OffSet + 1);
                criteria.AddParameter("@pTop", Top);

                criteria.Sql = sql;

            }
            else
            {

                List<SQLProjection> projections = GetOrderedProjections();

                // In grouped-count mode this text never gets GROUP BY or ORDER BY, because it
                // becomes the inner query wrapped below.
                criteria.Projections.AddRange(projections);

                criteria.Sql = "FROM " + _from + " " + string.Join(" ", _joins) + " " + _where;

                if (groupBys.Count > 0 && !addGroupedProjections)
                {
                    criteria.Sql += " GROUP BY " + string.Join(",", groupBys);
                }

                if (sqlAliasOrders.Count > 0 && !addGroupedProjections)
                {
                    criteria.Sql += " ORDER BY " + string.Join(",", sqlAliasOrders);
                }
            }

            // The plain query becomes a derived table t, grouped by the group-by aliases, so each
            // group-by alias must name a column of the inner select.
            if (addGroupedProjections)
            {
                // The aliases are rebuilt on each grouped build: unbracketed group-by aliases and
                // then the count alias, matching the outer select order.
                _groupCountsProjectionAliases.Clear();

                var projections = GetOrderedProjections();
                string orderedProj = ServiceLocator.DirectSQLManager.BuildSelectStatment(projections, IsDistinct, 0);
                criteria.Projections.Clear();

                List<string> gbAlias = new List<string>();
                List<SQLProjection> groupedprojelections = new List<SQLProjection>();

                foreach (SQLProjection item in _groupBYs)
                {
                    string alias = item.Alias.TrimStart('[').TrimEnd(']');
                    groupedprojelections.Add(new SQLProjection(item.Alias, item.Alias));
                    gbAlias.Add(item.Alias);

                    _groupCountsProjectionAliases.Add(alias);
                }

                criteria.Projections.AddRange(groupedprojelections);

                // Each group row carries count(*) under the shared count alias, which also goes
                // into the recorded aliases.
                criteria.Projections.Add(new SQLProjection(Criteria.GROUP_BY_COUNT_ALIAS, "count(*)"));

                _groupCountsProjectionAliases.Add(Criteria.GROUP_BY_COUNT_ALIAS);
                    
                criteria.Sql = "FROM (SELECT " + orderedProj + " " + criteria.Sql + " ) t GROUP BY " + string.Join(",", gbAlias);

                if (OffSet > 0 && Top > 0 && includeOrder)
                {
                    // This select list still holds the count(*) expression, so the count is
                    // computed inside qry and the outer query then selects it by alias.
                    string pagedProj = ServiceLocator.DirectSQLManager.BuildSelectStatment(criteria.Projections, false, 0);

                    string sql = @"
                    FROM ( 
                        SELECT ROW_NUMBER() OVER(ORDER BY " + (sqlAliasOrders.Count > 0 ? string.Join(",", sqlAliasOrders) : "(SELECT NULL)") + " ) as RowNr, " + pagedProj + @"
                         " + criteria.Sql + @"
                    ) qry WHERE RowNr BETWEEN @pRowOffSet AND (@pRowOffSet + (@pTop - 1))
                    ";

                    criteria.Sql = sql;
                    // As in the ungrouped paging path, OffSet is shifted by one here, so
                    // with OffSet 20 and Top 10 the range is rows 21 to 30.
                    criteria.AddParameter("@pRowOffSet", OffSet + 1);
                    criteria.AddParameter("@pTop", Top);

                    criteria.Projections.Clear();
                    criteria.Projections.AddRange(groupedprojelections);
                    criteria.Projections.Add(new SQLProjection(Criteria.GROUP_BY_COUNT_ALIAS, Criteria.GROUP_BY_COUNT_ALIAS));

                }

                // The final ORDER BY uses aliases, which refer to qry's columns when paged and to
                // the grouped select's columns otherwise.
                if (sqlAliasOrders.Count > 0)
                {
                    criteria.Sql += " ORDER BY " + string.Join(",", sqlAliasOrders);
                }
            }


            // Builder parameters are added after any paging parameters, so the criteria holds both
            // sets.
            criteria.AddParamaterRange(Parameters);


            return criteria;
        }

        /// <summary>
        /// Each recorded alias is looked up among aggregate projections first and then plain ones;
        /// an alias that no longer matches any stored projection throws.
        /// </summary>
        private List<SQLProjection> GetOrderedProjections()
        {
            var projections = new List<SQLProjection>();
            foreach (string item in _projectionOrder)
            {
                var proj = _aggregateProjections.FirstOrDefault(p => p.Alias == item);
                if (proj == null)
                {
                    proj = _projections.FirstOrDefault(p => p.Alias == item);
                }
                if (proj != null)
                {
                    projections.Add(proj);
                }
                else
                {
                    throw new HBPersistanceException("Cannot find projection with alias : " + item);
                }
            }
            return projections;
        }

        /// <summary>
        /// includeFilters false counts under pre-filter conditions only; projections and orders are
        /// ignored except where a view or grouping forces a full build.
        /// </summary>
        public SQLCriteria BuildCount(bool includeFilters)
        {
            SQLCriteria criteria = SQLCriteria.ForEntity(_entity.EntityName, _entity.TableName);
            criteria.Transaction = Transaction;

            // Views and grouped counts have their rows counted by wrapping the whole built query,
            // so a grouped build yields the number of groups.
            if (_entity.IsView || (IncludeGroupedCounts && _groupBYs.Count > 0))
            {
                string fullWhere = _where;
                // _where is swapped for the pre-filter clause only for this build, and the finally
                // block restores it even if Build throws.
                try
                {
                    if (!includeFilters)
                    {
                        _where = _preWhere;
                    }
                    criteria = Build(false);
                }
                finally
                {
                    _where = fullWhere;
                }
                string innerProjs = ServiceLocator.DirectSQLManager.BuildSelectStatment(criteria.Projections, false, 0);
                criteria.Sql = " FROM (SELECT " + innerProjs + " " + criteria.Sql + ") t";
                criteria.Projections.Clear();
                criteria.Projections.Add(new SQLProjection("Count", "COUNT(*)"));
               

            }
            else
            {
                // Other entities are counted as distinct "Id" column values, so rows repeated by
                // joins still count each entity once.
                PropertyDefinition pk = ServiceLocator.CPM.Model.GetProperty(_entity, "Id");
                string pkSQL = ServiceLocator.Manager.Model.GetColumnSQL(pk);

                criteria.Projections.Add(new SQLProjection("Count", string.Format("count(DISTINCT {0})", pkSQL)));

                criteria.Sql = "FROM " + _from + " " + string.Join(" ", _joins);
                if (includeFilters)
                {
                    criteria.Sql += " " + _where;
                }
                else
                {
                    criteria.Sql += " " + _preWhere;
                }

                criteria.AddParamaterRange(Parameters);
            }
            return criteria;

        }

        private List<string> _groupCountsProjectionAliases = new List<string>();

        /// <summary>
        /// Returns the grouped-count aliases only after a grouped Build has filled them; otherwise
        /// it returns the projection aliases with their brackets stripped, in select order.
        /// </summary>
        public List<string> GetProjectionAliases()
        {
            if (IncludeGroupedCounts && _groupCountsProjectionAliases.Count > 0)
            {
                return _groupCountsProjectionAliases;
            }

            var list = new List<string>();
            foreach (string item in _projectionOrder)
            {
                list.Add(item.TrimStart('[').TrimEnd(']'));
            }
            return list;
        }

        #region Private Methods

        /// <summary>
        /// The call is idempotent: "Name" and "[Name]" both give "[Name]", and a half-bracketed
        /// "[Name" gives "[Name]"; a null input throws on StartsWith.
        /// </summary>
        private string AddBrackets(string input)
        {
            if (!input.StartsWith("["))
            {
                input = "[" + input;
            }

            if (!input.EndsWith("]"))
            {
                input = input + "]";
            }

            return input;
        }

        /// <summary>
        /// Each condition is wrapped in parentheses; blank sql leaves the clause unchanged, and the
        /// first condition starts the clause with "WHERE ".
        /// </summary>
        private string AddWhere(string currentWhereSQL, string sql, bool and = true)
        {
            if (!string.IsNullOrWhiteSpace(sql))
            {
                sql = "(" + sql + ")";

                if (!string.IsNullOrWhiteSpace(currentWhereSQL))
                {
                    if (and)
                    {
                        currentWhereSQL = currentWhereSQL + " AND " + sql;
                    }
                    else
                    {
                        // An OR wraps everything before it, so "WHERE (a)" OR b gives "WHERE ((a)
                        // OR (b))", keeping earlier AND conditions grouped together.
                        if (currentWhereSQL.StartsWith("WHERE "))
                        {
                            currentWhereSQL = currentWhereSQL.Insert("WHERE ".Length, "(");
                        }
                        else
                        {
                            currentWhereSQL = currentWhereSQL.Insert(0, " (");
                        }
                        currentWhereSQL = currentWhereSQL + " OR " + sql + ")";
                    }
                }
                else
                {
                    currentWhereSQL = "WHERE " + sql;
                }
            }
            return currentWhereSQL;
        }
        #endregion
    }

    /// <summary>
    /// A DirectSQLQuery whose constructors set the SQL text and, optionally, one parameter through
    /// AddParameter.
    /// </summary>
    public class SQLFilter : DirectSQLQuery
    {
        public SQLFilter()
            : base()
        {

        }

        public SQLFilter(string sql)
        {
            this.Sql = sql;
        }

        public SQLFilter(string sql, string paramName, object paramValue)
        {
            this.Sql = sql;
            this.AddParameter(paramName, paramValue);
        }
    }
}
