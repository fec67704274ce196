using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using NHibernate.Criterion;
using NHibernate;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// Holds a base sql query for direct SQL operations it provides interfaces for adding sql and sql parameters with some helper functions
    /// It is serializable so it can be sent over socket operations    
    /// </summary>
    [Serializable]
    public class DirectSQLQuery : IDirectSQLQuery
    {
        #region Local Variables

        private Dictionary<string, object> _parameters = new Dictionary<string, object>(); //SQL parameters indexed by the paramater alais
        private string _sql; //SQL query
        /// <summary>
        /// The transaction is not serialized, so a query sent elsewhere arrives with no
        /// transaction.
        /// </summary>
        [NonSerialized]
        private IDbTransaction _transaction;
        private int _parameterCount;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new empty DirectSQLQuery
        /// </summary>
        public DirectSQLQuery()
        {
            // Starts from an empty string so the where, join and order helpers have text to work
            // on.
            Sql = string.Empty;
        }

        /// <summary>
        /// Sets the sql to this value
        /// </summary>
        /// <param name="sql">The new SQL for this query</param>
        public DirectSQLQuery(string sql)
        {
            _sql = sql;
        }

        /// <summary>
        /// Sets the transaction of this query to transaction
        /// </summary>
        /// <param name="transaction">The transaction for the query</param>
        public DirectSQLQuery(IDbTransaction transaction)
        {
            _transaction = transaction;
        }

        /// <summary>
        /// Sets the SQL and the transaction
        /// </summary>
        /// <param name="sql">The SQL to set</param>
        /// <param name="transaction">The transaction to set</param>
        public DirectSQLQuery(String sql, IDbTransaction transaction)
        {
            _sql = sql;
            _transaction = transaction;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the parameters which will be applied with the SQL
        /// </summary>
        public Dictionary<String, Object> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        /// <summary>
        /// Gets or sets the SQL for this query
        /// </summary>
        public string Sql
        {
            get { return _sql; }
            set { _sql = value; }
        }

        /// <summary>
        /// Gets or sets the transaction for the query
        /// </summary>
        public IDbTransaction Transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Adds a new parameter to the query paramater collection
        /// </summary>
        /// <param name="value">The value of the new parameter</param>
        /// <returns>The name of the parameter to put it in the query</returns>
        public string AddParameter(Object value)
        {
            // The counter only grows and is serialized with the query, so generated names such as
            // "@_P1" and "@_P2" are not reused within one instance.
            _parameterCount++;
            string currentCount = "@_P" + _parameterCount;

            // Enum values are stored as their member name, not their number.
            if (value != null && value.GetType().IsEnum)
            {
                //Beacuse we are directly executing we need to turn intergers into strings or they are then interpreted as the incorrect column
                value = value.ToString();
            }

            // A duplicate name replaces the earlier value instead of throwing, so the last value
            // wins.
            if (_parameters.ContainsKey(currentCount))
            {
                _parameters.Remove(currentCount);
            }
            _parameters.Add(currentCount, value);


            //Return the name since it will be transformed by .AddParamater into the @ sign
            return currentCount;
        }

        /// <summary>
        /// Adds a parameter to the collectiong
        /// </summary>
        /// <param name="key">The key for the parameter</param>
        /// <param name="value">The value for the parameter</param>
        public void AddParameter(String key, Object value)
        {
            if (value != null && value.GetType().IsEnum)
            {
                //Beacuse we are directly executing we need to turn intergers into strings or they are then interpreted as the incorrect column
                value = value.ToString();
            }

            if (_parameters.ContainsKey(key))
            {
                _parameters.Remove(key);
            }
            _parameters.Add(key, value);
        }

        /// <summary>
        /// Adds a group of parameters to the query
        /// </summary>
        /// <param name="sqlParams">The parameters to add</param>
        public void AddParamaterRange(Dictionary<String, Object> sqlParams)
        {
            // Keys from sqlParams overwrite existing parameters of the same name.
            foreach (String key in sqlParams.Keys)
            {
                this.AddParameter(key, sqlParams[key]);
            }
        }

        /// <summary>
        /// Add where clause from sql filter
        /// </summary>
        /// <param name="filter"></param>
        public void AddWhere(SQLFilter filter)
        {
            // A null filter adds nothing, and the filter's SQL is always joined with AND.
            if (filter != null)
            {
                this.AddWhere(filter.Sql, true);
                this.AddParamaterRange(filter.Parameters);
            }
        }

        /// <summary>
        /// Helper method builds a .. WHERE fieldSQL = value smartly does parameters does not do GUIDS
        /// </summary>
        /// <param name="fieldSQL">The field or sql you would like to check </param>
        /// <param name="value">A direct value DO not use for GUID</param>
        public void AddWhere(string fieldSQL, object value, bool and = true)
        {
            if (value == null)
            {
                // A null value becomes "is null" because "= NULL" never matches in SQL.
                this.AddWhere(fieldSQL + " is null", and);
            }
            else
            {
                // The name comes from the current count, so with two parameters it is "@3". A
                // parameter already stored under that name is replaced.
                string param = "@" + (this.Parameters.Count + 1);
                this.AddWhere(fieldSQL + " = " + param, and);
                AddParameter(param, value);
            }
        }

        /// <summary>
        /// Adds an additioinal where clause to the main query, if SQL does not already contain a where statement it will be appended else it will be appended or'd in the query with brackets
        /// </summary>
        /// <param name="sql">The query to append</param>        
        public void AddWhere(string sql, bool and = true)
        {
            if (!string.IsNullOrWhiteSpace(sql))
            {                
                // The brackets keep an OR inside the added condition from binding to the
                // conditions around it.
                sql = "(" + sql + ")";
                //Find the where statment of the main query and where its conditions end
                int index = GetIndexFromMainQuery("WHERE");
                // The new condition must go before the main query's GROUP BY, HAVING or ORDER BY,
                // so the text is split there. A WHERE found after that point is not treated as the
                // main one.
                int end = GetMainQueryWhereEnd();
                string head = this.Sql.Substring(0, end);
                string rest = end < this.Sql.Length ? " " + this.Sql.Substring(end) : string.Empty;
                if (index != -1 && index < end)
                {
                    // With "FROM t WHERE a = 1" and "b = 2", AND gives "FROM t WHERE a = 1 AND (b
                    // = 2)". OR brackets the old conditions just past the 5 letters of WHERE,
                    // giving "FROM t WHERE ( a = 1 OR (b = 2))".
                    if(and)
                        this.Sql = head + " AND " + sql + rest;
                    else
                        this.Sql = head.Insert(index + 5, " (") + " OR " + sql + ")" + rest;
                }
                else
                {
                    this.Sql = head + " WHERE " + sql + rest;
                }                
            }
        }

        /// <summary>
        /// Appends a sql order in to teh query
        /// </summary>
        /// <param name="sql">The order by sql</param>
        public void AddOrder(string sql)
        {
            // An ORDER BY already in the text is extended with a comma; otherwise one is appended
            // at the end.
            if (Sql.LastIndexOf("ORDER BY", StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                Sql = Sql + ", " + sql;
            }
            else
            {
                this.Sql = Sql + " ORDER BY " + sql;
            }
        }

        /// <summary>
        /// Appends a join to the query, joins are resolved before where statements so this puts it as far as possible up the query
        /// </summary>
        /// <param name="joinSql">The join sql</param>
        public void AddJoin(string joinSql)
        {
            //Joins need to come before where, so make sure we parse to the first where and put the join there
            int result = GetIndexFromMainQuery("WHERE");
            // The join goes before the first main-query clause found among WHERE, GROUP BY,
            // HAVING, ORDER BY and OPTION, or at the end if none is found. "FROM t WHERE x" with
            // "INNER JOIN u ON u.Id = t.Id" becomes "FROM t INNER JOIN u ON u.Id = t.Id WHERE x".
            if (result == -1)
            {
                result = GetIndexFromMainQuery("GROUP BY");
            }

            if (result == -1)
            {
                result = GetIndexFromMainQuery("HAVING");
            }

            if (result == -1)
            {
                result = GetIndexFromMainQuery("ORDER BY");
            }

            if(result == -1)
            {
                result = GetIndexFromMainQuery("OPTION");                
            }
            
            if (result == -1)
            {
                //No where
                this.Sql = Sql + " " + joinSql;
            }
            else
            {
                //Found a where
                Sql = Sql.Insert(result, joinSql + " ");
            }
        }

        /// <summary>
        /// Returns the SQL as a string annoying for SQLToQuery becuase nothing will return a working SQL statment       
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (EstimatedExecuteSQL != null)
            {
                return EstimatedExecuteSQL;
            }
            else
            {
                return "Empty sql";
            }
        }

        /// <summary>
        /// Will return the SQL query with the parameters, as if it was fully executed at that point. NOT USED TO RUN, THIS IS AN ESTIMATE
        /// </summary>
        public virtual string EstimatedExecuteSQL
        {
            get
            {
                // Values are pasted into the text in quotes, and null values as null, for display
                // and logging only. The query is never run from this text.
                String sql = Sql.Clone().ToString();
                foreach (String key in Parameters.Keys)
                {
                    if (Parameters[key] != null)
                    {
                        String value = Parameters[key].ToString();
                        sql = sql.Replace(key, "\'" + value + "\'");
                    }
                    else
                    {
                        sql = sql.Replace(key, "null");
                    }

                }
                return sql;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Helper method used to find our main query, we need to try and match the brackets ( ) to the where statements
        /// if we are in a subquery as a from or select, unfortunately we cant do anything more clever due to the way Sql 2005 works
        /// This is used to find the first where in the main query from the description above
        /// </summary>
        /// <param name="searchText">The text to search for IE always WHERE in our case</param>
        /// <returns>The indx</returns>
        private int GetIndexFromMainQuery(string searchText)
        {
            // An occurrence belongs to the main query when the brackets before it balance. In
            // "FROM (SELECT a FROM b WHERE c) x WHERE d" the first WHERE has one unclosed bracket
            // and is skipped, so the second is returned. The match is case-insensitive, and -1
            // means no balanced occurrence was found.
            int index = 0;
            int result = -1;
            while (index < this.Sql.Length && (result = Sql.IndexOf(searchText, index, StringComparison.InvariantCultureIgnoreCase)) != -1)
            {
                //Found the where statment, check for liklihood its in a group
                int leftBracket = this.Sql.Substring(0, result).Count(c => c == '(');
                int rightBracket = this.Sql.Substring(0, result).Count(c => c == ')');

                if (leftBracket == rightBracket)
                {
                    //Brackets balanced so found the main query                    
                    break;
                }
                else
                {
                    index += searchText.Length;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the index where the where conditions of the main query end
        /// </summary>
        /// <returns>The index of the first main query GROUP BY, HAVING or ORDER BY, else the length of the SQL</returns>
        private int GetMainQueryWhereEnd()
        {
            // The clauses are checked in SQL clause order, so the earliest main-query clause among
            // the three marks the end.
            foreach (string clause in new[] { "GROUP BY", "HAVING", "ORDER BY" })
            {
                int result = GetIndexFromMainQuery(clause);
                if (result != -1)
                {
                    return result;
                }
            }
            return this.Sql.Length;
        }

        #endregion
    }
}
