/*
 * Names a SQL expression with an alias and is marked serializable.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Persistance
{
    [Serializable]
    public class SQLProjection
    {
        public string Alias { get; set; }
        public string SQL { get; set; }

        public SQLProjection(string alias, string sql)
        {
            Alias = alias;
            SQL = sql;
        }

        /// <summary>
        /// Equality compares aliases only, so two projections with different SQL but the same alias
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            SQLProjection sqlProjection = obj as SQLProjection;
            return (sqlProjection != null && sqlProjection.Alias == Alias);
        }

        public override string ToString()
        {
            return Alias + " : " + SQL;
        }
    }
}
