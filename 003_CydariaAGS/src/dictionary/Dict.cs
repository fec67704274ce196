using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Cydaria.AGS.excel;
using System.Data;
using System.Data.OleDb;

namespace Cydaria.AGS.dictionary
{
    /// <summary>
    /// Represents the AGS Data Format Dictionary for a specific version.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("A335B658-42C8-4516-8F09-FDFCA565A327")]
    public class Dict
    {                
        /// <summary>
        /// Creates the dictionary from the default embedded AGS dictionary.
        /// </summary>
        public Dict()
        {
            LoadDictionary(GetDefaultDataStream());            
        }        

        /// <summary>
        /// Creates the dictionary from an AGS dictionary file.
        /// </summary>
        public Dict(string dictionaryPath)
        {
            LoadDictionary(dictionaryPath);
        }

        private Stream GetDefaultDataStream()
        {
            // The resource name is the assembly name plus the folder path of the embedded file;
            // renaming the assembly or moving the file breaks the lookup and yields a null stream.
            string path=Assembly.GetExecutingAssembly().GetName().Name+".dictionary.Dictionary.xml";
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(path);
        }
        private Stream GetRTADataStream()
        {
            string path = Assembly.GetExecutingAssembly().GetName().Name + ".dictionary.Dictionary.RTA.xml";
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(path);
        }

        /// <summary>
        /// Indexed by the VersionType ordinal, so the order here must match the enum order exactly.
        /// </summary>
        String[] _versionType = { "(2)", "(3)", "(3.1)", "(4.0)", "(3.1 RTA)" };

        /// <summary>
        /// Returns the current dictionary version as a string.
        /// </summary>
        public String ReturnVersion()
        {
            // For v3_1 the token "(3.1)" is returned as "3.1".
            string tempVersionType = _versionType[(int)_version];
            return tempVersionType.TrimStart('(').TrimEnd(')');
        }

        /// <summary>
        /// Possible values are v2, v3, v3_1, v4 or v3_1_RTA.
        /// </summary>
        public VersionType Version
        {
          get { return _version; }
          set 
          { 
              // RTA data lives in its own embedded resource, so switching into or out of RTA
              // reloads the whole dictionary and discards any edits; switches between the other
              // versions keep the current data and only change the filter.
              if (_version == VersionType.v3_1_RTA && value != VersionType.v3_1_RTA)
              {
                  LoadDictionary(GetDefaultDataStream());
              }
              else if (_version != VersionType.v3_1_RTA && value == VersionType.v3_1_RTA)
              {
                  LoadDictionary(GetRTADataStream());
              }

              // Set after the reload so the new version applies to the freshly loaded data.
              _version = value;
          }
        }

        /// <summary>
        /// A collection of tables and their associated relationships as a DataSet.
        /// </summary>
        /// <remarks>Records can be added, edited and removed with this method.</remarks>
        public DataSet DataSet { get { return _dataSet; } set { _dataSet = value; } }
                
        /// <summary>
        /// Possible version options of the AGS Data Format Dictionary.
        /// </summary>
        public enum VersionType
        {
            /// <summary>Represents AGS format 2.
            /// </summary>
            v2,
            /// <summary>Represents AGS format 3.
            /// </summary>
            v3,
            /// <summary>Represents AGS format 3.1.
            /// </summary>
            v3_1,
            /// <summary>Represents AGS format 4.0.
            /// </summary>
            v4,
            /// <summary>Represents AGS 3.1 RTA.
            /// </summary>
            v3_1_RTA,
            /// <summary>Another name for v3_1.
            /// </summary>
            AGS31 = v3_1,
            /// <summary>Another name for v4.
            /// </summary>
            AGS4 = v4
        };

        private DataSet _dataSet = new DataSet();
        /// <summary>
        /// Defaults to 3.1 even though the constructor loads the default resource, not the RTA one.
        /// </summary>
        private VersionType _version = VersionType.v3_1;

        /// <summary>
        /// Returns the number of groups in the dictionary for the current dictionary version.
        /// </summary>
        public int GroupsTotal()
        {
            // Version filtering is a substring LIKE on the parenthesised token, which is why
            // tokens carry brackets: "(3)" does not match inside "(3.1)" and "(3.1)" does not
            // match "(3.1 RTA)".
            return _dataSet.Tables["GROUPS"].Select("VERS LIKE '%"+_versionType[(int)_version]+"%'").Length;
        }

