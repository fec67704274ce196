/*
 * Writes the groups held by a DataAnalysis to a text file in one of two layouts, chosen by the AGS
 * version passed to Save. For versions below 4, and for the overloads without a version, Save
 * stores the file path, expanded flag and ordered flag in fields and then calls SaveData. SaveData
 * streams "**GROUP" lines, "*HEADING" lines, unit lines and data rows, and splits lines over 240
 * characters with the line reducers. For version 4 and above, Save first fills default TRAN values
 * and adds missing TYPE rows, then builds GROUP, HEADING, UNIT, TYPE and DATA lines in one
 * StringBuilder and writes them as UTF-8 without a BOM. Both paths raise SavePhase once per table
 * and SaveEnded once at the end, and GetDataRows reads _ordered to decide whether rows are sorted.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Cydaria.AGS.dictionary;

namespace Cydaria.AGS
{
    /// <summary>
    /// AGS save implementation
    /// </summary>
    public class SaveAGS : Saving
    {
        /// <summary>
        /// Compared against the double agsVersion. For example, 3.1 is below it and takes the AGS3
        /// path, while 4.0 takes the AGS4 path. StoreHeadUnit tests agsVersion == AGS_4 exactly, so
        /// only a version of exactly 4 gets the AGS4 heading and unit layout there.
        /// </summary>
        private const short AGS_4 = 4;
        /// <summary>
        /// When true, GetDataRows sorts each group's rows by the table's primary key columns; when
        /// false, rows are written in table order.
        /// </summary>
        private bool _ordered;
        private DataAnalysis _dataAnalysis;
        /// <summary>
        /// Set by the four-argument Save and read by SaveData's File.Create, so it must be assigned
        /// before SaveData runs.
        /// </summary>
        private string _filePath = "";
        /// <summary>
        /// Starts true and is set to false only in SaveData's catch block. Nothing in this class
        /// sets it back to true, so a failure stays reported by Result for later saves on the same
        /// instance.
        /// </summary>
        private bool _result = true;
        /// <summary>
        /// Read only by SaveData. True makes ReturnGroupHeadersNew receive false as its second
        /// argument, because the code passes !_expanded.
        /// </summary>
        private bool _expanded = true;

        /// <summary>
        /// A count of the number of phases required to do the save, used to
        /// do a progress bar for the user
        /// </summary>
        public override event Saving.EventHandler SavePhase;

        /// <summary>
        /// Sets the control event when the save 
        /// </summary>
        public override event Saving.EventHandler SaveEnded;

        /// <summary>
        /// SaveAGS constructor
        /// Requires : DataAnalysis
        /// </summary>
        /// <param name="dataAnalysis"></param>
        public SaveAGS(DataAnalysis dataAnalysis)
        {
            // Every save calls getData() on this object when it runs, so the output reflects what
            // it holds at save time, not at construction.
            _dataAnalysis = dataAnalysis;
        }

        /// <summary>
        ///  General AGS-Version Save method 
        /// </summary>
        /// <param name="expanded"></param>
        /// <param name="filename"></param>
        /// <param name="ordered"></param>
        /// <param name="agsVersion"></param>
        public override void Save(bool expanded, string filename, bool ordered, double agsVersion)
        {
            // Passes a null blankable-row map, so no rows are left out of the output.
            this.Save(expanded, filename, ordered, agsVersion, null);            
        }
                
        /// <summary>
        /// AGS3 save 
        /// </summary>
        /// <param name="expanded"></param>
        /// <param name="fileName"></param>
        public override void Save(bool expanded, string fileName)
        {            
            // Goes straight to the AGS3 path with ordering off and no blankable rows, without any
            // version check.
            this.Save(expanded, fileName, false, null);
        }

        /// <summary>
        /// expoprt in AGS3
        /// </summary>
        /// <param name="expanded"></param>
        /// <param name="fileName"></param>
        /// <param name="ordered"></param>
        public void Save(bool expanded, string fileName, bool ordered, Dictionary<DataTable, List<DataRow>> blankableRowTable)
        {
            // These fields are set before SaveData because SaveData and GetDataRows read them
            // rather than taking them as parameters.
            _filePath = fileName;
            _expanded = expanded;
            _ordered = ordered;
            SaveData(blankableRowTable);
        }

        /// <summary>
        /// created this method as the print file needs to be a direct ASCII approach
        /// i.e using the string builder and not .CSV writer
        /// </summary>
        /// <param name="expanded">exported as expanded</param>
        /// <param name="filename"> file name</param>
        /// <param name="ordered">should the file be ordered or not</param>
        /// <param name="agsVersion">Ags version</param>
        public void Save(bool expanded, string filename, bool ordered, double agsVersion, Dictionary<DataTable, List<DataRow>> blankableRowTable)
        {            

            // A version such as 3.1 is handed to the AGS3 path and this method returns at once;
            // only 4 and above continue.
            if (agsVersion < AGS_4)
            {
                this.Save(expanded, filename, ordered, blankableRowTable);
                return;
            }

            DataSet ds = _dataAnalysis.getData();
            // Only _ordered is stored here; this path uses the expanded parameter directly and
            // leaves _expanded unchanged.
            _ordered = ordered;


            // An empty TRAN group gets one row of default values: today's date as yyyy-MM-dd, AGS
            // "4.0", delimiter "|" and concatenator "+". A single existing row only has blank
            // PROD, STAT and RECV filled with "Undefined". Two or more rows are left as they are.
            if (ds.Tables.Contains(AGSGroupNames.TRAN))
            {
                DataTable dataTable = ds.Tables[AGSGroupNames.TRAN];
                if (dataTable.Rows.Count == 0)
                {
                    DataRow dr = dataTable.NewRow();
                    dr[AGSHeadingNames.TRAN_ISNO] = "1";
                    dr[AGSHeadingNames.TRAN_DATE] = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
                    dr[AGSHeadingNames.TRAN_PROD] = "Undefined";
                    dr[AGSHeadingNames.TRAN_STAT] = "Undefined";
                    dr[AGSHeadingNames.TRAN_DESC] = "Undefined";
                    dr[AGSHeadingNames.TRAN_AGS] = "4.0";
                    dr[AGSHeadingNames.TRAN_RECV] = "Undefined";
                    dr[AGSHeadingNames.TRAN_DLIM] = "|";
                    dr[AGSHeadingNames.TRAN_RCON] = "+";
                    dr[AGSHeadingNames.TRAN_REM] = "Undefined";
                    // Addressed by literal column name, so the TRAN table must have a FILE_FSET
                    // column; otherwise the DataRow indexer throws ArgumentException.
                    dr["FILE_FSET"] = "";
                    dataTable.Rows.Add(dr);
                }
                else if (dataTable.Rows.Count == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];
                    // A missing cell holds DBNull.Value rather than null, and its ToString() is
                    // empty, so the length test is what catches unset values.
                    if (dataRow[AGSHeadingNames.TRAN_PROD] == null || dataRow[AGSHeadingNames.TRAN_PROD].ToString().Trim().Length == 0)
                    {
                        dataRow[AGSHeadingNames.TRAN_PROD] = "Undefined";
                    }
                    if (dataRow[AGSHeadingNames.TRAN_STAT] == null || dataRow[AGSHeadingNames.TRAN_STAT].ToString().Trim().Length == 0)
                    {
                        dataRow[AGSHeadingNames.TRAN_STAT] = "Undefined";
                    }
                    if (dataRow[AGSHeadingNames.TRAN_RECV] == null || dataRow[AGSHeadingNames.TRAN_RECV].ToString().Trim().Length == 0)
                    {
                        dataRow[AGSHeadingNames.TRAN_RECV] = "Undefined";
                    }
                }
            }

            // The dictionary's HEADERS table supplies the standard AGS 4 type for each group and
            // heading pair.
            Cydaria.AGS.dictionary.Dict dict = _dataAnalysis.Dictionary;

            DataTable dictable = new DataTable();
            // Replaced by the DICT group when it exists, and later queried for its Group and
            // Heading entries.
            if (ds.Tables.Contains(AGSGroupNames.DICT))
            {
                dictable = ds.Tables[AGSGroupNames.DICT];
            }

            DataTable table = null;
            StringBuilder sb = new StringBuilder();
            DataTable headers4 = dict.DataSet.Tables["HEADERS"];
            Dictionary<string, string> headers4Types = new Dictionary<string, string>();

            // Keeps only rows whose VERS column is the literal text "(4.0)".
            DataRow[] rows = headers4.Select("VERS = '(4.0)'");
            int groupIndex = headers4.Columns.IndexOf("GRPN");
            int headIndex = headers4.Columns.IndexOf("HEAD");
            int typeIndex = headers4.Columns.IndexOf("TYPE");
            string key = null;

            foreach (DataRow row in rows)
            {
                // The key joins group and heading names with no separator, for example "HOLE" +
                // "HOLE_ID" gives "HOLEHOLE_ID". StoreHeadUnit builds its lookup key the same way.
                // When a key appears twice, the first TYPE seen is kept.
                key = row.ItemArray[groupIndex].ToString() + row.ItemArray[headIndex].ToString();
                if (key.Length > 0 && !headers4Types.ContainsKey(key))
                {
                    headers4Types.Add(key, row.ItemArray[typeIndex].ToString());
                }
            }

            // modified this section of code to allow multiple passes, to store headers, 
            // by using already attached list of headers from ral tables.
            Dictionary<string, string> customTypes = new Dictionary<string, string>();

            //-------- first load all types in TYPES_STORE---------
            DataTable typesStore = ds.Tables[AGSGroupNames.TYPES_STORE];
            // customTypes is used as a set of type codes, with each key equal to its value. It is
            // filled first from TYPES_STORE and then from the standard types of the headings
            // actually written.
            object typeValue = null;
            string typeKey = null;
            // Each TYPE value in TYPES_STORE is added once, however many fields share it.
            foreach (DataRow row in typesStore.Rows)
            {
                typeValue = row["TYPE"];
                if (typeValue != null)
                {
                    typeKey = typeValue.ToString();
                    if (!customTypes.ContainsKey(typeKey))
                    {
                        customTypes.Add(typeKey, typeKey);
                    }
                }
            }

            // ---- check for standard headers ------------
            string[] headers = null;

            // Uses the same filter as the output loop below, skipping the three store tables and
            // empty groups other than PROJ, so only types of groups that could be written are
            // collected.
            foreach (DataTable tbl in ds.Tables)
            {
                key = tbl.TableName;
                if (!key.Equals(AGSGroupNames.UNITS_STORE) && !key.Equals(AGSGroupNames.LINE_REFERENCE) && !key.Equals(AGSGroupNames.TYPES_STORE))
                {
                    if (tbl.Rows.Count > 0 || key.Equals("PROJ"))
                    {
                        // Passes !expanded, matching the headings the output loop asks for, except
                        // for DICT, which the output loop always requests with false.
                        headers = _dataAnalysis.ReturnGroupHeadersNew(true, !expanded, key);
                        if (headers != null)
                        {
                            string tempKey = null;
                            string val = null;
                            foreach (string header in headers)
                            {
                                tempKey = key + header;
                                // Only headings found in the standard AGS 4 list add a type here.
                                // Headings not in that list contribute only through TYPES_STORE.
                                if (headers4Types.ContainsKey(tempKey))
                                {
                                    val = headers4Types[tempKey];
                                    if (!customTypes.ContainsKey(val))
                                    {
                                        customTypes.Add(val, val);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //---------- check for custom headers ----------
            Cydaria.AGS.dictionary.HeaderType[] headerTypesCol = _dataAnalysis.Dictionary.ReturnType(dictionary.Dict.VersionType.v4);
            // Maps each type code to its description from the version 4 dictionary. The first
            // description for a code wins.
            Dictionary<string, string> headerTypesDefined = new Dictionary<string, string>();
            foreach (Cydaria.AGS.dictionary.HeaderType ht in headerTypesCol)
            {
                if (!headerTypesDefined.ContainsKey(ht.TypeValue))
                {
                    headerTypesDefined.Add(ht.TypeValue, ht.Description);
                }
            }

            DataTable typeTable = ds.Tables[AGSGroupNames.TYPE];
            DataRow typeTableRow = null;
            // If there is no TYPE group, no type rows are added and the collected codes are not
            // used.
            if (typeTable != null)
            {
                foreach (string custType in customTypes.Keys)
                {
                    // Zero matches means the code is not yet listed in TYPE, so a new row is
                    // added. Codes already present keep their existing description.
                    if (typeTable.Select(AGSHeadingNames.TYPE_TYPE + " = '" + custType + "'").Length == 0)
                    {
                        typeTableRow = typeTable.NewRow();
                        typeTableRow[AGSHeadingNames.TYPE_TYPE] = custType;
                        // A code absent from the dictionary, such as a user-defined one, gets an
                        // empty description.
                        if (headerTypesDefined.ContainsKey(custType))
                        {
                            typeTableRow[AGSHeadingNames.TYPE_DESC] = headerTypesDefined[custType];
                        }
                        else
                        {
                            typeTableRow[AGSHeadingNames.TYPE_DESC] = string.Empty;
                        }
                        typeTable.Rows.Add(typeTableRow);
                    }
                }
            }

            // -------- done, proceeed with output ----------------
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                table = ds.Tables[i];
                if (!table.TableName.Equals(AGSGroupNames.UNITS_STORE) && !table.TableName.Equals(AGSGroupNames.LINE_REFERENCE) && !table.TableName.Equals(AGSGroupNames.TYPES_STORE))
                {
                    // PROJ is written even with no rows; other empty groups and the three store
                    // tables are skipped.
                    if (table.Rows.Count > 0 || table.TableName.Equals("PROJ"))
                    {
                        // A group is written unless every one of its rows is listed as blankable.
                        // For example, a table with 5 rows and all 5 listed is skipped; with 3
                        // listed it is written and GetDataRows leaves those 3 out. PROJ is always
                        // written.
                        if (blankableRowTable == null || (blankableRowTable != null && !blankableRowTable.ContainsKey(table))
                            || (blankableRowTable != null && blankableRowTable.ContainsKey(table) && blankableRowTable[table].Count != table.Rows.Count) || table.TableName.Equals("PROJ"))
                        {
                            DataRow[] rowd = dictable.Select("DICT_TYPE = 'Group' AND DICT_GRP = '" + table.TableName + "'");

                            // The AGS 4 group line: the GROUP keyword followed by the quoted table
                            // name.
                            sb.AppendLine(String.Format("\"GROUP\",\"{0}\"", table.TableName));

                            // DICT always gets its headings with false as the second argument;
                            // other groups get !expanded.
                            headers = _dataAnalysis.ReturnGroupHeadersNew(true, (!table.TableName.Equals("DICT") && !expanded) ? true : false, table.TableName);
                            sb.Append("\"HEADING\"");

                            // With no headings, the HEADING line holds only the keyword and no
                            // UNIT or TYPE lines are added.
                            if (headers.Length > 0)
                            {
                                sb.Append(",");
                                // Called with line reduction off and with TYPES_STORE and the
                                // standard types, so it returns heading, unit and type lines
                                // joined by newlines, or only the heading line for groups named as
                                // columns of NO_UNITS.
                                string headingUnit = StoreHeadUnit(table, headers, ds.Tables[AGSGroupNames.UNITS_STORE], ds.Tables[AGSGroupNames.TYPES_STORE], Environment.NewLine, ds.Tables["NO_UNITS"], dictable, false, headers4Types, agsVersion);
                                // StoreHeadUnit marks each heading with a leading "*" and the
                                // first unit field with "<UNITS>". For example,
                                // "*HOLE_ID","*HOLE_TYPE" becomes "HOLE_ID","HOLE_TYPE", and
                                // "<UNITS>" becomes the UNIT keyword.
                                sb.Append(headingUnit.Replace("\"*", "\"").Replace("\"<UNITS>\"", "\"UNIT\""));
                            }
                            sb.AppendLine();
                            // The DATA keyword is prefixed to every row, and with lineReduction
                            // false quotes inside values are doubled and long lines are kept
                            // whole.
                            sb.Append(GetDataRows(ds, table, headers, headers.Length, false, "\"DATA\",", blankableRowTable));
                            sb.AppendLine();
                        }
                    }
                }
                // Raised for every table in the set, written or skipped, so the count matches the
                // table count used by EventTotal.
                if (SavePhase != null)
                {
                    SavePhase();
                }
            }

            //UTF Encoding Recommended: UTF8 but with no BOM - negates need for utf8 marker
            System.IO.File.WriteAllText(filename, sb.ToString(), new UTF8Encoding(false));

            // Reached only after the file write; exceptions from this path are not caught here, so
            // they reach the caller and _result is not changed.
            if (SaveEnded != null)
            {
                SaveEnded();
            }
        }

        /// <summary>
        /// private save data method, passes the assigned filepath to underlying method
        /// </summary>
        private void SaveData()
        {
            SaveData(null);
        }
        
        /// <summary>
        /// private save data method
        /// </summary>
        /// <param name="blankableRowTable"></param>
        private void SaveData(Dictionary<DataTable, List<DataRow>> blankableRowTable)
        {
            // Any exception is logged through AGSAnalyser.StoreError and marks the save as failed,
            // and SaveEnded is still raised after the catch.
            try
            {
                // File.Create creates the file or overwrites an existing one.
                FileStream stream = File.Create(_filePath);
                StreamWriter sw = new StreamWriter(stream);
                DataSet ds = _dataAnalysis.getData();
                DataRow[] sampRows = ds.Tables.Contains("SAMP") ? ds.Tables["SAMP"].Select("", "HOLE_ID, SAMP_TOP ") : new DataRow[0];
                DataTable dictable = new DataTable();
                if (ds.Tables.Contains(AGSGroupNames.DICT))
                {
                    dictable = ds.Tables[AGSGroupNames.DICT];
                }

                DataTable table = null;
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    table = ds.Tables[i];
                    // Same group filter as the AGS4 output loop: store tables are skipped, and
                    // groups with no rows are skipped unless they are PROJ.
                    if (table.TableName != AGSGroupNames.UNITS_STORE && table.TableName != AGSGroupNames.LINE_REFERENCE && table.TableName != AGSGroupNames.TYPES_STORE)
                    {
                        if (table.Rows.Count > 0 || table.TableName == "PROJ")
                        {
                            // Skips a group only when all of its rows are listed as blankable;
                            // PROJ is always written.
                            if (blankableRowTable == null || (blankableRowTable != null && !blankableRowTable.ContainsKey(table))
                                || (blankableRowTable != null && blankableRowTable.ContainsKey(table) && blankableRowTable[table].Count != table.Rows.Count) || table.TableName.Equals("PROJ"))
                            {
                                DataRow[] rows = dictable.Select("DICT_TYPE = 'Group' AND DICT_GRP = '" + table.TableName + "'");

                                // The AGS3 group line is "**NAME", or "**?NAME" when DICT holds a
                                // Group entry for the table. For example, a Group entry for XYZ
                                // gives "**?XYZ".
                                sw.Write("\"**");

                                if (rows.Length > 0)
                                {
                                    sw.Write("?");
                                }

                                sw.WriteLine(table.TableName + "\"");


                                string[] headers = null;
                                if (ds.Tables[i].TableName != "DICT")
                                {
                                    headers = _dataAnalysis.ReturnGroupHeadersNew(true, (!_expanded) ? true : false, table.TableName);
                                }
                                else
                                {
                                    headers = _dataAnalysis.ReturnGroupHeadersNew(true, (!_expanded) ? true : false, table.TableName);
                                }

                                int headersTotal = headers.Length;
                                // This overload uses no type table, line reduction and version
                                // 3.1, so heading and unit lines over 240 characters are split.
                                // Headings with a DICT entry get "?", and the first heading's unit
                                // follows "<UNITS>".
                                string headUnit = StoreHeadUnit(table, headers, ds.Tables[AGSGroupNames.UNITS_STORE], sw.NewLine, ds.Tables["NO_UNITS"], dictable);
                                // With no type table the type line is empty, so the result ends
                                // with the newline string. A group listed in NO_UNITS returns only
                                // the heading line without a trailing newline, and WriteLine adds
                                // one.
                                if (headUnit.EndsWith(Environment.NewLine))
                                {
                                    sw.Write(headUnit);
                                }
                                else
                                {
                                    sw.WriteLine(headUnit);
                                }
                                // lineReduction true turns quotes inside values into apostrophes
                                // and splits data lines over 240 characters, with no line prefix.
                                sw.Write(GetDataRows(ds, table, headers, headersTotal, true, string.Empty, blankableRowTable));
                                // Ends the last data row's line block with a blank line that
                                // separates groups.
                                sw.WriteLine("");
                            }
                        }
                    }
                    if (SavePhase != null)
                    {
                        SavePhase();
                    }
                }
                // Closing the writer flushes buffered text to the file.
                sw.Close();
            }
            catch (Exception e)
            {
                AGSAnalyser.StoreError("Unable to store ags data", e);
                _result = false;
            }
            // Raised whether or not the save succeeded; callers check Result to tell which.
            if (SaveEnded != null)
            {
                SaveEnded();
            }
        }
        
        /// <summary>
        /// creates a string in AGS format for storing back to a file, reduces line length to requirement
        /// </summary>
        /// <param name="dataStore"></param>
        /// <param name="headers"></param>
        /// <returns></returns>
        private string GetDataRows(DataSet dataStore, DataTable table, string[] headers, int headersTotal, bool lineReduction, string linePrefix)
        {
            // Writes every row, since no rows are marked blankable.
            return GetDataRows(dataStore, table, headers, headersTotal, lineReduction, linePrefix, null);
        }
        
        /// <summary>
        /// creates a string in AGS format for storing back to a file, reduces line length to requirement
        /// </summary>
        /// <param name="dataStore"></param>
        /// <param name="headers"></param>
        /// <returns></returns>
        private string GetDataRows(DataSet dataStore, DataTable table, string[] headers, int headersTotal, bool lineReduction, string linePrefix, Dictionary<DataTable, List<DataRow>> blankableRowTable)
        {
            // Builds one output line per row, each field quoted and separated by commas, with
            // linePrefix in front of each line.
            StringBuilder oneLine = new StringBuilder();
            linePrefix = (linePrefix != null) ? linePrefix : string.Empty;

            string oneData = null;

            // rows that are left out of the output
            Dictionary<DataRow, DataRow> allowableRows = new Dictionary<DataRow, DataRow>();
            if (blankableRowTable != null && blankableRowTable.ContainsKey(table))
            {
                foreach (DataRow row in blankableRowTable[table])
                {
                    allowableRows.Add(row,row);
                }
            }
                        
            if (_ordered)
            {
                // The sort string joins the primary key column names with commas. For example, key
                // columns HOLE_ID and SAMP_TOP give "HOLE_ID,SAMP_TOP".
                DataColumn[] dataCols = table.PrimaryKey;
                StringBuilder keyList = new StringBuilder();
                for (int cols = 0; cols < dataCols.Length; cols++)
                {
                    keyList.Append(dataCols[cols].ColumnName);
                    if (cols < dataCols.Length - 1)
                    {
                        keyList.Append(",");
                    }
                }
                
                DataRow[] rows = table.Select("", keyList.ToString());

                for (int i = 0; i < rows.Length; i++)
                {
                    if (!allowableRows.ContainsKey(rows[i]))
                    {
                        StringBuilder textBuilder = new StringBuilder();
                        for (int j = 0; j < headersTotal; j++)
                        {
                            // A null cell is written as an empty quoted field "", so every row
                            // keeps headersTotal fields.
                            if (rows[i][headers[j]] != DBNull.Value)
                            {
                                // The cast requires every written column to hold strings; any
                                // other value type throws InvalidCastException.
                                oneData = (string)rows[i][headers[j]];
                                // AGS4 output doubles quotes, so 5" becomes "5""". AGS3 output
                                // turns them into apostrophes, "5'", which also keeps the
                                // quote-splitting in DataLineReducer aligned with field
                                // boundaries.
                                if (!lineReduction)
                                {
                                    oneData = oneData.Replace("\"", "\"\"");
                                }
                                else
                                {
                                    oneData = oneData.Replace("\"", "'");
                                }
                                textBuilder.Append("\"" + oneData + "\"");
                            }
                            else
                            {
                                textBuilder.Append("\"\"");
                            }
                            // Commas go between fields, never after the last one.
                            if (j < headersTotal - 1)
                            {
                                textBuilder.Append(",");
                            }
                        }                        

                        // The 240-character test is on the row text without the prefix; only the
                        // AGS3 path, which has an empty prefix, asks for splitting.
                        if (textBuilder.Length > 240 && lineReduction != false)
                        {
                            oneLine.AppendLine(DataLineReducer(linePrefix + textBuilder.ToString(), headersTotal, Environment.NewLine));
                        }
                        else
                        {
                            oneLine.AppendLine(linePrefix + textBuilder.ToString());
                        }
                    }
                }
            }
            else
            {
                // Same formatting as the ordered branch, but rows are taken in their stored order.
                DataRowCollection rows = table.Rows;
                for (int i = 0; i < rows.Count; i++)
                {
                    if (!allowableRows.ContainsKey(rows[i]))
                    {
                        StringBuilder textBuilder = new StringBuilder();
                        for (int j = 0; j < headersTotal; j++)
                        {
                            if (rows[i][headers[j]] != DBNull.Value)
                            {
                                oneData = (string)rows[i][headers[j]];
                                if (!lineReduction)
                                {
                                    oneData = oneData.Replace("\"", "\"\"");
                                }
                                else
                                {
                                    oneData = oneData.Replace("\"", "'");
                                }
                                textBuilder.Append("\"" + oneData + "\"");
                            }
                            else
                            {
                                textBuilder.Append("\"\"");
                            }
                            if (j < headersTotal - 1)
                            {
                                textBuilder.Append(",");
                            }
                        }
                        if (textBuilder.Length > 240 && lineReduction != false)
                        {
                            oneLine.AppendLine(DataLineReducer(linePrefix + textBuilder.ToString(), headersTotal, Environment.NewLine));
                        }
                        else
                        {
                            oneLine.AppendLine(linePrefix + textBuilder.ToString());
                        }
                    }
                }
            }
            return oneLine.ToString();
        }
        
        /// <summary>
        /// How many lines required for saving of all data, use for progress Bar
        /// </summary>
        /// <returns></returns>
        public override int EventTotal()
        {
            // Counts one SavePhase per table plus one more, for a progress bar sized before the
            // save starts.
            return _dataAnalysis.getData().Tables.Count + 1;
        }
        
        /// <summary>
        /// The result of the save
        /// </summary>
        /// <returns></returns>
        public override bool Result()
        {
            return _result;
        }
        
        private string StoreHeadUnit(DataTable table, string[] columnHeaders, DataTable unitsTable, string newLineString, DataTable noUnits, DataTable dict)
        {
            // AGS3 defaults: no type table, so no type line, line reduction on, no standard type
            // map, and version 3.1.
            return StoreHeadUnit(table, columnHeaders, unitsTable, null, newLineString, noUnits, dict, true,null,3.1);
        }

        private string StoreHeadUnit(DataTable table, string[] columnHeaders, DataTable unitsTable, DataTable typeTable, string newLineString, DataTable noUnits, DataTable dict, bool lineReduction,Dictionary<string,string> headerTypeTable,double agsVersion)
        {
            // DICT Heading entries for this group mark user-defined headings. Versions other than
            // exactly 4 prefix them with "?".
            DataRow[] grpRows = dict.Select("DICT_TYPE = 'Heading' AND DICT_GRP = '" + table.TableName + "'");
            StringBuilder headingLine = new StringBuilder();
            StringBuilder unitLine = new StringBuilder();
            StringBuilder typeLine = new StringBuilder();
            string thisType = null;
            for (int i = 0; i < columnHeaders.Length; i++)
            {
                // Every heading gets a "*" prefix; the AGS4 caller removes it afterwards.
                headingLine.Append("\"*");
                if (grpRows.Length > 0)
                {
                    for (int j = 0; j < grpRows.Length; j++)
                    {
                        if (grpRows[j]["DICT_HDNG"].Equals(columnHeaders[i]))
                        {
                            if (agsVersion == AGS_4)
                            {
                                break;
                            }
                            headingLine.Append("?");
                            break;
                        }
                    }
                }
                headingLine.Append(columnHeaders[i] + "\"");

                // Units are looked up by heading name only, not by group, and the unit is read
                // from the second column of the matching row.
                DataRow[] resultRow = unitsTable.Select("FIELD_NAME = '" + columnHeaders[i] + "'");
                unitLine.Append("\"");
                if (i == 0)
                {
                    // The first field of the unit line carries the "<UNITS>" marker.
                    unitLine.Append("<UNITS>");

                    if (typeTable != null)
                    {
                        typeLine.Append("\"TYPE\",");
                    }
                    // For exactly 4, the first heading's unit slot is left empty, so "<UNITS>"
                    // becomes its own field and the line gives "<UNITS>","" before the second
                    // heading's unit.
                    if (agsVersion == AGS_4)
                    {
                        unitLine.Append("\",\"");
                    }
                    // For exactly 3.1, the first heading's unit is added as a separate field after
                    // the marker, but only when a unit row exists. Otherwise the marker takes that
                    // heading's slot.
                    if (agsVersion == 3.1 && resultRow.Length > 0)
                    {
                        unitLine.Append("\",\"");
                        unitLine.Append(resultRow[0][1]);                       
                    }
                }
                else
                {
                    if (resultRow.Length > 0)
                        unitLine.Append(resultRow[0][1]);
                }
                unitLine.Append("\"");

                // The type comes from the type table's second column when it is non-blank,
                // otherwise from the standard map keyed by group plus heading, and otherwise "U".
                // For example, no table entry but a map entry "HOLEHOLE_ID" gives that mapped
                // type.
                if (typeTable != null)
                {
                    typeLine.Append("\"");
                    DataRow[] typeRow = typeTable.Select("FIELD_NAME = '" + columnHeaders[i] + "'");
                    string tableHeader = table.TableName + columnHeaders[i];
                    if (typeRow.Length > 0)
                    {
                        // A null cell converts to empty text here, which sends the lookup on to
                        // the standard map.
                        thisType = typeRow[0][1].ToString();
                        if (thisType != null && thisType.Trim().Length > 0)
                        {
                            typeLine.Append(thisType);
                        }
                        else if (headerTypeTable != null && headerTypeTable.ContainsKey(tableHeader))
                        {
                            typeLine.Append(headerTypeTable[tableHeader]);
                        }
                        else
                        {
                            typeLine.Append("U");
                        }
                    }
                    else
                    {
                        if (headerTypeTable != null && headerTypeTable.ContainsKey(tableHeader))
                        {
                            typeLine.Append(headerTypeTable[tableHeader]);
                        }
                        else
                        {
                            typeLine.Append("U");
                        }
                    }
                    typeLine.Append("\"");
                }


                // Separators go between fields only, keeping heading, unit and type lines at the
                // same field count when each slot is filled.
                if (i < columnHeaders.Length - 1)
                {
                    headingLine.Append(",");
                    unitLine.Append(",");
                    if (typeTable != null)
                    {
                        typeLine.Append(",");
                    }
                }
            }

            // Only the heading and unit lines are split; the type line is never reduced.
            if (lineReduction)
            {
                if (headingLine.Length > 240)
                {
                    headingLine = HeaderLineReducer(headingLine.ToString(), columnHeaders.Length, newLineString);
                }

                if (unitLine.Length > 240)
                {
                    unitLine = HeaderLineReducer(unitLine.ToString(), columnHeaders.Length, newLineString);
                }
            }

            // When NO_UNITS has a column named after this group, only the heading line is
            // returned, with no unit or type line.
            if (noUnits.Columns.Contains(table.TableName))
            {
                return headingLine.ToString();
            }
            else
            {
                // With no type table the last part is empty, so the result ends with the newline
                // string, which SaveData relies on.
                return headingLine + newLineString + unitLine + newLineString + typeLine;
            }
        }

        /// <summary>
        /// Public so that .ags line lengths can be checked
        /// </summary>
        /// <param name="line"></param>
        /// <param name="headerTotal"></param>
        /// <param name="newLineString"></param>
        /// <returns></returns>
        public static string DataLineReducer(string line, int headerTotal, string newLineString)
        {
            // More than 70 headings throws AGSException before any splitting is attempted.
            if (headerTotal > 70)
            {
                throw new AGSException("This will never work, you have two many headers");
            }

            string input = line;
            // Splitting "a","b","c" on quotes gives "", a, ",", b, ",", c, "", so field values sit
            // at the odd indices. This holds only if the values themselves contain no quote
            // characters.
            string[] dataLines = input.Split('\"');

            // Reserves 3 characters (a comma and two quotes) for each field after the first. For
            // example, 10 headings reserve 27. The reserve drops by 3 as each field is appended.
            int thingsInQuestionLength = (headerTotal - 1) * 3;

            StringBuilder newString = new StringBuilder();
            StringBuilder modifiableString = new StringBuilder();

            modifiableString.Append("\"" + dataLines[1] + "\"");
            for (int i = 3; i < dataLines.Length - 1; i += 2)
            {
                // When a field would pass 240 characters with the reserve, the part that fits is
                // written and the rest of the line is padded with empty fields. A new line then
                // starts with "<CONT>" and blank fields up to the field's own slot, and i -= 2
                // retries the remainder. For example, a split at i = 5, the third field, starts
                // the new line with "<CONT>","".
                if (modifiableString.Length + dataLines[i].Length + thingsInQuestionLength > 240)
                {
                    int leftOverSpaces = 240 - modifiableString.Length - thingsInQuestionLength;
                    modifiableString.Append(",\"" + dataLines[i].Substring(0, leftOverSpaces) + "\"");
                    int filler = (thingsInQuestionLength - 3) / 3;
                    for (int j = 0; j < filler; j++)
                    {
                        modifiableString.Append(",\"\"");
                    }
                    newString.Append(modifiableString + newLineString);

                    modifiableString = new StringBuilder();
                    modifiableString.Append("\"<CONT>\"");
                    // (i - 1) / 2 is the zero-based field index. "<CONT>" fills slot zero, so the
                    // loop from 1 adds the blanks for the slots before this field.
                    int continuationFiller = (i - 1) / 2;
                    for (int j = 1; j < continuationFiller; j++)
                    {
                        modifiableString.Append(",\"\"");
                    }
                    dataLines[i] = dataLines[i].Remove(0, leftOverSpaces);
                    // The reserve is not reduced here, because the truncated field is still
                    // waiting to be appended on the continuation line.
                    i -= 2;
                }
                else
                {
                    modifiableString.Append(",\"" + dataLines[i] + "\"");
                    thingsInQuestionLength -= 3;
                }
            }
            newString.Append(modifiableString);
            return newString.ToString();
        }


        /// <summary>
        /// Public so that .ags line lengths can be checked
        /// </summary>
        /// <param name="line"></param>
        /// <param name="headerTotal"></param>
        /// <param name="newLineString"></param>
        /// <returns></returns>
        public static StringBuilder HeaderLineReducer(string line, int headerTotal, string newLineString)
        {
            // Packs whole quoted fields into lines of at most 240 characters and never truncates a
            // field. Each broken line ends with a trailing comma before the newline, and the 4 in
            // the test allows for that comma, the separator and the two quotes.
            StringBuilder newString = new StringBuilder();
            StringBuilder modifiableString = new StringBuilder();
            string input = line;
            string[] datalines = input.Split('\"');
            modifiableString.Append("\"" + datalines[1] + "\"");

            for (int i = 3; i < datalines.Length - 1; i += 2)
            {
                if (modifiableString.Length + datalines[i].Length + 4 > 240)
                {
                    newString.Append(modifiableString + "," + newLineString);
                    modifiableString = new StringBuilder("\"" + datalines[i] + "\"");
                }
                else
                {
                    modifiableString.Append(",\"" + datalines[i] + "\"");
                }
            }
            newString.Append(modifiableString);
            return newString;
        }
        
        /// <summary>
        /// Public so that .ags line lengths can be checked
        /// </summary>
        /// <param name="line"></param>
        /// <param name="headerTotal"></param>
        /// <param name="newLineString"></param>
        /// <returns></returns>
        public static string HeaderLineReducer(string line, string newLineString,out int headerTotal)
        {
            // Same packing as the other overload, and also counts the fields through headerTotal.
            // For example, "A","B","C" returns headerTotal 3.
            StringBuilder newString = new StringBuilder();
            StringBuilder modifiableString = new StringBuilder();
            string input = line;
            string[] datalines = input.Split('\"');
            modifiableString.Append("\"" + datalines[1] + "\"");
            headerTotal = 1;
            for (int i = 3; i < datalines.Length - 1; i += 2)
            {
                if (modifiableString.Length + datalines[i].Length + 4 > 240)
                {
                    newString.Append(modifiableString + "," + newLineString);
                    modifiableString = new StringBuilder("\"" + datalines[i] + "\"");
                }
                else
                {
                    modifiableString.Append(",\"" + datalines[i] + "\"");
                }
                headerTotal++;
            }
            newString.Append(modifiableString);
            return newString.ToString();
        }

        /// <summary>
        /// Is the data going to be saved in AGS3 or 4?
        /// </summary>
        public bool IsAgs3
        {
            // True whenever the data set contains a HOLE group table, based only on that table's
            // presence.
            get { return _dataAnalysis.getData().Tables.Contains(AGSGroupNames.HOLE); }
        }
    }
}
