/*
 * Exposes a pair of data sets and the row being processed to expression evaluation. It registers
 * five named functions, with their parameter counts, in the base class's function and count
 * tables. The source and target data sets are fixed at construction, while CurrentRow is a
 * settable property that callers assign before an expression uses getcurrentrow or getparentvalue.
 * getparentid and getparentvalue walk DataTable parent relations: the first searches a
 * caller-supplied data set by key values, and the second reads a field from the in-memory parent
 * row.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Persistance;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions
{
    public class DataSetFunctionProcessor : AbstractFunctionProcessor
    {
        #region Public Properties
        /// <summary>
        /// Row that getcurrentrow returns and getparentvalue navigates from; it stays null until a
        /// caller assigns it, and getparentvalue throws while it is null.
        /// </summary>
        public DataRow CurrentRow { get; set; }
        #endregion

        #region Private Members
        private DataSet _source = null;
        private DataSet _target = null;
        #endregion

        #region Statics
        private static readonly string[] AVAILABLE_FUNCTIONS =
            new string[] { FUNCTION_GET_CURRENT_ROW, FUNCTION_GET_SOURCE_DATA, FUNCTION_GET_TARGET_DATA, FUNCTION_GET_PARENT_ID, FUNCTION_GET_PARENT_VALUE };

        #region Functions
        private const string FUNCTION_GET_CURRENT_ROW = "getcurrentrow";
        private const string FUNCTION_GET_SOURCE_DATA = "getsourcedata";
        private const string FUNCTION_GET_TARGET_DATA = "gettargetdata";
        private const string FUNCTION_GET_PARENT_ID = "getparentid";
        private const string FUNCTION_GET_PARENT_VALUE = "getparentvalue";
        #endregion

        #region Parameter Counts
        private const int PARAMETER_COUNT_GET_CURRENT_ROW = 0;
        private const int PARAMETER_COUNT_GET_SOURCE_DATA = 0;
        private const int PARAMETER_COUNT_GET_TARGET_DATA = 0;
        private const int PARAMETER_COUNT_GET_PARENT_ID = 2;
        private const int PARAMETER_COUNT_GET_PARENT_VALUE = 1;
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Both data sets are required; a null for either throws before any function is registered.
        /// </summary>
        public DataSetFunctionProcessor(DataSet source, DataSet target)
        {
            Log.Debug("Creating instance of DataSetFunctionProcessor");

            if (source == null)
            {
                throw new FunctionProcessorException(FunctionProcessorException.Type.ArgumentNull, "source", true);
            }

            if (target == null)
            {
                throw new FunctionProcessorException(FunctionProcessorException.Type.ArgumentNull, "target", true);
            }

            _source = source;
            _target = target;

            // Register functions
            FunctionParameterCountTable.Add(FUNCTION_GET_CURRENT_ROW, PARAMETER_COUNT_GET_CURRENT_ROW);
            FunctionParameterCountTable.Add(FUNCTION_GET_SOURCE_DATA, PARAMETER_COUNT_GET_SOURCE_DATA);
            FunctionParameterCountTable.Add(FUNCTION_GET_TARGET_DATA, PARAMETER_COUNT_GET_TARGET_DATA);
            FunctionParameterCountTable.Add(FUNCTION_GET_PARENT_ID, PARAMETER_COUNT_GET_PARENT_ID);
            FunctionParameterCountTable.Add(FUNCTION_GET_PARENT_VALUE, PARAMETER_COUNT_GET_PARENT_VALUE);

            // Handlers are keyed by the same names as the counts registered above.
            FunctionTable.Add(FUNCTION_GET_CURRENT_ROW, GetCurrentRow);
            FunctionTable.Add(FUNCTION_GET_SOURCE_DATA, GetSourceData);
            FunctionTable.Add(FUNCTION_GET_TARGET_DATA, GetTargetData);
            FunctionTable.Add(FUNCTION_GET_PARENT_ID, GetParentId);
            FunctionTable.Add(FUNCTION_GET_PARENT_VALUE, GetParentValue);
        }
        #endregion

        #region Public Functions
        #region Source / Target
        /// <summary>
        /// These three accessors ignore their parameters and return the held references themselves,
        /// so changes made through the result affect this processor's data.
        /// </summary>
        public object GetCurrentRow(object[] parameters)
        {
            return CurrentRow;
        }

        public object GetSourceData(object[] parameters)
        {
            return _source;
        }

        public object GetTargetData(object[] parameters)
        {
            return _target;
        }
        #endregion

        #region Object ID Functions
        /// <summary>
        /// Expects a DataRow and a DataSet. Only the first parent relation of the row's table is
        /// used, and the parent is looked up in the supplied set's table of the same name, which
        /// need not be the row's own data set. The result is that row's OBJECT_ID Guid, or
        /// Guid.Empty when nothing matches.
        /// </summary>
        public object GetParentId(object[] parameters)
        {
            DataRow row = CheckIsType<DataRow>(parameters[0]);
            DataSet set = CheckIsType<DataSet>(parameters[1]);

            DataTable rowTable = row.Table;

            Guid objectId = Guid.Empty;

            if (rowTable.ParentRelations.Count > 0)
            {
                DataRelation relation = rowTable.ParentRelations[0];
                DataTable parentTable = relation.ParentTable;

                StringBuilder builder = new StringBuilder();
                DataColumn parentColumn = null;

                // Builds an AND-joined filter that pairs each parent column with the child column
                // at the same index, skipping parent columns the searched table lacks. Example:
                // parent column ID with child value O'Brien gives ID = 'O''Brien', where the
                // doubled quote keeps the literal intact.
                for (int i = 0; i < relation.ParentColumns.Length; i++)
                {
                    parentColumn = relation.ParentColumns[i];

                    if (set.Tables[parentTable.TableName].Columns.Contains(parentColumn.ColumnName))
                    {
                        if (builder.Length > 0)
                        {
                            builder.Append(" AND ");
                        }

                        builder.Append(string.Format("{0} = '{1}'", parentColumn.ColumnName, Convert.ToString(row[relation.ChildColumns[i]]).Replace("'", "''")));
                    }
                }

                // If no parent column was found, the filter is empty, which DataTable.Select
                // treats as matching every row, so the first row's OBJECT_ID is taken.
                DataRow[] searchResults = set.Tables[parentTable.TableName].Select(builder.ToString());

                if (searchResults.Length > 0)
                {
                    // Only the first match is used, and the cast expects OBJECT_ID to hold a Guid.
                    objectId = (Guid)searchResults[0]["OBJECT_ID"];
                }
            }
            else if (set.Tables[row.Table.TableName].Columns.Contains(ModelNames.PROJECT_ID_PROPERTY_NAME)
                && set.Tables["Project"].Rows.Count > 0)
            {
                // A table with no parent relation but a project id column falls back to the first
                // row of the Project table, provided that table has rows.
                objectId = (Guid)set.Tables["Project"].Rows[0]["OBJECT_ID"];
            }

            return objectId;
        }

        /// <summary>
        /// Reads fieldName from the single parent row of CurrentRow, using in-memory relations
        /// rather than a filter. Only a table with exactly one parent relation is accepted. A null
        /// CurrentRow, zero or several relations, more than one parent row, or an unknown field
        /// each throw FunctionProcessorException.
        /// </summary>
        public object GetParentValue(object[] parameters)
        {
            string fieldName = CheckIsType<string>(parameters[0]);

            if (CurrentRow == null)
            {
                throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterOutOfRange, "CurrentRow is null.", true);
            }

            DataTable table = CurrentRow.Table;

            if (table.ParentRelations.Count == 0)
            {
                throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterOutOfRange, "CurrentRow's table has no parent relationship.", true);
            }

            if (table.ParentRelations.Count == 1)
            {
                DataRow[] parentRows = CurrentRow.GetParentRows(table.ParentRelations[0]);

                if (parentRows.Count() > 1)
                {
                    throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterOutOfRange, "There are multiple rows for the CurrentRow.", true);
                }
                else
                {
                    // When the row has no parent row, First() throws InvalidOperationException
                    // rather than a FunctionProcessorException.
                    DataRow parentRow = parentRows.First();

                    if (!parentRow.Table.Columns.Contains(fieldName))
                    {
                        throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterOutOfRange, "Specified field name does not exist in the parent table: " + fieldName, true);
                    }

                    return parentRow[fieldName];
                }
            }
            else
            {
                throw new FunctionProcessorException(FunctionProcessorException.Type.ParameterOutOfRange, "CurrentRow's table has many parent relationships.", true);
            }
        }
        #endregion
        #endregion
    }
}
