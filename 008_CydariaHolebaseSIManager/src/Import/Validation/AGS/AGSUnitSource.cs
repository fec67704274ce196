namespace Cydaria.HolebaseSI.Manager.Import.Validation.AGS
{
    using System.Data;

    /// <summary>
    /// Represents an AGS UNIT_STORE.
    /// </summary>
    public class AgsUnitSource : IUnitSource
    {
        /// <summary>
        /// Represents the query used to search the UNITS_STORE.
        /// </summary>
        public const string QUERY_UNIT_STORE = "FIELD_NAME = '{0}'";

        /// <summary>
        /// The contents of the FIELD_NAME column for AGS data.
        /// </summary>
        public const string FIELD_NAME = "FIELD_NAME";

        /// <summary>
        /// The contents of the FIELD_UNIT column for AGS data.
        /// </summary>
        public const string FIELD_UNIT = "UNIT";

        /// <summary>
        /// The table name for units store.
        /// </summary>
        public const string UNITS_STORE = "UNITS_STORE";

        /// <summary>
        /// The table is held by reference, so SetUnit edits the caller's DataSet.
        /// </summary>
        private DataTable _unitsStore;

        /// <summary>
        /// Initialises a new instance of the <see cref="AgsUnitSource"/> class.
        /// </summary>
        /// <param name="agsData">The AGS data.</param>
        /// <exception cref="ImportException"></exception>
        public AgsUnitSource(DataSet agsData)
        {
            if (agsData == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "agsData");
            }

            // Construction fails when the data has no units table, so every AGS converter requires
            // UNITS_STORE to exist.
            if (!agsData.Tables.Contains(UNITS_STORE))
            {
                throw new ImportException(ImportException.Type.MalformedQueryResults, "Cannot locate UNITS_STORE table.");
            }

            _unitsStore = agsData.Tables[UNITS_STORE];
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubling single quotes keeps a field name containing a quote from breaking the
            // DataTable.Select filter.
            return value == null ? null : value.Replace("'", "''");
        }

        #region IUnitSource Members

        /// <summary>
        /// Gets the unit.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="fieldname">The name of the field.</param>
        /// <returns></returns>
        public string[] GetUnit(string table, string fieldname)
        {
            // A null fieldname returns null rather than an array, and callers that enumerate the
            // result throw.
            if (fieldname == null)
            {
                return null;
            }

            // The table argument is ignored. Units are looked up by field name alone, and the
            // first matching row wins.
            string unit = null;
            DataRow[] rows = _unitsStore.Select(string.Format(QUERY_UNIT_STORE, EscapeFilterValue(fieldname)));
            if (rows.Length != 0)
            {
                unit = rows[0][FIELD_UNIT].ToString();
            }
            
            // Always one element. It is null when no row matches, or an empty string when the UNIT
            // cell is DBNull.
            return new[] { unit };
        }

        /// <summary>
        /// Sets the unit.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="field">The field.</param>
        /// <param name="unit">The unit.</param>
        public void SetUnit(string table, string field, string unit)
        {
            // Updates every row for the field. The insert below assumes FIELD_NAME and UNIT are
            // the first two columns.
            DataRow[] rows = _unitsStore.Select(string.Format(QUERY_UNIT_STORE, EscapeFilterValue(field)));
            if (rows.Length != 0)
            {
                foreach (DataRow row in rows)
                {
                    row[FIELD_UNIT] = unit;
                }
            }
            else
            {
                _unitsStore.Rows.Add(new object[] { field, unit });
            }
        }

        #endregion
    }
}
