using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.Import.Validation
{
    /// <summary>
    /// Encapsulates a record of a missing column in a data set.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.Import.Validation")]
    public class MissingColumn
    {
        /// <summary>
        /// The missing table identified by source group name.
        /// </summary>
        [DataMember]
        private string _table;
        /// <summary>
        /// The name of the missing column from the columns defined for the table.
        /// </summary>
        [DataMember]
        private string _column;

        /// <summary>
        /// Gets the source group name for the table which is missing a column.
        /// </summary>
        public string Table { get { return _table; } }
        /// <summary>
        /// Gets the name of the missing column.
        /// </summary>
        public string Column { get { return _column; } }

        /// <summary>
        /// Create a new instance of <see cref="MissingColumn"/>.
        /// </summary>
        /// <param name="table">The table which should contain <paramref name="column"/>.</param>
        /// <param name="column">The name of the column which is missing from <paramref name="table"/>.</param>
        public MissingColumn(string table, string column)
        {
            // The data members are the private fields, so the read-only Table and Column
            // properties still round-trip through DataContract serialization.
            _table = table;
            _column = column;
        }
    }
}
