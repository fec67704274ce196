/*
 * Answers queries about AGS group data held in a DataSet and exposes them to COM. The active
 * DataSet is either the Data of the single submission passed in, or, after SetProject, the Data of
 * a submission looked up by name in the Hashtable. SetProject also picks the version of the Dict
 * used for header lookups. Every query reads that one DataSet, whose tables hold data groups plus
 * bookkeeping tables such as UNITS_STORE, LINE_REFERENCE, TYPES_STORE and DICT. Filter strings are
 * built with values escaped by EscapeFilterValue, and Compare reports differences against another
 * submission as CompareInfo entries.
 */
namespace Cydaria.AGS
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Runtime.InteropServices;
    using System.Text;
    using Cydaria.AGS.dictionary;
    using Cydaria.AGS.Utils;

	/// <summary>
	///  Class DataAnalysis.
	/// </summary>
    [Guid("F68E49DB-2E55-4a5f-9353-D078CFC2AC26")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class DataAnalysis 
    {
        /// <summary>
        /// Set by SetProject before the lookup, so it keeps the new name even when that lookup
        /// fails.
        /// </summary>
        private string projectName = null;
        /// <summary>
        /// ProjectSubmission objects keyed by project name. SetProject and Compare cast the entry
        /// they look up, so a missing name gives null and then a NullReferenceException on .Data.
        /// </summary>
        private Hashtable projectSubmissions= new Hashtable();
        /// <summary>
        /// Starts as an empty DataSet. With the Hashtable constructor, queries that index a named
        /// table get null and throw until SetProject selects a submission.
        /// </summary>
        private DataSet _dataSet = new DataSet();
        /// <summary>
        /// Used by ReturnGroupHeadersInfo for standard headings. SetProject sets its Version, while
        /// the constructors leave it as Dict creates it.
        /// </summary>
        private Dict _dictionary = new Dict();

        

        /// <summary>
        /// Keeps the caller's table itself. No data is selected here, so SetProject must run before
        /// any query.
        /// </summary>
        internal DataAnalysis(Hashtable projectSubmissions)
        {
            this.projectSubmissions = projectSubmissions;
        }

        /// <summary>
        /// Registers the one submission under its ProjectName and makes its Data active at once.
        /// projectName stays null, and the dictionary version is not set here.
        /// </summary>
        internal DataAnalysis(ProjectSubmission projectSubmission)
        {
            this.projectSubmissions.Add(projectSubmission.ProjectName, projectSubmission);
            _dataSet = projectSubmission.Data;
        } 

        /// <summary>
        /// Sums the row counts of every table, then subtracts LINE_REFERENCE and UNITS_STORE. Both
        /// tables must exist, or the indexer returns null and this throws. Example: data groups
        /// with 10 and 5 rows, LINE_REFERENCE with 15 and UNITS_STORE with 3 give 33 - 15 - 3 = 15.
        /// TYPES_STORE and any other tables are still counted.
        /// </summary>
        public int TotalDataSetRecord() 
        {
            //Need to deduct the line reference file as needs to be removed before writing..
            int total = 0;
            int tableCount = _dataSet.Tables.Count;
            for (int i = 0; i < tableCount; i++) 
            {
                total += _dataSet.Tables[i].Rows.Count;
            }
            
            total -= _dataSet.Tables["LINE_REFERENCE"].Rows.Count;
            total -= _dataSet.Tables["UNITS_STORE"].Rows.Count;
            return total;
        }

        /// <summary>
        /// The group must exist as a table; an unknown name makes the indexer return null and the
        /// Rows access throw.
        /// </summary>
        public int TotalRecords(string groupName)
        {
            return _dataSet.Tables[groupName].Rows.Count;
        }

        /// <summary>
        /// searchExp goes to DataTable.Select unchanged, so quoted values in it must already have
        /// their single quotes doubled, as EscapeFilterValue does for the filters built in this
        /// class.
        /// </summary>
        public int TotalSpecificRecords(string groupName, string searchExp)
        {
            DataRow[] drCol = _dataSet.Tables[groupName].Select(searchExp); 
            return drCol.Length;
        }

        #region "Return Headers"
        /// <summary>
        /// Return grou names as an array
        /// </summary>
        /// <param name="onlyData"></param>
        /// <returns></returns>
        public string[] ReturnGroupNames(bool onlyData)
        {
            ArrayList groupList = new ArrayList();
            int collectionCount = _dataSet.Tables.Count;

            for (int i = 0; i < collectionCount; i++)
            {
                // Without onlyData, every table is listed whatever its row count, except the eight
                // bookkeeping names, which the switch matches case-sensitively.
                if (!onlyData)
                {
                    string groupName = _dataSet.Tables[i].TableName;
                    switch (groupName)
                    {
                        case "UNITS_STORE" :
                        case "LINE_REFERENCE" :
                        case "ABBR_PICKLIST" :
                        case "CODE_PICKLIST" :
                        case "GROUP_ORDER" :
                        case "NO_UNITS" :
                        case "EXTRA_UNITS" :
                        case "TYPES_STORE":
                            break;
                        default:
                            groupList.Add(groupName);
                        break;
                    }
                }
                else
                {
                    // With onlyData, a table is listed only if it holds at least one row. Only
                    // UNITS_STORE, LINE_REFERENCE and TYPES_STORE are excluded, and they are
                    // compared case-insensitively, so picklist or GROUP_ORDER tables with rows do
                    // appear.
                    if (onlyData && _dataSet.Tables[i].Rows.Count >= 1)
                    {
                        string groupName = _dataSet.Tables[i].TableName;
                        if (String.Compare(groupName, "UNITS_STORE", true) != 0 && String.Compare(groupName, "LINE_REFERENCE", true) != 0 && String.Compare(groupName, "TYPES_STORE", true) != 0)
                        {
                            groupList.Add(groupName);
                        }
                    }
                }
            }
            // Names come out in the DataSet's table order.
            return ((string[])groupList.ToArray(typeof(string)));
        }
        
        /// <summary>
        /// Returns group names delimited using the separator specified
        /// </summary>
        /// <param name="onlyData"></param>
        /// <returns></returns>
        public string ReturnGroupNamesAsList(bool onlyData, string separator)
        {
            string[] groupList = ReturnGroupNames(onlyData);
            StringBuilder titles = new StringBuilder();
            // The separator goes only between names: PROJ and HOLE with "," give "PROJ,HOLE", one
            // name gives just that name, and no groups give an empty string.
            if (groupList.Length > 0)
            {
                titles.Append(groupList[0]);
                for (int i = 1; i < groupList.Length; i++)
                {
                    titles.Append(separator + groupList[i]);
                }
            }
            return titles.ToString();
        }

        /// <summary>
        /// Returns a group's headers
        /// </summary>
        /// <param name="onlyData"></param>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public string[] ReturnGroupHeaders(bool onlyData, string groupName)
        {
            ArrayList headerList = new ArrayList();
            // The group must exist as a table, or the Columns access throws.
            DataColumnCollection dataColumns = _dataSet.Tables[groupName].Columns;

            for (int i = 0; i < dataColumns.Count; i++)
            {
                // With onlyData, a column is kept only when IsData finds a non-empty value in some
                // row of it. Otherwise all columns are returned in table order.
                if (!onlyData || IsData(groupName, i))
                {
                    string headerName = dataColumns[i].ColumnName;
                    headerList.Add(headerName);
                }
            }
            return (string[])headerList.ToArray(typeof(string));
        }

        /// <summary>
        /// Works like ReturnGroupHeaders, but prefixes "?" to each heading that appears as
        /// DICT_HDNG in any row of the DICT table, whatever that row's DICT_GRP. The DICT table
        /// must exist. Example: HOLE_ID found there comes back as "?HOLE_ID".
        /// </summary>
        public string[] ReturnGroupHeadersRogerTemp(bool onlyData, string groupName)
        {
            ArrayList headerList = new ArrayList();
            DataColumnCollection dataColumns = _dataSet.Tables[groupName].Columns;

            for (int i = 0; i < dataColumns.Count; i++)
            {
                if (!onlyData || IsData(groupName, i))
                {
                    string headerName = dataColumns[i].ColumnName;
                    string stringPrefix = "";
                    if (_dataSet.Tables["DICT"].Select("DICT_HDNG = '" + EscapeFilterValue(headerName) + "'").Length > 0)
                    {
                        stringPrefix = "?";
                    }
                    headerList.Add(stringPrefix + headerName);

                }
            }
            return (string[])headerList.ToArray(typeof(string));
        }

        /// <summary>
        /// With onlyData and defaultKey, primary key columns, matched to column names
        /// case-insensitively, are listed even when empty, and other columns need data according to
        /// IsData. With onlyData alone, only columns with data are listed. Without onlyData,
        /// defaultKey has no effect and all columns are listed in table order.
        /// </summary>
        public string[] ReturnGroupHeadersNew(bool defaultKey, bool onlyData, string groupName)
        {
            ArrayList headerList = new ArrayList();
            DataColumnCollection dataColumns = _dataSet.Tables[groupName].Columns;
            DataColumn[] keyColumns = _dataSet.Tables[groupName].PrimaryKey;

            for (int i = 0; i < dataColumns.Count; i++)
            {
                bool addHeader = true;
                if (onlyData)
                {
                    if (defaultKey == true)
                    {
                        addHeader = false;
                        for (int j = 0; j < keyColumns.Length; j++)
                        {
                            if (string.Compare(keyColumns[j].ColumnName, dataColumns[i].ColumnName, true) == 0)
                            {
                                addHeader = true;
                            }
                        }
                        if (addHeader)
                        {
                            headerList.Add(dataColumns[i].ColumnName);
                            // The continue skips the IsData test and the Add at the end of the
                            // loop, so a key column is listed only once.
                            continue;
                        }
                    }
                    addHeader = IsData(groupName, i);
                    if (addHeader == false)
                    {
                        continue;
                    }
                }
                headerList.Add(dataColumns[i].ColumnName);
            }
            return (string[])headerList.ToArray(typeof(string));
        }

        /// <summary>
        /// Returns all header information, including example, unit, status and description
        /// </summary>
        /// <param name="groupName"> Name of the group whose headers are returned </param>
        /// <returns> Dictionary headers.  Header Information is retrieved using the Heading property </returns>
        public Header[] ReturnGroupHeadersInfo(bool defaultKey, bool onlyData, string groupName)
        {
            // The headings to describe, chosen by the same defaultKey and onlyData rules.
            ArrayList headers = new ArrayList(ReturnGroupHeadersNew(defaultKey, onlyData, groupName));
            // DICT rows for this group describe user-defined headings carried in the data itself.
            // The DICT table must exist.
            DataRow[] drColNotBeenTaken = _dataSet.Tables["DICT"].Select("DICT_GRP = '" + EscapeFilterValue(groupName) + "'");
            
            ArrayList localHeaders = new ArrayList();

            // Loop through UDF's - set them as being a UDF etc..blah..
            if (drColNotBeenTaken.Length > 0)
            {
                foreach (DataRow dr in drColNotBeenTaken)
                {
                    string headerName = dr["DICT_HDNG"] as string;
                    // A heading defined in DICT is built from that row, flagged UDF and removed
                    // from the list, so it is not also looked up in the standard dictionary.
                    if (headers.Contains(headerName))
                    {
                        Header udfHeader = new Header();
                        udfHeader.UDF = true;
                        udfHeader.GroupName = dr["DICT_GRP"] as string;
                        udfHeader.Heading = dr["DICT_HDNG"] as string;
                        // The DataRow indexer gives DBNull, not null, for an empty cell, so these
                        // branches run and the as cast stores null in the property instead of its
                        // empty-string default.
                        if (dr["DICT_UNIT"] != null)
                        {
                            udfHeader.Unit = dr["DICT_UNIT"] as string;
                        }
                        if (dr["DICT_DESC"] != null)
                        {
                            udfHeader.Description = dr["DICT_DESC"] as string;
                        }
                        if (dr["DICT_STAT"] != null)
                        {
                            udfHeader.Status = dr["DICT_STAT"] as string;
                        }
                        if (dr["DICT_EXMP"] != null)
                        {
                            udfHeader.Example = dr["DICT_EXMP"] as string;
                        }
                        localHeaders.Add(udfHeader);
                        headers.Remove(headerName);

                    }
                }
            }

            ArrayList returnList = new ArrayList();
            // Skipped when every heading came from DICT, so the filter never ends in an empty
            // parenthesis. For group HOLE with HOLE_ID and HOLE_TYPE left, the filter reads GRPN =
            // 'HOLE' AND (HEAD = 'HOLE_ID' OR HEAD = 'HOLE_TYPE').
            if (headers.Count > 0)
            {
                // Now get all of the entries from the dictionary for the remaining headers
                // build a select string
                StringBuilder sb = new StringBuilder("GRPN = '" + EscapeFilterValue(groupName) + "' AND (");
                for (int i = 0; i < headers.Count; i++)
                {
                    sb.Append("HEAD = '" + EscapeFilterValue(headers[i]) + "'");
                    if (i < headers.Count - 1)
                    {
                        sb.Append(" OR ");
                    }
                }
                sb.Append(")");
                // Only headings the dictionary returns for this filter reach the result. A heading
                // found neither in DICT nor by the dictionary is dropped.
                Header[] dictHeaders = _dictionary.ReturnSpecificHeaders(sb.ToString());
                string unitValue = null;
                string typeValue = null;

                // Now get the units & types for each returned header ...
                foreach (Header head in dictHeaders)
                {
                    // Units and types from the data's own UNITS_STORE and TYPES_STORE override the
                    // dictionary values when non-empty. ReturnUnit needs UNITS_STORE to exist,
                    // while ReturnType tolerates its absence. Assigning Type also sets the
                    // header's TypeDefined flag.
                    unitValue = ReturnUnit(head.Heading);
                    // ReturnUnit and ReturnType both return null when the UNIT or TYPE cell is
                    // DBNull, so null is treated as no value.
                    if (!string.IsNullOrEmpty(unitValue))
                    {
                        head.Unit = unitValue;
                    }
                    typeValue = ReturnType(head.Heading);
                    if (!string.IsNullOrEmpty(typeValue))
                    {
                        head.Type = typeValue;
                    }
                }
                returnList.AddRange(dictHeaders);
            }
            // Dictionary headings come first, then the DICT-defined ones, so the result does not
            // follow the group's column order.
            returnList.AddRange(localHeaders);
            return (Header[])returnList.ToArray(typeof(Header));
        }

        /// <summary>
        /// Returns a groups headers as a delimited list
        /// </summary>
        /// <param name="onlyData"></param>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public string ReturnGroupHeadersAsList(bool onlyData, string groupName, string separator)
        {
            string[] headers = ReturnGroupHeaders(onlyData, groupName);
            StringBuilder headerList = new StringBuilder();
            // Joins like ReturnGroupNamesAsList, with an empty string when no headers qualify.
            if (headers.Length > 0)
            {
                headerList.Append(headers[0]);
                for (int i = 1; i < headers.Length; i++)
                {
                    headerList.Append(separator + headers[i]);
                }
            }
            return headerList.ToString();
        }
        #endregion

        /// <summary>
        /// Returns true at the first row holding a non-empty string at column position headerPos. A
        /// missing table, no rows, or only DBNull and empty cells give false. The cast requires the
        /// column to hold strings, as the other readers here do.
        /// </summary>
        private bool IsData(string groupName, int headerPos) 
        {
            if (_dataSet.Tables.Contains(groupName)) 
            {
                DataTable dt = _dataSet.Tables[groupName];
                for (int i = 0; i < dt.Rows.Count; i++) 
                {
                    if (dt.Rows[i][headerPos] != System.DBNull.Value)
                    {
                        if (((string)dt.Rows[i][headerPos]).Length != 0)
                        {
                            return true;
                        }
                    }
                }
            }
            
            return false;
        }

        public string  ReturnType(string headerName)
        {
            // Returns the TYPE of the first TYPES_STORE row whose FIELD_NAME matches the heading,
            // whatever its group. A missing table or no match gives an empty string.
            if (_dataSet.Tables.Contains("TYPES_STORE"))
            {
                DataRow[] dr = _dataSet.Tables["TYPES_STORE"].Select("FIELD_NAME = '" + EscapeFilterValue(headerName) + "'");
                if (dr.Length > 0)
                {
                    return dr[0]["TYPE"] as string;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        ///  Returns a units from UNITS_STORAGE corresponding to the header passed to the method
        /// </summary>
        /// <param name="header">Header name</param>
        /// <returns>string value, which is the corresponding unit, or "" if not found</returns>
        public string ReturnUnit(string header)
        {
            // UNITS_STORE must exist. The lookup matches on FIELD_NAME alone, so a heading shares
            // one unit across groups, and the first matching row wins.
            DataRow[] dr = _dataSet.Tables["UNITS_STORE"].Select("FIELD_NAME = '" + EscapeFilterValue(header) + "'");
            if (dr.Length > 0)
            {
                return dr[0]["UNIT"] as string;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns units found in the UNITS_STORAGE table which correspond to a given array of headers
        /// </summary>
        /// <param name="headers">The headers, each element being a header which is looked up in UNITS_STORAGE</param>
        /// <returns>The associated units</returns>
        public string[] ReturnUnits(string[] headers)
        {
            // Parallel to headers: same length and order, with "" where no unit is stored.
            string[] units = new string[headers.Length];
            for (int i = 0; i < units.Length; i++)
            {
                units[i] = ReturnUnit(headers[i]);
            }
            return units;
        }

        /// <summary>
        /// Returns a delimited list of units found in the UNITS_STORAGE table which correspond to a given array of headers
        /// </summary>
        /// <param name="headers">The headers, each element being a header which is looked up in UNITS_STORAGE</param>
        /// <param name="separator">The character (or string) delimiting each the element within headers</param>
        /// <returns>The associated units</returns>
        public string[] ReturnUnitsAsArray(string headers, string separator)
        {
            // Splits the string with TextTools.StringSplit and looks up each piece through
            // ReturnUnits.
            return ReturnUnits(TextTools.StringSplit(headers, separator));
        }

        /// <summary>
        /// Returns a list of units found in the UNITS_STORAGE table which correspond to a given array of headers
        /// </summary>
        /// <param name="headers">The headers, each element being a header which is looked up in UNITS_STORAGE</param>
        /// <param name="separator">The character (or string) delimiting each the element within headers</param>
        /// <returns>The associated units</returns>
        public string ReturnUnitsAsList(string headers, string separator)
        {
            string[] headerList = TextTools.StringSplit(headers, separator);
            StringBuilder titles = new StringBuilder();
            // Units are joined with the same separator, so a heading with no unit leaves an empty
            // slot: units m, none and kPa give "m,,kPa".
            if (headerList.Length > 0)
            {
                titles.Append(ReturnUnit(headerList[0]));
                for (int i = 1; i < headerList.Length; i++)
                {
                    titles.Append(separator + ReturnUnit(headerList[i]));
                }
            }
            return titles.ToString();
        }

        /// <summary>
        /// Returns values from a specific group/table.
        /// This method returns the data as a multidimensional array.
        /// The iniitial index of the array refers to the row, and the
        /// second index refers to the column
        /// </summary>
        /// <param name="groupName">Name of the group/table</param>
        /// <returns>Multidimensional string array</returns>
        public string[,] ReturnRecords(string groupName)
        {
            // A missing group gives a 0 x 0 array instead of an exception. DBNull cells become
            // empty strings, and every other cell is cast to string. Example: 3 rows and 4 columns
            // give a [3,4] array in which [0,1] is the second column of the first row.
            DataTable dt = _dataSet.Tables[groupName];
            if (dt != null) 
            {
                int Col = _dataSet.Tables[groupName].Columns.Count;
                int Row = _dataSet.Tables[groupName].Rows.Count;
                string[,]records = new string[Row, Col];

                for (int rowId = 0; rowId < Row; rowId++) 
                {
                    for (int colId = 0; colId < Col; colId++) 
                    {
                        if (_dataSet.Tables[groupName].Rows[rowId][colId] == System.DBNull.Value) 
                        {
                            records[rowId, colId] = "";
                        }
                        else 
                        {
                            records[rowId, colId] = (string) _dataSet.Tables[groupName].Rows[rowId][colId];
                        }
                    }
                }
                return(records);
            }
            else 
            {
                return(new string[0, 0]);
            }
        }

        /// <summary>
        /// Returns values from a specific group/table.
        /// This method returns the data as a multidimensional array.
        /// The iniitial index of the array refers to the row, and the
        /// second index refers to the column
        /// </summary>
        /// <param name="groupName">Name of the group/table</param>
        /// <returns>Multidimensional string array</returns>
        public string[,] ReturnSpecificRecords(string groupName, string searchExp)
        {
            try
            {
                // searchExp is applied unchanged, and the rows keep the order Select returns.
                DataRow[] drCol = _dataSet.Tables[groupName].Select(searchExp); 
                int Col = _dataSet.Tables[groupName].Columns.Count;
                int Row = drCol.Length;
                string[,] records = new string[Row, Col];
                    
                for (int rowId = 0; rowId < Row; rowId++) 
                {
                    for (int colId = 0; colId < Col; colId++) 
                    {
                        if (drCol[rowId][colId] == System.DBNull.Value) 
                        {
                            records[rowId, colId] = "";
                        }
                        else 
                        {
                            records[rowId, colId] = (string) drCol[rowId][colId];
                        }
                    }
                }
                return(records);
            }
            catch(Exception)
            {
                // Any failure, whether a missing group, a bad filter or a non-string cell, yields
                // a 0 x 0 array, the same as no matches.
                return new string[0, 0];
            }
        }

        /// <summary>
        /// Returns only the columns named in headerArray, in that order, for rows matching
        /// searchExp. DBNull cells stay null, unlike the empty strings of ReturnSpecificRecords. A
        /// missing group throws AGSException, and an unknown column name throws from the DataRow
        /// indexer.
        /// </summary>
        public List<string[]> ReturnSpecificRecordsAsArrayList(string groupName, String searchExp, string[] headerArray)
        {
            if (_dataSet.Tables.Contains(groupName))
            {
                DataRow[] drCol = _dataSet.Tables[groupName].Select(searchExp);
                int Row = drCol.Length;
                int Col = headerArray.Length;
                List<string[]> records = new List<string[]>();

                for (int rowId = 0; rowId < Row; rowId++)
                {
                    string[] recordArray = new string[Col];
                    for (int colId = 0; colId < Col; colId++)
                    {
                        if (drCol[rowId][headerArray[colId]] != System.DBNull.Value)
                        {
                            recordArray[colId] = (string)drCol[rowId][headerArray[colId]];
                        }
                    }
                    records.Add(recordArray);
                }
                return records;
            }
            else
            {
                throw (new AGSException("Group name not found"));
            }
        }

        /// <summary>
        /// Returns records from a specific group.
        /// A delimited header string must be passed as the second parameter
        /// </summary>
        /// <param name="groupName">Name of group from which the records are to be returned</param>
        /// <param name="headers">Delimited string of headers</param>
        /// <returns>String array containing the delimited records</returns>
        public string[] ReturnRecordsAsArrayList(string groupName, string headers, string separator)
        {
            // Builds one delimited string per row over the named columns, in table order. The
            // first value is appended without a separator and each later one with it, so a DBNull
            // keeps its empty slot: BH1, DBNull and 2.5 with "," give "BH1,,2.5".
            if (_dataSet.Tables.Contains(groupName))
            {
                DataRowCollection rows = _dataSet.Tables[groupName].Rows;
                int numberOfRows = rows.Count;
                string[] headerList = TextTools.StringSplit(headers,separator);
                int numberOfHeaders = headerList.Length;
                string[] retValue = new string[numberOfRows];
                for (int i = 0; i < numberOfRows; i++)
                {
                    StringBuilder recordBuilder = new StringBuilder();
                    if (rows[i][headerList[0]] != System.DBNull.Value)
                    {
                        recordBuilder.Append((string)rows[i][headerList[0]]);
                    }
                    for (int j = 1; j < numberOfHeaders; j++)
                    {
                        if (rows[i][headerList[j]] == System.DBNull.Value)
                        {
                            recordBuilder.Append(separator ?? "");
                        }
                        else
                        {
                            recordBuilder.Append(separator + (string)rows[i][headerList[j]]);
                        }
                    }
                    retValue[i] = recordBuilder.ToString();
                }
                return retValue;
            }
            else
            {
                throw (new AGSException("Group name not found"));
            }
        }

        /// <summary>
        /// List form of the method above: one array per row in table order, null for DBNull cells,
        /// and AGSException for a missing group.
        /// </summary>
        public List<string[]> ReturnRecordsAsArrayList(string groupName, string[] headerArray)
        {
            if (_dataSet.Tables.Contains(groupName))
            {
                DataRowCollection rows = _dataSet.Tables[groupName].Rows;
                int numberOfRows = rows.Count;
                int numberOfHeaders = headerArray.Length;
                List<string[]> retValue = new List<string[]>();
                for (int i = 0; i < numberOfRows; i++)
                {
                    string[] recordArray = new string[numberOfHeaders];
                    for (int j = 0; j < numberOfHeaders; j++)
                    {
                        if (rows[i][headerArray[j]] != System.DBNull.Value)
                        {
                            recordArray[j] = (string)rows[i][headerArray[j]];
                        }
                    }
                    retValue.Add(recordArray);
                }
                return retValue;
            }
            else
            {
                throw (new AGSException("Group name not found"));
            }
        }

        #region "Return Line Number(s)"
        public string[] ReturnGroupLineNumbers(string groupName)
        {
            // Takes the LINE_REFERENCE rows whose Group equals the escaped group name, sorted by
            // LINE_NUMBER. LINE_REFERENCE must exist, and no match gives an empty array.
            DataRow[] drCol = _dataSet.Tables["LINE_REFERENCE"].Select("Group = '" + EscapeFilterValue(groupName) + "'", "LINE_NUMBER"); 
            string[] columnValue = new string[drCol.Length];
    
            for (int i=0; i < drCol.Length; i++)
            {
                // The as cast yields null for any value that is not a string.
                columnValue[i] = drCol[i]["LINE_NUMBER"] as string;
            }
            return columnValue;
        }
        #endregion

        #region "Return Record(s)"
        /// <summary>
        /// Method to return a record for a specified positionNumber.
        /// Returns an array of records.
        /// </summary>
        /// <param name="groupName">Group Name</param>
        /// <param name="positionNumber">Row position</param>
        /// <param name="headers">Header Names</param>
        /// <returns></returns>
        public string[] ReturnRecord(string groupName, int positionNumber, string[] headers)
        {
            // positionNumber is a zero-based index into the group's Rows. An index out of range or
            // an unknown heading throws, and DBNull becomes an empty string.
            string[] data = new string[headers.Length];
            for (int i = 0; i < headers.Length; i++)
            {
                if (_dataSet.Tables[groupName].Rows[positionNumber][headers[i]] == System.DBNull.Value) 
                {
                    data[i] = string.Empty;
                }
                else 
                {
                    data[i]= (string) _dataSet.Tables[groupName].Rows[positionNumber][headers[i]];
                }
            }
            return(data);
        }

        /// <summary>
        /// Method to return a record for a specified positionNumber. 
        /// Uses separators for multiple headers.
        /// Returns an array of records.
        /// </summary>
        /// <param name="groupName"> Group Name </param>
        /// <param name="headers"> List of headers delimited using the passed separator</param>
        /// <param name="separator"> Used to seperate each header... </param>
        /// <returns></returns>
        public string[] ReturnRecordFromList(string groupName, int positionNumber, string headers, string separator)
        {
            // As in ReturnUnitsAsArray, the whole separator string delimits the headers.
            string[] headerList = TextTools.StringSplit(headers, separator);
            return ReturnRecord(groupName, positionNumber, headerList);
        }

        /// <summary>
        /// Method to return a record for a specified positionNumber. 
        /// Uses separators for multiple headers.
        /// Returns a string.
        /// </summary>
        /// <param name="groupName">Group Name</param>
        /// <param name="headers">Sepecified list to return records as</param>
        /// <returns></returns>
        public string ReturnRecordAsList(string groupName, int positionNumber, string headers, string separator)
        {
            // Uses the as cast, so a DBNull cell adds nothing while its separator is still
            // appended, which keeps positions aligned. An empty header list gives an empty string.
            string[] headerList = TextTools.StringSplit(headers, separator);
            StringBuilder recordOutput = new StringBuilder();

            if (headerList.Length > 0)
            {
                recordOutput.Append(_dataSet.Tables[groupName].Rows[positionNumber][headerList[0]] as string);

                for (int i = 1; i < headerList.Length; i++) 
                {
                    recordOutput.Append(separator + (_dataSet.Tables[groupName].Rows[positionNumber][headerList[i]] as string));
                }
            }
            return recordOutput.ToString();
        }


        /// <summary>
        ///  Returns individual records from a column (though method is called returnColumnRecords) from a specific group/table
        /// </summary>
        /// <param name="groupName">Name of particular group</param>
        /// <param name="columnName">Name of column/field (ie A1_ABBR for TYPE_STORE)</param>
        /// <returns>Array of strings containing the values for a specific column </returns>
        public string[] returnColumnRecords(string groupName, string columnName)
        {
            // Returns null for a missing group, unlike ReturnRecords, which returns an empty
            // array. DBNull becomes an empty string.
            DataTable dt = _dataSet.Tables[groupName]; 
            if (dt != null) 
            {
                int Row = dt.Rows.Count;

                string[] records = new string[Row];

                for (int rowId = 0; rowId < Row; rowId++) 
                {
                    if (_dataSet.Tables[groupName].Rows[rowId][columnName] == System.DBNull.Value) 
                    {
                        records[rowId] = string.Empty;
                    }
                    else 
                    {
                        records[rowId] = (string) _dataSet.Tables[groupName].Rows[rowId][columnName];
                    }
                }
                return(records);
            }
            else 
            {
                return(null);
            }
        }


        /// <summary>
        ///  Returns the values of a column for the records matching the search expression
        /// </summary>
        /// <param name="groupName">Name of particular group</param>
        /// <param name="columnName">Name of column</param>
        /// <returns></returns>
        public string[] returnSpecificColumnRecords(string groupName, string columnName, string searchExp)
        {
            // Any failure, including a missing group, a bad filter or an unknown column, returns
            // an empty array.
            try
            {
                DataRow[] drCol = _dataSet.Tables[groupName].Select(searchExp); 
                int Row = drCol.Length;

                string[] records = new string[Row];
                for (int rowId = 0; rowId < Row; rowId++) 
                {
                    if (drCol[rowId][columnName] == System.DBNull.Value) 
                    {
                        records[rowId] = "";
                    }
                    else 
                    {
                        records[rowId] = (string) drCol[rowId][columnName];
                    }
                }
                return(records);
            }
            catch(Exception)
            {
                return new string[]{};
            }
        }

        /// <summary>
        /// Returns an array of distinct records for a specific column in a table
        /// </summary>
        /// <param name="groupName"> Name of group</param>
        /// <param name="columnName"> Name of column for which to search for unique entries </param>
        /// <returns></returns>
        public string[] ReturnDistinctColumnRecords(string groupName, string columnName)
        {
            // Keeps first-seen order, so A, B, A gives A, B. ArrayList.Contains scans the list, so
            // the cost grows with rows times distinct values. DBNull cells become null, which is
            // listed once, and any exception yields an empty array.
            try
            {
                ArrayList distinctList = new ArrayList();

                foreach (DataRow dr in _dataSet.Tables[groupName].Rows)
                {
                    string distinctName = dr[columnName] as string;
                    if (distinctList.Contains(distinctName) == false)
                    {
                        distinctList.Add(distinctName);
                    }
                }
                return (string[])distinctList.ToArray(typeof(string));
            }
            catch (Exception)
            {
                return new string[] { };
            }
        }
        #endregion

      
        /// <summary>
        /// Returns the live DataSet, not a copy, so changes made through it are seen by every query
        /// here.
        /// </summary>
        public DataSet getData() 
        {
            return _dataSet;
        }

        /// <summary>
        /// Makes the named submission's Data active, then maps its version text, compared
        /// case-insensitively: "4", "3", "3.1 RTA" and "2" go to the matching Dict version, and
        /// anything else goes to v3_1. _dataSet is switched before GetVersion runs, so a failure
        /// there leaves the new data active.
        /// </summary>
        public void SetProject(string projectName)
        {
            this.projectName = projectName;
            try
            {
                _dataSet = ((ProjectSubmission)projectSubmissions[projectName]).Data;
                string dictionaryVersion = ((ProjectSubmission)projectSubmissions[this.projectName]).GetVersion();
                // Causes problems when a version 5 standard finally comes out ......
                if (string.Compare(dictionaryVersion, "4", true) == 0)
                {
                    _dictionary.Version = Dict.VersionType.v4;
                }
                else if (String.Compare(dictionaryVersion, "3", true) == 0)
                {
                    _dictionary.Version = Dict.VersionType.v3;
                }
                else if (String.Compare(dictionaryVersion, "3.1 RTA", true) == 0)
                {
                    _dictionary.Version = Dict.VersionType.v3_1_RTA;
                }
                else if (String.Compare(dictionaryVersion, "2", true) == 0)
                {
                    _dictionary.Version = Dict.VersionType.v2;
                }
                else
                {
                    _dictionary.Version = Dict.VersionType.v3_1;
                }
            }
            catch (Exception err)
            {
                // The same message is used whatever the exception was, including one raised inside
                // GetVersion. It is stored through AGSAnalyser.StoreError before the AGSException
                // is thrown.
                string errMessage = "Submission name does not exist";
                AGSAnalyser.StoreError(errMessage, err);
                throw (new AGSException(errMessage));
            }
        } 
        /// <summary>
        /// The same Dict instance that SetProject configures.
        /// </summary>
        public Dict Dictionary
        {
            get
            {
                return _dictionary;
            }
        }
        /// <summary>
        /// Compares this project against another project
        /// </summary>
        /// <param name="submissionName">name of the project to compare</param>
        /// <returns></returns>
        public ArrayList Compare(string submissionName)
        {
            // The submission must be in the table. A missing name makes the cast give null and
            // .Data throw, which is not caught here.
            DataSet compareSet = ((ProjectSubmission)projectSubmissions[submissionName]).Data;
            DataSet origSet = _dataSet;
            ArrayList results = new ArrayList();
            
            // Initially copy across comparisons for non existing tables
            ArrayList allTables = ReturnTableNames(compareSet);
            // allTables starts with every compare-table name, and each name matched here is
            // removed, so the names left over are tables found only in the compare set, reported
            // below with code 4. The three bookkeeping tables are skipped on both sides.
            for (int origTableIdx = 0; origTableIdx < origSet.Tables.Count; origTableIdx++)
            {
                if (origSet.Tables[origTableIdx].TableName != "UNITS_STORE"
                    && origSet.Tables[origTableIdx].TableName != "LINE_REFERENCE"
                    && origSet.Tables[origTableIdx].TableName != "TYPES_STORE")
                {
                    // Key columns come from this set's table and are also used below to describe
                    // rows of the compare table, so both tables need the same key column names.
                    DataColumn[] keyColumns = origSet.Tables[origTableIdx].PrimaryKey;
                    DataTable origTable = origSet.Tables[origTableIdx];

                    // Code 5 marks a table present only in this set.
                    if (!compareSet.Tables.Contains(origTable.TableName))
                    {
                        results.Add(new CompareInfo("filePath", 0, 0, 0, 5, origTable.TableName, origTable.TableName));
                    }
                    else
                    {
                        allTables.Remove(origTable.TableName);
                        DataTable compTable = compareSet.Tables[origTable.TableName];
                       
                        // Codes: 2 for a row here with no key match there, 3 for the reverse, and
                        // 1 from CompareTables for a matching key with different values. When one
                        // side is empty, every row of the other side is reported directly.
                        if (origTable.Rows.Count > 0)
                        {
                            if (compTable.Rows.Count > 0)
                            {
                                // The first pass finds edited rows and rows missing from the
                                // compare table. The second pass, with checkEdit false, only finds
                                // rows missing here.
                                results.AddRange(CompareTables(origTable, compTable, true, 2));
                                results.AddRange(CompareTables(compTable, origTable, false, 3));
                            
                            }
                            else
                            {
                                for (int i = 0; i < origTable.Rows.Count; i++)
                                {
                                    RecordCompareMessage(results, keyColumns, origTable.Rows[i], 2);
                                }
                            }
                        }
                        else
                        {
                            if (compTable.Rows.Count > 0)
                            {
                                for (int i = 0; i < compTable.Rows.Count; i++)
                                {
                                    RecordCompareMessage(results, keyColumns, compTable.Rows[i], 3);
                                }
                        
                            }

                        }
                    }
                }
            }

            // Loop through the "not in" data sets ...
            foreach (string notInTable in allTables)
            {
                if (notInTable != "UNITS_STORE"
                    && notInTable != "LINE_REFERENCE"
                    && notInTable != "TYPES_STORE")
                {
                    results.Add(new CompareInfo("filePath", 0, 0, 0, 4, notInTable, notInTable));
                }
            }
            return results;
        }

        /// <summary>
        /// For each row of origTable, builds a filter from its primary key values, such as KEY1 =
        /// 'A' AND KEY2 = '2', and looks for it in compTable. No match adds messageNo. With
        /// checkEdit, a match whose values differ adds code 1. Keys are matched as escaped strings
        /// inside the filter.
        /// </summary>
        private ArrayList CompareTables(DataTable origTable, DataTable compTable, bool checkEdit, int messageNo)
        {
            ArrayList messageList = new ArrayList();
            for (int i = 0; i < origTable.Rows.Count; i++)
            {
                StringBuilder selectString = new StringBuilder();
                for (int j = 0; j < origTable.PrimaryKey.Length; j++)
                {
                    if (j > 0)
                    {
                        selectString.Append(" AND ");
                    }
                    selectString.Append(origTable.PrimaryKey[j].ColumnName
                                        + " = '"
                                        + EscapeFilterValue(origTable.Rows[i][origTable.PrimaryKey[j].ColumnName])
                                        + "'");
                }
                DataRow[] drc = compTable.Select(selectString.ToString());
                if (drc.Length > 0)
                {
                    if (checkEdit)
                    {
                        // When column counts differ, only the leading columns both tables share
                        // are compared, and the extra trailing columns of the wider row must be
                        // empty according to DataCheck, or the row counts as changed. Example: 5
                        // columns here and 4 there compare indexes 0 to 3 and require index 4 of
                        // this row to be empty.
                        bool noMatch = false;

                        for (int k = 0; k < drc.Length; k++)
                        {
                            // noMatch is reset for each candidate row, so the outcome comes from
                            // the last candidate checked unless a break ends the loop sooner.
                            noMatch = false;
                            int collCount = origTable.Columns.Count;
                            if (origTable.Columns.Count != compTable.Columns.Count)
                            {
                                if (origTable.Columns.Count > compTable.Columns.Count)
                                {
                                    collCount = compTable.Columns.Count;
                                    noMatch = !DataCheck(origTable.Rows[i], compTable.Columns.Count);
                                }
                                else if (compTable.Columns.Count > origTable.Columns.Count)
                                {
                                    noMatch = !DataCheck(drc[k], origTable.Columns.Count);
                                }
                                if (noMatch) break;
                            }
                            for (int j = 0; j < collCount; j++)
                            {
                                // Values are compared by position with Equals, so two DBNull cells
                                // count as equal and strings compare by value.
                                if (!drc[k][j].Equals(origTable.Rows[i][j]))
                                {
                                    noMatch = true;
                                    break;
                                }
                            }
                        }
                        if (noMatch)
                        {
                            RecordCompareMessage(messageList, origTable.PrimaryKey, origTable.Rows[i], 1);
                        }
                    }
                }
                else
                {
                    RecordCompareMessage(messageList, origTable.PrimaryKey, origTable.Rows[i], messageNo);
                }
            }
            return messageList;
        }

        /// <summary>
        /// Returns true when every column from startCount to the end is empty: null, DBNull or a
        /// zero-length string. The as cast turns DBNull and non-string values into null, so they
        /// count as empty. Example: 6 columns with startCount 4 checks indexes 4 and 5.
        /// </summary>
        private bool DataCheck(DataRow drc, int startCount)
        {
            bool returnValue = true;
            for (int i = startCount; i < drc.Table.Columns.Count; i++)
            {
                string data = drc[i] as string;
                if (data != null && data.Length > 0)
                {
                    returnValue = false;
                    break;}
            }
            return returnValue;
        }

        /// <summary>
        /// Formats the key as [NAME:value] segments, each followed by a space, so KEY1 = A gives
        /// "[KEY1:A] ". Values are read by column name, so keyColumns may come from another table
        /// with the same names. The "filePath" and zero arguments are fixed.
        /// </summary>
        private void RecordCompareMessage(ArrayList messageList, DataColumn[] keyColumns, DataRow dataRow, int messageNo)
        {
            StringBuilder keyInfo = new StringBuilder();
            for (int i = 0; i < keyColumns.Length; i++)
            {
                keyInfo.Append("[" + keyColumns[i].ColumnName + ":" +dataRow[keyColumns[i].ColumnName]+ "] ");
            }
            messageList.Add(new CompareInfo("filePath", 0,0,0,messageNo, dataRow.Table.TableName, keyInfo.ToString()));
        }

        /// <summary>
        /// Returns a new list in DataSet order, which Compare then shrinks by removing matched
        /// names.
        /// </summary>
        private ArrayList ReturnTableNames(DataSet dataSet)
        {
            ArrayList tableList = new ArrayList();
            foreach (DataTable table in dataSet.Tables)
            {
                tableList.Add(table.TableName);
            }
            return tableList;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted filter literal, e.g. CAN'T
        /// becomes CAN''T. Convert.ToString turns null into an empty string.
        /// </summary>
        private static string EscapeFilterValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
