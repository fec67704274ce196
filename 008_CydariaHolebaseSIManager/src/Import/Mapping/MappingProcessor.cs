/*
 * Copies rows from the source DataSet tables into the target tables as the Mappings describe. An
 * input group names a source table and lists output groups, each naming a target table. Each
 * output-group row is a conditional mapping whose fields are filled by copying a column, writing a
 * constant or evaluating an expression. Process first counts the work. Then, for each source row
 * and each mapping, it tests the condition, builds a new row through PopulateRowField, and either
 * merges it into existing rows (found by key through a sorted DataView) or adds it, subject to
 * primary-key and duplicate checks. One Evaluator is shared by every evaluation, and its function
 * processors and row parameter source are pointed at the current row before each call, so an
 * evaluation sees whichever row was bound last.
 */
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Parameters;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Expressions.NCalc;
using Cydaria.HolebaseSI.Manager.Import.Mapping.Events;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace Cydaria.HolebaseSI.Manager.Import.Mapping
{
    /// <summary>
    /// Performs mapping operations between data sources and data targets.
    /// </summary>
    public class MappingProcessor
    {
        /// <summary>
        /// Placeholder expression for building the evaluator; TryEvaluateExpression replaces it
        /// before every real evaluation.
        /// </summary>
        private const string DUMMY_EXPRESSION = "true";
        /// <summary>
        /// Shared by condition and field evaluations; its Expression property is overwritten on
        /// each call, so evaluations must not overlap.
        /// </summary>
        private Evaluator _evaluator = null;
        /// <summary>
        /// Kept as fields so the current input row can be rebound into them before each evaluation
        /// instead of rebuilding the evaluator.
        /// </summary>
        private DataRowParameterSource _rowSource = null;
        private DataSetFunctionProcessor _dataSetFunctionProcessor;
        private AgsFunctionProcessor _agsFunctionProcessor;
        private Manager.Common.Expressions.Functions.Compatibility.GeodasyFunctionProcessor _geodasyFunctionProcessor;
        private Manager.Common.Expressions.Functions.Compatibility.GintFunctionProcessor _gintFunctionProcessor;

        /// <summary>
        /// Initialises a new instance of the <see cref="MappingProcessor"/> class.
        /// </summary>
        /// <param name="mappings">Mappings to apply</param>
        /// <param name="source">Data source</param>
        /// <param name="target">Data target</param>
        public MappingProcessor(Mappings mappings, DataSet source, DataSet target)
        {
            // All three arguments are required, since the evaluator's processors are built over
            // Source and Target.
            if (mappings == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "mappings");
            }
            if (source == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "source");
            }
            if (target == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "target");
            }

            Log.Debug("Constructing MappingProcessor");

            this.Mappings = mappings;
            this.Source = source;
            this.Target = target;
            this.Completed = false;

            Log.Debug("Creating evaluators");
            this._evaluator = new Evaluator(DUMMY_EXPRESSION);
            this._evaluator.FunctionProcessors.Add(new ExcelFunctionProcessor());
            this._evaluator.FunctionProcessors.Add(this._dataSetFunctionProcessor = new DataSetFunctionProcessor(this.Source, this.Target));
            this._evaluator.FunctionProcessors.Add(new DynamicModelFunctionProcessor());
            // The processor order here is the order they are added to the evaluator's
            // FunctionProcessors list.
            this._evaluator.FunctionProcessors.Add(this._agsFunctionProcessor = new AgsFunctionProcessor(null /*not in scope, unless old projects have referenced AGS function*/));
            //backwards compatibility
            this._evaluator.FunctionProcessors.Add(this._geodasyFunctionProcessor = new Manager.Common.Expressions.Functions.Compatibility.GeodasyFunctionProcessor());
            this._evaluator.FunctionProcessors.Add(this._gintFunctionProcessor = new Manager.Common.Expressions.Functions.Compatibility.GintFunctionProcessor());
            this._evaluator.FunctionProcessors.Add(new OfficeFunctionProcessor());
            // Starts with no row; EvaluateRowCondition and PopulateRowField set the Row property
            // before any expression is evaluated.
            this._evaluator.ParameterSources.Add(this._rowSource = new DataRowParameterSource(null));

            // Empty handlers let Process raise both events without null checks, even when nobody
            // has subscribed.
            this.DataRowCreated = (a, b) => { };
            this.MappingProgressChanged = (a, b) => { };
        }

        /// <summary>
        /// Occurs when a new output row is created, allowing external modules to be notified.
        /// </summary>
        public event EventHandler<Manager.Common.Expressions.Functions.EventArgs<DataRow>> DataRowCreated;

        /// <summary>
        /// Occurs when the mapping progress changes.
        /// </summary>
        public event EventHandler<MappingProgressEventArgs> MappingProgressChanged;


        /// <summary>
        /// Holds the mappings metadata (rows and fields) for the input and output groups.
        /// </summary>
        public Mappings Mappings { get; private set; }

        /// <summary>
        /// Input source containing the data to be processed.
        /// </summary>
        public DataSet Source { get; private set; }

        /// <summary>
        /// Gets the output from the mappings (should be empty on instantiation).
        /// </summary>
        public DataSet Target { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the mapping has been performed (true) or not (false).
        /// </summary>
        public bool Completed { get; private set; }

        /// <summary>
        /// Returns the same evaluator used by Process, so processors or parameter sources a caller
        /// adds here take part in every later condition and field evaluation.
        /// </summary>
        public Evaluator Evaluator
        {
            get { return this._evaluator; }
        }

        /// <summary>
        /// Executes the mappings over the source and target datasets.
        /// </summary>
        public void Process()
        {
            Log.Debug("Starting Process()");

            // Output group names with no matching target table are collected here as the input
            // groups are walked.
            List<string> undefinedGroups = new List<string>();
            // Keyed by source table name, then output group name; an entry is created for each
            // pair that reaches a target table.
            Dictionary<string, Dictionary<string, HashSet<string>>> primaryKeys = new Dictionary<string, Dictionary<string, HashSet<string>>>();
            //track conditions which were unable to be evaluated
            Dictionary<string, Dictionary<string, List<string>>> unevaluatedConditions = new Dictionary<string, Dictionary<string, List<string>>>();
            string inputCollection;
            string outputCollection;

            DataTable outputDataTable = null;
            DataRow outputRow = null;
            bool usableMergeCondition;

            OutputGroup outputGroup;
            InputGroup inputGroup;
           
            //setup some progress tracking
            int totalNumberOfRows = this.Mappings.InputGroups.Count;
            // processedRowCount and totalTask both count (source row, output group) pairs, so
            // progress reaches MAXIMUM_PROGRESS when the last pair is done.
            int processedRowCount = 0;
            int totalTask = 0;
            int currentProgress = 0;
            int previousProgress = 0;

            DataTable tempTable;
            //determine number of rows to process for progress
            for (int ig = 0; ig < totalNumberOfRows; ig++)
            {
                // First pass: only counts work, without touching either DataSet.
                inputGroup = this.Mappings.InputGroups[ig];
                // Input groups with no source table are skipped here and in the second pass, so
                // they add nothing to totalTask.
                if (this.Source.Tables.Contains(inputGroup.Group))
                {
                    tempTable = this.Source.Tables[inputGroup.Group];
                    // Mappings.Tables is looked up by the source table's name, giving the output
                    // groups to fill from that table.
                    for (int i = 0; i < this.Mappings.Tables[tempTable.TableName].Count; i++)
                    {
                        outputGroup = this.Mappings.Tables[tempTable.TableName][i];
                        // Each row counts once per output group that has a target table, e.g. 2
                        // such groups over a 50-row table add 100 tasks.
                        if (this.Target.Tables.Contains(outputGroup.Group))
                            foreach (DataRow row in tempTable.Rows)
                            {
                                totalTask++;
                            }
                    }
                }else
                {
                    continue;
                }
            }

            List<Object> primaryKeysList = new List<Object>();
            Dictionary<string, int> primaryKeyHashCount = new Dictionary<string, int>();
            // A name set for the membership test in the second pass.
            HashSet<string> sourceTableNames = new HashSet<string>(Source.Tables.Cast<DataTable>().Select(dataTable => dataTable.TableName));

            // Second pass: does the actual mapping, walking the groups in the same order as the
            // count.
            for (int ig = 0; ig < totalNumberOfRows; ig++)
            {
                inputGroup = this.Mappings.InputGroups[ig];
                if (sourceTableNames.Contains(inputGroup.Group))
                {
                    tempTable = this.Source.Tables[inputGroup.Group];
                    inputCollection = tempTable.TableName;
                    // Creates the per-source-table entry once, even when several input groups name
                    // the same table.
                    if (!primaryKeys.ContainsKey(inputCollection))
                    {
                        primaryKeys.Add(inputCollection, new Dictionary<string, HashSet<string>>());
                    }
                    for (int i = 0; i < this.Mappings.Tables[tempTable.TableName].Count; i++)
                    {
                        outputGroup = this.Mappings.Tables[tempTable.TableName][i];
                        outputCollection = outputGroup.Group;

                        // Output groups without a target table are recorded in undefinedGroups and
                        // get no rows.
                        if (this.Target.Tables.Contains(outputGroup.Group))
                        {
                            outputDataTable = this.Target.Tables[outputGroup.Group];

                            // Add a DataView in so that modifications are reflected in duplicate checking.
                            DataView outputDataView = new DataView(outputDataTable);

                            // Apply the sort, if present.
                            if (outputDataTable.Rows.Count > 0)
                            { 
                                // The view is sorted on the key fields' destination columns in key
                                // order, e.g. keys A and B give "A,B". FindRows needs this order
                                // to match the key value arrays built later.
                                string outputTableSort = "";
                                foreach (OutputGroupRowField field in outputGroup.GetKeyFields())
                                {
                                    if (outputTableSort.Length > 0)
                                    {
                                        outputTableSort += ",";
                                    }

                                    outputTableSort += field.Destination;
                                    // Missing key columns are added as strings so the sort
                                    // expression names only existing columns.
                                    if (!outputDataTable.Columns.Contains(field.Destination))
                                    {
                                        outputDataTable.Columns.Add(field.Destination, typeof(String));
                                    }
                                }
                                // Only set when the table already has rows; for an empty table the
                                // sort is set after the first mapped row, at the index rebuild
                                // below.
                                outputDataView.Sort = outputTableSort;
                            }
                            if (!primaryKeys[inputCollection].ContainsKey(outputCollection))
                            {
                                primaryKeys[inputCollection].Add(outputCollection, new HashSet<string>());
                            }
                            // Every source row is tested against every mapping row of this output
                            // group, so one source row can produce several output rows.
                            foreach (DataRow row in tempTable.Rows)
                            {
                                for (int j = 0; j < outputGroup.Rows.Count; j++)
                                {
                                    var mapping = outputGroup.Rows[j];

                                    // A null condition always passes. A condition that yields
                                    // neither a boolean nor boolean-like text fails and is logged
                                    // as unevaluated further down.
                                    if (EvaluateRowCondition(row, mapping.Condition, out usableMergeCondition))
                                    {
                                        // NewRow gives a detached row with the table's schema; it
                                        // only joins the table if one of the Rows.Add calls below
                                        // is reached.
                                        outputRow = outputDataTable.NewRow();
                                        // Subscribers see the row before any field is populated,
                                        // so anything they set can be overwritten by the mapping.
                                        DataRowCreated(this, new Manager.Common.Expressions.Functions.EventArgs<DataRow>(outputRow));

                                        foreach (OutputGroupRowField field in mapping.Fields)
                                        {
                                            if (field.Mode != OutputGroupRowField.MappingMode.Ignore && !outputDataTable.Columns.Contains(field.Destination))
                                            {
                                                //need to do this first as the row/table can't be updated while other fields are being set
                                                outputDataTable.Columns.Add(field.Destination, typeof(String));
                                            }
                                        }
                                        // Fields are filled in mapping order, and a later field
                                        // with the same destination overwrites an earlier one.
                                        foreach (OutputGroupRowField field in mapping.Fields)
                                        {
                                            PopulateRowField(row, outputRow, field);
                                        }

                                        // Stays null when the mapping doesn't merge or the table
                                        // is empty, which the add test below treats the same as
                                        // "no match".
                                        DataRowView[] existingRows = null;
                                        // A merge looks up existing rows whose key columns equal
                                        // the new row's key values and updates them in place.
                                        if (mapping.Merge)
                                        {
                                            #region Merging

                                            // One value per key field in GetKeyFields order,
                                            // matching the sort built for the view.
                                            List<object> mergeKeyValues = new List<object>();
                                            foreach (OutputGroupRowField field in outputGroup.GetKeyFields())
                                            {
                                                // Key fields in Ignore mode are searched as DBNull,
                                                // keeping the key array as long as the sort.
                                                if (field.Mode != OutputGroupRowField.MappingMode.Ignore)
                                                {
                                                    mergeKeyValues.Add(outputRow[field.Destination]);
                                                }
                                                else
                                                {
                                                    mergeKeyValues.Add(DBNull.Value);
                                                }
                                            }
                                            // FindRows is only tried when the table has rows,
                                            // which is also when a sort has been applied.
                                            if (outputDataView.Table.Rows.Count > 0)
                                            {
                                                existingRows = outputDataView.FindRows(mergeKeyValues.ToArray());
                                                if (existingRows.Length > 0)
                                                {
                                                    // All matching rows are updated, not just the first.
                                                    foreach (DataRowView existingRow in existingRows)
                                                    {
                                                        foreach (OutputGroupRowField field in mapping.Fields)
                                                        {
                                                            // Key fields are skipped because they are what the
                                                            // match was made on; Ignore fields have no value to
                                                            // copy.
                                                            if (field.Mode != OutputGroupRowField.MappingMode.Ignore && !field.IsKey)
                                                            {
                                                                // With SafeMerge only empty (DBNull) cells are
                                                                // filled. For example, an existing "5" is kept while
                                                                // a DBNull cell takes the new value.
                                                                if (!(field.SafeMerge && existingRow.Row[field.Destination] != DBNull.Value))
                                                                {
                                                                    existingRow.Row[field.Destination] = outputRow[field.Destination];
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            #endregion
                                        }

                                        //dont add the row if we are merging and we only want to merge, or if there is a matching row
                                        if (!mapping.Merge || (mapping.Merge && !mapping.MergeOnly && (existingRows == null || (existingRows != null && existingRows.Length == 0))))
                                        {
                                            // Reused across rows, so it is cleared before it is
                                            // filled with this row's primary key values.
                                            primaryKeysList.Clear();
                                            foreach (DataColumn column in outputDataTable.PrimaryKey)
                                            {
                                                primaryKeysList.Add(outputRow[column.ColumnName]);
                                            }
                                            // When the table has a primary key, rows whose key
                                            // already exists are dropped silently rather than
                                            // letting Rows.Add raise a constraint error.
                                            if (primaryKeysList.Count > 0)
                                            {
                                                if (!outputDataTable.Rows.Contains(primaryKeysList.ToArray()))
                                                {
                                                    outputDataTable.Rows.Add(outputRow);
                                                }
                                            }
                                            else if (outputDataTable.Rows.Count == 0 || (outputGroup.PreventDuplicates && !IsRowPresent(outputGroup, outputRow, outputDataView)) || !outputGroup.PreventDuplicates)
                                            {
                                                // Reached without a primary key: added when the
                                                // table is empty, when PreventDuplicates is off, or
                                                // when IsRowPresent finds no view row with the same
                                                // key-field values.
                                                outputDataTable.Rows.Add(outputRow);
                                            }
                                        }

                                        // Rebuild the index
                                        if (string.IsNullOrWhiteSpace(outputDataView.Sort))
                                        {
                                            // Runs once per view, when no sort was set earlier
                                            // (the table started empty). It gives later FindRows
                                            // and IsRowPresent calls their key order.
                                            string outputTableSort = "";

                                            foreach (OutputGroupRowField field in outputGroup.GetKeyFields())
                                            {
                                                if (outputTableSort.Length > 0)
                                                {
                                                    outputTableSort += ",";
                                                }

                                                outputTableSort += field.Destination;
                                            }

                                            // Unlike the first sort, this does not add missing key
                                            // columns to the table.
                                            outputDataView.Sort = outputTableSort;
                                        }
                                    }

                                    // Recorded even when the condition was false, grouped by
                                    // source table and then output group; the same condition text
                                    // can appear once per source row.
                                    if (!usableMergeCondition)
                                    {
                                        if (!unevaluatedConditions.ContainsKey(tempTable.TableName))
                                        {
                                            unevaluatedConditions.Add(tempTable.TableName, new Dictionary<string, List<string>>());
                                        }
                                        if (!unevaluatedConditions[tempTable.TableName].ContainsKey(outputGroup.Group))
                                        {
                                            unevaluatedConditions[tempTable.TableName].Add(outputGroup.Group, new List<string>());
                                        }
                                        unevaluatedConditions[tempTable.TableName][outputGroup.Group].Add(mapping.Condition);
                                    }
                                }
                                // Counted once per source row per output group, whatever the
                                // conditions gave.
                                processedRowCount++;
                                // For example, with totalTask 300 this reaches 1 after 3 pairs, so
                                // an event fires about every 3 rows rather than on every row.
                                currentProgress = (int)(((double)processedRowCount / totalTask) * MAXIMUM_PROGRESS);
                                // Only changes of the whole-number percentage raise
                                // MappingProgressChanged, carrying the current output group's
                                // name.
                                if (currentProgress != previousProgress)
                                {
                                    previousProgress = currentProgress;
                                    MappingProgressChanged(this, new MappingProgressEventArgs(outputGroup.Group, currentProgress, MAXIMUM_PROGRESS));
                                }
                            }
                        }
                        else
                        {
                            // Recorded once per source table that maps to this group; nothing else
                            // happens for it.
                            undefinedGroups.Add(outputGroup.Group);
                        }
                    }
                }
                else
                {
                    continue;
                }
            }
        }
      
        /// <summary>
        /// Makes newColumn part of the table's primary key when the field is a key field; other
        /// fields leave the table unchanged. The column must already belong to tempTable.
        /// </summary>
        public static void AddNewColumnFromMapping(DataTable tempTable, OutputGroupRowField outputGroupRowField, DataColumn newColumn)
        {
            if (outputGroupRowField.IsKey)
            {
                if (tempTable.PrimaryKey.Length > 0)
                {
                    // Builds a new array because a primary key is set as a whole. For example, key
                    // [A] plus new column B becomes [A, B].
                    DataColumn[] primaryKeys = new DataColumn[tempTable.PrimaryKey.Length + 1];
                    Array.Copy(tempTable.PrimaryKey, primaryKeys, tempTable.PrimaryKey.Length);
                    primaryKeys[primaryKeys.Length - 1] = newColumn;
                    // Relations are cleared before the key is replaced, so no relation still
                    // refers to the old key when it is swapped out.
                    tempTable.ParentRelations.Clear();
                    tempTable.ChildRelations.Clear();
                    tempTable.PrimaryKey = primaryKeys;
                }
                else
                {
                    // The first key field becomes the single-column primary key.
                    tempTable.PrimaryKey = new DataColumn[] { newColumn };
                }
            }
        }

        /// <summary>
        /// Removes every relation and constraint from each table in the dataset, leaving tables
        /// with no keys or foreign-key rules.
        /// </summary>
        public static void ClearConstraints(DataSet dataset)
        {
            foreach (DataTable table in dataset.Tables)
            {
                // Walks backwards so RemoveAt(i) doesn't shift relations not yet visited. For each
                // one, it first removes the child table's constraint with the relation's name.
                for (int i = table.ChildRelations.Count - 1; i >= 0; i--)
                {
                    table.ChildRelations[i].ChildTable.Constraints.Remove(table.ChildRelations[i].RelationName);
                    table.ChildRelations.RemoveAt(i);
                }
                // These three Clear calls drop anything left, including parent relations and
                // unique or primary-key constraints.
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
            }
        }

        /// <summary>
        /// Checks whether the view already holds a row whose key-field values equal those of the
        /// given row; the view must be sorted on the same key fields, in the same order.
        /// </summary>
        private bool IsRowPresent(OutputGroup outputGroup, DataRow row, DataView view)
        {
            if (outputGroup == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "outputGroup");
            }
            if (row == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "row");
            }
            if (view == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "view");
            }

            bool response = false;

            // Materialised once so the count and the loop below read the same key fields.
            IList<OutputGroupRowField> fields = outputGroup.GetKeyFields().ToList();

            // No key fields or an empty view always means "not present", so the row is added.
            if (fields.Count() > 0 && view.Count > 0)
            {
                List<Object> objectParams = new List<object>();
                foreach (OutputGroupRowField field in fields)
                {
                    // A key column missing from the row's table is searched as DBNull, keeping the
                    // value array as long as the sort.
                    if (row.Table.Columns.Contains(field.Destination))
                    {
                        objectParams.Add(row[field.Destination]);
                    }
                    else
                    {
                        objectParams.Add(DBNull.Value);
                    }
                }

                response = view.FindRows(objectParams.ToArray()).Length != 0;
            }

            return response;
        }        

        /// <summary>
        /// Returns whether a row passes a condition. conditionUsable is false only when the result
        /// is non-null, not a boolean and not boolean-like text.
        /// </summary>
        private bool EvaluateRowCondition(DataRow row, string condition, out bool conditionUsable)
        {
            // A null condition means "always map" and skips evaluation entirely.
            if(condition == null)
            {
                conditionUsable = true;
                return true;
            }

            if (row == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "row");
            }


            object usableResult;

            // Every row-aware function processor and the parameter source are pointed at this row,
            // so names and functions in the condition read its values.
            _rowSource.Row =_dataSetFunctionProcessor.CurrentRow = _agsFunctionProcessor.Row =  _geodasyFunctionProcessor.Row = _gintFunctionProcessor.InputRow = row;
            usableResult = TryEvaluateExpression(condition, out conditionUsable);
            
            // A boolean result is used as-is.
            if (usableResult is bool)
            {
                conditionUsable = true;
                return (bool)usableResult;
            }
            else if (usableResult != null)
            {
                // Other results are converted through their text. For example, "True" gives true,
                // while "1" or "yes" fail to parse and give false with conditionUsable false.
                bool outValue = false;
                if (bool.TryParse(usableResult.ToString(), out outValue))
                {
                    conditionUsable = true;
                    return outValue;
                }
                else
                {
                    conditionUsable = false;
                    return false;
                }

            }
            else
            {
                // A null result, including one from an evaluation that threw a handled exception,
                // gives false and sets conditionUsable back to true, so it is not logged as
                // unevaluated.
                conditionUsable = true;
                return false;
            }
        }

        /// <summary>
        /// Evaluates an expression with the shared evaluator and returns its value.
        /// usableExpression is true only if evaluation completed without throwing.
        /// </summary>
        private object TryEvaluateExpression(string expression, out bool usableExpression)
        {
            object value = null;

            // Starts false so a null expression or any handled exception reports an unusable
            // expression with a null value.
            usableExpression = false;

            if (expression != null)
            {
                try
                {
                    // Overwrites the evaluator's previous expression; parameters and functions
                    // read the row last bound by the caller.
                    this._evaluator.Expression = expression;
                    // Only these four exception types are caught and logged; any other exception
                    // propagates to the caller.
                    value = this._evaluator.Evaluate(false);
                    usableExpression = true;
                }
                catch (ArgumentException argEx)
                {
                    Log.Debug("Could not process expression for condition: " + expression, argEx);
                }
                catch (NCalc.EvaluationException evalEx)
                {
                    Log.Debug("Could not process expression for condition: " + expression, evalEx);
                }
                catch (FunctionProcessorException functionEx)
                {
                    Log.Debug("Could not process custom function for condition: " + expression, functionEx);
                }
                catch (UndefinedParameterException paramEx)
                {
                    Log.Debug("Could not use row source for parameters in condition: " + expression, paramEx);
                }
            }

            // A null return can mean either a failed evaluation or an expression that really
            // evaluated to null; usableExpression tells them apart.
            return value;
        }

        /// <summary>
        /// Fills one destination column of outputRow from inputRow according to the field's mode,
        /// condition and default. The destination column must already exist, which Process ensures
        /// before calling.
        /// </summary>
        private void PopulateRowField(DataRow inputRow, DataRow outputRow, OutputGroupRowField mapping)
        {
            if (inputRow == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "inputRow");
            }
            if (outputRow == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "outputRow");
            }
            if (mapping == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "mapping");
            }

            // Ignore fields, and Copy fields with no destination, leave the output row untouched.
            if ((mapping.Mode == OutputGroupRowField.MappingMode.Copy && string.IsNullOrWhiteSpace(mapping.Destination))
                || mapping.Mode == OutputGroupRowField.MappingMode.Ignore)
            {
                //ignore the source for copy
                return;
            }

            bool usableCondition;
            // A field-level condition is checked before the mode. A false or unusable result
            // writes the default instead, except in Constant mode.
            if (!string.IsNullOrWhiteSpace(mapping.Condition))
            {
                usableCondition = false;
                // Rebinds all processors to the input row, and gint also to the output row, so the
                // condition can read values already set on the new row.
                _rowSource.Row = _dataSetFunctionProcessor.CurrentRow = _agsFunctionProcessor.Row = _geodasyFunctionProcessor.Row = _gintFunctionProcessor.InputRow = inputRow;
                _gintFunctionProcessor.OutputRow = outputRow;
                object usableConditionResult = TryEvaluateExpression(mapping.Condition, out usableCondition);
                // A usable result that isn't a boolean (for example a number) doesn't block the
                // field, and mapping carries on.
                if ((usableCondition && usableConditionResult is bool && !((bool)usableConditionResult)) || !usableCondition)
                {
                    if (mapping.Default != null && mapping.Mode != OutputGroupRowField.MappingMode.Constant)
                    {
                        outputRow[mapping.Destination] = mapping.Default;
                    }
                    return;
                }
            }

            // Reached only for fields that passed their condition; a missing destination column is
            // an error here, not a skip.
            if (!outputRow.Table.Columns.Contains(mapping.Destination))
            {
                Log.Debug("Could not locate the destination column {0} (from {1})", mapping.Destination, mapping.Source);
                throw new MappingException(MappingException.Type.DestinationColumnMissing, mapping.Destination);
            }

            switch (mapping.Mode)
            {
                // Copy takes the source column's value. A missing column, DBNull or empty text is
                // replaced by Default when one is set.
                case OutputGroupRowField.MappingMode.Copy:
                    bool hasColumn = inputRow.Table.Columns.Contains(mapping.Source);
                    // For example, a source cell "" with Default "0" writes "0"; with no Default,
                    // the empty string itself is copied.
                    if (!hasColumn || (hasColumn && (inputRow[mapping.Source] == DBNull.Value || inputRow[mapping.Source].ToString().Length == 0)))
                    {
                        if (mapping.Default != null)
                        {
                            outputRow[mapping.Destination] = mapping.Default;
                            break;
                        }
                    }

                    // With no source column and no default the destination keeps whatever it had,
                    // and only a debug message is logged.
                    if (hasColumn)
                    {
                        outputRow[mapping.Destination] = inputRow[mapping.Source];
                    }
                    else
                    {
                        Log.Debug("Could not locate the source column {0}", mapping.Source);
                    }
                    break;

                // Constant always writes Default and ignores the source row, so a missing Default
                // is an error.
                case OutputGroupRowField.MappingMode.Constant:
                    if (mapping.Default != null)
                    {
                        outputRow[mapping.Destination] = mapping.Default;
                    }
                    else
                    {
                        throw new MappingException(MappingException.Type.IncompatibleMappingMode, "Mapping cannot be performed on '" + mapping.Destination + "'. The default is not defined for the 'constant' mode.");
                    }
                    break;

                case OutputGroupRowField.MappingMode.Evaluate:
                    // Every function processor, including gint, is pointed at the current input row.
                    _rowSource.Row = _dataSetFunctionProcessor.CurrentRow = _agsFunctionProcessor.Row =  _geodasyFunctionProcessor.Row = _gintFunctionProcessor.InputRow = inputRow;
                    
                    // Any non-null result from a completed evaluation is stored as-is. The column
                    // was created as string, so the table converts it on assignment.
                    bool expressionUsable = false;

                    object result = TryEvaluateExpression(mapping.Expression, out expressionUsable);
                    if (expressionUsable && result != null)
                    {
                        outputRow[mapping.Destination] = result;
                    }
                    else
                    {
                        // A failed or null evaluation falls back to Default; with no Default the
                        // cell is left unchanged.
                        if (mapping.Default != null)
                        {
                            outputRow[mapping.Destination] = mapping.Default;
                        }
                        else
                        {
                            Log.Debug("Could not evaluate: " + mapping.Expression);
                        }
                    }
                    break;

                // Ignore never reaches here, since it returned earlier; any other mode value is
                // rejected.
                default:
                    throw new MappingException(MappingException.Type.UnrecognisedMappingMode, "Unrecognised mapping mode for '" + mapping.Destination + "'.");
            }
        }

        /// <summary>
        /// Sums the row counts of all tables in the dataset, e.g. tables of 10 and 25 rows give 35.
        /// </summary>
        private static int GetTotalRowCount(DataSet dataset)
        {
            if (dataset == null)
            {
                throw new MappingException(MappingException.Type.ArgumentNull, "dataset");
            }

            int rowCount = 0;
            foreach (DataTable table in dataset.Tables)
            {
                rowCount += table.Rows.Count;
            }

            return rowCount;
        }

        /// <summary>
        /// Scale for progress reports: MappingProgressChanged gives values from 0 to 100 out of
        /// this maximum.
        /// </summary>
        const short MAXIMUM_PROGRESS = 100;   
    }
}