        /// <summary>
        /// Return all group records for the current dictionary version.
        /// </summary>
        /// <returns>An array of Group objects.</returns>
        public Group[] ReturnGroups()
        {
            DataRow[] dataRow = _dataSet.Tables["GROUPS"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'");
            Group[] groups = new Group[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                groups[i] = new Group(dataRow[i]["NAME"] as string, dataRow[i]["CONT"] as string,
                    dataRow[i]["PARE"] as string, dataRow[i]["UDF"] as string, dataRow[i]["SDF"] as string);
            }
            return groups;
        }

        /// <summary>
        /// Edits an entry in the GROUPS records for the current dictionary version.
        /// </summary>
        /// <param name="groupName">A string value representing the name of the AGS group to edit.</param>
        /// <param name="newName">A string value representing the new/existing name of the AGS group.</param>
        /// <param name="newContents">A string value representing the new contents for the AGS group.</param>
        /// <param name="newParentGroup">A string value representing the parent AGS group.</param>
        public void EditGroup(String groupName, String newName, string newContents, String newParentGroup)
        {
            // Only the first match is changed; the group must exist in the current version or an
            // exception is raised.
            DataRow[] dataRow = _dataSet.Tables["GROUPS"].Select("NAME = '" + groupName + "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            if (dataRow.Length > 0)
            {
                dataRow[0]["NAME"] = newName;
                dataRow[0]["CONT"] = newContents;
                dataRow[0]["PARE"] = newParentGroup;

                // Only headers of the group in the current version follow the new name, so the
                // same group in other versions keeps its headers.
                DataRow[] headers = _dataSet.Tables["HEADERS"].Select("GRPN = '" + groupName + "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
                foreach (DataRow item in headers)
                {
                    item["GRPN"] = newName;
                }
            }
            else
            {
                throw new DictionaryException("Group name not found");
            }
        }

        /// <summary>
        /// Select specific records in the GROUPS table for the speceified version and record query parameters.
        /// </summary>
        /// <param name="selectStatment">A string value representing the select statement applied to the dictionary.</param>
        /// <returns>A collection of records represented as Group objects.</returns>
        public Group[] ReturnSpecificGroups(String selectStatment)
        {
            // An empty statement leaves only the version filter; a non-empty one is ANDed on as a
            // raw filter expression.
            if (selectStatment.Length > 0)
            {
                selectStatment = " AND " + selectStatment;
            }

            DataRow[] dataRow = _dataSet.Tables["GROUPS"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'" + selectStatment);
            Group[] groups = new Group[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                groups[i] = new Group(dataRow[i]["NAME"] as string, dataRow[i]["CONT"] as string,
                    dataRow[i]["PARE"] as string, dataRow[i]["UDF"] as string, dataRow[i]["SDF"] as string);
            }
            return groups;
        }
        
        /// <summary>
        /// Add new AGS group to the dictionary group records.
        /// </summary>
        /// <param name="groupName">A string value representing the name of the AGS group to add.</param>
        /// <param name="contents">A string value representing the heading contents of the group records.</param>
        /// <param name="parentGroup">A string value representing the parent group of the record.</param>
        /// <param name="overwriteData">Boolean flag to determine whether existing data is to be overwritten if it already exists.</param>
        /// <returns>True if the record is added; False of a problem occurs or if the header already exists and is not overwritten.</returns>
        public bool AddGroup(String groupName, string contents, String parentGroup, bool overwriteData)
        {
            DataRow[] dataRow = _dataSet.Tables["GROUPS"].Select("NAME = '" + groupName +
                "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            // A new group is stamped with the current version only and flagged user-defined (UDF
            // "1").
            if (dataRow.Length < 1)
            {
                DataRow dt = _dataSet.Tables["GROUPS"].NewRow();                
                dt["VERS"] = _versionType[(int)_version];
                dt["NAME"] = groupName;
                dt["CONT"] = contents;
                dt["PARE"] = parentGroup;
                dt["UDF"] = "1";
                _dataSet.Tables["GROUPS"].Rows.Add(dt);
                return true;
            }
            if (overwriteData)
            {
                // Only rows flagged user-defined or SDF may be overwritten, and only the contents
                // change; name and parent stay.
                if (dataRow[0]["UDF"] as string == "1" || dataRow[0]["SDF"] as string == "1")
                {
                    dataRow[0]["CONT"] = contents;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Remove an AGS group and associated header from the dictionary records.
        /// </summary>
        /// <param name="groupName">A string value representing the name of the AGS group to remove.</param>
        public void RemoveGroup(string groupName)
        {
            DataRow[] dataRow = _dataSet.Tables["GROUPS"].Select("NAME = '" + groupName +
                "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            
            // Throws if the group is absent in this version, before any headers are touched.
            RemoveData(dataRow, "Group not found");

            // Only headers of the group in the current version are processed; shared rows lose
            // only the current version token.
            dataRow = _dataSet.Tables["HEADERS"].Select("GRPN = '" + groupName +
                "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            if (dataRow.Length > 0)
            {
                RemoveData(dataRow, "Unable to remove header data assosiated with group");
            }
        }
        
        /// <summary>
        /// Returns the number of headers in the dictionary for the incoming group name.
        /// </summary>
        public int HeadersTotal(string groupName)
        {
            // Unlike the other counts this is not filtered by version.
            return _dataSet.Tables["HEADERS"].Select("GRPN = '" + groupName + "'").Length;
        }

        /// <summary>
        /// Get all headers in a specific AGS group.
        /// </summary>
        public Header[] ReturnHeaders(String groupName)
        {
            DataRow[] dataRow = _dataSet.Tables["HEADERS"].Select("GRPN = '" +
                groupName + "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            Header[] headers = new Header[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                headers[i] = new Header(
                    groupName, dataRow[i]["HEAD"] as string,
                    dataRow[i]["DESC"] as string, dataRow[i]["UNIT"] as string,
                    dataRow[i]["STAT"] as string, dataRow[i]["EXMP"] as string,
                    int.Parse(dataRow[i]["ORDR"] as string), dataRow[i]["UDF"] as string,
                    dataRow[i]["SDF"] as string, dataRow[i]["TYPE"] as string);
            }
            return SortHeaders(headers);
        }

        /// <summary>
        /// Get all key headers in the HEADERS table for a specific AGS group.
        /// </summary>        
        public Header[] ReturnKeyHeaders(String groupName)
        {
            DataRow[] dataRow = _dataSet.Tables["HEADERS"].Select("GRPN = '" +
                groupName + "' AND STAT = 'KEY' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            Header[] headers = new Header[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                headers[i] = new Header(
                    groupName, dataRow[i]["HEAD"] as string,
                    dataRow[i]["DESC"] as string, dataRow[i]["UNIT"] as string,
                    dataRow[i]["STAT"] as string, dataRow[i]["EXMP"] as string,
                    int.Parse(dataRow[i]["ORDR"] as string), dataRow[i]["UDF"] as string,
                    dataRow[i]["SDF"] as string, dataRow[i]["TYPE"] as string);
            }
            return SortHeaders(headers);
        }

        /// <summary>
        /// Select specific records in the HEADERS table for the speceified version and record query parameters.
        /// </summary>
        public Header[] ReturnSpecificHeaders(String selectStatment)
        {
            if (selectStatment.Length > 0)
            {
                selectStatment = " AND " + selectStatment;
            }
            
            DataRow[] dataRow = _dataSet.Tables["HEADERS"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'" + selectStatment);
            Header[] headers = new Header[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                headers[i] = new Header(
                    dataRow[i]["GRPN"] as string, dataRow[i]["HEAD"] as string,
                    dataRow[i]["DESC"] as string, dataRow[i]["UNIT"] as string,
                    dataRow[i]["STAT"] as string, dataRow[i]["EXMP"] as string,
                    int.Parse(dataRow[i]["ORDR"] as string), dataRow[i]["UDF"] as string,
                    dataRow[i]["SDF"] as string, dataRow[i]["TYPE"] as string);
                }
            return SortHeaders(headers);
        }
        
        /// <summary>
        /// Stable insertion sort by Order, so headers with equal Order keep their table order;
        /// rearranging it in place also reorders the passed array.
        /// </summary>
        private Header[] SortHeaders(Header[] headers)
        {
            for (int j = 1; j < headers.Length; j++)
            {
                if (headers[j].Order < headers[j - 1].Order)
                {
                    int f = j;
                    while (headers[f].Order < headers[f - 1].Order)
                    {
                        Header temp = headers[f - 1];
                        headers[f - 1] = headers[f];
                        headers[f] = temp;
                        f--;
                        if (f == 0) break;
                    }
                }
            }
            return headers;
        }
                
        /// <summary>
        /// Add new AGS header to the dictionary.
        /// </summary>
        public bool AddHeader(string groupName, string headerName, string status, string description,
                                string example, string unit, bool overwriteData)
        {
            return AddHeader(groupName, headerName, status, string.Empty, description, example, unit, overwriteData);
        }

        /// <summary>
        /// Add new AGS header to the dictionary.
        /// </summary>
        public bool AddHeader(string groupName, string headerName, bool keyField, string datatype, string description, 
            string example, string unit, bool overwriteData)
        {
            // Status is written as "Key" while ReturnKeyHeaders filters on STAT = 'KEY'; whether
            // these match depends on the DataTable's CaseSensitive setting.
            string status = keyField ? "Key" : "Common";
            return AddHeader(groupName, headerName, status, datatype, description, example, unit, overwriteData);
        }

        /// <summary>
        /// Add new AGS header to the dictionary.
        /// </summary>
        public bool AddHeader(string groupName, string headerName, bool keyField, string description,
                                string example, string unit, bool overwriteData)
        {
            string status = keyField ? "Key" : "Common";
            return AddHeader(groupName, headerName, status, string.Empty, description, example, unit, overwriteData);
        }

        /// <summary>
        /// Add new AGS header to the dictionary.
        /// </summary>
        public bool AddHeader(String groupName, String headerName, string status, string datatype, String description,
                                String example, String unit, Boolean overwriteData)
        {
            // A header can be added only to a group that exists in the current version; otherwise
            // the method returns false.
            if (ReturnSpecificGroups("NAME = '" + groupName + "'").Length > 0)
            {
                DataRow[] dataRow = _dataSet.Tables["HEADERS"].Select("GRPN = '" + groupName + "' AND HEAD = '" +
                headerName + "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
                if (dataRow.Length < 1)
                {
                    // The new header goes last: its order is the count of the group's
                    // current-version headers plus one, e.g. three existing headers give order 4.
                    int order = _dataSet.Tables["HEADERS"].Select("GRPN = '" + groupName +
                        "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'").Length + 1;

                    DataRow dt = _dataSet.Tables["HEADERS"].NewRow();
                    dt["VERS"] = _versionType[(int)_version];
                    dt["GRPN"] = groupName;
                    dt["STAT"] = status;
                    dt["HEAD"] = headerName;
                    dt["DESC"] = description;
                    dt["EXMP"] = example;
                    dt["UNIT"] = unit;
                    dt["ORDR"] = order;
                    dt["UDF"] = "1";
                    dt["SDF"] = string.Empty;
                    dt["TYPE"] = datatype;
                    _dataSet.Tables["HEADERS"].Rows.Add(dt);
                    return true;
                }
                if (overwriteData)
                {
                    // As with groups, only user-defined or SDF headers are overwritten; status and
                    // order stay unchanged.
                    if (dataRow[0]["UDF"] as string == "1" || dataRow[0]["SDF"] as string == "1")
                    {
                        dataRow[0]["DESC"] = description;
                        dataRow[0]["EXMP"] = example;
                        dataRow[0]["UNIT"] = unit;
                        dataRow[0]["TYPE"] = datatype;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Remove an AGS header from the dictionary.
        /// </summary>
        public void RemoveHeader(string groupName, string headerName)
        {
            DataRow[] dataRow = _dataSet.Tables["HEADERS"].Select("GRPN = '" + groupName + "' AND HEAD = '" +
                headerName + "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            
            RemoveData(dataRow, "Header not found");
        }

        /// <summary>
        /// Return the number of codes in the dictionary.
        /// </summary>
        public int CodeTotal()
        {
            return _dataSet.Tables["CODELIST"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'").Length;
        }

        /// <summary>
        /// Return all code records in the dictionary.
        /// </summary>
        public Code[] ReturnCode()
        {
            DataRow[] dataRow = _dataSet.Tables["CODELIST"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'");
            Code[] codes = new Code[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                codes[i] = new Code(dataRow[i]["CODE"] as string, dataRow[i]["DESC"] as string, dataRow[i]["UDF"] as string);
            }
            return codes;
        }

        /// <summary>
        /// Select specific records in the CODELIST table for the speceified version and record query parameters.
        /// </summary>
        public Code[] ReturnSpecificCodes(String selectStatment)
        {
            if (selectStatment.Length > 0)
            {
                selectStatment = " AND " + selectStatment;
            }
            DataRow[] dataRow = _dataSet.Tables["CODELIST"].Select(
                "VERS LIKE '%" + _versionType[(int)_version] + "%'" + selectStatment);
            Code[] codes = new Code[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                codes[i] = new Code(dataRow[i]["CODE"] as string, dataRow[i]["DESC"] as string, dataRow[i]["UDF"] as string);
            }
            return codes;
        }
        
        /// <summary>
        /// Returns all code headers in the dictionary for the current
        /// version of the dictionary.
        /// </summary>
        public string[] ReturnCodeHeaders()
        {
            List<string> headerList = new List<string>();
            DataRow[] dataRow = _dataSet.Tables["CODEHEADERS"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'");
            for (int i = 0; i < dataRow.Length; i++)
            {
                if (!headerList.Contains(dataRow[i]["HEAD"] as string))
                {
                    headerList.Add(dataRow[i]["HEAD"] as string);
                }
            }
            return headerList.ToArray();
        }

        /// <summary>
        /// Add new AGS code to the dictionary.
        /// </summary>
        public bool AddCodeItem(string codeName, string codeDescription, bool overwriteData)
        {
            DataRow[] dataRow = _dataSet.Tables["CODELIST"].Select("CODE = '" + codeName +
                "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            if (dataRow.Length < 1)
            {
                DataRow dt = _dataSet.Tables["CODELIST"].NewRow();
                dt["CODE"] = codeName;
                dt["DESC"] = codeDescription;
                dt["VERS"] = _versionType[(int)_version];
                dt["UDF"] = "1";
                _dataSet.Tables["CODELIST"].Rows.Add(dt);
                return true;
            }
            // Codes are overwritten regardless of the UDF flag, unlike groups and headers.
            if (overwriteData)
            {
                    dataRow[0]["CODE"] = codeName;
                    dataRow[0]["DESC"] = codeDescription;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Remove an AGS code from the dictionary.
        /// </summary>
        public void RemoveCodeItem(string codeName)
        {
            DataRow[] dataRow = _dataSet.Tables["CODELIST"].Select("CODE = '" + codeName +
                "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            RemoveData(dataRow, "Code not found");
        }

        /// <summary>
        /// Return the number of units in the dictionary.
        /// </summary>
        public int UnitTotal()
        {
            return _dataSet.Tables["UNITLIST"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'").Length;
        }

        /// <summary>
        /// Return all unit records in the dictionary.
        /// </summary>
        public Unit[] ReturnUnit()
        {
            DataRow[] dataRow = _dataSet.Tables["UNITLIST"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'");
            Unit[] unitListItems = new Unit[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                unitListItems[i] = new Unit(dataRow[i]["UNIT"] as string, dataRow[i]["DESC"] as string, dataRow[i]["UDF"] as string);
            }
            return unitListItems;
        }

        /// <summary>
        /// Return all type records in the dictionary.
        /// </summary>
        public HeaderType[] ReturnType()
        {
            return ReturnType(_version);
        }

        /// <summary>
        /// Return all type records in the dictionary.
        /// </summary>
        public HeaderType[] ReturnType(VersionType version)
        {
            DataRow[] dataRow = _dataSet.Tables["TYPELIST"].Select("VERS LIKE '%" + _versionType[(int)version] + "%'");
            HeaderType[] types = new HeaderType[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                types[i] = new HeaderType(dataRow[i]["TYPE"] as string, dataRow[i]["DESC"] as string, dataRow[i]["UDF"] as string);
            }
            return types;
        }

        /// <summary>
        /// Select specific records in the UNITLIST table for the speceified version and record query parameters.
        /// </summary>
        /// <param name="selectStatment">A string value representing the select statement applied to the dictionary.</param>
        /// <returns>A collection of records represented as Unit objects.</returns>
        public Unit[] ReturnSpecificUnits(String selectStatment)
        {
            if (selectStatment.Length > 0)
            {
                selectStatment = " AND " + selectStatment;
            }
            DataRow[] dataRow = _dataSet.Tables["UNITLIST"].Select(
                "VERS LIKE '%" + _versionType[(int)_version] + "%'" + selectStatment);
            Unit[] unitListItems = new Unit[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                unitListItems[i] = new Unit(dataRow[i]["UNIT"] as string, dataRow[i]["DESC"] as string, dataRow[i]["UDF"] as string);
            }
            return unitListItems;
        }

        /// <summary>
        /// Add new AGS unit to the dictionary.
        /// </summary>
        public bool AddUnitItem(string unitName, string unitDescription, bool overwriteData)
        {
            DataRow[] dataRow = _dataSet.Tables["UNITLIST"].Select("UNIT = '" + unitName +
                "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            if (dataRow.Length < 1)
            {
                DataRow dt = _dataSet.Tables["UNITLIST"].NewRow();
                dt["UNIT"] = unitName;
                dt["DESC"] = unitDescription;
                dt["VERS"] = _versionType[(int)_version];
                dt["UDF"] = "1";
                _dataSet.Tables["UNITLIST"].Rows.Add(dt);
                return true;
            }
            // Units are overwritten regardless of the UDF flag, unlike groups and headers.
            if (overwriteData)
            {
                dataRow[0]["UNIT"] = unitName;
                dataRow[0]["DESC"] = unitDescription;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Remove an AGS unit from the dictionary.
        /// </summary>
        public void RemoveUnitItem(string unitName)
        {
            DataRow[] dataRow = _dataSet.Tables["UNITLIST"].Select("UNIT = '" + unitName +
               "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
           RemoveData(dataRow, "Unit not found");
        }

        /// <summary>
        /// Returns the Type value for the given header, assuming a specific DictionaryVersion
        /// </summary>
        /// <param name="header">Header abbrieviation</param>
        /// <param name="version">Version of dictionary</param>
        /// <returns>Type defined for this header, or null</returns>
        public String GetTypeForHeader(String header, VersionType version)
        {
            return GetValueForHeader("HEADERS", "TYPE", header, version);
        }

        /// <summary>
        /// Returns the Unit value for the given header, assuming a specific DictionaryVersion
        /// </summary>
        /// <param name="header">Header abbrieviation</param>
        /// <param name="version">Version of dictionary</param>
        /// <returns>Unit defined for this header, or null</returns>
        public String GetUnitForHeader(String header, VersionType version)
        {
            return GetValueForHeader("HEADERS", "UNIT", header, version);
        }

        /// <summary>
        /// Returns the given value for the given header, assuming a specific DictionaryVersion
        /// </summary>
        /// <param name="table">Table </param>
        /// <param name="field">Field to examine</param>
        /// <param name="header">Header abbrieviation</param>
        /// <param name="version">Version of dictionary</param>
        /// <returns>Value for this header, or null</returns>
        public String GetValueForHeader(String table, String field, String header, VersionType version)
        {
            if (header != null)
            {
                DataTable dt = this.DataSet.Tables[table];

                // This lookup matches the version token within VERS, so a row shared across
                // versions such as "(3)(3.1)" is found for either version.
                DataRow[] drs = dt.Select("HEAD = '" + header + "' AND VERS LIKE '%" + _versionType[(int)version] + "%'");

                // Found a record?
                if (drs.Length > 0)
                {
                    // Indexing an absent column throws rather than returning null.
                    int fieldIndex = dt.Columns[field].Ordinal;
                    DataRow dr = drs[0];

                    // Found target field?
                    if (fieldIndex >= 0 && fieldIndex < dr.ItemArray.Length && dr.ItemArray[fieldIndex] != null)
                    {
                        return dr.ItemArray[fieldIndex].ToString();
                    }
                    // No field, so either a dodgy header or dodgy column
                    else { return null; }
                }
                // No results
                else { return null; }
            }
            else { throw new System.ArgumentNullException("header"); }
        }

        /// <summary>
        /// Return the number of abbreviations in the dictionary.
        /// </summary>
        public int AbbrTotal()
        {
            return _dataSet.Tables["ABBRLIST"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'").Length;
        }

        /// <summary>
        /// Return all abbreviation records in the dictionary.
        /// </summary>
        public Abbr[] ReturnAbbr()
        {
            DataRow[] dataRow = _dataSet.Tables["ABBRLIST"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'");
            Abbr[] abbreviationListItems = new Abbr[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                abbreviationListItems[i] = new Abbr(dataRow[i]["CODE"] as string, dataRow[i]["HEAD"] as string,
                    dataRow[i]["DESC"] as string, dataRow[i]["UDF"] as string);
            }
            return abbreviationListItems;
        }

        /// <summary>
        /// Returns all abbreviation headers in the dictionary for the current
        /// version of the dictionary.
        /// </summary>
        public string[] ReturnAbbrHeaders()
        {
            List<string> headerList = new List<string>();
            // Version 3.1 starts with a fixed list of abbreviation headers, which can repeat;
            // names from the table are appended only if not already listed.
            if (_version == VersionType.v3_1)
            {
                headerList.AddRange(new string[] { 
                        "BKFL_LEG", "SAMP_TYPE", "CNMT_TYPE", "DISC_TERM", "FILE_DOCT",
                        "GEOL_LEG", "GEOL_GEOL", "GEOL_GEO2", "GRAD_TYPE", "HOLE_TYPE",
                        "CNMT_TYPE", "CNMT_TTYP", "INST_TYPE", "ISPT_TYPE", "MONP_TYPE",
                        "PREF_TYPE", "PROF_TYPE", "PRTD_TYPE", "ROCK_PLTF", "STCN_TYP",
                        "TRIG_TYPE" });
            }

            DataRow[] dataRow = _dataSet.Tables["ABBRLIST"].Select("VERS LIKE '%" + _versionType[(int)_version] + "%'");
            for (int i = 0; i < dataRow.Length; i++)
            {
                if (!headerList.Contains(dataRow[i]["HEAD"] as string))
                {
                    headerList.Add(dataRow[i]["HEAD"] as string);
                }
            }
            return headerList.ToArray();
        }

        /// <summary>
        /// Select specific records in the ABBRLIST table for the speceified version and record query parameters.
        /// </summary>
        /// <param name="selectStatment">A string value representing the select statement applied to the dictionary.</param>
        /// <returns>A collection of records represented as Abbr objects.</returns>
        public Abbr[] ReturnSpecificAbbrs(String selectStatment)
        {
            if (selectStatment.Length > 0)
            {
                selectStatment = " AND " + selectStatment;
            }
            DataRow[] dataRow = _dataSet.Tables["ABBRLIST"].Select(
                "VERS LIKE '%" + _versionType[(int)_version] + "%'" + selectStatment);
            Abbr[] abbreviationListItems = new Abbr[dataRow.Length];
            for (int i = 0; i < dataRow.Length; i++)
            {
                abbreviationListItems[i] = new Abbr(dataRow[i]["CODE"] as string, dataRow[i]["HEAD"] as string, 
                    dataRow[i]["DESC"] as string, dataRow[i]["UDF"] as string);
            }
            return abbreviationListItems;
        }

        /// <summary>
        /// Add new AGS abbreviation to the dictionary.
        /// </summary>
        public bool AddAbbrItem(string abbrHeader, string abbrCode, string abbrDescription, bool overwriteData)
        {
            DataRow[] dataRow = _dataSet.Tables["ABBRLIST"].Select("HEAD = '" + abbrHeader + "' AND CODE = '" +
                abbrCode.Replace("'", "''") + "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");
            if (dataRow.Length < 1)
            {
                DataRow dt = _dataSet.Tables["ABBRLIST"].NewRow();
                dt["HEAD"] = abbrHeader;
                dt["CODE"] = abbrCode;
                dt["DESC"] = abbrDescription;
                dt["VERS"] = _versionType[(int)_version];
                dt["UDF"] = "1";
                _dataSet.Tables["ABBRLIST"].Rows.Add(dt);
                return true;
            }
            if (overwriteData)
            {
                dataRow[0]["HEAD"] = abbrHeader;
                dataRow[0]["CODE"] = abbrCode;
                dataRow[0]["DESC"] = abbrDescription;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remove an AGS abbreviation from the dictionary.
        /// </summary>
        public void RemoveAbbrItem(string abbrHeader, string abbrCode)
        {
            DataRow[] dataRow = _dataSet.Tables["ABBRLIST"].Select("HEAD = '" + abbrHeader +
                "' AND CODE = '" + (abbrCode == null ? null : abbrCode.Replace("'", "''")) + "' AND VERS LIKE '%" + _versionType[(int)_version] + "%'");

            RemoveData(dataRow, "Abbr not found");
        }

        /// <summary>
        /// An empty match always throws with the given message, so callers get an exception rather
        /// than a false result.
        /// </summary>
        private void RemoveData(DataRow[] dataRow, String exceptionMessage)
        {
            if (dataRow.Length > 0)
            {
                for (int i = 0; i < dataRow.Length; i++)
                {
                    //If the item is listed in multiple versions just remove the
                    //selected version and leave the record intact. Otherwise,
                    //remove the entire record.           
                    string rowVersion = dataRow[i]["VERS"] as string;
                    // VERS holds one or more tokens such as "(3)(3.1)"; splitting on '(' gives a
                    // leading empty element, so "(3)(3.1)" yields three parts and more than two
                    // parts means the row belongs to several versions.
                    string[] allVersionsFound = rowVersion.Split('(');
                    // A row in one version only is deleted outright; a shared row only loses the
                    // current version's token.
                    if (allVersionsFound.Length > 2)
                    {
                        StringBuilder remainingVersions = new StringBuilder();
                        for (int j = 0; j < allVersionsFound.Length; j++)
                        {
                            if (allVersionsFound[j].Length == 0)
                            {
                                continue;
                            }
                            // Each surviving fragment is re-prefixed with '(' and compared
                            // case-insensitively with the current token; for "(3)(3.1)" at version
                            // 3.1 the result is "(3)".
                            if (string.Compare("(" + allVersionsFound[j], _versionType[(int)_version],true) != 0)
                            {
                                remainingVersions.Append("(" + allVersionsFound[j]);
                            }
                        }
                        dataRow[i]["VERS"] = remainingVersions.ToString();
                    }
                    else
                    {
                        // Rows are removed through the table named by the row's own table, so one
                        // helper serves every list.
                        _dataSet.Tables[dataRow[i].Table.TableName].Rows.Remove(dataRow[i]);
                    }
                }
            }
            else
            {
                throw new DictionaryException(exceptionMessage);
            }
        }
        
        /// <summary>
        /// Resets the data in the _dataSet to be the same at the default AGS dictionary.
        /// </summary>
        public void ResetDictionary()
        {         
            LoadDictionary(GetDefaultDataStream());
        }

        /// <summary>
        /// Creates a tbCatalogue table in the C:\new.mdb file.
        /// </summary>
        public void OutputToExcel1()
        {
            OleDbConnection conn = new
            OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=C:\\new.mdb");
            conn.Open();
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = "CREATE TABLE tbCatalogue ([Id] STRING, [Stock Code] STRING)";
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Exports the current AGS dictionary to the C:\new.mdb file.
        /// </summary>
        public void OutputToExcel()
        {
            OleDbConnection conn = new
            OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=C:\\new.mdb");
            conn.Open();
            // Every column is created as text and the target tables must not already exist, or the
            // CREATE fails and aborts the export.
            foreach (DataTable dt in _dataSet.Tables)
            {

                OleDbCommand cmd = conn.CreateCommand();
                StringBuilder sb = new StringBuilder();

                // Closing brackets are doubled so table and column names stay inside the bracketed
                // identifiers.
                sb.Append("CREATE TABLE [" + dt.TableName.Replace("]", "]]") + "]");
                sb.Append(" (");
                foreach (DataColumn column in dt.Columns)
                {
                    sb.Append("[" + column.ColumnName.Replace("]", "]]") + "] STRING,");
                }
                // Drops the trailing comma left by the column loop; a table with no columns would
                // remove the opening parenthesis instead.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(")");

                cmd.CommandText = sb.ToString();
                cmd.ExecuteNonQuery();

                foreach (DataRow dr in dt.Rows)
                {
                    InsertStringData(conn, dt.TableName, dr.ItemArray);
                }
            }
            conn.Close();
        }

        private void InsertStringData(OleDbConnection connection, String tableName, object[] insertData)
        {
            if (insertData.Length > 0)
            {                
                OleDbCommand cmd = connection.CreateCommand();
                // One positional placeholder per value; OLE DB binds parameters by order, so the
                // parameter list must follow column order.
                StringBuilder sb = new StringBuilder("?");
                for (int i = 1; i < insertData.Length; i++)
                {
                    sb.Append(", ?");
                }

                cmd.CommandText = "insert into [" + tableName.Replace("]", "]]") + "] values (" + sb.ToString() + ")";
                

                for (int j = 0; j < insertData.Length; j++)
                {
                    OleDbParameter par = new OleDbParameter();
                    par.DbType = DbType.String;
                    // DBNull values are written as empty strings.
                    if (insertData[j] == System.DBNull.Value)
                    {
                        par.Value = "";
                    }
                    else
                    {
                        // Non-string values become null through the as cast.
                        par.Value = insertData[j] as string;
                    }
                    cmd.Parameters.Add(par);
                }

                try
                {
                    // A failed insert is swallowed, so a row can be dropped without notice.
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Static, so the cache spans all Dict instances in the process.
        /// </summary>
        private static Dictionary<long, DataSet> streamTable = null;               

        /// <summary>
        /// Import AGS Dictionary into the current dictionary.
        /// </summary>
        /// <param name="filePath">A string location of the AGS Dictionary import file.</param>
        /// <returns>True if the file was imported correctly; False otherwise.</returns>
        public bool ImportAGSDictionary(string filePath)
        {
            AGSAnalyser analyser = new AGSAnalyser();
            analyser.CreateSubmission("TempProj");
            analyser.ProcessFiles(new string[] { filePath }, "TempProj");
            // Nothing is imported when the analyser reports load errors; records that already
            // exist are skipped, since every add passes overwrite false.
            if (!analyser.IsLoadErrors("TempProj"))
            {
                analyser.Analysis.SetProject("TempProj");

                string[,] dataRecords = null;
                int totalRecords = 0;

                dataRecords = analyser.Analysis.ReturnRecords("Unit");
                totalRecords = dataRecords.GetLength(0);
                for (int i = 0; i < totalRecords; i++)
                {
                    this.AddUnitItem(dataRecords[i, 0], dataRecords[i, 1], false);
                }

                dataRecords = analyser.Analysis.ReturnRecords("Code");
                totalRecords = dataRecords.GetLength(0);
                for (int i = 0; i < totalRecords; i++)
                {
                    this.AddCodeItem(dataRecords[i, 0], dataRecords[i, 1], false);
                }

                dataRecords = analyser.Analysis.ReturnRecords("Abbr");
                totalRecords = dataRecords.GetLength(0);
                for (int i = 0; i < totalRecords; i++)
                {
                    this.AddAbbrItem(dataRecords[i, 0], dataRecords[i, 1], dataRecords[i, 2], false);
                }

                dataRecords = analyser.Analysis.ReturnRecords("DICT");
                string[] dictHeaders = analyser.Analysis.ReturnGroupHeaders(false, "DICT");
                totalRecords = dataRecords.GetLength(0);
                for (int i = 0; i < totalRecords; i++)
                {
                    // DICT rows of type GROUP become groups; every other row is treated as a
                    // header of the group in column 1.
                    if (String.Compare(dataRecords[i, 0], "GROUP", true) == 0)
                    {
                        string parentGroup = String.Empty;
                        // The parent group is read only when the DICT group has exactly eight
                        // headers, the eighth being the parent column.
                        if (dictHeaders.Length == 8)
                        {
                            parentGroup = dataRecords[i, 7];
                        }
                        this.AddGroup(dataRecords[i, 1], dataRecords[i, 3], parentGroup, false);
                    }
                    else
                    {
                        bool keyField = false;
                        if (String.Compare("Key", dataRecords[i, 3], true) == 0)
                        {
                            keyField = true;
                        }
                        // Arguments follow the DICT column layout: description in column 4,
                        // example in column 6, unit in column 5.
                        this.AddHeader(dataRecords[i, 1], dataRecords[i, 2], keyField, dataRecords[i, 4], dataRecords[i, 6], dataRecords[i, 5], false);
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads a dicitonary file into the current Dictionary object.
        /// </summary>
        /// <param name="filePath">A string value containing the file location of the AGS dictionary.</param>
        public void LoadDictionary(string filePath)
        {
            // The path is opened through a StreamReader only to get its base stream;
            // LoadDictionary(Stream) closes it, and on a cache hit the reader's Close does.
            StreamReader sr = new StreamReader(filePath);
            LoadDictionary(sr.BaseStream);
            sr.Close();
        }

        /// <summary>
        /// Loads an AGS dicitonary file from a stream object into the current dictionary object.
        /// </summary>
        /// <param name="stream">A streamed object contianing the AGS dictionary file data.</param>
        public void LoadDictionary(Stream stream)
        {           
            DataSet tempDataSet;

            if (AGSConversion.StoreDictionaries)
            {
                if (streamTable == null)
                {
                    streamTable = new Dictionary<long, DataSet>();
                }

                // The first stream with given contents is parsed and stored; later streams with
                // the same contents skip parsing entirely.
                MemoryStream buffer = new MemoryStream();
                stream.CopyTo(buffer);
                long key;
                using (SHA256 sha = SHA256.Create())
                {
                    key = BitConverter.ToInt64(sha.ComputeHash(buffer.ToArray()), 0);
                }
                buffer.Position = 0;
                if (!streamTable.ContainsKey(key))
                {
                    tempDataSet = new DataSet("Dictionary");
                    // DTD processing is ignored and no resolver is set, so external entities in
                    // the XML are not fetched.
                    tempDataSet.ReadXml(XmlReader.Create(buffer, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
                    tempDataSet.AcceptChanges();

                    // A file without a VERSION table carrying a VersionOne column is treated as
                    // partial: it is merged over the embedded default so that the tables the rest
                    // of this class selects from exist.
                    if (!tempDataSet.Tables.Contains("VERSION") || !tempDataSet.Tables["VERSION"].Columns.Contains("VersionOne"))
                    {                    
                        _dataSet = new DataSet("Dictionary");
                        _dataSet.ReadXml(GetDefaultDataStream());
                        _dataSet.AcceptChanges();
                        // Merge with preserveChanges true keeps the default rows where keys
                        // collide; AcceptChanges afterwards makes the merged rows look unmodified.
                        _dataSet.Merge(tempDataSet,true);
                        _dataSet.AcceptChanges();
                        tempDataSet = _dataSet;
                        streamTable.Add(key, tempDataSet);
                    }
                    else
                    {
                        _dataSet = tempDataSet;
                        streamTable.Add(key, tempDataSet);
                    }
                    // The stream is closed only on the path that parses it.
                    stream.Close();
                    _dataSet = tempDataSet.Copy();

                    return;
                }
                // A cache hit is keyed by the stream's contents, and every Dict that loads it gets
                // its own copy of the cached DataSet, so edits stay local to that Dict. On a hit the
                // incoming stream is read but not closed here.
                _dataSet = streamTable[key].Copy();
                return;
            }
            
            tempDataSet = new DataSet("Dictionary");
            tempDataSet.ReadXml(XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
            tempDataSet.AcceptChanges();

            // Same rule as the cached path: a file lacking VERSION.VersionOne is layered over the
            // embedded default rather than used alone.
            if (!tempDataSet.Tables.Contains("VERSION") || !tempDataSet.Tables["VERSION"].Columns.Contains("VersionOne"))
            {
                _dataSet = new DataSet("Dictionary");
                _dataSet.ReadXml(GetDefaultDataStream());
                _dataSet.AcceptChanges();
                _dataSet.Merge(tempDataSet, true);
                _dataSet.AcceptChanges();
            }
            else
            {
                _dataSet = tempDataSet;
            }
           
            stream.Close();
        }

        /// <summary>
        /// Exports the current AGS dictionary into a specific file format.
        /// </summary>
        /// <param name="filePath">A string containing the file location to export the dictionary data to.</param>
        public void ExportDictionary(String filePath)
        {
            // The schema is written with the data so a reload keeps column types and table
            // structure.
            _dataSet.WriteXml(filePath, XmlWriteMode.WriteSchema);
        }
    }
}
