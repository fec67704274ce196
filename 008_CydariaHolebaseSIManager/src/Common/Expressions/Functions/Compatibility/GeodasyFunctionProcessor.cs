/*
 * Supplies named expression functions that all work on the shared Row, which the caller sets
 * before invoking one; the constructor registers each name with its argument count and handler.
 * The top-depth functions filter a table to one project and location, sort those rows by the faux
 * top column, and give each row the faux top of the row before it, writing the results into a
 * column of the table itself. The remark functions join text from matching rows and cache the
 * result per project and location, or per project, location and depth. The particle function
 * splits two delimited lists on the current row into paired rows of a sibling table in the same
 * DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.Compatibility
{
    public class GeodasyFunctionProcessor : AbstractFunctionProcessor
    {
        private static readonly string[] AVAILABLE_FUNCTIONS =
        {
            FUNCTION_GET_GEODASY_TOP_DEPTH,
            FUNCTION_GET_GEODASY_TOP_DEPTH_CUSTOM_COLUMNS,
            FUNCTION_GET_REMARKS_FOR_DEPTH,
            FUNCTION_PREPARE_PARTICLE_TABLE,
            FUNCTION_CLEAN_NUMERIC_VALUE
        };

        public const string FUNCTION_GET_GEODASY_TOP_DEPTH = "getgeodasytopdepth";
        public const string FUNCTION_GET_GEODASY_TOP_DEPTH_CUSTOM_COLUMNS = "getgeodasytopdepthcustomcolumns";
        public const string FUNCTION_GET_COMBINE_REMARKS = "combineremarks";
        public const string FUNCTION_GET_REMARKS_FOR_DEPTH = "combineremarksfordepth";
        public const string FUNCTION_PREPARE_PARTICLE_TABLE = "prepareparticletable";
        public const string FUNCTION_CLEAN_NUMERIC_VALUE = "cleannumericvalue"; 

        private const int PARAMETER_COUNT_GET_GEODASY_TOP_DEPTH = 2;
        private const int PARAMETER_COUNT_GET_GEODASY_TOP_DEPTH_CUSTOM_COLUMNS = 6;
        private const int PARAMETER_COUNT_GET_COMBINE_REMARKS = 4;
        private const int PARAMETER_COUNT_GET_REMARKS_FOR_DEPTH = 4;
        private const int PARAMETER_COUNT_PREPARE_PARTICLE_TABLE = 4;
        private const int PARAMETER_COUNT_CLEAN_NUMERIC_VALUE = 1; 

        public const string DEFAULT_PROJECT_COLUMN = "PROJ_ID";
        public const string DEFAULT_LOCATION_COLUMN = "HOLE_ID";
        public const string DEFAULT_FAUX_TOP_COLUMN = "GEOL_TOP";
        public const string DEFAULT_ACTUAL_TOP_COLUMN = "ACTUAL_GEOL_TOP";

        public const float DEFAULT_INITIAL_TOP = 0f;
        public const float DEFAULT_INITIAL_VALUE = -1f;

        private const string ROW_QUERY_FORMAT = "{0} = '{1}' AND {2} = '{3}'";
        private const string SUFFIX = ". ";

        /// <summary>
        /// Combined remarks keyed by project, then location. Entries are never removed, so for the
        /// life of this processor a repeat call for the same pair returns the first result even if
        /// the table has since changed.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _projectLocationRemarkCache;
        /// <summary>
        /// Like the cache above, with a third level keyed by the float depth read from the row.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<float, string>>> _projectLocationDepthRemarksTable;

        private readonly static char[] SAFE_NUMERIC_CHARACTERS = {
        '-', '.'
        };

        /// <summary>
        /// Registers each function under its name twice: once with the number of arguments it takes
        /// and once with the method that evaluates it.
        /// </summary>
        public GeodasyFunctionProcessor()
        {
            FunctionParameterCountTable.Add(FUNCTION_GET_GEODASY_TOP_DEPTH, PARAMETER_COUNT_GET_GEODASY_TOP_DEPTH);
            FunctionParameterCountTable.Add(FUNCTION_GET_GEODASY_TOP_DEPTH_CUSTOM_COLUMNS, PARAMETER_COUNT_GET_GEODASY_TOP_DEPTH_CUSTOM_COLUMNS);
            FunctionParameterCountTable.Add(FUNCTION_GET_COMBINE_REMARKS, PARAMETER_COUNT_GET_COMBINE_REMARKS);
            FunctionParameterCountTable.Add(FUNCTION_GET_REMARKS_FOR_DEPTH, PARAMETER_COUNT_GET_REMARKS_FOR_DEPTH);
            FunctionParameterCountTable.Add(FUNCTION_PREPARE_PARTICLE_TABLE, PARAMETER_COUNT_PREPARE_PARTICLE_TABLE);
            FunctionParameterCountTable.Add(FUNCTION_CLEAN_NUMERIC_VALUE, PARAMETER_COUNT_CLEAN_NUMERIC_VALUE); 

            FunctionTable.Add(FUNCTION_GET_GEODASY_TOP_DEPTH, GetGeodasyTopDepth);
            FunctionTable.Add(FUNCTION_GET_GEODASY_TOP_DEPTH_CUSTOM_COLUMNS, GetGeodasyTopDepthCustomColumns);
            FunctionTable.Add(FUNCTION_GET_COMBINE_REMARKS, CombineRemarks);
            FunctionTable.Add(FUNCTION_GET_REMARKS_FOR_DEPTH, CombineRemarksForDepth);
            FunctionTable.Add(FUNCTION_PREPARE_PARTICLE_TABLE, PrepareParticleTable);
            FunctionTable.Add(FUNCTION_CLEAN_NUMERIC_VALUE, CleanNumericValue); 

            _projectLocationRemarkCache = new Dictionary<string, Dictionary<string, string>>();
            _projectLocationDepthRemarksTable = new Dictionary<string, Dictionary<string, Dictionary<float, string>>>();
        }

        /// <summary>
        /// The row that every function reads from. It must be set before a function runs, because
        /// each handler dereferences it through Row.Table or Row[...].
        /// </summary>
        public DataRow Row { get; set; }

        /// <summary>
        /// Two arguments, the project and location values; every column name comes from the
        /// defaults.
        /// </summary>
        private object GetGeodasyTopDepth(object[] parameters)
        {
            string selectedProject = parameters[0].ToString();
            string selectedLocation = parameters[1].ToString();

            return GetActualTopDouble(Row, DEFAULT_PROJECT_COLUMN, DEFAULT_LOCATION_COLUMN, DEFAULT_FAUX_TOP_COLUMN, DEFAULT_ACTUAL_TOP_COLUMN, selectedProject, selectedLocation, DEFAULT_INITIAL_TOP, DEFAULT_INITIAL_VALUE);
        }

        /// <summary>
        /// Six arguments in order: project value, location value, then the project, location, faux
        /// top and actual top column names.
        /// </summary>
        private object GetGeodasyTopDepthCustomColumns(object[] parameters)
        {
            string selectedProject = parameters[0].ToString();
            string selectedLocation = parameters[1].ToString();
            string projectColumn = parameters[2].ToString();
            string locationColumn = parameters[3].ToString();
            string fauxTopColumn = parameters[4].ToString();
            string actualTopColumn = parameters[5].ToString();

            return GetActualTopDouble(Row, projectColumn, locationColumn, fauxTopColumn, actualTopColumn, selectedProject, selectedLocation, DEFAULT_INITIAL_TOP, DEFAULT_INITIAL_VALUE);
        }

        /// <summary>
        /// Returns the stored actual top if this row already holds a float there. Otherwise it
        /// fills the column for the whole selected project and location and rereads this row. If
        /// the row does not match the selected pair, it is not in the filtered view and stays
        /// empty, so safeValue (-1 by default) is returned.
        /// </summary>
        private static float GetActualTopDouble(DataRow row, string projectColumn, string locationColumn, string fauxTopColumn, string actualTopColumn, string selectedProject, string selectedLocation, float initialTop, float safeValue)
        {
            object value;
            // On the first call the column may not exist yet; PopulateActualTopsDouble adds it.
            if (row.Table.Columns.Contains(actualTopColumn))
            {
                value = row[actualTopColumn];
                if (HasActualTop(value))
                {
                    return (float)value;
                }
            }

            // This writes every row of the group, so later calls for sibling rows return early
            // above without recomputing.
            PopulateActualTopsDouble(row.Table, projectColumn, locationColumn, fauxTopColumn, actualTopColumn, selectedProject, selectedLocation, initialTop);

            value = row[actualTopColumn];
            if (HasActualTop(value))
            {
                return (float)value;
            }
            else
            {
                return safeValue;
            }
        }

        /// <summary>
        /// Only a non-null, non-DBNull float counts. A value of any other type, such as a double,
        /// is treated as absent.
        /// </summary>
        private static bool HasActualTop(object actualTopValue)
        {
            return !DBNull.Value.Equals(actualTopValue) && (actualTopValue != null) && !string.Equals(actualTopValue.ToString(), string.Empty) && actualTopValue is float;
        }

        /// <summary>
        /// Worked example: three rows of one hole with faux tops 5, 2 and 7.5 are sorted to 2, 5,
        /// 7.5 and receive actual tops 0, 2 and 5. The first row gets initialTop, and each later
        /// row gets the faux top of the row before it. A DBNull faux top makes the next row's
        /// actual top 0.
        /// </summary>
        private static void PopulateActualTopsDouble(DataTable table, string projectColumn, string locationColumn, string fauxTopColumn, string actualTopColumn, string selectedProject, string selectedLocation, float initialTop)
        {

            if (!table.Columns.Contains(actualTopColumn))
            {
                // The column is added as float so that HasActualTop's float check accepts the
                // values written below.
                table.Columns.Add(actualTopColumn, typeof(float));
            }

            string query = GetRowQuery(projectColumn, locationColumn, selectedProject, selectedLocation);

            // The view keeps only the selected project and location and sorts ascending by the
            // faux top column, so the row order in the table does not matter.
            DataView dataView = new DataView(table, query, fauxTopColumn, DataViewRowState.CurrentRows);
            // The rows are copied to an array, so the loop writes through a fixed snapshot of the
            // view.
            var rows = dataView.Cast<DataRowView>().ToArray();
            float nextActualTop = initialTop;
            for (int i = 0; i < rows.Length; i++)
            {
                var row = (rows[i].Row);
                row[actualTopColumn] = nextActualTop;
                // Convert.ToSingle accepts numeric values and parsable text; text that cannot be
                // parsed throws.
                nextActualTop = DBNull.Value.Equals(row[fauxTopColumn]) ? 0f : Convert.ToSingle(row[fauxTopColumn]);
            }
        }

        private static string GetRowQuery(string projectColumn, string locationColumn, string selectedProject, string selectedLocation)
        {
            return string.Format(ROW_QUERY_FORMAT, projectColumn, EscapeFilterValue(selectedProject), locationColumn, EscapeFilterValue(selectedLocation));
        }

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b and stays one string literal inside the
        /// filter. A null stays null and formats as empty text.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Four arguments: project, location, the depth column name and the remark column name. It
        /// gathers rows of the same project and hole whose depth column is null, meaning remarks
        /// not tied to a depth. The two column names are read only on a cache miss.
        /// </summary>
        public object CombineRemarks(object[] parameters)
        {
            string project = parameters[0].ToString();
            string location = parameters[1].ToString();

            if (_projectLocationRemarkCache.ContainsKey(project) && _projectLocationRemarkCache[project].ContainsKey(location))
            {
                return _projectLocationRemarkCache[project][location];
            }

            string depthColumn = CheckIsType<string>(parameters[2]);
            string sourceColumn = CheckIsType<string>(parameters[3]);

            // The filter names PROJ_ID and HOLE_ID literally, so unlike the top-depth functions
            // these columns cannot be set by the caller.
            DataRow[] remarkRows = Row.Table.Select(String.Format("PROJ_ID = '{0}' and HOLE_ID = '{1}' and {2} is null", EscapeFilterValue(project), EscapeFilterValue(location), depthColumn));

            var result = CombineRemarks(sourceColumn, remarkRows);

            // Creates the inner dictionary on the first result for a project. The indexer
            // assignment below overwrites rather than adds, so a repeated key does not throw.
            CreateValueIfMissing(_projectLocationRemarkCache, project);
            _projectLocationRemarkCache[project][location] = result;

            return result;
        }

        /// <summary>
        /// Creates the value in the dictionary if the value dioes not already exist.
        /// </summary>
        /// <param name="dictionary"></param>
        /// <param name="key">Key to create</param>
        /// <returns>True if a new value is created.</returns>
        private static bool CreateValueIfMissing<T, U>(Dictionary<T, U> dictionary, T key)
            where U : new()
        {
            var created = false;

            if (!dictionary.ContainsKey(key))
            {
                dictionary[key] = new U();
                created = true;
            }

            return created;
        }

        /// <summary>
        /// Matches rows whose column named by the third argument equals this row's own value in
        /// that column, and caches the result per project, location and that float depth. The value
        /// must convert to float; Convert.ToSingle throws on DBNull.
        /// </summary>
        public object CombineRemarksForDepth(object[] parameters)
        {
            string project = parameters[0].ToString();
            string location = parameters[1].ToString();
            string fauxHoleOnlyColumn = parameters[2].ToString();

            float depth = Convert.ToSingle(Row[fauxHoleOnlyColumn]);

            if (_projectLocationDepthRemarksTable.ContainsKey(project) && _projectLocationDepthRemarksTable[project].ContainsKey(location) && _projectLocationDepthRemarksTable[project][location].ContainsKey(depth))
            {
                return _projectLocationDepthRemarksTable[project][location][depth];
            }

            // The remark column name is read only after the cache has missed.
            string sourceColumn = CheckIsType<string>(parameters[3]);

            // The depth is formatted with the invariant culture, so the filter always uses a
            // period as the decimal separator.
            DataRow[] remarkRows = Row.Table.Select(String.Format("PROJ_ID = '{0}' and HOLE_ID = '{1}' and {2} = {3}", EscapeFilterValue(project), EscapeFilterValue(location), fauxHoleOnlyColumn, depth.ToString(CultureInfo.InvariantCulture)));
            var result = CombineRemarks(sourceColumn, remarkRows);

            CreateValueIfMissing(_projectLocationDepthRemarksTable, project);
            CreateValueIfMissing(_projectLocationDepthRemarksTable[project], location);
            _projectLocationDepthRemarksTable[project][location][depth] = result;

            return result;
        }

        /// <summary>
        /// Appends ". " after each remark, joins them and trims the result: remarks "Soft" and
        /// "Wet" give "Soft. Wet.", and no rows give an empty string.
        /// </summary>
        private static string CombineRemarks(string sourceColumn, DataRow[] remarkRows)
        {

            return string.Join(string.Empty, remarkRows.Select(row => row[sourceColumn].ToString() + SUFFIX).ToArray()).Trim();
        }

        /// <summary>
        /// Four arguments: the sieve column name, the percent column name, the delimiter, and the
        /// name of the table to fill. It appends rows to that table in the same DataSet and always
        /// returns an empty string, so only its side effect matters.
        /// </summary>
        public object PrepareParticleTable(object[] parameters)
        {

            string rawSieves = parameters[0].ToString();
            string rawPercents = parameters[1].ToString();
            string delimiter = parameters[2].ToString();
            string resultTableName = parameters[3].ToString();

            DataSet ourDataSet = Row.Table.DataSet;
            DataTable resultTable = null;

            DataTable currentTable = Row.Table;
            // An existing table is reused as it stands, so rows from earlier calls accumulate. A
            // new table copies only this table's column names and types.
            if (ourDataSet.Tables.Contains(resultTableName))
            {
                resultTable = ourDataSet.Tables[resultTableName];
            }
            else
            {
                resultTable = ourDataSet.Tables.Add(resultTableName);
                foreach (DataColumn column in currentTable.Columns)
                {
                    resultTable.Columns.Add(new DataColumn(column.ColumnName, column.DataType));
                }
            }

            var rawSievesValue = Row[rawSieves];
            var rawPercentsValue = Row[rawPercents];
            // Nothing is added unless both cells hold strings.
            if (HasStringValue(rawSievesValue) && HasStringValue(rawPercentsValue))
            {
                var rawSievesString = rawSievesValue.ToString();
                var rawPercentsString = rawPercentsValue.ToString();

                string[] separator = new string[] { delimiter };
                var sievesValues = rawSievesString.Split(separator, StringSplitOptions.None);
                var percentValues = rawPercentsString.Split(separator, StringSplitOptions.None);
                // Values are paired by index up to the shorter list. Sieves "0.063;2;20" and
                // percents "10;;55" with delimiter ";" give minCount 3; the second pair is skipped
                // because its percent is blank, leaving rows (0.063, 10) and (20, 55).
                var minCount = Math.Min(sievesValues.Length, percentValues.Length);

                DataRow newRow = null;
                string sieveValue = null;
                string percentValue = null;
                for (int i = 0; i < minCount; i++)
                {
                    sieveValue = sievesValues[i];
                    percentValue = percentValues[i];
                    if (!String.IsNullOrWhiteSpace(sieveValue) && !String.IsNullOrWhiteSpace(percentValue))
                    {
                        newRow = resultTable.NewRow();

                        // Every other column is copied by name from the source row, so each new
                        // row repeats the source row apart from the two split columns. The source
                        // table must therefore have every column of the result table.
                        foreach (DataColumn column in resultTable.Columns)
                        {
                            if (!String.Equals(column.ColumnName, rawSieves) && !String.Equals(column.ColumnName, rawPercents))
                            {
                                newRow[column] = Row[column.ColumnName];
                            }
                        }

                        newRow[rawSieves] = sieveValue;
                        newRow[rawPercents] = percentValue;
                        resultTable.Rows.Add(newRow);
                    }
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Only values held as a string pass; DBNull, numbers and other types are rejected.
        /// </summary>
        private static bool HasStringValue(object rawSieves)
        {
            return !DBNull.Value.Equals(rawSieves) && rawSieves is string;
        }

        /// <summary>
        /// One argument. Trims the text and keeps only digits, '-' and '.', in their original
        /// order: " 12.5 m" gives "12.5" and "1,250" gives "1250". The result is not checked to be
        /// a number, so "1-2.3" comes back unchanged, and input with none of these characters gives
        /// an empty string. char.IsDigit also accepts decimal digits from other scripts.
        /// </summary>
        private static object CleanNumericValue(object[] parameters)
        {

            string fauxValue = parameters[0].ToString();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (fauxValue != null)
            {
                fauxValue = fauxValue.Trim();

                HashSet<char> safeNumericCharSet = new HashSet<char>(GeodasyFunctionProcessor.SAFE_NUMERIC_CHARACTERS);
                foreach (char c in fauxValue)
                {
                    if (char.IsDigit(c) || safeNumericCharSet.Contains(c))
                    {
                        sb.Append(c);
                    }
                }
            }

            return sb.ToString();

        }
    }
}
