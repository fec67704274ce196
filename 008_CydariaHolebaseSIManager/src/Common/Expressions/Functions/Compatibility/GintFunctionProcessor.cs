/*
 * Provides lookup functions that read one value from a table in the same DataSet, each registered
 * in the constructor by name and argument count. The caller must set OutputRow before lookupvalue,
 * and InputRow before the two source lookups, because each function reaches the DataSet only
 * through that row. Missing parameters, tables or fields are logged and give a null result.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Data;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions.Compatibility
{
    public class GintFunctionProcessor : AbstractFunctionProcessor
    {
        public const string FUNCTION_LOOKUP_TABLE_VALUE = "lookupvalue";
        public const string FUNCTION_LOOKUP_SOURCE_VALUE = "lookupsourcevalue";
        public const string FUNCTION_LOOKUP_SOURCE_VALUE_CONDITIONAL = "lookupsourcevalueconditional";

        private const int PARAMETER_COUNT_LOOKUP_TABLE_VALUE = 3;
        private const int PARAMETER_COUNT_LOOKUP_SOURCE_VALUE = 2;
        private const int PARAMETER_COUNT_LOOKUP_SOURCE_VALUE_CONDITIONAL = 3;

        /// <summary>
        /// The row whose DataSet the two source lookups search.
        /// </summary>
        public DataRow InputRow { get; set; }

        /// <summary>
        /// The row whose DataSet lookupvalue searches.
        /// </summary>
        public DataRow OutputRow { get; set; }

        public GintFunctionProcessor()
        {
            FunctionParameterCountTable.Add(FUNCTION_LOOKUP_TABLE_VALUE, PARAMETER_COUNT_LOOKUP_TABLE_VALUE);
            FunctionParameterCountTable.Add(FUNCTION_LOOKUP_SOURCE_VALUE, PARAMETER_COUNT_LOOKUP_SOURCE_VALUE);
            FunctionParameterCountTable.Add(FUNCTION_LOOKUP_SOURCE_VALUE_CONDITIONAL, PARAMETER_COUNT_LOOKUP_SOURCE_VALUE_CONDITIONAL);

            FunctionTable.Add(FUNCTION_LOOKUP_TABLE_VALUE, LookupValue);
            FunctionTable.Add(FUNCTION_LOOKUP_SOURCE_VALUE, LookupSourceValue);
            FunctionTable.Add(FUNCTION_LOOKUP_SOURCE_VALUE_CONDITIONAL, LookupSourceValueConditional);
        }

        ///<summary>
        /// Lookup value for a table field a filter on that table.
        /// </summary>
        /// <param name="parameters">Store Table, Condition / Filter and Field.</param>
        /// <returns>Value of the specified field or null if value is not present.</returns>
        private object LookupValue(object[] parameters)
        {
            // Arguments are read with as, so an argument that is not a string becomes null and
            // then fails the defined check.
            string table = parameters[0] as string;
            string condition = parameters[1] as string;
            string field = parameters[2] as string;

            // Validation continues after a failure so that every problem is logged; isValid alone
            // decides whether the lookup runs.
            var isValid = true;

            if (!IsParameterDefined("Table", table) || !IsParameterDefined("Condition", condition) || !IsParameterDefined("Field", field))
            {
                isValid = false;

            }

            var dataset = OutputRow.Table.DataSet;

            if (!dataset.Tables.Contains(table))
            {
                Log.Error($"{nameof(LookupValue)}() Table '{table}' does not exist.");
                isValid = false;
            }

            // This is null when the table is missing. The field check below then skips, and
            // isValid is already false.
            var lookupTable = dataset.Tables[table];

            if (lookupTable != null && !lookupTable.Columns.Contains(field))
            {
                Log.Error($"{nameof(LookupValue)}() Table '{table}' does not contain field '{field}.");
                isValid = false;
            }

            object result = null;

            if (isValid)
            {
                try
                {
                    // condition is a DataTable.Select filter expression. Exactly one match yields
                    // its field value, with DBNull turned into null. No match returns null without
                    // logging, and several matches are logged and also return null.
                    var rows = lookupTable.Select(condition);

                    if (rows.Length == 1)
                    {
                        result = rows.First()[field];

                        if (result is DBNull)
                        {
                            result = null;
                        }
                    }
                    else if (rows.Length != 0)
                    {
                        Log.Error($"Multiple results were encountered for condition {condition} on table {table}");
                    }
                }
                catch (Exception ex)
                {
                    // A malformed condition or column reference makes Select throw; the error is
                    // logged here and null is returned.
                    Log.Error($"Could not perform filtering based on condition {condition} on table {table}", ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Treats null, empty and whitespace-only values as undefined and logs which parameter was
        /// missing.
        /// </summary>
        private bool IsParameterDefined(string name, string value)
        {
            var isDefined = !string.IsNullOrWhiteSpace(value);

            if (!isDefined)
            {
                Log.Error($"{nameof(LookupValue)}() {name} is not defined");
            }

            return isDefined;
        }

        /// <summary>
        /// Lookup non-null source value in the supplied table.
        /// </summary>
        private object LookupSourceValue(object[] parameters)
        {
            // Two arguments, table and field. Unlike the other lookups, this one takes no
            // condition.
            string table = parameters[0] as string;
            string field = parameters[1] as string;

            object result = null;

            if (InputRow.Table.DataSet.Tables.Contains(table) && InputRow.Table.DataSet.Tables[table].Columns.Contains(field))
            {
                // The field name is bracketed so names with spaces still parse. The filter skips
                // nulls, and empty strings in text columns, and the first remaining row in table order wins.
                string filter = InputRow.Table.DataSet.Tables[table].Columns[field].DataType == typeof(string) ? "[{0}] <> '' and [{0}] is not null" : "[{0}] is not null";
                DataRow[] results = InputRow.Table.DataSet.Tables[table].Select(String.Format(filter, field));
                if (results.Any())
                {
                    result = results.First()[field];
                }
                else
                {
                    Log.Error("No entries found.");
                }
            }
            else
            {
                Log.Error($"Could not locate table-field combination {table} {field}");
            }

            return result;
        }

        /// <summary>
        /// Three arguments: table, condition and field, looked up in InputRow's DataSet. Unlike
        /// lookupvalue, several matches log a warning and return the first row's value, and a
        /// DBNull value is returned as it is instead of being turned into null.
        /// </summary>
        private object LookupSourceValueConditional(object[] parameters)
        {
            string sourceTable = parameters[0] as string;
            string condition = parameters[1] as string;
            string sourceField = parameters[2] as string;

            bool valid = true;
            object result = null;

            if (!IsParameterDefined("Table", sourceTable) || !IsParameterDefined("Condition", condition) || !IsParameterDefined("Field", sourceField))
            {
                valid = false;
                Log.Error($"One or more parameters were not defined. {sourceTable} - {condition}  - {sourceField}");
            }

            var dataTable = InputRow.Table.DataSet.Tables[sourceTable];
            if (dataTable == null || !dataTable.Columns.Contains(sourceField))
            {
                Log.Error($"{nameof(LookupValue)}() Table '{sourceTable}' does not contain field '{sourceField}.");
                valid = false;
            }

            if (valid)
            {
                // Select is not wrapped in a try block here, so an invalid condition throws out of
                // this method.
                var rows = dataTable.Select(condition);

                // Get result here.
                if (rows.Length == 0)
                {
                    Log.Error($"No results for condition '{condition}'");
                }
                else
                {
                    if (rows.Length > 1)
                    {
                        Log.Warning($"Multiple results for condition '{condition}'. Using first result.");
                    }

                    // rows is non-empty on this branch, so FirstOrDefault always returns a row.
                    result = rows.FirstOrDefault()[sourceField];
                }
            }

            return result;
        }
    }
}
