/*
 * Builds AGS groups from the columns and rows of one spreadsheet, and adds the rows of any DICT,
 * ABBR, CODE or UNIT group to the Dict passed in. AddHeaderData must run first. It normalises the
 * headings and units, maps each heading prefix to a GroupInfo in _groupsInfo holding that group's
 * column positions and key positions, and records key, FILE and unit columns. CreateGroups then
 * keeps the requested groups that could be mapped, sets up the DICT, CODE and ABBR bookkeeping,
 * and creates the output AGSGroup headers. Each AddDataRow call merges one row into every group's
 * stored rows by key value, collects the codes, abbreviations and units it sees, and pushes
 * dictionary rows into the Dict. ReturnAGSGroups then builds the pick-list groups and returns them
 * after the data groups.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cydaria.AGS.dictionary;
using Cydaria.AGS.file;
using System.Collections;
using System.Runtime.InteropServices;
using Cydaria.AGS.Utils;

namespace Cydaria.AGS.excel
{
    /// <summary>
    /// ComVisible together with ClassInterfaceType.AutoDual exposes the public members to COM
    /// clients through a generated dual interface, so changing public signatures or their order
    /// changes that interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("3488540F-DDB7-4e74-AAFD-B7F944133621")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AGSExcelSheet
    {
        /// <summary>
        /// Both flags are set by CreatePickList when some sheet column matches a dictionary code or
        /// abbreviation heading; they gate value collection in AddDataRow and the building of the
        /// CODE and ABBR pick lists.
        /// </summary>
        private bool _abbrStore = false;
        private bool _codeStore = false;
        /// <summary>
        /// Set by AddHeaderData when a CNMT_UNIT column or a column typed PU exists; the unit
        /// values in those columns are then gathered into _unitsInfo.
        /// </summary>
        private bool _extraUnitStore = false;
        private const string CNMT_UNIT_FIELD = "CNMT_UNIT";
        /// <summary>
        /// Compared case-insensitively with every trimmed heading in AddHeaderData.
        /// </summary>
        private string _extraUnitField = CNMT_UNIT_FIELD;

        /// <summary>
        /// Maps an upper-case group name, without any '?' prefix, to its GroupInfo: the sheet
        /// columns of the group, its key columns, and the rows that AddDataRow gathers, stored
        /// under the joined key values.
        /// </summary>
        private Hashtable _groupsInfo = new Hashtable();

        /// <summary>
        /// Output groups in the order CreateGroups kept them; their names may carry a '?' prefix,
        /// so lookups into _groupsInfo trim it first.
        /// </summary>
        private AGSGroup[] _groups = new AGSGroup[0];
        /// <summary>
        /// Pick-list groups stored by name; because Hashtable.Add throws on a duplicate key, the
        /// Create methods that add here can run only once for each instance.
        /// </summary>
        private Hashtable _keyGroups = new Hashtable();

        /// <summary>
        /// _headers, _units and _types are parallel arrays indexed by sheet column; _types stays
        /// empty unless AddHeaderData receives types.
        /// </summary>
        private string[] _headers = new string[0];
        private string[] _units = new string[0];
        private string[] _types = new string[0];

        private Dict _dictionary = new Dict();

        private string _sheetName = "";

        /// <summary>
        /// Holds the previous row after its substitutions; AddDataRow copies blank key cells from
        /// it when keepPreviouse is set.
        /// </summary>
        private string[] _lastDataRow = new string[0];

        /// <summary>
        /// Column positions of unit-valued columns; its GroupData maps each distinct unit string
        /// seen in those columns to itself.
        /// </summary>
        private GroupInfo _unitsInfo = new GroupInfo();

        /// <summary>
        /// Headings whose type is PU; rebuilt on each AddHeaderData call.
        /// </summary>
        private List<string> _unitPickListColumns;
        /// <summary>
        /// Columns whose heading the dictionary marks with STAT Key; used only to carry key values
        /// down from the previous row.
        /// </summary>
        private List<int> _keyPositions = new List<int>();
        /// <summary>
        /// Columns marked with a FILE: prefix or renamed to FILE_FSET; AddGroupFromHeader skips
        /// these when it matches Common or Other headings.
        /// </summary>
        private List<int> _filePositions = new List<int>();

        /// <summary>
        /// Column indexes within the DICT group's headers, left at -1 until FindDictHeadersPosition
        /// finds the matching heading.
        /// </summary>
        private int _dictType = -1;
        private int _dictGRP = -1;
        private int _dictHDNG = -1;
        private int _dictSTAT = -1;
        private int _dictPGRP = -1;
        private int _dictDESC = -1;
        private int _dictUNIT = -1;
        private int _dictEXMP = -1;

        /// <summary>
        /// Column indexes within the ABBR group's headers, found once by FindAbbrHeadersPosition.
        /// </summary>
        private int _abbrHdngPos = -1;
        private int _abbrCodePos = -1;
        private int _abbrDescPos = -1;

        /// <summary>
        /// Column indexes within the CODE group's headers, found once by FindCodeHeadersPosition.
        /// </summary>
        private int _codeCodePos = -1;
        private int _codeDescPos = -1;

        /// <summary>
        /// Column indexes within the UNIT group's headers, found once by FindUnitHeadersPosition.
        /// </summary>
        private int _unitUnitPos = -1;
        private int _unitDescPos = -1;

        /// <summary>
        /// Set by CreateGroups when a group of that exact name survives the mapping step.
        /// </summary>
        private bool _sheetAbbr = false;
        private bool _sheetCode = false;
        private bool _sheetUnit = false;
        private bool _sheetDict = false;

        /// <summary>
        /// Each flag makes its Find...HeadersPosition method scan the headers only on its first
        /// call.
        /// </summary>
        private bool _dictHeadersSaved = false;
        private bool _abbrHeadersSaved = false;
        private bool _codeHeadersSaved = false;
        private bool _unitHeadersSaved = false;

        #region Constructors


        /// <summary>
        /// All dictionary lookups and all additions made from DICT, ABBR, CODE and UNIT rows go
        /// through the given dict.
        /// </summary>
        public AGSExcelSheet(Dict dict, string sheetName)
        {
            _dictionary = dict;
            _sheetName = sheetName;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Headings are upper-cased before splitting and units are not; no types are passed, so no
        /// column is treated as a PU unit column.
        /// </summary>
        public void AddHeaderData(string headers, string units, string separator)
        {
            AddHeaderData(TextTools.StringSplit(headers.ToUpper(), separator),
                                        TextTools.StringSplit(units, separator), null);
        }

        public void AddHeaderData(string[] headers, string[] units)
        {
            AddHeaderData(headers, units, null);
        }

        /// <summary>
        /// Both arrays are kept by reference and then trimmed and upper-cased in place, so the
        /// caller's arrays change too. Throws when the counts differ.
        /// </summary>
        public void AddHeaderData(string[] headers, string[] units, string[] types)
        {
            _headers = headers;
            _units = units;
            if (_units.Length != _headers.Length) throw new AGSException("Headers and units length not equal");
            _unitPickListColumns = new List<string>();

            // When types is null, _types keeps whatever an earlier call set.
            if (types != null)
            {
                // A shorter types array is padded with empty strings so that _types lines up with
                // every heading.
                _types = new string[headers.Length];
                for (int i = 0; i < _types.Length; i++)
                {
                    if (i < types.Length && types[i] != null)
                    {
                        _types[i] = types[i].Trim();
                        // The match is exact and case-sensitive after trimming, so only "PU" marks
                        // a unit column.
                        if (_types[i].Equals("PU"))
                        {
                            _unitPickListColumns.Add(headers[i]);
                        }
                    }
                    else
                    {
                        _types[i] = string.Empty;
                    }
                }
            }

            ArrayList groupLessPositions = new ArrayList();
            for (int i = 0; i < _headers.Length; i++)
            {
                _units[i] = _units[i].Trim();
                _headers[i] = _headers[i].Trim().ToUpper();
                // A blank unit takes the unit of the first dictionary header with the same
                // heading; a heading the dictionary lacks keeps the blank unit.
                if (_units[i].Length == 0 && _headers[i].Length > 0)
                {
                    Header[] headerInfos = _dictionary.ReturnSpecificHeaders("HEAD = '" + _headers[i] + "'");
                    if (headerInfos.Length > 0)
                    {
                        _units[i] = headerInfos[0].Unit;
                    }
                }

                // A column can land in groupLessPositions both here and through the PU loop below
                // when it matches both rules.
                if (string.Compare(_headers[i], _extraUnitField, true) == 0)
                {
                    groupLessPositions.Add(i);
                }

                foreach (string unitPickListColumn in _unitPickListColumns)
                {
                    if (string.Compare(_headers[i], unitPickListColumn, true) == 0)
                    {
                        groupLessPositions.Add(i);
                    }
                }
            }
            // _unitsInfo is replaced only when at least one unit column exists; otherwise the
            // value from an earlier call stays.
            if (groupLessPositions.Count > 0)
            {
                _extraUnitStore = true;
                _unitsInfo = new GroupInfo(
                    "UNIT",
                   (int[])groupLessPositions.ToArray(typeof(int)),
                    new int[0],
                    false);
            }

            _filePositions.Clear(); // reset from previous calls
            _keyPositions.Clear();
            // The group name is the text before the first underscore. For example, "FILE:SAMP_REF"
            // gives group SAMP, is stored as heading "SAMP_REF", and its column is recorded in
            // _filePositions.
            for (int i = 0; i < _headers.Length; i++)
            {
                string[] splitHeaderGroup = _headers[i].Split('_');
                if (splitHeaderGroup.Length > 0)
                {
                    string groupName = splitHeaderGroup[0].ToUpper();
                    if (groupName.StartsWith("FILE:"))
                    {
                        groupName = groupName.Replace("FILE:", "");
                        _headers[i] = _headers[i].Replace("FILE:", "");
                        _filePositions.Add(i);
                    }
                    // Only the first column of each group actually registers it, since later calls
                    // find the name already present; membership is worked out over the whole
                    // heading array, but _filePositions holds only the FILE: columns met so far.
                    AddGroupFromHeader(groupName, _filePositions);
                }
                // Key columns are found by exact heading match against the dictionary, apart from
                // any group membership.
                if (_dictionary.ReturnSpecificHeaders("HEAD = '" + _headers[i] + "' AND STAT = 'Key'").Length > 0)
                    _keyPositions.Add(i);
            }
        }

        /// <summary>
        /// Registers a group when every key heading the dictionary gives for it is present among
        /// the columns, or when it has no key headings at all. Returns true if the group is
        /// registered, now or earlier, and false when a key column is missing or no column matched.
        /// Positions gets the key columns and then the group's Common or Other columns and its
        /// "&lt;group&gt;:FILE_FSET" column.
        /// </summary>
        private bool AddGroupFromHeader(string groupName, List<int> filePositions)
        {
            if (!_groupsInfo.ContainsKey(groupName))
            {
                Header[] headerInfos = _dictionary.ReturnHeaders(groupName);
                ArrayList positions = new ArrayList();
                ArrayList keyPositions = new ArrayList();
                bool keyOnly = false;
                bool keys = false;
                for (int j = 0; j < headerInfos.Length; j++)
                {
                    // A status equal to Key, or any status whose upper case contains KEY, counts
                    // as a key heading.
                    if (string.Compare(headerInfos[j].Status, "Key", true) == 0 ||
                        (headerInfos[j].Status != null && headerInfos[j].Status.ToUpper().Contains("KEY"))) //Allows for Checked
                    {
                        keys = true;
                        bool found = false;
                        for (int k = 0; k < _headers.Length; k++)
                        {
                            if (string.Compare(headerInfos[j].Heading, _headers[k], true) == 0)
                            {
                                positions.Add(k);
                                keyPositions.Add(k);
                                keyOnly = true;
                                found = true;
                                break;
                            }
                        }
                        // One missing key heading rejects the whole group; the break skips the
                        // remaining key headings.
                        if (!found)
                        {
                            keyOnly = false;
                            break;
                        }
                    }
                }
                // A group with no key headings is still accepted, with an empty key list.
                if (!keys)
                {
                    keyOnly = true;
                }
                if (keyOnly)
                {
                    bool dictHasGroup = true;

                    // find if there are odd FILE_FSET column to match
                    for (int i = 0; i < _headers.Length; i++)
                    {
                        // For example, with group SAMP a column "SAMP:FILE_FSET" is renamed to
                        // "FILE_FSET" and joins both this group and the file columns, so no other
                        // group can claim it through the Common check below.
                        if (string.Compare(groupName + ":FILE_FSET", _headers[i], true) == 0)
                        {
                            _headers[i] = "FILE_FSET";
                            filePositions.Add(i);

                            positions.Add(i);
                            dictHasGroup = false;
                        }
                        else if (!filePositions.Contains(i))  // if not already a file_fset one
                        {
                            // Only Common and Other headings are matched here; key columns were
                            // added above, and headings with any other status are not taken into
                            // the group.
                            for (int j = 0; j < headerInfos.Length; j++)
                            {
                                if (string.Compare(headerInfos[j].Status, "Common", true) == 0 ||
                                    string.Compare(headerInfos[j].Status, "Other", true) == 0)
                                {
                                    if (string.Compare(headerInfos[j].Heading, _headers[i], true) == 0)
                                    {
                                        positions.Add(i);
                                        dictHasGroup = false;
                                    }
                                }
                            }
                        }
                    }

                    // The final flag given to GroupInfo stays true only if no Common, Other or
                    // FILE_FSET column joined the positions.
                    if (positions.Count + keyPositions.Count > 0)
                    {
                        GroupInfo newGroupInfo = new GroupInfo(
                            groupName,
                           (int[])positions.ToArray(typeof(int)),
                            (int[])keyPositions.ToArray(typeof(int)),
                            dictHasGroup);
                        _groupsInfo.Add(groupName, newGroupInfo);

                        return true;
                    }
                }
            }
            else
            {
                // A group that is already registered counts as accepted without being recomputed.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check each FILE_FSET header position and add to the list if requested
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="separator"></param>
        public void SetFileGroups(string groups, string separator)
        {
            // Only the first FILE_FSET column is used. It is appended to the positions of every
            // named group already in _groupsInfo; names are looked up with exact case, and unknown
            // names are skipped.
            for (int i = 0; i < _headers.Length; i++)
            {
                if (string.Compare(_headers[i], "FILE_FSET", true) == 0)
                {
                    string[] groupNames = TextTools.StringSplit(groups, separator);
                    foreach (string groupName in groupNames)
                    {
                        if (_groupsInfo.ContainsKey(groupName))
                        {
                            GroupInfo groupInfo = (GroupInfo)_groupsInfo[groupName];
                            // A group whose positions were only its keys is marked not key-only
                            // before the extra column makes it carry data.
                            if (groupInfo.KeyPositions.Length == groupInfo.Positions.Length)
                            {
                                groupInfo.KeyOnly = false;
                            }

                            // add this file fset to the group
                            int[] positions = new int[groupInfo.Positions.Length + 1];
                            // Positions is replaced by a one-longer copy rather than grown in
                            // place, with the new column last.
                            groupInfo.Positions.CopyTo(positions, 0);
                            positions[groupInfo.Positions.Length] = i;
                            groupInfo.Positions = positions;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Lists the names of groups flagged KeyOnly, in Hashtable enumeration order, which is not
        /// the sheet's column order.
        /// </summary>
        public string[] ReturnKeyGroups()
        {
            ArrayList groups = new ArrayList();
            foreach (GroupInfo info in _groupsInfo.Values)
            {
                if (info.KeyOnly)
                {
                    groups.Add(info.GroupName);
                }
            }
            return (string[])groups.ToArray(typeof(string));
        }

        /// <summary>
        /// The complement of ReturnKeyGroups: names of groups not flagged KeyOnly, again in
        /// Hashtable order.
        /// </summary>
        public string[] ReturnGroups()
        {
            ArrayList groups = new ArrayList();
            foreach (GroupInfo info in _groupsInfo.Values)
            {
                if (!info.KeyOnly)
                {
                    groups.Add(info.GroupName);
                }
            }
            return (string[])groups.ToArray(typeof(string));
        }

        /// <summary>
        /// Every registered name, including CODE and ABBR once CreatePickList has added them.
        /// </summary>
        public string[] ReturnAllGroups()
        {
            ArrayList groups = new ArrayList();
            foreach (GroupInfo info in _groupsInfo.Values)
            {
                groups.Add(info.GroupName);
            }
            return (string[])groups.ToArray(typeof(string));
        }

        /// <summary>
        /// A null list does nothing and leaves _groups as it was.
        /// </summary>
        public void CreateGroups(string groups, string separator)
        {
            if (groups != null)
            {
                string[] groupNames = TextTools.StringSplit(groups, separator);
                CreateGroups(groupNames);
            }
        }
        /// <summary>
        /// Copies into a new list, so the caller's array is not changed by the removals and
        /// insertions below.
        /// </summary>
        public void CreateGroups(string[] groups)
        {
            CreateGroups(new List<string>(groups));
        }
        /// <summary>
        /// Changes the list it receives: groups that AddGroupFromHeader rejects are removed, and
        /// CreateDictGroup may insert parent groups. Must follow AddHeaderData, because every
        /// mapping reads _headers.
        /// </summary>
        public void CreateGroups(List<string> groups)
        {
            for (int i = 0; i < groups.Count; i++)
            {
                if (!AddGroupFromHeader(groups[i], _filePositions))
                {
                    // Decrementing i keeps the loop on the element that moved into the removed
                    // slot.
                    groups.RemoveAt(i);
                    i--;
                }
            }

            // The sheet flags compare names exactly, so only upper-case DICT, ABBR, CODE or UNIT
            // set them.
            for (int i = 0; i < groups.Count; i++)
            {
                if (groups[i] == "DICT")
                {
                    _sheetDict = true;
                }
                else if (groups[i] == "ABBR")
                {
                    _sheetAbbr = true;
                }
                else if (groups[i] == "CODE")
                {
                    _sheetCode = true;
                }
                else if (groups[i] == "UNIT")
                {
                    _sheetUnit = true;
                }
            }

            // CreateDictGroup can insert parent group names into the list, so _groups is sized
            // only after it runs; CreatePickList registers CODE and ABBR in _groupsInfo before the
            // loop below looks them up.
            CreateDictGroup(groups);
            CreatePickList();
            _groups = new AGSGroup[groups.Count];
            for (int i = 0; i < groups.Count; i++)
            {
                string groupName = groups[i].ToUpper().Trim();
                if (_groupsInfo.ContainsKey(groupName))
                {
                    GroupInfo groupInfo = (GroupInfo)_groupsInfo[groupName];
                    ArrayList headers = new ArrayList();
                    ArrayList units = new ArrayList();
                    ArrayList groupTypes = new ArrayList();
                    for (int j = 0; j < groupInfo.Positions.Length; j++)
                    {
                        String addedString = "";
                        // In any dictionary version other than v4, a heading the dictionary marks
                        // UDF or SDF is written with a "?" prefix, for example "?SAMP_XYZ".
                        Header[] headerInfos = _dictionary.ReturnSpecificHeaders("GRPN = '" + groupInfo.GroupName + "' AND HEAD = '" + _headers[groupInfo.Positions[j]] + "' AND (UDF = '1' OR SDF = '1')");
                        if (headerInfos.Length > 0 && _dictionary.Version != Dict.VersionType.v4)
                        {
                            addedString = "?";
                        }
                        headers.Add(addedString + _headers[groupInfo.Positions[j]]);

                        // Types are copied only when AddHeaderData received them; otherwise the
                        // group's type list stays empty.
                        if (_types.Length > 0)
                        {
                            groupTypes.Add(_types[groupInfo.Positions[j]]);
                        }

                        units.Add(_units[groupInfo.Positions[j]]);
                    }

                    if (groupName == "ABBR" || groupName == "CODE" || groupName == "UNIT" || groupName == "DICT")
                    {
                        units = new ArrayList(); //These all get units from the dictionary anyway
                    }

                    _groups[i] = new AGSGroup(1, headers, 1, units, 2, new ArrayList(), 3);
                    _groups[i].Types.ReturnData().AddRange(groupTypes);
                    // The group name gets the same "?" prefix under the same UDF or SDF rule,
                    // which is why lookups by group name trim '?' later.
                    Group[] dictGroup = _dictionary.ReturnSpecificGroups("NAME = '" + groups[i] + "' AND (UDF = '1' OR SDF = '1')");
                    if (dictGroup.Length > 0 && _dictionary.Version != Dict.VersionType.v4)
                    {
                        groupName = "?" + groupName;
                    }
                    _groups[i].GroupName = groupName;
                }
                else
                {
                    // Reached when a name, such as an inserted parent group, has no entry in
                    // _groupsInfo; the exception stops the loop with _groups only partly built.
                    throw new AGSException("Groups headers do not exsist");
                }
            }
        }

        /// <summary>
        /// Create a list of units
        /// </summary>
        private void CreateUnitsGroup()
        {
            // Lists each non-empty unit from the headings, plus those gathered from unit columns,
            // that matches a dictionary unit case-insensitively. Each row holds the dictionary's
            // spelling and description.
            Unit[] unitInfos = _dictionary.ReturnUnit();

            const string name = "UNIT";
            const int nlines = 1;
            AGSGroup keyGroup = new AGSGroup(name, nlines, new ArrayList(new String[]
                                                                      {
                                                                          "UNIT_UNIT",
                                                                          "UNIT_DESC"
                                                                      }),
                                              1, new ArrayList(), 1, new ArrayList(), 1);
            keyGroup.Types.ReturnData().Add("X"); //Unit_unit contains unique words if dictionary loaded from AGS
            keyGroup.Types.ReturnData().Add("X");

            // Heading units come first, then the distinct values collected by AddDataRow from
            // CNMT_UNIT and PU columns.
            ArrayList units = new ArrayList(_units);
            if (_extraUnitStore)
            {
                units.AddRange(_unitsInfo.GroupData.Values);
            }
            // Keyed by the sheet's spelling, so a repeated unit string is looked up only once;
            // units unknown to the dictionary are dropped.
            Hashtable availableUnits = new Hashtable();
            for (int i = 0; i < units.Count; i++)
            {
                if (((string)units[i]).Length > 0 && !availableUnits.ContainsKey(units[i]))
                {
                    for (int j = 0; j < unitInfos.Length; j++)
                    {
                        if (string.Compare(unitInfos[j].UnitValue, (string)units[i], true) == 0)
                        {
                            availableUnits.Add(units[i], new ArrayList(new string[] { unitInfos[j].UnitValue, unitInfos[j].Description }));
                            break;
                        }
                    }
                }
            }

            // Rows follow Hashtable enumeration order, not the order in which units appeared.
            keyGroup.Data.ReturnData().AddRange(availableUnits.Values);
            _keyGroups.Add("UNIT", keyGroup);


        }

        /// <summary>
        /// Create a list of types
        /// </summary>
        private void CreateTypesGroup()
        {
            HeaderType[] typeInfos = _dictionary.ReturnType();

            const string name = "TYPE";
            const int nlines = 1;
            AGSGroup keyGroup = new AGSGroup(name, nlines, new ArrayList(new String[]
                                                                      {
                                                                          "TYPE_TYPE",
                                                                          "TYPE_DESC"
                                                                      }),
                                              1, new ArrayList(), 1, new ArrayList(), 1);
            keyGroup.Types.ReturnData().Add("X");
            keyGroup.Types.ReturnData().Add("X");

            ArrayList types = new ArrayList(_types);

            Hashtable availableTypes = new Hashtable();
            for (int i = 0; i < types.Count; i++)
            {
                if (((string)types[i]).Length > 0 && !availableTypes.ContainsKey(types[i]))
                {
                    for (int j = 0; j < typeInfos.Length; j++)
                    {
                        if (string.Compare(typeInfos[j].TypeValue, (string)types[i], true) == 0)
                        {
                            availableTypes.Add(types[i], new ArrayList(new string[] { typeInfos[j].TypeValue, typeInfos[j].Description }));
                            break;
                        }
                    }
                }
            }

            keyGroup.Data.ReturnData().AddRange(availableTypes.Values);
            _keyGroups.Add("TYPE", keyGroup);


        }

        /// <summary>
        /// Create a list of headings with status, description and unit
        /// </summary>
        private void CreateDictGroup(string[] groupNames)
        {
            CreateDictGroup(new List<string>(groupNames));
        }
        /// <summary>
        /// Builds the DICT pick list with a GROUP row for each requested group that the dictionary
        /// defines as UDF or SDF, and a HEADING row for each such heading among that group's
        /// columns. Parent groups are inserted ahead of their children. The list passed in is the
        /// one CreateGroups uses, so the insertions add groups to the sheet output too.
        /// </summary>
        private void CreateDictGroup(List<string> groupNames)
        {
            const string name = "DICT";
            const int nlines = 1;
            ArrayList pickList = new ArrayList(new String[] { "DICT_TYPE", "DICT_GRP", "DICT_HDNG", "DICT_STAT", "DICT_DESC", "DICT_UNIT", "DICT_EXMP" });
            ArrayList dictGroup;
            ArrayList groupSheetPickList = new ArrayList();

            // Under v3_1 a seeded HEADING row declares ?DICT_PGRP as a Common heading of DICT,
            // giving eight columns; under v4 DICT_DTYP and DICT_PGRP are added, giving nine.
            if (_dictionary.Version == Dict.VersionType.v3_1)
            {
                pickList.Add("?DICT_PGRP");
                dictGroup = new ArrayList(new String[] { "HEADING", "DICT", "DICT_PGRP", "Common", "", "", "", "" });
                groupSheetPickList.Add(dictGroup);
            }
            else if (_dictionary.Version == Dict.VersionType.v4)
            {
                pickList.Add("DICT_DTYP");
                pickList.Add("DICT_PGRP");
            }
            // groupSheetPickList is passed as the group's initial data, and later rows are added
            // through keyGroup.Data.
            AGSGroup keyGroup = new AGSGroup(name, nlines, pickList, 1, new ArrayList(), 1, groupSheetPickList, 1);

            for (int n = 0; n < groupNames.Count; n++)
            {
                Group[] definedGroups = _dictionary.ReturnSpecificGroups("NAME = '" + groupNames[n] + "' AND (UDF = '1' OR SDF = '1')");
                // Only a group defined exactly once with UDF or SDF set gets a GROUP row; its
                // Contents goes in the description column.
                if (definedGroups.Length == 1)
                {
                    dictGroup = new ArrayList(new String[] { "GROUP", definedGroups[0].Name, "", "", definedGroups[0].Contents, "", "" });
                    // Under v4 an empty DICT_DTYP cell keeps the parent group in the last column.
                    if (_dictionary.Version == Dict.VersionType.v4)
                    {
                        dictGroup.Add("");
                    }

                    dictGroup.Add(definedGroups[0].Parent);
                    Group[] parentGroups = _dictionary.ReturnSpecificGroups("NAME = '" + definedGroups[0].Parent + "' AND (UDF = '1' OR SDF = '1')");
                    // For example, with list [X] where X's parent P is defined and absent, P is
                    // inserted at X's index and the loop steps back, giving [P, X]. P is processed
                    // first, and X is then processed again with its parent present.
                    if (parentGroups.Length == 1 && !groupNames.Contains(parentGroups[0].Name))
                    {
                        groupNames.Insert(n, parentGroups[0].Name);
                        n--;
                        continue;
                    }
                    keyGroup.Data.ReturnData().Add(dictGroup);
                }

                // Each name that reaches this line, parents included, needs an entry in
                // _groupsInfo.
                int[] headerPositions = ((GroupInfo)_groupsInfo[groupNames[n]]).Positions;
                StringBuilder headPosText = new StringBuilder();
                // For columns SAMP_ID and SAMP_TYPE the filter becomes "(HEAD = 'SAMP_ID' OR HEAD
                // = 'SAMP_TYPE') AND GRPN = ...". With no positions only the group clause remains,
                // and every defined heading of the group is listed.
                if (headerPositions.Length > 0)
                {
                    headPosText.Append("(");
                    for (int i = 0; i < headerPositions.Length; i++)
                    {
                        if (i > 0) headPosText.Append(" OR ");
                        headPosText.Append("HEAD = '" + _headers[headerPositions[i]] + "'");
                    }
                    headPosText.Append(") AND ");
                }
                Header[] definedHeaders = _dictionary.ReturnSpecificHeaders(headPosText.ToString() + "GRPN = '" + groupNames[n] + "' AND (UDF = '1' OR SDF = '1')");
                for (int m = 0; m < definedHeaders.Length; m++)
                {
                    dictGroup = new ArrayList(new String[] 
                    { 
                        "HEADING", 
                        definedHeaders[m].GroupName, 
                        definedHeaders[m].Heading, 
                        definedHeaders[m].Status, 
                        definedHeaders[m].Description, 
                        definedHeaders[m].Unit, 
                        definedHeaders[m].Example 
                    });
                    // The v4 heading type fills DICT_DTYP, and the trailing empty cell is the
                    // parent-group column.
                    if (_dictionary.Version == Dict.VersionType.v4)
                    {
                        dictGroup.Add(definedHeaders[m].Type);
                    }
                    dictGroup.Add("");
                    keyGroup.Data.ReturnData().Add(dictGroup);
                }
            }
            // When the sheet itself carries a DICT group, the pick list is not registered.
            if (groupNames.Contains("DICT"))
            {
                return;
            }
            // Registers the pick list only when groupSheetPickList is non-empty and, under v3_1,
            // holds more than its one seeded row.
            if (groupSheetPickList.Count > 0 && (_dictionary.Version != Dict.VersionType.v3_1 || groupSheetPickList.Count > 1))
            {
                if (!_keyGroups.ContainsKey("DICT"))
                {
                    _keyGroups.Add("DICT", keyGroup);
                }
            }
        }

        /// <summary>
        /// Finds the columns whose headings the dictionary lists as code or abbreviation headings,
        /// sets the matching store flags, and registers CODE and ABBR groups of those columns
        /// unless groups of those names already exist.
        /// </summary>
        private void CreatePickList()
        {
            string[] codeHeaders = _dictionary.ReturnCodeHeaders();
            ArrayList codeHeaderPositions = new ArrayList();
            string[] abbrHeaders = _dictionary.ReturnAbbrHeaders();
            ArrayList abbrHeaderPositions = new ArrayList();

            for (int i = 0; i < _headers.Length; i++)
            {
                for (int j = 0; j < codeHeaders.Length; j++)
                {
                    if (string.Compare(codeHeaders[j], _headers[i], true) == 0)
                    {
                        codeHeaderPositions.Add(i);
                    }
                }
                for (int j = 0; j < abbrHeaders.Length; j++)
                {
                    // DICT_TYPE and DICT_STAT are excluded by exact spelling, so their values are
                    // never collected as abbreviations.
                    if (!abbrHeaders[j].Equals("DICT_TYPE") && !abbrHeaders[j].Equals("DICT_STAT") && string.Compare(abbrHeaders[j], _headers[i], true) == 0)
                    {
                        abbrHeaderPositions.Add(i);
                    }
                }
            }

            if (codeHeaderPositions.Count > 0)
            {
                _codeStore = true;
                // An ABBR or CODE group already mapped from sheet headings keeps its own
                // positions, and those are the columns AddDataRow then scans for values.
                if (!_groupsInfo.ContainsKey("CODE"))
                {
                    _groupsInfo.Add("CODE", new GroupInfo(
                        "CODE",
                        (int[])codeHeaderPositions.ToArray(typeof(int)),
                        new int[0],
                        false));
                }
            }
            if (abbrHeaderPositions.Count > 0)
            {
                _abbrStore = true;
                if (!_groupsInfo.ContainsKey("ABBR"))
                {
                    _groupsInfo.Add("ABBR", new GroupInfo(
                        "ABBR",
                        (int[])abbrHeaderPositions.ToArray(typeof(int)),
                        new int[0],
                        false));
                }
            }
        }

        /// <summary>
        /// Runs only when abbreviation columns exist. Each collected entry is [heading, code]; the
        /// first dictionary abbreviation that matches both, ignoring case, appends its description,
        /// and entries without a match are removed.
        /// </summary>
        private void CreateAbbrGroup()
        {
            if (_abbrStore)
            {
                Abbr[] abbrs = _dictionary.ReturnAbbr();
                GroupInfo grpInfo = (GroupInfo)_groupsInfo["ABBR"];
                ArrayList invalidKey = new ArrayList();
                foreach (ArrayList list in grpInfo.GroupData.Values)
                {
                    bool found = false;

                    for (int i = 0; i < abbrs.Length; i++)
                    {
                        if (string.Compare(abbrs[i].Heading, ((string)list[0]), true) == 0 &&
                            string.Compare(abbrs[i].Code, ((string)list[1]), true) == 0)
                        {
                            list.Add(abbrs[i].Description);
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // The removal key is heading and code joined with no separator, the same
                        // key AddDataRow used; for example SAMP_TYPE with code U gives
                        // "SAMP_TYPEU".
                        invalidKey.Add(((string)list[0]) + list[1]);
                    }
                }
                // Removal happens after the loop so that GroupData is not changed while it is
                // being enumerated.
                foreach (string key in invalidKey)
                {
                    grpInfo.GroupData.Remove(key);
                }
                const string name = "ABBR";
                const int nlines = 1;
                AGSGroup keyGroup = new AGSGroup(name, nlines,
                                          new ArrayList(new String[] { "ABBR_HDNG", "ABBR_CODE", "ABBR_DESC" }),
                                                  1, new ArrayList(), 1, new ArrayList(grpInfo.GroupData.Values), 1);
                _keyGroups.Add("ABBR", keyGroup);
            }
        }

        /// <summary>
        /// Runs only when code columns exist. Each collected code keeps its description from the
        /// first dictionary code equal to it ignoring case; codes the dictionary lacks are removed
        /// after the loop.
        /// </summary>
        private void CreateCodeGroup()
        {
            if (_codeStore)
            {
                Code[] codes = _dictionary.ReturnCode();
                GroupInfo grpInfo = (GroupInfo)_groupsInfo["CODE"];
                ArrayList invalidkey = new ArrayList();
                foreach (string key in grpInfo.GroupData.Keys)
                {
                    bool found = false;
                    for (int i = 0; i < codes.Length; i++)
                    {
                        if (string.Compare(key, codes[i].CodeValue, true) == 0)
                        {
                            ((ArrayList)grpInfo.GroupData[key]).Add(codes[i].Description);
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        invalidkey.Add(key);
                    }
                }
                foreach (string key in invalidkey)
                {
                    grpInfo.GroupData.Remove(key);
                }
                const string name = "CODE";
                const int nlines = 1;
                AGSGroup keyGroup = new AGSGroup(name, nlines, new ArrayList(new String[] { "CODE_CODE", "CODE_DESC" }),
                                                  1, new ArrayList(), 1, new ArrayList(grpInfo.GroupData.Values), 1);
                _keyGroups.Add("CODE", keyGroup);
            }
        }

        /// <summary>
        /// The line is split with TextTools.StringSplit and the result is passed on; see the array
        /// overload for what it returns.
        /// </summary>
        public string AddDataRow(string dataLine, string separator, bool keepPreviouse)
        {
            return AddDataRow(TextTools.StringSplit(dataLine, separator), keepPreviouse);
        }

        /// <summary>
        /// Adds one sheet row to every group and returns an empty string, or a message naming a
        /// column whose value conflicts with a row already stored under the same key. dataLine is
        /// edited in place and kept as the previous row.
        /// </summary>
        public string AddDataRow(string[] dataLine, bool keepPreviouse)
        {
            string data = "";
            string[] dataRow = dataLine;
            if (keepPreviouse)
            {
                // Carrying values is done only when the previous row has the same width. "-"
                // becomes blank, "NO UNIT" becomes "-", and a blank key cell takes the previous
                // value. For example, ["BH1","1.0"] followed by ["","2.0"] with column 0 a key
                // gives ["BH1","2.0"].
                if (_lastDataRow.Length == dataRow.Length)
                {
                    for (int i = 0; i < dataRow.Length; i++)
                    {
                        if (dataRow[i] == "-")
                        {
                            dataRow[i] = string.Empty;
                        }
                        else if (dataRow[i] == "NO UNIT")
                        {
                            dataRow[i] = "-";
                        }
                        else if (dataRow[i].Length == 0 && _keyPositions.Contains(i))
                        {
                            dataRow[i] = _lastDataRow[i];
                        }
                    }
                }
                else if (_lastDataRow.Length == 0)
                {
                    // For the first row only the two text substitutions apply; rows of a different
                    // width from a previous row pass through unchanged.
                    for (int i = 0; i < dataRow.Length; i++)
                    {
                        if (dataRow[i] == "-")
                        {
                            dataRow[i] = string.Empty;
                        }
                        else if (dataRow[i] == "NO UNIT")
                        {
                            dataRow[i] = "-";
                        }
                    }
                }
            }

            // The stored array is the edited one, so a carried key value carries on to the
            // following rows.
            _lastDataRow = dataLine;

            if (_abbrStore)
            {
                GroupInfo groupInfo = (GroupInfo)_groupsInfo["ABBR"];
                for (int i = 0; i < groupInfo.Positions.Length; i++)
                {
                    int position = groupInfo.Positions[i];
                    if (dataRow[position].Length > 0)
                    {
                        // One cell can hold several codes joined by '+'; for example "SAND+GRAV"
                        // gives two entries for that heading.
                        string[] text = dataRow[position].Split('+');
                        for (int j = 0; j < text.Length; j++)
                        {
                            if (!groupInfo.GroupData.ContainsKey(_headers[position] + text[j]))
                            {
                                ArrayList abbrEntry = new ArrayList(new string[] { _headers[position], text[j] });
                                groupInfo.GroupData.Add(_headers[position] + text[j], abbrEntry);
                            }
                        }
                    }
                }
            }
            if (_codeStore)
            {
                GroupInfo groupInfo = (GroupInfo)_groupsInfo["CODE"];
                for (int i = 0; i < groupInfo.Positions.Length; i++)
                {
                    int position = groupInfo.Positions[i];
                    // A code is stored under the whole cell value, with no splitting.
                    if (dataRow[position].Length > 0 && !groupInfo.GroupData.ContainsKey(dataRow[position]))
                    {
                        ArrayList codeEntry = new ArrayList(new string[] { dataRow[position] });
                        groupInfo.GroupData.Add(dataRow[position], codeEntry);
                    }
                }
            }
            if (_extraUnitStore)
            {
                for (int i = 0; i < _unitsInfo.Positions.Length; i++)
                {
                    int position = _unitsInfo.Positions[i];
                    // Each distinct unit string is stored mapped to itself, for CreateUnitsGroup
                    // to look up later.
                    if (dataRow[position].Length > 0 && !_unitsInfo.GroupData.ContainsKey(dataRow[position]))
                    {
                        _unitsInfo.GroupData.Add(dataRow[position], dataRow[position]);
                    }
                }
            }

            for (int n = 0; n < _groups.Length; n++)
            {
                GroupInfo grpInfo = (GroupInfo)_groupsInfo[_groups[n].GroupName.Trim('?')];
                StringBuilder key = new StringBuilder();
                for (int i = 0; i < grpInfo.KeyPositions.Length; i++)
                {
                    // The key is "|" plus each trimmed key cell. Two blank keys give "||", whose
                    // length 2 equals the key count, so the row is skipped; a group with no key
                    // columns never stores rows here.
                    key.Append("|" + dataRow[grpInfo.KeyPositions[i]].Trim());
                }
                if (key.Length > grpInfo.KeyPositions.Length) // key is not blank
                {
                    // A repeated key merges into the stored row: blanks there are filled from this
                    // row, and a filled value that differs ignoring case sets the conflict message
                    // and stops the comparison for this group.
                    if (grpInfo.GroupData.ContainsKey(key.ToString()))
                    {
                        ArrayList row = grpInfo.GroupData[key.ToString()] as ArrayList;
                        for (int i = 0; i < row.Count; i++)
                        {
                            if ((row[i] as string).Length > 0)
                            {
                                if (dataRow[grpInfo.Positions[i]].Length > 0 &&
                                    string.Compare(dataRow[grpInfo.Positions[i]], (row[i] as string), true) != 0)
                                {
                                    data = "Different value already loaded in column " + _headers[grpInfo.Positions[i]];
                                    break;
                                }
                                continue; // keep previouse group info
                            }
                            row[i] = dataRow[grpInfo.Positions[i]];
                        }
                    }
                    else
                    {
                        // A new key stores a row holding the group's cells in Positions order.
                        ArrayList detail = new ArrayList();
                        for (int i = 0; i < grpInfo.Positions.Length; i++)
                        {
                            detail.Add(dataRow[grpInfo.Positions[i]]);
                        }
                        grpInfo.GroupData.Add(key.ToString(), detail);
                    }
                }
                // After every row, not only those that created an entry, the last entry of the
                // group's stored values is pushed into the dictionary for groups whose name is
                // exactly DICT, ABBR, CODE or UNIT.
                if (_groups[n].GroupName == "DICT")
                {
                    AddDictToDict(_groups[n]);
                }
                else if (_groups[n].GroupName == "ABBR")
                {
                    AddAbbrToDict(_groups[n]);
                }
                else if (_groups[n].GroupName == "CODE")
                {
                    AddCodeToDict(_groups[n]);
                }
                else if (_groups[n].GroupName == "UNIT")
                {
                    AddUnitToDict(_groups[n]);
                }
            }
            // When several groups conflict, only the message from the last one is returned.
            return data;
        }

        /// <summary>
        /// Call once, after all rows. The pick-list builders add to _keyGroups and would throw on a
        /// second call, and the stored rows are appended to each group's data again.
        /// </summary>
        public ArrayList ReturnAGSGroups()
        {
            // These need the values AddDataRow collected, so they run here rather than in
            // CreateGroups.
            CreateAbbrGroup();
            CreateCodeGroup();
            CreateUnitsGroup();

            for (int i = 0; i < _groups.Length; i++)
            {
                // The stored rows are copied in the order GroupData.Values yields them.
                ICollection values = ((GroupInfo)_groupsInfo[_groups[i].GroupName.Trim('?')]).GroupData.Values;
                ArrayList dataLines = new ArrayList(values);
                _groups[i].Data.ReturnData().AddRange(dataLines);
                if (string.Compare(_groups[i].GroupName, "PROJ", true) == 0)
                {
                    ArrayList projData = _groups[i].Data.ReturnData();
                    if (projData.Count > 0)
                    {
                        ArrayList headers = _groups[i].Headers.ReturnData();
                        bool gotProjAGS = false;
                        int projAGSPos = -1;
                        string version = _dictionary.ReturnVersion();
                        // The dictionary version is written into PROJ_AGS unless the dictionary
                        // reports no version or exactly "4.0".
                        if (version != null && !version.Equals("4.0"))
                        {
                            for (int j = 0; j < headers.Count; j++)
                            {
                                if (string.Compare(headers[j] as string, "PROJ_AGS", true) == 0)
                                {
                                    ((ArrayList)projData[0])[j] = version;
                                    projAGSPos = j;
                                    gotProjAGS = true;
                                    break;
                                }
                            }
                            // The remaining rows are updated only when PROJ_AGS lies past index 0;
                            // otherwise only the first row receives the version.
                            if (gotProjAGS && projAGSPos > 0)
                            {
                                for (int j = 1; j < projData.Count; j++)
                                {
                                    ((ArrayList)projData[j])[projAGSPos] = version;
                                }
                            }
                            else if (!gotProjAGS)
                            {
                                // When the column is missing it is appended with an empty unit,
                                // and the version is appended to every row.
                                ArrayList types = _groups[i].Units.ReturnData();
                                headers.Add("PROJ_AGS");
                                types.Add("");
                                for (int j = 0; j < projData.Count; j++)
                                {
                                    ((ArrayList)projData[j]).Add(version);
                                }
                            }
                        }
                    }
                }
                else if (string.Compare(_groups[i].GroupName, "DICT", true) == 0)
                {
                    // Reorders the DICT rows so that each group's GROUP row comes first, followed
                    // by its key headings.
                    SortDictSheetPositions(_groups[i]);
                }
            }
            // Data groups come first in CreateGroups order, followed by the pick-list groups in
            // Hashtable order.
            System.Collections.ArrayList groups = new System.Collections.ArrayList(_groups);
            groups.AddRange(_keyGroups.Values);
            return groups;
        }

        /// <summary>
        /// Orders headers by heading with String.CompareTo, which is a culture-sensitive
        /// comparison.
        /// </summary>
        public class HeaderSort : IComparer<Header>
        {
            #region IComparer<Header> Members

            public int Compare(Header x, Header y)
            {
                return x.Heading.CompareTo(y.Heading);
            }
            #endregion
        }

        /// <summary>
        /// Requires _dictType, _dictGRP and _dictHDNG to have been set by FindDictHeadersPosition
        /// while AddDataRow handled DICT rows. Rows are bucketed by group and written back group by
        /// group.
        /// </summary>
        private void SortDictSheetPositions(AGSGroup dictGroup)
        {
            Dictionary<string, List<ArrayList>> dict = new Dictionary<string, List<ArrayList>>();
            // put into lists matching each group
            ArrayList rows = dictGroup.Data.ReturnData();
            for (int i = 0; i < rows.Count; i++)
            {
                // Rows whose group cell is not a string are not bucketed, and since rows is
                // cleared below they are left out of the result.
                string group = (rows[i] as ArrayList)[_dictGRP] as string;
                if (group != null)
                {
                    if (dict.ContainsKey(group))
                    {
                        dict[group].Add(rows[i] as ArrayList);
                    }
                    else
                    {
                        List<ArrayList> newGroup = new List<ArrayList>();
                        newGroup.Add(rows[i] as ArrayList);
                        dict.Add(group, newGroup);
                    }
                }
            }
            rows.Clear();

            // now put the items in file order into one list
            foreach (string groupName in dict.Keys)
            {
                // The first GROUP row found is moved to the front of the group's rows.
                List<ArrayList> set = new List<ArrayList>();
                List<ArrayList> groupRows = (List<ArrayList>)dict[groupName];
                for (int i = 0; i < groupRows.Count; i++)
                {
                    if (string.Compare(groupRows[i][_dictType].ToString(), "GROUP", true) == 0)
                    {
                        set.Add(groupRows[i]);
                        groupRows.RemoveAt(i);
                        break;
                    }
                }
                // Key headings follow in the order the dictionary returns them; each one takes the
                // first row with that heading, ignoring case.
                Header[] headers = _dictionary.ReturnKeyHeaders(groupName);
                for (int i = 0; i < headers.Length; i++)
                {
                    for (int j = 0; j < groupRows.Count; j++)
                    {
                        if (string.Compare(headers[i].Heading, groupRows[j][_dictHDNG].ToString(), true) == 0)
                        {
                            set.Add(groupRows[j]);
                            groupRows.RemoveAt(j);
                            break;
                        }
                    }
                }
                // Rows that match neither rule keep their original relative order, after the
                // ordered ones.
                rows.AddRange(set.ToArray());
                rows.AddRange(groupRows.ToArray());

            }
        }

        #region Properties

        public string SheetName
        {
            get
            {
                return _sheetName;
            }
            set
            {
                _sheetName = value;
            }
        }
        /// <summary>
        /// Settable from outside, unlike the other sheet flags, which only CreateGroups sets.
        /// </summary>
        public bool SheetDict
        {
            get
            {
                return _sheetDict;
            }
            set
            {
                _sheetDict = value;
            }
        }
        public bool SheetAbbr
        {
            get
            {
                return _sheetAbbr;
            }
        }
        public bool SheetCode
        {
            get
            {
                return _sheetCode;
            }
        }
        public bool SheetUnit
        {
            get
            {
                return _sheetUnit;
            }
        }
        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Pushes the last stored DICT row into the dictionary. A HEADING row adds a header after
        /// its status is normalised in the stored row itself; any other type adds a group with an
        /// empty description and the DICT_PGRP value as its parent.
        /// </summary>
        private void AddDictToDict(AGSGroup agsGroup)
        {
            FindDictHeadersPosition(agsGroup);

            GroupInfo grpInfo = (GroupInfo)_groupsInfo["DICT"];
            List<object> dataRows = grpInfo.GroupData.Values;
            if (dataRows.Count > 0)
            {
                ArrayList dataRow = dataRows[dataRows.Count - 1] as ArrayList;
                if ((dataRow[_dictType] as string) == "HEADING")
                {
                    bool isKey = false;
                    string desc = String.Empty;
                    string unit = String.Empty;
                    string exmpl = String.Empty;
                    if (_dictSTAT != -1)//needed maybe for diff versions of the pick list
                    {
                        string s = dataRow[_dictSTAT] as string;
                        // The exact text "KEY" stays KEY; other spellings such as "key" or "Key"
                        // become "Key". "required" becomes REQUIRED, "other" becomes OTHER, and
                        // anything else, blank included, becomes Common.
                        if (string.Compare(s, "KEY", false) == 0)
                        {
                            dataRow[_dictSTAT] = "KEY";
                            isKey = true;
                        }
                        else if (string.Compare(s, "key", true) == 0)
                        {
                            dataRow[_dictSTAT] = "Key";
                            isKey = true;
                        }
                        else if (string.Compare(s, "required", true) == 0)
                        {
                            dataRow[_dictSTAT] = "REQUIRED";
                        }
                        else if (string.Compare(s, "other", true) == 0)
                        {
                            dataRow[_dictSTAT] = "OTHER";
                        }
                        else
                        {
                            dataRow[_dictSTAT] = "Common";
                        }
                    }
                    if (_dictDESC != -1)
                    {
                        desc = dataRow[_dictDESC] as string;
                    }
                    if (_dictUNIT != -1)
                    {
                        unit = dataRow[_dictUNIT] as string;
                    }
                    if (_dictEXMP != -1)
                    {
                        exmpl = dataRow[_dictEXMP] as string;
                    }
                    // Columns missing from the sheet give empty description, example and unit.
                    _dictionary.AddHeader(dataRow[_dictGRP] as string, dataRow[_dictHDNG] as string, isKey, desc, exmpl, unit, true);
                }
                else //is group
                {
                    string parent = string.Empty;
                    if (_dictPGRP != -1)
                    {
                        parent = dataRow[_dictPGRP] as string;
                    }
                    _dictionary.AddGroup(dataRow[_dictGRP] as string, string.Empty, parent, true);
                }
            }
        }

        /// <summary>
        /// Matches the DICT column names exactly, except that DICT_PGRP also matches with its "?"
        /// prefix removed, because CreateDictGroup names that column "?DICT_PGRP" under v3_1.
        /// </summary>
        private void FindDictHeadersPosition(AGSGroup agsGroup)
        {
            if (!_dictHeadersSaved)
            {
                ArrayList headers = agsGroup.Headers.ReturnData();
                for (int i = 0; i < headers.Count; i++)
                {
                    if ((headers[i] as string) == "DICT_TYPE")
                    {
                        _dictType = i;
                    }
                    else if ((headers[i] as string) == "DICT_GRP")
                    {
                        _dictGRP = i;
                    }
                    else if ((headers[i] as string) == "DICT_HDNG")
                    {
                        _dictHDNG = i;
                    }
                    else if ((headers[i] as string) == "DICT_STAT")
                    {
                        _dictSTAT = i;
                    }
                    else if ((headers[i] as string) == "DICT_DESC")
                    {
                        _dictDESC = i;
                    }
                    else if ((headers[i] as string) == "DICT_UNIT")
                    {
                        _dictUNIT = i;
                    }
                    else if ((headers[i] as string) == "DICT_EXMP")
                    {
                        _dictEXMP = i;
                    }
                    else if ((headers[i] as string).TrimStart('?') == "DICT_PGRP")
                    {
                        _dictPGRP = i;
                    }
                }
                _dictHeadersSaved = true;
            }
        }

        /// <summary>
        /// Pushes the last stored ABBR row into the dictionary, and does so only when both the
        /// heading and description columns were found.
        /// </summary>
        private void AddAbbrToDict(AGSGroup agsGroup)
        {
            FindAbbrHeadersPosition(agsGroup);

            GroupInfo grpInfo = (GroupInfo)_groupsInfo["ABBR"];
            List<object> dataRows = grpInfo.GroupData.Values;
            if (dataRows.Count > 0)
            {
                ArrayList dataRow = dataRows[dataRows.Count - 1] as ArrayList;
                if (_abbrHdngPos >= 0 && _abbrDescPos >= 0)
                    _dictionary.AddAbbrItem(dataRow[_abbrHdngPos] as string,
                        dataRow[_abbrCodePos] as string, dataRow[_abbrDescPos] as string, true);
            }
        }

        /// <summary>
        /// Scans the ABBR group's headers once for exact ABBR_HDNG, ABBR_CODE and ABBR_DESC names.
        /// </summary>
        private void FindAbbrHeadersPosition(AGSGroup agsGroup)
        {
            if (!_abbrHeadersSaved)
            {
                ArrayList headers = agsGroup.Headers.ReturnData();
                for (int i = 0; i < headers.Count; i++)
                {
                    if ((headers[i] as string) == "ABBR_HDNG")
                    {
                        _abbrHdngPos = i;
                    }
                    else if ((headers[i] as string) == "ABBR_CODE")
                    {
                        _abbrCodePos = i;
                    }
                    else if ((headers[i] as string) == "ABBR_DESC")
                    {
                        _abbrDescPos = i;
                    }
                }
                _abbrHeadersSaved = true;
            }
        }

        /// <summary>
        /// Pushes the last stored CODE row into the dictionary as a code and its description, using
        /// the indexes that FindCodeHeadersPosition resolved.
        /// </summary>
        private void AddCodeToDict(AGSGroup agsGroup)
        {
            FindCodeHeadersPosition(agsGroup);

            GroupInfo grpInfo = (GroupInfo)_groupsInfo["CODE"];
            List<object> dataRows = grpInfo.GroupData.Values;
            if (dataRows.Count > 0)
            {
                ArrayList dataRow = dataRows[dataRows.Count - 1] as ArrayList;
                _dictionary.AddCodeItem(dataRow[_codeCodePos] as string, dataRow[_codeDescPos] as string, true);
            }
        }

        /// <summary>
        /// Scans the CODE group's headers once for exact CODE_CODE and CODE_DESC names.
        /// </summary>
        private void FindCodeHeadersPosition(AGSGroup agsGroup)
        {
            if (!_codeHeadersSaved)
            {
                ArrayList headers = agsGroup.Headers.ReturnData();
                for (int i = 0; i < headers.Count; i++)
                {
                    if ((headers[i] as string) == "CODE_CODE")
                    {
                        _codeCodePos = i;
                    }
                    else if ((headers[i] as string) == "CODE_DESC")
                    {
                        _codeDescPos = i;
                    }
                }
                _codeHeadersSaved = true;
            }
        }

        /// <summary>
        /// Pushes the last stored UNIT row into the dictionary as a unit and its description, using
        /// the indexes that FindUnitHeadersPosition resolved.
        /// </summary>
        private void AddUnitToDict(AGSGroup agsGroup)
        {
            FindUnitHeadersPosition(agsGroup);

            GroupInfo grpInfo = (GroupInfo)_groupsInfo["UNIT"];
            List<object> dataRows = grpInfo.GroupData.Values;
            if (dataRows.Count > 0)
            {
                ArrayList dataRow = dataRows[dataRows.Count - 1] as ArrayList;
                _dictionary.AddUnitItem(dataRow[_unitUnitPos] as string, dataRow[_unitDescPos] as string, true);
            }
        }

        /// <summary>
        /// Scans the UNIT group's headers once for exact UNIT_UNIT and UNIT_DESC names.
        /// </summary>
        private void FindUnitHeadersPosition(AGSGroup agsGroup)
        {
            if (!_unitHeadersSaved)
            {
                ArrayList headers = agsGroup.Headers.ReturnData();
                for (int i = 0; i < headers.Count; i++)
                {
                    if ((headers[i] as string) == "UNIT_UNIT")
                    {
                        _unitUnitPos = i;
                    }
                    else if ((headers[i] as string) == "UNIT_DESC")
                    {
                        _unitDescPos = i;
                    }
                }
                _unitHeadersSaved = true;
            }
        }
        #endregion
    }
}
