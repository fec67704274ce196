using System.Collections.Generic;
using System.Data;


namespace Cydaria.HolebaseSI.Manager.Persistance {
    /// <summary>
    /// A raw SQL statement with named parameters and an optional transaction.
    /// </summary>
    public interface IDirectSQLQuery {
        string EstimatedExecuteSQL { get; }
        /// <summary>
        /// Values are passed by parameter name rather than joined into the SQL text.
        /// </summary>
        Dictionary<string, object> Parameters { get; set; }
        string Sql { get; set; }
        /// <summary>
        /// Can be set so the query joins a transaction that is already open.
        /// </summary>
        IDbTransaction Transaction { get; set; }

        /// <summary>
        /// Adds a named parameter for the SQL statement.
        /// </summary>
        /// <param name="key">The name of the named parameter in the SQL</param>
        /// <param name="value">The value to pass with the named parameter</param>
        void AddParameter(string key, object value);

        /// <summary>
        /// When building the SQL statement in tow parts, it's possible to specify one
        /// part and then add common where conditions using this method.
        /// </summary>
        /// <param name="sql">An additional where clause</param>
        /// <param name="and">Whether to join this where clause to the previous one with a logical AND, otherwise is assumed to be an OR (default value is <b>true</b>)</param>
        void AddWhere(string sql, bool and = true);
    }
}
