/*
 * Bundles an operation and a target database, both set by the constructor, with optional SQL query
 * data and an untyped extra payload, and renders them as one readable line.
 */
using Newtonsoft.Json;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    [System.Serializable]
    public class DirectSQLAPIQuery
    {

        /// <summary>
        /// The setter is private, so the database is fixed once the constructor assigns it.
        /// </summary>
        public TargetDatabase Database { get; private set; }
        public DirectSQLQuery QueryData { get; set; }
        public Operation Operation { get; set; }
        public object AdditionalData { get; set; }

        public DirectSQLAPIQuery(Operation operation, TargetDatabase database)
        {
            Operation = operation;
            Database = database;
        }

        public override string ToString()
        {
            string outstr = "Database : " + Database + ", Operation : " + Operation;
            // QueryData is optional; when it is null the SQL part is left out, giving e.g.
            // "Database : X, Operation : Y".
            if (QueryData != null)
            {
                outstr += ", SQL : " + QueryData.ToString();
            }
            return outstr;
        }

    }

}
