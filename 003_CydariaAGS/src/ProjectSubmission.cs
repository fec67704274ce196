/*
 * Gathers parsed AGS files into one merged, checked ADO.NET DataSet and collects the problems
 * found as Information messages. loadFiles parses each raw file into an AGSFile, compares its
 * PROJ_ID and PROJ_AGS with the project seen so far, and queues it. storeFiles then works out the
 * schema version once, turns each queued file into its own DataSet built from an embedded XSD, and
 * merges it into _storedData. After all files are merged it runs the pick list, SAMP link, blank
 * field, unit and constraint checks over the merged data. The LINE_REFERENCE table links each
 * stored row's group and hashed key back to a file name and line number, so every later check can
 * report a location. Events mark each stage, and callers read results through Data and the error
 * list methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using System.Reflection;
using System.IO;
using Cydaria.AGS.dictionary;
using Cydaria.AGS.file;
using Cydaria.AGS.excel;
using System.Text.RegularExpressions;

namespace Cydaria.AGS
{
    /// <summary>
    /// One instance builds up data, queued files and messages across repeated loadFiles/storeFiles
    /// rounds until ResetProjectSubmission clears it; the template cache below is static and is
    /// shared by all instances.
    /// </summary>
    internal class ProjectSubmission
    {
        #region Events
        /// <summary>
        /// The events carry no arguments, so handlers read progress through the public properties
        /// and error methods.
        /// </summary>
        public delegate void EventHandler();
        /// <summary>
        /// Raised once per file inside loadFiles, after the file is parsed and queued but before
        /// anything is stored; filesLoaded follows once per loadFiles call.
        /// </summary>
        public event EventHandler fileLoaded;
        public event EventHandler filesLoaded;
        /// <summary>
        /// fileStored is raised by storeFile for each file and filesStored once at the end of
        /// storeFiles; mergedFile fires after each per-file merge into the stored data.
        /// </summary>
        public event EventHandler fileStored;
        public event EventHandler filesStored;
        public event EventHandler mergedFile;
        /// <summary>
        /// These three fire in this order inside storeFiles even when the matching checks are
        /// skipped, as they are for the version 2 schema.
        /// </summary>
        public event EventHandler pickChecked;
        public event EventHandler unitChecked;
        public event EventHandler errorsChecked;
        #endregion

        #region Contants
        /// <summary>
        /// Message number used by storeFile when a TYPE line names a type code that has no
        /// TYPE_TYPE row.
        /// </summary>
        const short ERROR_UNDEFINED_TYPE = 66;
        const short ERROR_NO_PROJECT_GROUP = 62;
        /// <summary>
        /// Message number shared by recordErrors for null-column constraint failures and for blank
        /// TRAN_PROD or TRAN_STAT cells.
        /// </summary>
        const short ERROR_COLUMN_NULL_CHECK = 74;
        /// <summary>
        /// Matches the DataTable constraint text for a null cell and captures the column name; for
        /// example "Column 'LOCA_ID' does not allow DBNull.Value." yields LOCA_ID. The pattern
        /// begins with "Column", so recordErrors tests it before its "C" branch.
        /// </summary>
        const string REGEX_COLUMN_NULL_CHECK = "Column '(?<column>.*?)' does not allow DBNull\\.Value\\.";
        /// <summary>
        /// Group and heading names used to find the transmission group when reading TRAN_DLIM and
        /// TRAN_RCON, when choosing the version and when checking TRAN_PROD and TRAN_STAT.
        /// </summary>
        const string TABLE_TRAN = "TRAN";
        const string TRAN_PROD = "TRAN_PROD";
        const string TRAN_STAT = "TRAN_STAT";
        const string FIELD_HOLE_ID = "HOLE_ID";
        const string FIELD_FSET = "FILE_FSET";
        const string FILE_TBLE = "FILE";
        #endregion

        #region Structures
        /// <summary>
        /// Records a group created from a DICT row of type GROUP together with its parent group
        /// name, which is empty when the DICT table has no DICT_PGRP column. AddNewGroupForeignKeys
        /// uses it only after all dictionary fields are added, so the key columns exist by then.
        /// </summary>
        struct NewGroupInfo
        {
            public string GroupName;
            public string ParentGroup;

            public NewGroupInfo(string groupName, string parentGroup)
            {
                GroupName = groupName;
                ParentGroup = parentGroup;
            }
        }
        /// <summary>
        /// Pairs a constraint taken off a table with that table's name, so AddConstraints can put
        /// it back on the correct table after a primary key change.
        /// </summary>
        struct ConstraintInfo
        {
            public string GroupName;
            public Constraint ConstraintData;

            public ConstraintInfo(string groupName, Constraint constraintData)
            {
                GroupName = groupName;
                ConstraintData = constraintData;
            }
        }
        #endregion

        #region Classes
        /// <summary>
        /// Orders DICT rows by their DICT_HDNG text using string.CompareTo, which is
        /// culture-sensitive; a DBNull cell compares as an empty string.
        /// </summary>
        public class DictionaryRowHeaderSort : IComparer<DataRow>
        {
            public int Compare(DataRow x, DataRow y)
            {
                return x["DICT_HDNG"].ToString().CompareTo(y["DICT_HDNG"].ToString());
            }
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// The merged result of every stored file. SetVersion reads the schema into it, storeFiles
        /// merges each file into it, and ResetProjectSubmission replaces it with an empty DataSet.
        /// </summary>
        private DataSet _storedData = new DataSet();
        /// <summary>
        /// Static cache of schema-only DataSets keyed by schema file name. It is filled and used
        /// only when AGSConversion.StoreDictionaries is set, and storeFile always hands out a
        /// Clone, so tables or columns added for one file do not reach the cached copy.
        /// </summary>
        private static Dictionary<string, DataSet> _datasetTemplateTable;
        private string _projectName = String.Empty;
        /// <summary>
        /// _fileErrors holds parse errors copied from each file plus per-file storage problems and
        /// is kept across storeFiles calls; _generalErrors holds results of the checks over the
        /// merged data and is cleared at the start of each storeFiles.
        /// </summary>
        private ArrayList _fileErrors = new ArrayList();
        private ArrayList _generalErrors = new ArrayList();
        /// <summary>
        /// Queue of parsed files waiting for storeFiles, which takes them from the front and
        /// removes each one after merging it.
        /// </summary>
        private List<AGSFile> _agsFile = new List<AGSFile>();
        /// <summary>
        /// _loadingFiles keeps the raw objects passed to loadFiles; _submissionFiles gets the
        /// FilePath of each file once storeFile has finished with it.
        /// </summary>
        private ArrayList _loadingFiles = new ArrayList();
        private ArrayList _submissionFiles = new ArrayList();
        /// <summary>
        /// Holds the embedded schema file name chosen by SetVersion, such as "AGSv4.xsd", not a
        /// version number; it stays empty until a version is set, and every version test in this
        /// class compares against these names.
        /// </summary>
        private string _agsVersion = string.Empty;
        private ArrayList _upgradedErrors = new ArrayList();

        /// <summary>
        /// Sorted views cached across calls so FindRows lookups can be reused. Each one is rebuilt
        /// when the table it is bound to is not the table in the DataSet currently being filled,
        /// which happens for every new per-file DataSet.
        /// </summary>
        private DataView _lineReferenceUnitsView;
        private DataView _lineReferenceTypesView;
        private DataView _unitsStoreView;
        private DataView _typesStoreView;
        #endregion

        #region Constructors
        public ProjectSubmission() { }

        /// <summary>
        /// When initialDataSet is given, that same DataSet object becomes _storedData, so the
        /// caller's instance is filled and changed by later calls, and its existing dictionary
        /// entries can be used.
        /// </summary>
        public ProjectSubmission(string projectName, DataSet initialDataSet = null)
        {
            _projectName = projectName;
            // Allow an initial data set to be passed in. This allows you to add new 
            // dictionary entries and refer to them in the MakeDictionary.
            if (initialDataSet != null)
                _storedData = initialDataSet;
        }

        /// <summary>
        /// The only place AddSourcePathToFileTable is set; the other constructors leave it false,
        /// so no Source column is added.
        /// </summary>
        public ProjectSubmission(string projectName, bool storeSourceInFileTable) : this(projectName, null)
        {
            AddSourcePathToFileTable = storeSourceInFileTable;
        }
        #endregion

        #region Methods

        #region Main Methods

        /// <summary>
        /// Load File takes the data loaded from an AGS file and stores it in the project submission
        /// </summary>
        /// <param name="files"></param>
        /// <param name="fileNames"></param>
        /// <exception cref="AGSException">The number of files must match the number of corresponding fileNames</exception>
        /// <exception cref="AGSException">File data can not be null</exception>
        public void loadFiles(object[] files, string[] fileNames)
        {
            // Both arrays are required and must be the same length, because files[i] is loaded
            // under the name fileNames[i].
            if (files == null || fileNames == null)
                throw new AGSException("Null data passed to ProjectSubmission");
            if (files.Length != fileNames.Length)
                throw new AGSException("Passed files do not match file names");

            // Seeds the project id and AGS version from the first PROJ row already stored, so
            // files loaded in a later call are compared against the project that is already
            // stored. An empty entry means not known yet, and the first file that supplies a value
            // sets it.
            string[] projInfo = findProjInfo(_storedData);

            for (int f = 0; f < files.Length; f++)
            {
                // LoadFile parses the raw file into groups; parse problems stay in the AGSFile's
                // own error list and are copied into _fileErrors only when storeFiles processes
                // the file.
                AGSFile agsfile = new AGSFile(files[f], fileNames[f]);
                agsfile.LoadFile();
                // The Source column is appended to the parsed FILE group here; storeFile adds the
                // matching column to the FILE table, so the header, unit, type and data counts
                // stay aligned.
                if (AddSourcePathToFileTable)
                    AddSourceFileColumnToFileTable(agsfile);
                // Adds message 6 to the file when the passed file object is already listed in
                // _submissionFiles; the file is still queued.
                if (_submissionFiles.Contains(files[f]))
                {
                    agsfile.AddFileError(6, "");
                }

                // Only the first data line of each PROJ group is compared; further PROJ rows are
                // handled later by checkProjGroup.
                for (int fi = 0; fi < agsfile.AGSGroups.Count; fi++)
                {
                    if (((AGSGroup)agsfile.AGSGroups[fi]).GroupName.ToUpper() == "PROJ")
                    {
                        AGSGroup group = (AGSGroup)agsfile.AGSGroups[fi];
                        ArrayList headers = ((AGSGroup)agsfile.AGSGroups[fi]).Headers.ReturnData();
                        ArrayList data = ((AGSGroup)agsfile.AGSGroups[fi]).Data.ReturnData();
                        for (int i = 0; i < headers.Count; i++)
                        {
                            if (((string)headers[i]).ToUpper() == "PROJ_ID" && data.Count > 0)
                            {
                                // Example: the first file with PROJ_ID "P1" sets projInfo[0]. A
                                // later file with "p1" passes, because both sides are upper-cased.
                                // A file with "P2" gets message 34 carrying "P2".
                                if (projInfo[0] == "")
                                    projInfo[0] = (string)((ArrayList)data[0])[i];
                                else
                                {
                                    if (((string)((ArrayList)data[0])[i]).ToUpper() != projInfo[0].ToUpper())
                                        agsfile.AddFileError(34, (string)((ArrayList)data[0])[i]);
                                }
                            }
                            if (((string)headers[i]).ToUpper() == "PROJ_AGS" && data.Count > 0)
                            {
                                // Seeding comes before the comparison, so the file that supplies
                                // the version always matches itself. Any later file whose PROJ_AGS
                                // differs, ignoring case, gets message 19.
                                if (projInfo[1] == "")
                                    projInfo[1] = (string)((ArrayList)data[0])[i];
                                if (((string)((ArrayList)data[0])[i]).ToUpper() != projInfo[1].ToUpper())
                                    agsfile.AddFileError(19, "");
                            }
                        }
                    }
                }



                // The file is only queued here; nothing reaches _storedData until storeFiles runs.
                _agsFile.Add(agsfile);
                if (fileLoaded != null)
                    fileLoaded();
            }
            _loadingFiles.AddRange(files);
            if (filesLoaded != null)
                filesLoaded();
        }

        /// <summary>
        /// For each group named exactly "FILE", appends a Source header, an empty unit, type "X",
        /// and the file's path to every data line. This keeps each line as long as the header list,
        /// which storeGroup relies on when indexing by header position.
        /// </summary>
        private void AddSourceFileColumnToFileTable(AGSFile newFile)
        {
            foreach (AGSGroup group in newFile.AGSGroups)
            {
                if (group.GroupName.Equals("FILE"))
                {
                    group.Headers.ReturnData().Add("Source");
                    group.Units.ReturnData().Add(string.Empty);
                    group.Types.ReturnData().Add("X");
                    foreach (ArrayList dataRow in group.Data.ReturnData())
                    {
                        dataRow.Add(newFile.FilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the stored data for the Project name and AGS version file it has been submitted in
        /// </summary>
        /// <param name="dataStore"></param>
        /// <returns>Array containing the Project name (first element) and the AGS version(second element)</returns>
        private string[] findProjInfo(DataSet dataStore)
        {
            // Reads only the first PROJ row. DBNull cells stay
            // as empty strings.
            if (dataStore.Tables.Contains("PROJ") && dataStore.Tables["PROJ"].Rows.Count > 0)
            {
                // Element 0 is the project id and element 1 is the raw PROJ_AGS text. The casts
                // assume both columns hold strings.
                string[] projInfo = { "", "" };
                if (dataStore.Tables["PROJ"].Rows[0]["PROJ_ID"] != DBNull.Value)
                    projInfo[0] = (string)dataStore.Tables["PROJ"].Rows[0]["PROJ_ID"];
                if (dataStore.Tables["PROJ"].Rows[0]["PROJ_AGS"] != DBNull.Value)
                    projInfo[1] = (string)dataStore.Tables["PROJ"].Rows[0]["PROJ_AGS"];
                return projInfo;
            }
            string[] noInfo = { "", "" };
            return noInfo;
        }

        /// <summary>
        /// Stores the data of the loaded file in the project submission
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public void storeFiles()
        {
            // The version is decided once. If no version is set and files are queued, findVersion
            // reads the queued files and SetVersion loads the matching schema into _storedData. A
            // version set earlier by the caller is kept.
            if (_agsVersion.Length < 1)
                if (_agsFile.Count > 0)
                {
                    string version = findVersion(_agsFile.ToArray());
                    SetVersion(version);
                }

            // The checks below run again over the whole merged data, so the previous round's
            // general messages are dropped to avoid duplicates; _fileErrors is kept.
            _generalErrors.Clear();
            // Constraints stay off while files are merged so that duplicates, nulls and missing
            // parents do not throw part way through; they are switched back on at the end, where
            // any breach is turned into messages.
            _storedData.EnforceConstraints = false;
            AGSFile file = null;
            while (_agsFile.Count > 0)
            {
                // Each file's own parse errors are copied before storeFile, because storeFile
                // clears the file's groups.
                file = (AGSFile)_agsFile[0];
                _fileErrors.AddRange(file.ReturnErrors());
                DataSet data = storeFile(file);
                mergeData(_storedData, data);
                _agsFile.RemoveAt(0);


            }
            // The version 2 schema skips all pick list checks and the SAMP link and blank field
            // checks.
            if (_agsVersion != "AGSv2.xsd") // no cnmt for v2
            {
                // For both version 4 schemas, when DICT has rows and ABBR has no DICT_STAT or
                // DICT_TYPE entries, the built-in version 4 list entries for those two headings
                // are copied into ABBR with ABBR_LIST "AGS4". This lets those dictionary codes
                // pass OldPickListCheck.
                if (_agsVersion.Equals("AGSv4.xsd") || _agsVersion.Equals("AGSv4_NZ.xsd"))
                {
                    // we should add pick lists abbreviations required in version 4 because they were not required in version 3
                    Dict dict = new Dict();
                    dict.Version = Dict.VersionType.v4;
                    var dictTable = _storedData.Tables["DICT"];
                    if (dictTable.Rows.Count > 0)
                    {
                        var dictStatTypes = dict.DataSet.Tables["ABBRLIST"].Select("(HEAD LIKE 'DICT_STAT' OR HEAD LIKE 'DICT_TYPE') AND VERS = '(4.0)'");
                        var abbrTable = _storedData.Tables["ABBR"];
                        DataRow[] addedDictStatTypes = abbrTable.Select("ABBR_HDNG LIKE 'DICT_STAT' OR ABBR_HDNG LIKE 'DICT_TYPE'");
                        if (addedDictStatTypes.Length == 0)
                        {

                            DataRow abbrRow = null;
                            foreach (var existingRow in dictStatTypes)
                            {
                                abbrRow = abbrTable.NewRow();
                                abbrRow["ABBR_HDNG"] = existingRow["HEAD"];
                                abbrRow["ABBR_CODE"] = existingRow["CODE"];
                                abbrRow["ABBR_DESC"] = existingRow["DESC"];
                                abbrRow["ABBR_LIST"] = "AGS4";
                                abbrTable.Rows.Add(abbrRow);
                            }
                        }
                    }
                }


                // First checks every column listed in ABBR_PICKLIST against ABBR, then checks
                // FILE_FSET values in every table against the FILE table's own FILE_FSET values.
                OldPickListCheck("ABBR", _storedData);
                pickListCheck(_storedData, "FILE", "FILE_FSET", "FILE_FSET");


                // The SAMP_LINK check runs only for the exact "AGSv4.xsd" schema, not for the NZ
                // variant.
                if (_agsVersion.Equals("AGSv4.xsd"))
                {
                    DataTable ds = _storedData.Tables["SAMP"];
                    if (ds != null)
                    {
                        string delim = null;
                        // TRAN_RCON separates several links in one SAMP_LINK cell, and TRAN_DLIM
                        // separates a link's group name from its key values. Only the first
                        // character of each is used, and each is null when TRAN is missing or the
                        // cell is empty.
                        string tranDLIM = GetTranValue(_storedData, "TRAN_DLIM");
                        string rcon = GetTranValue(_storedData, "TRAN_RCON");
                        char[] delimiters = null;
                        char[] rconDelimiters = null;
                        if (tranDLIM != null && tranDLIM.Length > 0)
                        {
                            delimiters = new char[1] { tranDLIM[0] };
                        }
                        if (rcon != null && rcon.Length > 0)
                        {
                            rconDelimiters = new char[1] { rcon[0] };
                        }
                        string[] dtDelims = null;
                        DataTable dt = null;
                        List<DataRow> matchingRows = new List<DataRow>();
                        bool add = false;
                        string compareValue = null;

                        DataTable lineReference = _storedData.Tables["LINE_REFERENCE"];
                        DataRow[] lineReferenceRow = null;
                        int lineNumber = 0;
                        string fileName = string.Empty;
                        // Example with DLIM "|" and RCON "+": "LOCA|BH1+GEOL|BH1|1.0" holds two
                        // links. The first needs exactly one LOCA row whose column 0 is "BH1". The
                        // second needs exactly one GEOL row whose columns 0 and 1 are "BH1" and
                        // "1.0".
                        foreach (DataRow dr in ds.Rows)
                        {
                            delim = dr["SAMP_LINK"] as string;

                            // Finds the SAMP row's source location for the warnings. If no
                            // LINE_REFERENCE row is found, fileName and lineNumber keep the values
                            // from the previous SAMP row, or their start values for the first row.
                            lineReferenceRow = lineReference.Select("GROUP = 'SAMP' AND HASHKEY = '" + getKey(ds.PrimaryKey, dr).ToString() + "'");
                            if (lineReferenceRow.Length > 0)
                            {
                                // LINE_REFERENCE rows are read by position: 0 group, 1 hashed key,
                                // 2 file name, 3 line number stored as text.
                                lineNumber = int.Parse((string)lineReferenceRow[0][3]);
                                fileName = (string)lineReferenceRow[0][2];
                            }

                            if (delim != null)
                            {
                                // When TRAN_RCON is absent, rconDelimiters is null, and
                                // String.Split then splits on white space.
                                foreach (string delimInstanceString in delim.Split(rconDelimiters))
                                {
                                    if (delimInstanceString.Length > 0)
                                    {
                                        dtDelims = delimInstanceString.Trim().Split(delimiters);

                                        // A link without the TRAN_DLIM text gives warning 112.
                                        // Fewer than two parts gives 111. An unknown group gives
                                        // 110. No matching row gives 108, and more than one gives
                                        // 109.
                                        if (tranDLIM == null || !delimInstanceString.Contains(tranDLIM))
                                        {
                                            var information = new Information(Information.Type.Warning, fileName, lineNumber, 0, 0, 112, ds.TableName);
                                            _generalErrors.Add(information);
                                        }
                                        else if (dtDelims.Length >= 2)
                                        {
                                            dt = _storedData.Tables[dtDelims[0]];
                                            if (dt != null)
                                            {
                                                foreach (DataRow rw in dt.Rows)
                                                {
                                                    add = true;
                                                    // Link values are matched, in order, against the
                                                    // target table's leading columns from column 0. Link
                                                    // values are trimmed but cells are compared exactly,
                                                    // and a null or non-string cell rejects the row.
                                                    for (int i = 1, j = 0; i < dtDelims.Length && j < dt.Columns.Count; i++, j++)
                                                    {
                                                        compareValue = rw[j] as string;
                                                        if (compareValue == null || (compareValue != null && !compareValue.Equals(dtDelims[i].Trim())))
                                                        {
                                                            add = false;
                                                            break;
                                                        }
                                                    }
                                                    if (add)
                                                        matchingRows.Add(rw);
                                                }
                                                if (matchingRows.Count == 0)
                                                {
                                                    var information = new Information(Information.Type.Warning, fileName, lineNumber, 0, 0, 108, ds.TableName);
                                                    _generalErrors.Add(information);
                                                }
                                                else if (matchingRows.Count > 1)
                                                {
                                                    var information = new Information(Information.Type.Warning, fileName, lineNumber, 0, 0, 109, ds.TableName);
                                                    _generalErrors.Add(information);
                                                }
                                                // The list is reused for every link, so it is
                                                // emptied after each one is judged.
                                                matchingRows.Clear();
                                            }
                                            else
                                            {
                                                var information = new Information(Information.Type.Warning, fileName, lineNumber, 0, 0, 110, ds.TableName);
                                                _generalErrors.Add(information);
                                            }
                                        }
                                        else
                                        {
                                            var information = new Information(Information.Type.Warning, fileName, lineNumber, 0, 0, 111, ds.TableName);
                                            _generalErrors.Add(information);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Blank checks on REQUIRED fields apply only to this schema.
                    CheckForBlanks(_storedData);
                }
                else
                    pickListCheck(_storedData, "CODE", "CODE_CODE", "CNMT_TYPE");

            }

            if (pickChecked != null)
                pickChecked();

            // Unit checks are skipped for the version 2 schema.
            if (_agsVersion != "AGSv2.xsd")
                checkUnits(_storedData);

            if (unitChecked != null)
                unitChecked();

            try
            {
                // Row errors left from earlier rounds are cleared first, so only the breaches
                // found when constraints are switched back on are reported.
                if (_storedData.HasErrors)
                {
                    for (int i = 0; i < _storedData.Tables.Count; i++)
                    {
                        DataRow[] Drows = _storedData.Tables[i].GetErrors();
                        foreach (System.Data.DataRow tempDataRow in Drows)
                            tempDataRow.ClearErrors();
                    }
                }
                // Switching constraints back on checks all rows. If that throws, the DataSet marks
                // the offending rows with RowError, and recordErrors reads those marks.
                _storedData.EnforceConstraints = true;
            }
            catch (Exception)
            {
                recordErrors(_storedData);
            }

            if (errorsChecked != null)
                errorsChecked();

            if (filesStored != null)
                filesStored();
        }

        /// <summary>
        /// Turns REQUIRED_FIELDS column names into a group-to-headings map, then reports message 70
        /// for each row whose listed heading holds an empty string. DBNull cells are not reported,
        /// and a row with no LINE_REFERENCE entry is skipped.
        /// </summary>
        private void CheckForBlanks(DataSet data)
        {
            var f = new Dictionary<String, List<String>>();
            string groupName = null;
            char[] splitChar = "_".ToCharArray();
            string[] splitHeader = null;
            foreach (DataColumn dc in data.Tables["REQUIRED_FIELDS"].Columns)
            {
                // Only names with exactly two "_"-separated parts are used. For example
                // "LOCA_TYPE" adds LOCA_TYPE under LOCA, while a three-part name such as
                // "SAMP_REF_X" is ignored.
                splitHeader = dc.ColumnName.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                if (splitHeader.Length == 2)
                {
                    groupName = splitHeader[0];
                    if (!f.ContainsKey(groupName))
                        f.Add(groupName, new List<string>());

                    f[groupName].Add(groupName + splitChar[0] + splitHeader[1]);
                }
            }
            DataTable dt = null;
            string cellValue = null;
            DataTable lineReference = data.Tables["LINE_REFERENCE"];
            DataRow[] lineReferenceRow = null;
            foreach (string groupKey in f.Keys)
            {
                dt = data.Tables[groupKey];
                foreach (DataRow dr in dt.Rows)
                {
                    foreach (string subItem in f[groupKey])
                    {
                        // The as-cast gives null for DBNull, so only cells holding an empty string
                        // count as blank.
                        cellValue = dr[subItem] as string;
                        if (cellValue != null && cellValue.Length == 0)
                        {
                            lineReferenceRow = lineReference.Select("GROUP = '" + groupKey + "' AND HASHKEY = '" + getKey(dt.PrimaryKey, dr).ToString() + "'");
                            if (lineReferenceRow.Length > 0)
                            {
                                var information = new Information(Information.Type.Error, (string)lineReferenceRow[0][2], int.Parse((string)lineReferenceRow[0][3]), 0, 0, 70, dt.TableName, subItem);
                                _generalErrors.Add(information);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Finds the version of AGS of the passed files
        /// </summary>
        /// <param name="files"></param>
        /// <returns><b>3.0</b> or <b>2.0</b></returns>
        private string findVersion(AGSFile[] files)
        {
            // errorMessage becomes true when a file reports a missing TRAN or TYPE group, or when
            // a file contains a TRAN group; the first such file ends the scan. It decides between
            // reading PROJ_AGS and reading TRAN_AGS.
            bool errorMessage = false;
            AGSGroup groupTran = null;
            foreach (AGSFile file in files)
            {
                // The message texts are compared exactly, so only these two parse messages count.
                foreach (COMInformation fileError in file.ReturnErrors())
                    if (fileError.Message.Equals("No TRAN group was found.") || fileError.Message.Equals("No TYPE group was found."))
                    {
                        errorMessage = true;
                        break;
                    }
                if (!errorMessage)
                {
                    foreach (AGSGroup group in file.AGSGroups)
                    {
                        if (group.GroupName.ToUpper().Trim().Equals(TABLE_TRAN))
                        {
                            errorMessage = true;
                            groupTran = group;
                            break;
                        }
                    }
                }
                if (errorMessage)
                    break;
            }
            // No file had a TRAN group or either missing-group message, so PROJ_AGS from the first
            // PROJ group that has that heading decides. If none has it, "3.1" is returned, which
            // SetVersion maps to the 3.1 schema.
            if (errorMessage == false) // if there is no 'TRAN' table lets assume AGS 2
            {
                foreach (AGSFile file in files)
                {
                    for (int f = 0; f < file.AGSGroups.Count; f++)
                    {
                        if (((AGSGroup)file.AGSGroups[f]).GroupName.ToUpper() == "PROJ")
                        {
                            ArrayList headers = ((AGSGroup)file.AGSGroups[f]).Headers.ReturnData();
                            for (int i = 0; i < headers.Count; i++)
                            {
                                if (((string)headers[i]).ToUpper() == "PROJ_AGS")
                                {
                                    ArrayList data = ((AGSGroup)file.AGSGroups[f]).Data.ReturnData();
                                    // With one data line the cell is returned as it is; with
                                    // several lines, each column is joined across lines first.
                                    if (data.Count == 1)
                                    {
                                        return ((ArrayList)data[0])[i] as string;
                                    }
                                    else
                                    {
                                        var mergedLines = MergeContinuationLines(data);
                                        return mergedLines[i];
                                    }
                                }
                            }
                        }
                    }
                }
                return "3.1";
            }
            else if (groupTran != null)
            {
                // Counts headers up to TRAN_AGS. If the heading is absent, the count equals the
                // number of headers, which the bounds check below rejects for lines of that
                // length.
                int tranAgsIndex = 0;
                foreach (string header in groupTran.Headers.ReturnData())
                {
                    if (header.Equals("TRAN_AGS"))
                        break;
                    tranAgsIndex++;
                }
                ArrayList tranData = groupTran.Data.ReturnData();
                // Otherwise "4.0" is returned, including when TRAN_AGS is absent or TRAN has
                // several data lines. The returned text is passed to SetVersion.
                if (tranAgsIndex > 0 && tranData != null && tranData.Count == 1 && tranData[0] is ArrayList)
                {
                    // Only a single TRAN data line is read; the cell text, such as "4.1", goes to
                    // SetVersion.
                    ArrayList firstLine = (ArrayList)tranData[0];
                    if (tranAgsIndex < firstLine.Count)
                    {
                        var result = firstLine[tranAgsIndex];
                        if (result != null)
                            return result as string;
                    }

                }
            }
            return "4.0";
        }

        /// <summary>
        /// Joins each column's text across all data lines. All columns of the first line are taken,
        /// but column 0 is skipped on every later line. Example: ["P1","3."] then ["X","1"] gives
        /// ["P1","3.1"]. Null cells add nothing, and the result length follows the first line.
        /// </summary>
        private static string[] MergeContinuationLines(ArrayList allLines)
        {
            if (allLines != null)
            {
                StringBuilder[] mergedLine = new StringBuilder[((ArrayList)allLines[0]).Count];
                ArrayList line = null;
                int startFrom = 0; //dont merge first line as it is aleady contained as a string
                for (int i = 0; i < allLines.Count; i++)
                {
                    line = (ArrayList)allLines[i];
                    for (int colIndex = startFrom; colIndex < line.Count; colIndex++)
                    {
                        if (mergedLine[colIndex] == null)
                            mergedLine[colIndex] = new StringBuilder();
                        if (line[colIndex] != null)
                            mergedLine[colIndex].Append(line[colIndex]);
                    }
                    startFrom = 1; //start from second entry onwards
                }
                string[] result = new string[mergedLine.Length];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = mergedLine[i].ToString();
                }
                return result;
            }
            throw new ArgumentNullException("line");
        }

        /// <summary>
        /// Stores the data of a loaded AGS file
        /// </summary>
        /// <exception cref="Exception">File Name</exception>
        /// <param name="file"></param>
        /// <returns>Dataset containing the stored data</returns>
        private DataSet storeFile(AGSFile file)
        {
            // Builds an empty per-file DataSet from the embedded schema named "<assembly
            // name>.ags.<schema file>", with constraints off so that loading cannot throw on bad
            // rows.
            DataSet dataStore = null;
            if (AGSConversion.StoreDictionaries)
            {
                if (_datasetTemplateTable == null)
                    _datasetTemplateTable = new Dictionary<string, DataSet>();
                // The schema for a version is read once and cached; Clone copies the structure
                // without rows, so each file starts empty.
                if (!_datasetTemplateTable.ContainsKey(_agsVersion))
                {
                    dataStore = new DataSet();
                    string pathName = Assembly.GetExecutingAssembly().GetName().Name + ".ags." + _agsVersion;
                    dataStore.ReadXmlSchema(Assembly.GetExecutingAssembly().GetManifestResourceStream(pathName));
                    dataStore.EnforceConstraints = false;
                    _datasetTemplateTable.Add(_agsVersion, dataStore);
                }
                dataStore = _datasetTemplateTable[_agsVersion].Clone();
            }
            else
            {
                dataStore = new DataSet();
                string pathName = Assembly.GetExecutingAssembly().GetName().Name + ".ags." + _agsVersion;
                dataStore.ReadXmlSchema(Assembly.GetExecutingAssembly().GetManifestResourceStream(pathName));
                dataStore.EnforceConstraints = false;
            }
            // The order matters. CheckDictFile prepares DICT columns. storeSpecificGroups stores
            // the GROUP_ORDER groups, including DICT data, and removes them from the file.
            // AddDICTData then uses the stored DICT rows to add user tables and columns before the
            // remaining groups are stored into them.
            CheckDictFile(dataStore, file);
            storeSpecificGroups(dataStore, file);

            AddDICTData(dataStore, file);

            List<string> groupFieldNames = null;
            List<string> headerNames = null;
            Dictionary<string, string> headerHash = null;
            DataTable dataTable = null;
            Information information = null;
            if (AddSourcePathToFileTable)
            {
                // Matches the Source header that loadFiles appended to the parsed FILE group when
                // the same option is on.
                dataStore.Tables["FILE"].Columns.Add("Source");
            }
            // Only groups not already taken out by storeSpecificGroups are left to store here.
            for (int f = 0; f < file.AGSGroups.Count; f++)
            {
                storeGroup((AGSGroup)file.AGSGroups[f], file.FilePath, dataStore);
            }

            // The checks in this loop see only the groups still in the file, so groups stored
            // through GROUP_ORDER are not checked here.
            foreach (AGSGroup group in file.AGSGroups)
            {
                _generalErrors.AddRange(group.DelayedErrors);

                string tableName = group.GroupName;
                string actualGroup = null;

                // Headers shaped like four letters or digits, "_", then one to four characters
                // name their owning group, for example SAMP_TOP names SAMP. A header naming a
                // group with no table gives message 73, except for SPEC and TEST.
                Regex regexTestGroup = new Regex(@"^(?<group>[A-Z0-9]{4})_(?<header>[A-Z0-9]{1,4})$");
                Match m = null;
                foreach (string header in group.Headers.ReturnData())
                {
                    m = regexTestGroup.Match(header);
                    if (m.Success)
                    {
                        actualGroup = m.Groups["group"].Value;
                        if (!actualGroup.Equals("SPEC") && !actualGroup.Equals("TEST"))
                            if (!dataStore.Tables.Contains(actualGroup))
                            {
                                information = new Information(Information.Type.Error, file.FilePath, group.Headers.LineNumber, 0, 0, 73, group.GroupName);
                                information.ExtraMessage = header;
                                _generalErrors.Add(information);
                            }
                    }
                }

                // Builds the expected heading list from the schema columns present in the file, in
                // schema column order, followed by this group's DICT HEADING rows. This list is
                // compared with the transmitted headers below.
                if (dataStore != null && dataStore.Tables.Contains(tableName))
                {
                    dataTable = dataStore.Tables[group.GroupName];
                    groupFieldNames = new List<string>(dataTable.Columns.Count);
                    headerNames = new List<string>();
                    headerHash = new Dictionary<string, string>();

                    foreach (string header in group.Headers.ReturnData())
                    {
                        headerNames.Add(header);
                        if (!headerHash.ContainsKey(header))
                        {
                            headerHash.Add(header, header);
                        }
                    }
                    Dictionary<string, bool> dictionaryPath = new Dictionary<string, bool>();
                    string columnName = null;
                    object dictGrpValue = null;
                    foreach (DataColumn dataColumn in dataTable.Columns)
                    {
                        if (headerHash.ContainsKey(dataColumn.ColumnName))
                        {
                            columnName = dataColumn.ColumnName;
                            groupFieldNames.Add(columnName);
                            if (!dictionaryPath.ContainsKey(columnName))
                                dictionaryPath.Add(columnName, true);
                        }
                    }

                    if (dataStore.Tables.Contains("DICT"))
                    {
                        DataRow[] rows = dataStore.Tables["DICT"].Select("DICT_TYPE = 'HEADING' AND DICT_GRP = '" + tableName + "'");
                        object dictStat = null;

                        Array.Reverse(rows);
                        foreach (DataRow row in rows)
                        {
                            dictGrpValue = row["DICT_HDNG"];
                            dictStat = row["DICT_STAT"];

                            if (dictGrpValue != null)
                            {
                                columnName = dictGrpValue.ToString();

                                groupFieldNames.Add(columnName);
                                if (!dictionaryPath.ContainsKey(columnName))
                                    dictionaryPath.Add(columnName, dictStat == null ? false : dictStat.ToString().Equals("KEY") || dictStat.ToString().Equals("REQUIRED") || dictStat.ToString().Equals("KEY+REQUIRED"));
                            }
                        }
                    }
                    // When the counts agree, the version 4 schema also checks the order position
                    // by position and warns once (message 107) at the first heading out of place.
                    // When they differ, each header not known, even after removing "?", gives
                    // message 69, except in ABBR.
                    if (groupFieldNames.Count == headerNames.Count)
                    {
                        if (_agsVersion.Equals("AGSv4.xsd"))
                        {
                            string groupColumnName = null;
                            for (int i = 0; i < groupFieldNames.Count; i++)
                            {
                                if (!groupFieldNames[i].Equals(groupColumnName = headerNames[i]))
                                {
                                    information = new Information(Information.Type.Warning, file.FilePath, group.Headers.LineNumber, 0, 0, 107, group.GroupName);
                                    information.ExtraMessage = groupColumnName;
                                    _generalErrors.Add(information);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (string header in group.Headers.ReturnData())
                        {
                            if (!dictionaryPath.ContainsKey(header) && !dictionaryPath.ContainsKey(header.Replace("?", string.Empty)) && !group.GroupName.Equals("ABBR"))
                            {
                                information = new Information(Information.Type.Error, file.FilePath, group.Headers.LineNumber, 0, 0, 69, group.GroupName);
                                information.ExtraMessage = header;
                                _generalErrors.Add(information);
                            }
                        }
                    }
                }
                // Headings of type PA and PU are added as string columns to ABBR_PICKLIST and
                // EXTRA_UNITS, so OldPickListCheck and checkUnits cover them.
                InsertNewPicklistColumns(dataStore.Tables["ABBR_PICKLIST"], group.PAHeadings);
                InsertNewPicklistColumns(dataStore.Tables["EXTRA_UNITS"], group.PUHeadings);
            }

            // if this is AGS4 then check that all types are defined in the TYPE group
            if (file.AGSVersion >= 4)
            {
                // For files of version 4 or later, every code on every group's TYPE line must
                // appear in TYPE_TYPE; each unknown occurrence gives one message. A schema with no
                // TYPE table throws instead.
                var typeTable = dataStore.Tables["TYPE"];
                if (typeTable != null)
                {
                    foreach (AGSGroup group in file.AGSGroups)
                    {
                        foreach (string t in group.Types.ReturnData())
                        {
                            if (!IsDataTypeInTypeTable(typeTable, t))
                            {
                                information = new Information(Information.Type.Error, file.FilePath, group.Types.LineNumber, 0, 0, ERROR_UNDEFINED_TYPE, group.GroupName);
                                information.ExtraMessage = t;
                                _generalErrors.Add(information);
                            }
                        }
                    }
                }
                else
                {
                    throw new AGSException("Unable to find TYPE table.");
                }
            }
            // The parsed groups are dropped after storage; from here on the file's data exists
            // only in the returned DataSet.
            file.AGSGroups.Clear();

            // Runs before the merge, so only this file's own PROJ rows are checked.
            checkProjGroup(dataStore);
            _submissionFiles.Add(file.FilePath);
            if (fileStored != null)
                fileStored();
            return dataStore;
        }

        /// <summary>
        /// True when any TYPE row has TYPE_TYPE equal to dataType, using a DataTable filter
        /// expression.
        /// </summary>
        private static bool IsDataTypeInTypeTable(DataTable typeTable, string dataType)
        {
            if (typeTable == null)
            {
                throw new ArgumentNullException("typeTable");
            }
            if (dataType == null)
            {
                throw new ArgumentNullException("dataType");
            }
            return typeTable.Select("TYPE_TYPE = '" + dataType + "'").Length > 0;
        }
        /// <summary>
        /// Adds each name that is not already a column, as a string column, and returns only the
        /// names it added, so repeated headings add nothing.
        /// </summary>
        private static string[] InsertNewPicklistColumns(DataTable table, string[] values)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            List<string> addedColumns = new List<string>();
            foreach (string value in values)
            {
                if (!table.Columns.Contains(value))
                {
                    table.Columns.Add(value, typeof(string));
                    addedColumns.Add(value);
                }
            }
            return addedColumns.ToArray();
        }
        /// <summary>
        /// GROUP_ORDER holds no rows; its column names list the groups to store first, in column
        /// order. Matching file groups, compared case-insensitively, are stored and removed from
        /// the file, and j-- keeps the index on the element that moved into the removed slot.
        /// </summary>
        private void storeSpecificGroups(DataSet dataStore, AGSFile file)
        {
            DataTable columnOrder = dataStore.Tables["GROUP_ORDER"];
            for (int i = 0; i < columnOrder.Columns.Count; i++)
            {
                for (int j = 0; j < file.AGSGroups.Count; j++)
                {
                    if (((AGSGroup)file.AGSGroups[j]).GroupName.ToUpper() == columnOrder.Columns[i].ColumnName.ToUpper())
                    {
                        storeGroup((AGSGroup)file.AGSGroups[j], file.FilePath, dataStore);
                        file.AGSGroups.RemoveAt(j);
                        j--;
                    }
                }
            }
        }
        /// <summary>
        /// Copies one parsed group into its table, records units and, for the version 4 schema,
        /// types, and adds one LINE_REFERENCE row per stored data row. Any exception is replaced by
        /// a general Exception naming the file.
        /// </summary>
        private void storeGroup(AGSGroup group, string fileName, DataSet dataStore)
        {
            try
            {
                DataTable lineReferenceTable = dataStore.Tables["LINE_REFERENCE"];
                lineReferenceTable.BeginLoadData();

                // A group with no table in the schema gives message 4 and is not stored.
                if (dataStore.Tables.Contains(group.GroupName))
                {
                    DataTable dataTable = dataStore.Tables[group.GroupName];
                    ArrayList headers = group.Headers.ReturnData();
                    // headerLoop lists the header positions to store, with the key's position
                    // first. It is empty when a key heading is missing, and then no rows are
                    // stored.
                    ArrayList headerLoop = headerCheck(headers, group, fileName, dataStore);

                    storeUnits(headers, group, fileName, dataStore, headerLoop);
                    // For the version 4 schema, fixed type codes are appended to the end of the
                    // ABBR and DICT TYPE lines before storeTypes, which reads types by header
                    // position and uses "U" for positions past the end.
                    if (_agsVersion.Equals("AGSv4.xsd"))
                    {
                        if (group.GroupName.Equals("ABBR", StringComparison.CurrentCultureIgnoreCase))
                        {
                            group.Types.ReturnData().Add("X");
                            group.Types.ReturnData().Add("X");
                            group.Types.ReturnData().Add("X");
                        }
                        else if (group.GroupName.Equals("DICT", StringComparison.CurrentCultureIgnoreCase))
                        {
                            group.Types.ReturnData().Add("PA");
                            group.Types.ReturnData().Add("X");
                            group.Types.ReturnData().Add("X");
                            group.Types.ReturnData().Add("PA");
                            group.Types.ReturnData().Add("PT");
                            group.Types.ReturnData().Add("X");
                            group.Types.ReturnData().Add("PU");
                            group.Types.ReturnData().Add("X");
                            group.Types.ReturnData().Add("X");
                            group.Types.ReturnData().Add("X");
                            group.Types.ReturnData().Add("X");
                        }
                        storeTypes(headers, group, fileName, dataStore, headerLoop);
                    }
                    if (((headerLoop != null) && (headerLoop.Count > 0)))
                    {
                        // Stores the group
                        ArrayList data = group.Data.ReturnData();
                        // Line numbers start at the group's first data line and advance once per
                        // data line, continuation lines included, so each stored row points at its
                        // own line.
                        int lineNumber = group.Data.LineNumber;
                        // Fetched once before the loop; getKey uses these columns to hash each new
                        // row for LINE_REFERENCE.
                        DataColumn[] primaryKeyColumns = dataTable.PrimaryKey;
                        DataRow dataRow = null;
                        dataTable.BeginLoadData();
                        for (int line = 0; line < data.Count; line++)
                        {
                            bool newLine = false;

                            ArrayList lineData = (ArrayList)data[line];
                            int key = (int)headerLoop[0];
                            // A key cell of "<CONT>", in any case, marks a continuation line. No
                            // row is created, and the line's values are appended to the previous
                            // row's cells; for example "xy" followed by a continuation "ab" stores
                            // "xyab". The key goes in column 0, which headerCheck treats as the
                            // key column.
                            if (String.Compare(lineData[key] as string, "<CONT>", true) != 0)
                            {
                                dataRow = dataTable.NewRow();
                                dataRow[0] = (string)(lineData[key] as string);
                                newLine = true;
                            }

                            // Continuation lines don't get a primary key set.

                            for (int head = 1; head < headerLoop.Count; head++)
                            {
                                // Indexes start at 1 because position 0 of headerLoop is the key,
                                // which was already written to dataRow[0].
                                int headKey = (int)headerLoop[head];
                                if (newLine)
                                    dataRow[headers[headKey].ToString()] = (string)lineData[headKey];
                                else
                                    dataRow[headers[headKey].ToString()] += (string)lineData[headKey];
                            }
                            if (newLine)
                            {
                                dataTable.Rows.Add(dataRow);
                                DataRow lineRow = lineReferenceTable.NewRow();
                                // The row's location is stored as group name, hashed key, file
                                // name and line number as text. Every later check finds rows by
                                // group and hash to report where they came from.
                                lineRow.ItemArray = new object[] { group.GroupName, getKey(primaryKeyColumns, dataRow), fileName, lineNumber.ToString() };
                                lineReferenceTable.Rows.Add(lineRow);
                            }
                            lineNumber++;
                        }
                        lineReferenceTable.EndLoadData();
                        dataTable.EndLoadData();
                    }
                }
                else
                {
                    _fileErrors.Add(new Information(Information.Type.Error, fileName, group.LineNumber, 0, 0, 4, group.GroupName));
                }
            }
            catch (Exception)
            {
                throw new Exception("Error storing file: " + fileName);
            }
        }
        /// <summary>
        /// Returns the header positions to store, with the key's position first, and logs header
        /// problems.
        /// </summary>
        private ArrayList headerCheck(ArrayList headers, AGSGroup group, string fileName, DataSet dataStore)
        {
            ArrayList headerLoop = new ArrayList(); // this contains the transmitted headers found 
            //in the data stores table
            DataTable dataTable = dataStore.Tables[group.GroupName];
            if (headers.Count < 1)
            { // if the group does not have any headings
                _fileErrors.Add(new Information(Information.Type.Error, fileName, group.LineNumber, 0, 0, 3, group.GroupName));
            }
            else
            {
                // Sets up key searching
                string key = dataTable.Columns[0].ColumnName.ToUpper();
                // The key is the table's first column, compared case-insensitively. Headers not in
                // the table are left out of the loop, and for non-version 4 schemas DICT headers
                // other than ?DICT_PGRP give message 20.
                int keyPos = 0;
                for (int i = 0; i < headers.Count; i++)
                {
                    string header = (string)headers[i];
                    if (!dataTable.Columns.Contains(header))
                    { // if the header does not exist in the group table
                        if (_agsVersion != null && !_agsVersion.Equals("AGSv4.xsd"))
                            if (group.GroupName.Equals("DICT") && String.Compare(header, "?DICT_PGRP", true) != 0)
                            {
                                _fileErrors.Add(new Information(Information.Type.Error, fileName, group.LineNumber, 0, 0, 20, group.GroupName, (string)headers[i]));
                            }
                    }
                    else
                    {
                        if (header.ToUpper() == key)
                            keyPos = i;
                        else
                            headerLoop.Add(i); // key excluded from data input
                    }
                }

                // Makes the key be first
                if (keyPos != 0)
                    _fileErrors.Add(new Information(Information.Type.Warning, fileName, group.Headers.LineNumber, 0, 0, 106, group.GroupName));
                // Example: headers [LOCA_TYPE, LOCA_ID, LOCA_GL] with key LOCA_ID give keyPos 1
                // and a loop of [1, 0, 2], plus warning 106 because the key is not first.
                headerLoop.Insert(0, keyPos);


                // Checks that the headings match the required headings
                // Cycles through the headings of the transmitted group and checks that they are in
                // there as headings for the data store group. This is to check if it misses any andatory headings.
            }
            // Every primary key column must appear among the headers, ignoring case. A missing one
            // empties the loop, so the group's data is not stored, and gives message 22, apart
            // from the ABBR case below.
            DataColumn[] keyCheck = dataTable.PrimaryKey;
            for (int i = 0; i < keyCheck.Length; i++)
            {
                bool missing = true;
                for (int headerTest = 0; headerTest < headers.Count; headerTest++)
                {
                    if (keyCheck[i].ColumnName.ToUpper() == ((string)headers[headerTest]).ToUpper())
                    {
                        missing = false;
                        break;
                    }
                }
                if (missing)
                {
                    headerLoop.Clear(); // If we can't find key, we don't want to process this data anymore

                    // Hack to not error on missing HEADINGs in the ABBR group for version 3 headers
                    if (!group.GroupName.Equals("ABBR") || (!keyCheck[i].ColumnName.Equals("ABBR_HDNG") && !keyCheck[i].ColumnName.Equals("ABBR_CODE")))
                        _fileErrors.Add(new Information(Information.Type.Error, fileName, group.LineNumber, 0, 0, 22, group.GroupName, keyCheck[i].ColumnName));

                }
            }

            return headerLoop;
        }
        /// <summary>
        /// TYPES_STORE keeps one type per field name across every file stored into this DataSet.
        /// The first type seen wins, a later different type gives message 61, and a field with no
        /// type on the line counts as "U".
        /// </summary>
        private void storeTypes(ArrayList headers, AGSGroup group, string fileName, DataSet dataStore, ArrayList headerLoop)
        {
            ArrayList types = group.Types.ReturnData();
            int offset = 0;
            // The views are kept in fields and rebuilt whenever the data set passed in has
            // different tables from the ones they are bound to.
            if (_lineReferenceTypesView == null || _lineReferenceTypesView.Table != dataStore.Tables["LINE_REFERENCE"])
                _lineReferenceTypesView = new DataView(dataStore.Tables["LINE_REFERENCE"], "GROUP = 'TYPES_STORE'", "HASHKEY, FILE_NAME, LINE_NUMBER", DataViewRowState.CurrentRows);
            // Indexed by field name so each header's earlier type can be found with FindRows.
            if (_typesStoreView == null || _typesStoreView.Table != dataStore.Tables["TYPES_STORE"])
                _typesStoreView = new DataView(dataStore.Tables["TYPES_STORE"], null, "FIELD_NAME", DataViewRowState.CurrentRows);

            for (int i = 0; i < headerLoop.Count; i++)
            {
                string headerName = (string)headers[(int)headerLoop[i]];

                DataRow row = null;
                DataRowView[] rows = _typesStoreView.FindRows(headerName);
                bool unique = true;
                if (rows.Length > 0)
                {
                    // When the type line is shorter than the header position, the incoming type is
                    // taken as "U" before comparing.
                    if ((string)rows[0][1] != (((int)headerLoop[i] < types.Count) ? (string)types[(int)headerLoop[i]] : "U"))
                    {
                        _fileErrors.Add(new Information(Information.Type.Error, fileName, Math.Max(0, group.Types.LineNumber), 0, 0, 61, group.GroupName));
                        unique = false;
                    }
                    else
                    {
                        row = rows[0].Row;
                    }
                }
                else
                {
                    row = dataStore.Tables["TYPES_STORE"].NewRow();
                    row["FIELD_NAME"] = headers[(int)headerLoop[i]];
                    row["TYPE"] = ((int)headerLoop[i] + offset < types.Count) ? types[(int)headerLoop[i] + offset] : "U";
                    dataStore.Tables["TYPES_STORE"].Rows.Add(row);
                }


                // Each TYPES_STORE row gets at most one LINE_REFERENCE row per file and line
                // number; a repeat of the same triple is skipped.
                if (unique)
                {
                    int hashKey = getKey(dataStore.Tables["TYPES_STORE"].PrimaryKey, row);
                    string lineNumber = group.Types.LineNumber.ToString();
                    // LINE_REFERENCE
                    DataRowView[] drv = _lineReferenceTypesView.FindRows(new object[] { hashKey, fileName, lineNumber });
                    if (drv.Length == 0)
                    {
                        DataRow lineReferenceRow = dataStore.Tables["LINE_REFERENCE"].NewRow();
                        lineReferenceRow.ItemArray = new object[] { "TYPES_STORE", hashKey, fileName, lineNumber };
                        dataStore.Tables["LINE_REFERENCE"].Rows.Add(lineReferenceRow);
                    }
                }
            }
        }

        /// <summary>
        /// Groups listed as NO_UNITS columns must have no UNIT line (message 23). Other groups must
        /// have one (message 24), except under the version 2 and version 4 schemas. When units are
        /// present, each field's unit is recorded in UNITS_STORE as in storeTypes: the first unit
        /// wins and a different later one gives message 25.
        /// </summary>
        private void storeUnits(ArrayList headers, AGSGroup group, string fileName, DataSet dataStore, ArrayList headerLoop)
        {
            ArrayList units = group.Units.ReturnData();

            // A listed group with an empty UNIT line passes without storing any units.
            if (dataStore.Tables["NO_UNITS"].Columns.Contains(group.GroupName))
            {
                if (units.Count > 0)
                {
                    _fileErrors.Add(new Information(Information.Type.Error, fileName, group.Units.LineNumber, 0, 0, 23, group.GroupName));
                    return;
                }
            }
            else if (units.Count < 1)
            {
                if (_agsVersion != "AGSv2.xsd" && !_agsVersion.Equals("AGSv4.xsd"))
                {
                    _fileErrors.Add(new Information(Information.Type.Error, fileName, group.LineNumber, 0, 0, 24, group.GroupName));
                    return;
                }
            }
            else
            {
                if (_lineReferenceUnitsView == null || _lineReferenceUnitsView.Table != dataStore.Tables["LINE_REFERENCE"])
                    _lineReferenceUnitsView = new DataView(dataStore.Tables["LINE_REFERENCE"], "GROUP = 'UNITS_STORE'", "HASHKEY, FILE_NAME, LINE_NUMBER", DataViewRowState.CurrentRows);
                if (_unitsStoreView == null || _unitsStoreView.Table != dataStore.Tables["UNITS_STORE"])
                    _unitsStoreView = new DataView(dataStore.Tables["UNITS_STORE"], null, "FIELD_NAME", DataViewRowState.CurrentRows);
                for (int t = 0; t < headerLoop.Count; t++)
                {
                    // HOLE_ID, PROJ_ID and FILE_FSET are matched case-insensitively and never
                    // recorded or compared.
                    string headerName = (string)headers[(int)headerLoop[t]];
                    if (String.Compare(headerName, "hole_id", true) != 0 &&
                        String.Compare(headerName, "proj_id", true) != 0
                        && String.Compare(headerName, FIELD_FSET, true) != 0)
                    {
                        DataRow unitRow = null;
                        DataRowView[] rows = _unitsStoreView.FindRows(headerName);
                        bool unique = true;
                        if (rows.Length > 0)
                        {
                            // Units are read by the same position as the header, so the UNIT line
                            // is indexed in step with the header line.
                            if ((string)rows[0][1] != (string)units[(int)headerLoop[t]])
                            {
                                _fileErrors.Add(new Information(Information.Type.Error, fileName, group.Units.LineNumber, 0, 0, 25, group.GroupName));
                                unique = false;
                            }
                            else
                            {
                                unitRow = rows[0].Row;
                            }
                        }
                        else
                        {
                            unitRow = dataStore.Tables["UNITS_STORE"].NewRow();
                            unitRow["FIELD_NAME"] = headers[(int)headerLoop[t]];
                            unitRow["UNIT"] = units[(int)headerLoop[t]];
                            dataStore.Tables["UNITS_STORE"].Rows.Add(unitRow);
                        }

                        // As with types, a field gets one LINE_REFERENCE row per file and UNIT
                        // line number, which lets checkUnits report every place an unknown unit
                        // was declared.
                        if (unique)
                        {
                            int hashKey = getKey(dataStore.Tables["UNITS_STORE"].PrimaryKey, unitRow);
                            string lineNumber = group.Units.LineNumber.ToString();
                            // LINE_REFERENCE
                            DataRowView[] drv = _lineReferenceUnitsView.FindRows(new object[] { hashKey, fileName, lineNumber });
                            if (drv.Length == 0)
                            {
                                DataRow lineReferenceRow = dataStore.Tables["LINE_REFERENCE"].NewRow();
                                lineReferenceRow.ItemArray = new object[] { "UNITS_STORE", hashKey, fileName, lineNumber };
                                dataStore.Tables["LINE_REFERENCE"].Rows.Add(lineReferenceRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins the trimmed text of each key cell with no separator and returns the string's hash.
        /// For example keys ("AB","C") and ("A","BC") give the same value. All LINE_REFERENCE
        /// lookups in this class rebuild the value this way.
        /// </summary>
        private int getKey(DataColumn[] keyColumns, DataRow dataRow)
        {
            StringBuilder keyString = new StringBuilder();
            for (int i = 0; i < keyColumns.Length; i++)
            {
                keyString.Append(dataRow[keyColumns[i].ColumnName].ToString().Trim());
            }
            return keyString.ToString().GetHashCode();
        }

        /// <summary>
        /// In the file's first DICT group, collects the DICT_HDNG of each row whose DICT_GRP is
        /// DICT. Any DICT header written as "?NAME" that matches one of them gets a DICT table
        /// column, and its "?" is removed so storeGroup stores that column.
        /// </summary>
        private void CheckDictFile(DataSet dataStore, AGSFile file)
        {
            if (dataStore.Tables.Contains("DICT"))
            {
                for (int f = 0; f < file.AGSGroups.Count; f++)
                {
                    if (((AGSGroup)file.AGSGroups[f]).GroupName.ToUpper() == "DICT")
                    {
                        ArrayList headers = ((AGSGroup)file.AGSGroups[f]).Headers.ReturnData();
                        int headingIndex = -1;
                        int groupIndex = -1;
                        for (int i = 0; i < headers.Count; i++)
                        {
                            if (string.Compare(headers[i] as string, "DICT_HDNG", true) == 0)
                            {
                                headingIndex = i;
                            }
                            else if (string.Compare(headers[i] as string, "DICT_GRP", true) == 0)
                            {
                                groupIndex = i;
                            }
                        }
                        ArrayList headerOfAddedGroup = new ArrayList();
                        ArrayList data = ((AGSGroup)file.AGSGroups[f]).Data.ReturnData();

                        for (int i = 0; i < data.Count; i++)
                        {
                            ArrayList lineData = data[i] as ArrayList;
                            // Example: a DICT row with DICT_GRP DICT and DICT_HDNG DICT_NOTE, plus
                            // a header "?DICT_NOTE", adds a DICT_NOTE column and renames the
                            // header to DICT_NOTE.
                            if (lineData[groupIndex].ToString().ToUpper() == "DICT")
                            {
                                headerOfAddedGroup.Add(lineData[headingIndex].ToString().ToUpper());
                            }
                        }
                        ArrayList lines = ((AGSGroup)file.AGSGroups[f]).Headers.ReturnData();
                        for (int j = 0; j < lines.Count; j++)
                        {
                            if (lines[j].ToString().StartsWith("?"))
                            {
                                string query = lines[j].ToString();
                                query = query.Trim(new char[] { '?' }).ToUpper();
                                if (headerOfAddedGroup.Contains(query))
                                {
                                    // The "?" is removed only when the column is new; a header
                                    // whose column already exists keeps its "?".
                                    if (!dataStore.Tables["DICT"].Columns.Contains(query))
                                    {
                                        dataStore.Tables["DICT"].Columns.Add(query);
                                        lines[j] = lines[j].ToString().Trim(new char[] { '?' });
                                    }
                                }
                            }
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Reads the DICT rows stored for this file in three passes. The first pass creates user
        /// GROUP tables and sorts HEADING rows, giving message 35 for other DICT_TYPE values. The
        /// second checks that each group's parent exists. The third adds heading columns, HOLE_ID
        /// first. Foreign keys for new groups are added last, once key columns exist.
        /// </summary>
        private void AddDICTData(DataSet dataStore, AGSFile file)
        {
            List<NewGroupInfo> newGroups = new List<NewGroupInfo>();
            if (dataStore.Tables.Contains("DICT"))
            {
                List<DataRow> headingRows = new List<DataRow>();
                List<DataRow> groupRows = new List<DataRow>();
                for (int i = 0; i < dataStore.Tables["DICT"].Rows.Count; i++)
                {
                    DataRow currentRow = dataStore.Tables["DICT"].Rows[i];
                    if (((string)currentRow["DICT_TYPE"]).ToUpper() == "HEADING")
                    {
                        // HOLE_ID headings are held apart so they are added before every other
                        // heading, as the comment below notes.
                        if (string.Compare((string)currentRow["DICT_HDNG"], FIELD_HOLE_ID, true) == 0)
                            headingRows.Add(currentRow);
                        else
                            groupRows.Add(currentRow);
                    }
                    else if (((string)currentRow["DICT_TYPE"]).ToUpper() == "GROUP")
                    {
                        AddDictGroup(dataStore, file, newGroups, currentRow);
                    }
                    else
                    {
                        // One message is recorded for each place the DICT row was read from.
                        DataRow[] dataRows = dataStore.Tables["LINE_REFERENCE"].Select("GROUP = 'DICT' AND HASHKEY = '" + getKey(dataStore.Tables["DICT"].PrimaryKey, currentRow).ToString() + "'");
                        for (int j = 0; j < dataRows.Length; j++)
                        {
                            _fileErrors.Add(new Information(Information.Type.Error, (string)dataRows[j][2], int.Parse((string)dataRows[j][3]), 0, 0, 35, "DICT", (string)currentRow["DICT_TYPE"]));
                        }
                    }
                }
                for (int i = 0; i < dataStore.Tables["DICT"].Rows.Count; i++)
                {
                    DataRow currentRow = dataStore.Tables["DICT"].Rows[i];
                    if (((string)currentRow["DICT_TYPE"]).ToUpper() == "GROUP")
                    {
                        CheckParentsExist(dataStore, file, newGroups, currentRow);
                    }
                }

                // we need to add the key columns first before other dictionary fields are added
                for (int i = 0; i < headingRows.Count; i++)
                {
                    AddDictField(dataStore, file, headingRows[i]);
                }

                for (int i = 0; i < groupRows.Count; i++)
                {
                    AddDictField(dataStore, file, groupRows[i]);
                }
            }

            // Now cycle through all the new groups and add the new foriegn keys
            foreach (NewGroupInfo newGroupInfo in newGroups)
            {
                // Runs after every heading is added, since the relation pairs the new group's key
                // columns with same-named parent columns.
                AddNewGroupForeignKeys(newGroupInfo, dataStore);
            }
        }

        /// <summary>
        /// Acts only when the group's table does not exist yet. It creates an empty table with no
        /// columns, which AddDictField later fills, and records the parent named in DICT_PGRP.
        /// </summary>
        private void AddDictGroup(DataSet dataStore, AGSFile file, List<NewGroupInfo> newGroups, DataRow currentRow)
        {
            if (!dataStore.Tables.Contains((string)currentRow["DICT_GRP"]))
            {
                dataStore.Tables.Add((string)currentRow["DICT_GRP"]);
                string parentName = String.Empty;
                if (currentRow.Table.Columns.Contains("DICT_PGRP"))
                {
                    parentName = (string)currentRow["DICT_PGRP"];
                }
                newGroups.Add(new NewGroupInfo((string)currentRow["DICT_GRP"], parentName));
                // For schemas not starting with "AGSv4", file groups whose name contains the new
                // group name (case-insensitive) must be written "?NAME". The "?" is removed, and
                // message 39 follows if the name is still longer than four characters; an unmarked
                // name gives message 37.
                if (!_agsVersion.StartsWith("AGSv4"))
                    for (int i = 0; i < file.AGSGroups.Count; i++)
                    {
                        if (((AGSGroup)file.AGSGroups[i]).GroupName.ToUpper().IndexOf(((string)currentRow["DICT_GRP"]).ToUpper()) != -1)
                        {
                            if (((AGSGroup)file.AGSGroups[i]).GroupName.StartsWith("?"))
                            {
                                ((AGSGroup)file.AGSGroups[i]).GroupName = ((AGSGroup)file.AGSGroups[i]).GroupName.Trim('?');
                                if (((AGSGroup)file.AGSGroups[i]).GroupName.Length > 4)
                                {
                                    _fileErrors.Add(new Information(Information.Type.Error, file.FilePath, ((AGSGroup)file.AGSGroups[i]).Headers.LineNumber, 0, 0, 39, ((AGSGroup)file.AGSGroups[i]).GroupName, "Group name"));
                                }
                            }
                            else
                            {
                                _fileErrors.Add(new Information(Information.Type.Error, file.FilePath, ((AGSGroup)file.AGSGroups[i]).LineNumber, 0, 0, 37, ((AGSGroup)file.AGSGroups[i]).GroupName, ""));
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// Applies only when the DICT table has a DICT_PGRP column. A parent group with no table
        /// gives message 71 at the first place the DICT row was read.
        /// </summary>
        private void CheckParentsExist(DataSet dataStore, AGSFile file, List<NewGroupInfo> newGroups, DataRow currentRow)
        {
            string parentName = string.Empty;
            if (currentRow.Table.Columns.Contains("DICT_PGRP"))
            {
                // PREM and STND are special groups and have to have no parents or they 
                // will not display.
                bool isSpecial = ("PREM".Equals(currentRow["DICT_GRP"]) || "STND".Equals(currentRow["DICT_GRP"]));
                // For PREM and STND rows the parent check is skipped whenever a LOCA or a HOLE
                // table exists.
                if (isSpecial)
                {
                    if (dataStore.Tables.Contains("LOCA"))
                    {
                        return;
                    }
                    //ensure HOLE takes priority if both LOCA and HOLE in file
                    if (dataStore.Tables.Contains("HOLE"))
                    {
                        return;
                    }
                }

                parentName = (string)currentRow["DICT_PGRP"];
                if (!dataStore.Tables.Contains(parentName))
                {
                    DataRow[] dataRows = dataStore.Tables["LINE_REFERENCE"].Select("GROUP = 'DICT' AND HashKey = '" + getKey(dataStore.Tables["DICT"].PrimaryKey, currentRow).ToString() + "'");
                    if (dataRows.Length > 0)
                    {
                        _fileErrors.Add(new Information(Information.Type.Error, (string)dataRows[0][2], int.Parse((string)dataRows[0][3]), 0, 0, 71, "DICT", parentName));
                    }
                }
            }
        }
        /// <summary>
        /// Adds one DICT heading as a column of its group's table. If the group has no table,
        /// message 36 is recorded for each place the DICT row was read and nothing is added. A
        /// column that already exists is left unchanged, including its key status.
        /// </summary>
        private void AddDictField(DataSet dataStore, AGSFile file, DataRow currentRow)
        {
            if (!dataStore.Tables.Contains((string)currentRow["DICT_GRP"]))
            {
                DataRow[] dataRows = dataStore.Tables["LINE_REFERENCE"].Select("GROUP = 'DICT' AND HashKey = '" + getKey(dataStore.Tables["DICT"].PrimaryKey, currentRow).ToString() + "'");
                for (int i = 0; i < dataRows.Length; i++)
                {
                    _fileErrors.Add(new Information(Information.Type.Error, (string)dataRows[i][2], int.Parse((string)dataRows[i][3]), 0, 0, 36, "DICT", (string)currentRow["DICT_GRP"]));
                }
                return;
            }
            if (!dataStore.Tables[(string)currentRow["DICT_GRP"]].Columns.Contains((string)currentRow["DICT_HDNG"]))
            {
                dataStore.Tables[(string)currentRow["DICT_GRP"]].Columns.Add((string)currentRow["DICT_HDNG"]);

                if (currentRow["DICT_STAT"] != DBNull.Value)
                {
                    // KEY headings are appended to the group's primary key; REQUIRED headings are
                    // listed in REQUIRED_FIELDS so that blank values in them are reported.
                    // Example: key [LOCA_ID] plus a KEY heading LOCA_X gives [LOCA_ID, LOCA_X].
                    if (((string)currentRow["DICT_STAT"]).Equals("KEY", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The table's constraints and those of its descendants are taken off, its
                        // old unique key is dropped from the list, the longer key is set, and the
                        // rest are put back. Any exception is caught and ignored, and the new
                        // column remains.
                        try
                        {
                            int secondaryKeyLength = dataStore.Tables[(string)currentRow["DICT_GRP"]].PrimaryKey.Length;
                            DataColumn[] dataColumns = new DataColumn[secondaryKeyLength + 1];
                            dataStore.Tables[(string)currentRow["DICT_GRP"]].PrimaryKey.CopyTo(dataColumns, 0);
                            dataColumns[secondaryKeyLength] = dataStore.Tables[(string)currentRow["DICT_GRP"]].Columns[(string)currentRow["DICT_HDNG"]];
                            List<ConstraintInfo> constraintInfo = new List<ConstraintInfo>();
                            RemoveConstraints(dataStore.Tables[(string)currentRow["DICT_GRP"]], constraintInfo);
                            RemoveTableUniqueConstraints(dataStore.Tables[(string)currentRow["DICT_GRP"]].TableName, constraintInfo);
                            dataStore.Tables[(string)currentRow["DICT_GRP"]].PrimaryKey = dataColumns;
                            AddConstraints(dataStore, constraintInfo);
                            if (((string)currentRow["DICT_STAT"]).Equals("KEY", StringComparison.CurrentCultureIgnoreCase))
                                UpdateTableConstraints(dataStore.Tables[(string)currentRow["DICT_GRP"]], (string)currentRow["DICT_HDNG"]);

                        }
                        catch (Exception) { }
                    }
                    else if (((string)currentRow["DICT_STAT"]).ToUpper() == "REQUIRED")
                    {
                        // REQUIRED headings are listed by name in REQUIRED_FIELDS for
                        // CheckForBlanks. Other DICT_STAT values, such as KEY+REQUIRED, match
                        // neither branch and change nothing.
                        dataStore.Tables["REQUIRED_FIELDS"].Columns.Add((string)currentRow["DICT_HDNG"]);
                    }
                }
                // The version 4 schemas route headings by data type: PU headings become
                // EXTRA_UNITS columns for checkUnits, and PA headings become ABBR_PICKLIST columns
                // for OldPickListCheck.
                if (_agsVersion.Equals("AGSv4.xsd") || _agsVersion.Equals("AGSv4_NZ.xsd"))
                {
                    if (currentRow["DICT_DTYP"] != DBNull.Value)
                    {
                        if (((string)currentRow["DICT_DTYP"]).ToUpper() == "PU")
                        {
                            dataStore.Tables["EXTRA_UNITS"].Columns.Add((string)currentRow["DICT_HDNG"]);
                        }
                        else if (((string)currentRow["DICT_DTYP"]).ToUpper() == "PA")
                        {
                            if (!dataStore.Tables["ABBR_PICKLIST"].Columns.Contains((string)currentRow["DICT_HDNG"]))
                                dataStore.Tables["ABBR_PICKLIST"].Columns.Add((string)currentRow["DICT_HDNG"]);
                        }
                    }
                }
                else
                {
                    // Other schemas find the file group named by DICT_GRP and its header matching
                    // the heading with "?" removed. A "?" header is renamed, with message 39 if
                    // the name is then longer than nine characters. A matching header without "?"
                    // gives message 38.
                    for (int j = 0; j < file.AGSGroups.Count; j++)
                    {
                        if (((AGSGroup)file.AGSGroups[j]).GroupName.ToUpper().Equals(((string)currentRow["DICT_GRP"]).ToUpper()))
                        {
                            ArrayList lines = ((AGSGroup)file.AGSGroups[j]).Headers.ReturnData();
                            for (int l = 0; l < lines.Count; l++)
                            {
                                if (((string)currentRow["DICT_HDNG"]).ToUpper().Equals(((string)lines[l]).Trim(new char[] { '?' }).Trim().ToUpper()))
                                {
                                    if (((string)lines[l]).StartsWith("?"))
                                    {
                                        lines[l] = ((string)lines[l]).Trim(new char[] { '?' });
                                        if (((string)lines[l]).Length > 9)
                                        {
                                            _fileErrors.Add(new Information(Information.Type.Error, file.FilePath, ((AGSGroup)file.AGSGroups[j]).Headers.LineNumber, 0, 0, 39, ((AGSGroup)file.AGSGroups[j]).GroupName, "Header '" + (string)lines[l] + "'"));
                                        }
                                    }
                                    else
                                    {
                                        _fileErrors.Add(new Information(Information.Type.Error, file.FilePath, ((AGSGroup)file.AGSGroups[j]).Headers.LineNumber, 0, 0, 38, ((AGSGroup)file.AGSGroups[j]).GroupName, (string)lines[l]));
                                    }
                                    break;
                                }
                            }
                            ((AGSGroup)file.AGSGroups[j]).Headers.OverrideData(lines);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks child relations depth first, so children's constraints are removed before the
        /// parent's. Every removed constraint is recorded with its table so AddConstraints can
        /// restore it.
        /// </summary>
        private void RemoveConstraints(DataTable dt, List<ConstraintInfo> constraintInfo)
        {
            // Children are visited first, so a parent's unique constraint is no longer referenced
            // by a child foreign key when it is cleared.
            for (int i = 0; i < dt.ChildRelations.Count; i++)
            {
                DataTable childTable = dt.ChildRelations[i].ChildTable;
                if (childTable.Constraints.Count > 0)
                    RemoveConstraints(childTable, constraintInfo);
            }
            // The constraints are copied out before Clear empties the collection, so they can be
            // recorded and put back later.
            Constraint[] constraints = new Constraint[dt.Constraints.Count];
            dt.Constraints.CopyTo(constraints, 0);
            dt.Constraints.Clear();
            for (int i = 0; i < constraints.Length; i++)
            {
                constraintInfo.Add(new ConstraintInfo(dt.TableName, constraints[i]));
            }
        }
        /// <summary>
        /// Drops only the first UniqueConstraint recorded for this table, which is its old primary
        /// key, so AddConstraints does not restore the old key over the new, longer one.
        /// </summary>
        private void RemoveTableUniqueConstraints(string tableName, List<ConstraintInfo> constraintInfo)
        {
            for (int i = 0; i < constraintInfo.Count; i++)
            {
                if ((constraintInfo[i].GroupName == tableName) && ((constraintInfo[i].ConstraintData.GetType() == typeof(UniqueConstraint))))
                {
                    constraintInfo.RemoveAt(i);
                    break;
                }
            }
        }
        /// <summary>
        /// Puts unique constraints back first by assigning them as primary keys, then foreign keys,
        /// so the key columns that foreign keys point at are in place before those constraints are
        /// added.
        /// </summary>
        private void AddConstraints(DataSet ds, List<ConstraintInfo> constraintInfo)
        {
            for (int j = 0; j < constraintInfo.Count; j++)
            {
                if (constraintInfo[j].ConstraintData.GetType() == typeof(UniqueConstraint))
                {
                    ds.Tables[constraintInfo[j].GroupName].PrimaryKey = ((UniqueConstraint)constraintInfo[j].ConstraintData).Columns;
                }
            }
            for (int j = 0; j < constraintInfo.Count; j++)
            {
                if (constraintInfo[j].ConstraintData.GetType() == typeof(ForeignKeyConstraint))
                {
                    ds.Tables[constraintInfo[j].GroupName].Constraints.Add(constraintInfo[j].ConstraintData);
                }
            }
        }
        private void UpdateTableConstraints(DataTable dt, string fieldName)
        {
            for (int i = 0; i < dt.Constraints.Count; i++)
            {
                if (dt.Constraints[i].GetType() == typeof(ForeignKeyConstraint))
                {
                    foreach (DataColumn dc in ((ForeignKeyConstraint)dt.Constraints[i]).RelatedTable.PrimaryKey)
                    {
                        string.Compare(dc.ColumnName, fieldName, true);
                    }
                }
            }
            for (int i = 0; i < dt.ChildRelations.Count; i++)
            {
                foreach (DataColumn dc in dt.ChildRelations[i].ChildTable.PrimaryKey)
                {
                    string.Compare(dc.ColumnName, fieldName, true);
                }
            }
        }

        /// <summary>
        /// When the parent is named and has a table, pairs each key column of the new group with
        /// the parent column of the same name and adds a relation named
        /// "&lt;group&gt;_&lt;parent&gt;". Example: key [LOCA_ID, ABCD_REF] under parent LOCA
        /// relates on LOCA_ID only.
        /// </summary>
        private void AddNewGroupForeignKeys(NewGroupInfo newGroupInfo, DataSet ds)
        {
            if ((newGroupInfo.ParentGroup.Length > 0) && (ds.Tables.Contains(newGroupInfo.ParentGroup)))
            {
                List<DataColumn> columnList = new List<DataColumn>();
                List<DataColumn> parentColumnList = new List<DataColumn>();
                DataColumn[] columns = ds.Tables[newGroupInfo.GroupName].PrimaryKey;
                for (int col = 0; col < columns.Length; col++)
                {
                    if (ds.Tables[newGroupInfo.ParentGroup].Columns.Contains(columns[col].ColumnName))
                    {
                        parentColumnList.Add(ds.Tables[newGroupInfo.ParentGroup].Columns[columns[col].ColumnName]);
                        columnList.Add(columns[col]);
                    }
                }
                // No relation is made when no key column name matches a parent column.
                if ((parentColumnList.Count > 0) && (columnList.Count > 0))
                {
                    DataRelation dr = new DataRelation(newGroupInfo.GroupName + "_" + newGroupInfo.ParentGroup, parentColumnList.ToArray(), columnList.ToArray());
                    ds.Tables[newGroupInfo.GroupName].ParentRelations.Add(dr);
                }
            }
        }

        private void CheckNewGroup(DataTable dataGroup)
        {
            DataColumn[] oldPrimaryKey = new DataColumn[dataGroup.PrimaryKey.Length];
            dataGroup.PrimaryKey.CopyTo(oldPrimaryKey, 0);
            dataGroup.PrimaryKey = new DataColumn[0];
            ArrayList pKey = new ArrayList(oldPrimaryKey);

            ArrayList orderedKey = new ArrayList();
            foreach (DataColumn dc in pKey)
                if (dc.ColumnName == FIELD_HOLE_ID)
                {
                    pKey.Remove(dc);
                    orderedKey.Add(dc);
                    orderedKey.AddRange(pKey);
                    break;
                }



            DataColumn[] columns = new DataColumn[dataGroup.Columns.Count];
            dataGroup.Columns.CopyTo(columns, 0);
            ArrayList tmp_Columns = new ArrayList(columns);

            ArrayList orderedColumns = new ArrayList();
            foreach (DataColumn tmpColumn in tmp_Columns)
            {
                bool match = false;
                foreach (DataColumn keyColumns in orderedKey)
                    if (tmpColumn.ColumnName == keyColumns.ColumnName)
                        match = true;
                if (!match)
                    orderedColumns.Add(tmpColumn);
            }

            dataGroup.Columns.Clear();

            ArrayList ordered = new ArrayList(orderedKey);
            ordered.AddRange(orderedColumns);
            foreach (DataColumn orderedColumn in ordered)
                dataGroup.Columns.Add(orderedColumn);

            DataColumn[] newPrimaryKey = new DataColumn[orderedKey.Count];
            for (int key = 0; key < newPrimaryKey.Length; key++)
                newPrimaryKey[key] = (DataColumn)orderedKey[key];

            dataGroup.PrimaryKey = newPrimaryKey;
        }

        /// <summary>
        /// Each PROJ row after the first is reported with message 26 at its source line and
        /// removed, leaving one PROJ row per file.
        /// </summary>
        private void checkProjGroup(DataSet dataStore)
        {
            if (dataStore.Tables["PROJ"].Rows.Count > 1)
            {
                DataColumn[] keyColumns = dataStore.Tables["PROJ"].PrimaryKey;
                for (int i = 1; i < dataStore.Tables["PROJ"].Rows.Count; i--, i++) //the i-- i++ is there as when a row is deleted it makes the order shift down 1
                {
                    DataRow[] dataRows = dataStore.Tables["LINE_REFERENCE"].Select("HASHKEY = '" + getKey(keyColumns, dataStore.Tables["PROJ"].Rows[i]).ToString() + "'");
                    _fileErrors.Add(new Information(Information.Type.Error, (string)dataRows[0][2], int.Parse((string)dataRows[0][3]), 0, 0, 26, "PROJ"));
                    dataStore.Tables["PROJ"].Rows.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Two passes. Each non-empty unit in UNITS_STORE must exactly equal some UNIT_UNIT value;
        /// otherwise message 31 is recorded for every place it was declared, naming the group taken
        /// from the field name before the first "_". Then every non-empty cell of each EXTRA_UNITS
        /// heading must also be a UNIT_UNIT value.
        /// </summary>
        private void checkUnits(DataSet dataStore) // ERROR CODE 31
        {
            DataTable unitsStoreTable = dataStore.Tables["UNITS_STORE"];
            DataTable unitTable = dataStore.Tables["UNIT"];
            DataTable lineReferenceTable = dataStore.Tables["LINE_REFERENCE"];
            DataTable extraUnitsTable = dataStore.Tables["EXTRA_UNITS"];

            int unit = unitTable.Columns["UNIT_UNIT"].Ordinal;
            // Maps each table name to its index so the group prefix of an extra-unit heading finds
            // its table.
            Dictionary<string, int> tableOrder = new Dictionary<string, int>();

            foreach (DataTable dataTable in dataStore.Tables)
            {
                tableOrder[dataTable.TableName] = dataStore.Tables.IndexOf(dataTable);
            }
            for (int i = 0; i < unitsStoreTable.Rows.Count; i++)
            {
                if ((string)unitsStoreTable.Rows[i][1] != "")
                {
                    bool error = false;
                    for (int j = 0; j < unitTable.Rows.Count; j++)
                    {
                        // The flag becomes true when the unit is found, so the error path below
                        // runs when no UNIT row matches. Example: LOCA_GL with unit "xyz" that is
                        // not in UNIT reports "xyz" under LOCA.
                        if ((string)unitTable.Rows[j][unit] == (string)unitsStoreTable.Rows[i][1])
                        {
                            error = true;
                            break;
                        }
                    }
                    if (!error)
                    {
                        string[] tableName = ((string)unitsStoreTable.Rows[i][0]).Split('_');
                        DataRow[] lineReferenceRows = lineReferenceTable.Select("GROUP = '" + unitsStoreTable.TableName + "' AND HASHKEY = '" + getKey(unitsStoreTable.PrimaryKey, unitsStoreTable.Rows[i]).ToString() + "'");
                        for (int j = 0; j < lineReferenceRows.Length; j++)
                        {
                            _generalErrors.Add(new Information(Information.Type.Error, (string)lineReferenceRows[j][2], int.Parse((string)lineReferenceRows[j][3]), 0, 0, 31, tableName[0], (string)unitsStoreTable.Rows[i][1]));
                        }
                    }
                }
            }
            // Checks that the values in the extra unit columns are defined in the UNIT table.
            for (int i = 0; i < extraUnitsTable.Columns.Count; i++)
            {
                // Any failure, such as a heading prefix with no table, is rethrown as an
                // AGSException carrying the original exception's text.
                try
                {
                    string[] tableName = extraUnitsTable.Columns[i].ColumnName.Split(new char[] { '_' });

                    for (int rowIndex = 0; rowIndex < dataStore.Tables[tableOrder[tableName[0]]].Rows.Count; rowIndex++)
                    {
                        // DBNull and empty cells are not checked.
                        if ((dataStore.Tables[tableOrder[tableName[0]]].Rows[rowIndex][extraUnitsTable.Columns[i].ColumnName] != DBNull.Value &&
                            (string)dataStore.Tables[tableOrder[tableName[0]]].Rows[rowIndex][extraUnitsTable.Columns[i].ColumnName] != ""))
                        {
                            bool error = false;
                            for (int j = 0; j < unitTable.Rows.Count; j++)
                            {
                                if ((string)unitTable.Rows[j][unit] == (string)dataStore.Tables[tableOrder[tableName[0]]].Rows[rowIndex][extraUnitsTable.Columns[i].ColumnName])
                                {
                                    error = true;
                                    break;
                                }
                            }
                            if (!error)
                            {
                                DataRow[] lineReferenceRows = lineReferenceTable.Select("GROUP = '" + tableName[0] + "' AND HASHKEY = '" + getKey(dataStore.Tables[tableOrder[tableName[0]]].PrimaryKey, dataStore.Tables[tableOrder[tableName[0]]].Rows[rowIndex]).ToString() + "'");
                                for (int j = 0; j < lineReferenceRows.Length; j++)
                                {
                                    _generalErrors.Add(new Information(Information.Type.Error, (string)lineReferenceRows[j][2], int.Parse((string)lineReferenceRows[j][3]), 0, 0, 31, tableName[0], (string)dataStore.Tables[tableOrder[tableName[0]]].Rows[rowIndex][extraUnitsTable.Columns[i].ColumnName]));
                                }
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    throw new AGSException("error in method sotring extra units" + x);
                }
            }
        }
        /// <summary>
        /// For each table that has rows and a column named pickListField, sends every non-empty
        /// value to searchPickList. The pick list table itself is scanned too when it has that
        /// column, so for the FILE check its own FILE_FSET values match themselves.
        /// </summary>
        private void pickListCheck(DataSet dataStore, string pickListName, string pickListHeader, string pickListField) // ERROR CODE 30
        {
            int tables = dataStore.Tables.Count;
            DataTable pickListTable = dataStore.Tables[pickListName];
            DataTable lineReference = dataStore.Tables["LINE_REFERENCE"];
            for (int i = 0; i < tables; i++)
            {
                DataTable table = dataStore.Tables[i];
                int rows = table.Rows.Count;
                if (rows > 0 && table.Columns.Contains(pickListField))
                {
                    DataRowCollection dataRows = table.Rows;
                    for (int j = 0; j < rows; j++)
                    {
                        if (dataRows[j][pickListField] != DBNull.Value && ((string)dataRows[j][pickListField]).Length > 0)
                        {
                            searchPickList(dataRows[j], pickListTable, pickListHeader, pickListField, lineReference);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans every pick list row for an exact, case-sensitive match with object.Equals. When
        /// none matches, records message 40 for the FILE list or message 30 for any other list,
        /// once per place the row was read.
        /// </summary>
        private void searchPickList(DataRow dataRow, DataTable pickListTable, string pickListHeader, string pickListField, DataTable lineReference)
        {
            DataRowCollection pickListRows = pickListTable.Rows;
            DataRow[] iterate = new DataRow[pickListRows.Count];
            pickListRows.CopyTo(iterate, 0);
            bool noMatch = true;
            int pickListValueColumn = pickListTable.Columns.IndexOf(pickListHeader);
            int checkItemColumn = dataRow.Table.Columns.IndexOf(pickListField);
            for (int i = 0; i < iterate.Length; i++)
            {
                if (iterate[i][pickListValueColumn].Equals(dataRow[checkItemColumn]))
                {
                    noMatch = false;
                    break;
                }
            }
            if (noMatch)
            {
                DataRow[] dataRows = lineReference.Select("GROUP = '" + dataRow.Table.TableName + "' AND HASHKEY = '" + getKey(dataRow.Table.PrimaryKey, dataRow).ToString() + "'");
                for (int i = 0; i < dataRows.Length; i++)
                {
                    if (String.Compare(pickListTable.TableName, FILE_TBLE, true) == 0)
                        _generalErrors.Add(new Information(Information.Type.Error, (string)dataRows[i][2], int.Parse((string)dataRows[i][3]), 0, 0, 40, dataRow.Table.TableName, dataRow[checkItemColumn] as string));
                    else
                        _generalErrors.Add(new Information(Information.Type.Error, (string)dataRows[i][2], int.Parse((string)dataRows[i][3]), 0, 0, 30, dataRow.Table.TableName, (dataRow[checkItemColumn] as string)
                            + "' from '" + pickListTable.TableName + "' pick list does not exist"));
                }
            }
        }

        /// <summary>
        /// Reads a field from the first TRAN row. It returns null when there is no TRAN table, no
        /// row, a DBNull cell or empty text; a field the table lacks throws.
        /// </summary>
        private string GetTranValue(DataSet dataStore, string field)
        {
            string result = null;
            DataTable table = dataStore.Tables[TABLE_TRAN];
            if (table != null && table.Rows.Count > 0)
            {
                string val = table.Rows[0][field] as string;
                if (val != null && val.Length > 0)
                    result = val;
            }
            return result;
        }

        /// <summary>
        /// For each table with rows and with columns named in the ABBR_PICKLIST table, splits every
        /// non-empty cell on "+" (or, for version 4 schemas, on the first character of TRAN_RCON).
        /// Each part is looked up in ABBR by primary key as heading plus code, and each part not
        /// found gives message 30 per source line.
        /// </summary>
        private void OldPickListCheck(string pickListType, DataSet dataStore)
        {
            char[] splitChar = new char[] { '+' };

            if (_agsVersion.Equals("AGSv4.xsd") || _agsVersion.Equals("AGSv4_NZ.xsd"))
            {
                string rcon = GetTranValue(dataStore, "TRAN_RCON");
                if (rcon != null && rcon.Length > 0)
                    splitChar = new char[] { rcon[0] };
            }

            DataColumnCollection pickListColumns = dataStore.Tables[pickListType + "_PICKLIST"].Columns;
            for (int i = 0; i < dataStore.Tables.Count; i++)
            {
                int rowCount = dataStore.Tables[i].Rows.Count;
                if (rowCount > 0)
                {
                    ArrayList dataColumns = new ArrayList();
                    for (int j = 0; j < pickListColumns.Count; j++)
                    {
                        if (dataStore.Tables[i].Columns.Contains(pickListColumns[j].ColumnName))
                        {
                            dataColumns.Add(pickListColumns[j].ColumnName);
                        }
                    }
                    if (dataColumns.Count > 0)
                    {
                        DataRowCollection pickListRows = dataStore.Tables[pickListType].Rows;
                        string[] columns = (string[])dataColumns.ToArray(typeof(string));
                        for (int j = 0, end = columns.Length; j < end; j++)
                        {
                            object[] pickListRow = new object[1];
                            if (pickListType == "ABBR")
                            {
                                // For ABBR the lookup key is { heading name, value }, and the
                                // value slot is the last one, which headerIndex points at.
                                // Example: LOCA_TYPE "CP+RC" checks (LOCA_TYPE, "CP") and
                                // (LOCA_TYPE, "RC").
                                pickListRow = new object[] { columns[j], "" };
                            }
                            int headerIndex = pickListRow.Length - 1;
                            for (int k = 0; k < rowCount; k++)
                            {
                                if (_storedData.Tables[i].Rows[k][columns[j]] != DBNull.Value && (string)dataStore.Tables[i].Rows[k][columns[j]] != "")
                                {
                                    string[] listLoop = ((string)dataStore.Tables[i].Rows[k][columns[j]]).Split(splitChar);
                                    for (int l = 0; l < listLoop.Length; l++)
                                    {
                                        pickListRow[headerIndex] = listLoop[l];
                                        if (!pickListRows.Contains(pickListRow))
                                        {
                                            DataTable lineReferenceTable = dataStore.Tables["LINE_REFERENCE"];
                                            DataRow[] lineReferenceRows = lineReferenceTable.Select("GROUP = '" + dataStore.Tables[i].TableName + "' AND HASHKEY = '" + getKey(dataStore.Tables[i].PrimaryKey, dataStore.Tables[i].Rows[k]).ToString() + "'");
                                            for (int m = 0; m < lineReferenceRows.Length; m++)
                                            {
                                                _generalErrors.Add(new Information(Information.Type.Error, (string)(lineReferenceRows[m][2]), int.Parse((string)lineReferenceRows[m][3]), 0, 0, 30, dataStore.Tables[i].TableName, "'" + listLoop[l] + "' under header " + columns[j] + " does not exist in the ABBR table"));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the RowError marks left by the failed constraint switch-on into messages located
        /// through LINE_REFERENCE, then checks that TRAN_PROD and TRAN_STAT are not blank.
        /// </summary>
        private void recordErrors(DataSet dataStore)
        {
            string errorText = null;
            Regex regexNullCheck = new Regex(REGEX_COLUMN_NULL_CHECK);
            Match errorTextMatch = null;

            for (int i = 0; i < dataStore.Tables.Count; i++)
            {
                DataColumn[] primaryKeyColumns = dataStore.Tables[i].PrimaryKey;
                DataRow[] errorRows = dataStore.Tables[i].GetErrors();
                ArrayList constraintRows = new ArrayList();
                for (int j = 0; j < errorRows.Length; j++)
                {
                    errorText = errorRows[j].RowError;
                    errorTextMatch = regexNullCheck.Match(errorText);
                    DataRow[] lineReferenceRows = dataStore.Tables["LINE_REFERENCE"].Select("GROUP = '" + dataStore.Tables[i].TableName + "' AND HASHKEY = '" + getKey(primaryKeyColumns, errorRows[j]).ToString() + "'");
                    // Errors starting with "F" are reported as message 32, listing the first
                    // parent relation's table and this row's values for that parent's key columns.
                    if (errorRows[j].RowError.StartsWith("F"))
                    {
                        for (int k = 0; k < lineReferenceRows.Length; k++)
                        {
                            DataRelationCollection relations = dataStore.Tables[i].ParentRelations;
                            DataColumn[] constraintColumns = relations[0].ParentTable.PrimaryKey;
                            StringBuilder foreignData = new StringBuilder(relations[0].ParentTable.TableName + "': ");
                            for (int l = 0; l < constraintColumns.Length; l++)
                            {
                                foreignData.Append("[" + constraintColumns[l].ColumnName + ":" + errorRows[j][constraintColumns[l].ColumnName] + "] ");
                            }
                            _generalErrors.Add(new Information(Information.Type.Error, (string)lineReferenceRows[k][2], int.Parse((string)lineReferenceRows[k][3]), 0, 0, 32, dataStore.Tables[i].TableName, foreignData.ToString()));
                        }
                    }
                    else if (errorTextMatch.Success)
                    {
                        Console.WriteLine(errorText);
                        for (int l = 0; l < lineReferenceRows.Length; l++)
                        {
                            _generalErrors.Add(new Information(Information.Type.Error, (string)lineReferenceRows[l][2],
                                int.Parse((string)lineReferenceRows[l][3]), 0, 0, ERROR_COLUMN_NULL_CHECK, dataStore.Tables[i].TableName, errorTextMatch.Groups["column"].Value));
                        }
                    }
                    else if (errorRows[j].RowError.StartsWith("C"))
                    {
                        // Errors starting with "C" give message 27 with the row's key values, only
                        // once per distinct error text within a table.
                        if (!constraintRows.Contains(errorRows[j].RowError))
                        {
                            constraintRows.Add(errorRows[j].RowError);
                            StringBuilder primaryData = new StringBuilder();
                            DataColumn[] dataColumn = dataStore.Tables[i].PrimaryKey;
                            for (int l = 0; l < dataColumn.Length; l++)
                            {
                                primaryData.Append("[" + dataColumn[l].ColumnName + ":" + errorRows[j][dataColumn[l].ColumnName] + "] ");
                            }
                            for (int l = 0; l < lineReferenceRows.Length; l++)
                            {
                                _generalErrors.Add(new Information(Information.Type.Error, (string)lineReferenceRows[l][2], int.Parse((string)lineReferenceRows[l][3]), 0, 0, 27, dataStore.Tables[i].TableName, primaryData.ToString()));
                            }
                        }
                    }
                }
            }

            // Reached only from the failed switch-on path. Any TRAN row whose TRAN_PROD or
            // TRAN_STAT cell is blank gives message 74 at the row's first source line.
            if (dataStore.Tables.Contains(TABLE_TRAN))
            {
                var dt = dataStore.Tables[TABLE_TRAN];
                bool hasProductVersion = dt.Columns.Contains(TRAN_PROD);
                bool developmentStatus = dt.Columns.Contains(TRAN_STAT);
                foreach (DataRow dr in dt.Rows)
                {
                    DataRow[] lineReferenceRows = dataStore.Tables["LINE_REFERENCE"].Select("GROUP = '" + dt.TableName + "' AND HASHKEY = '" + getKey(dt.PrimaryKey, dr).ToString() + "'");
                    if (hasProductVersion)
                    {
                        if (dr[TRAN_PROD] == null || dr[TRAN_PROD].ToString().Trim().Length == 0)
                        {
                            _generalErrors.Add(new Information(Information.Type.Error, (string)lineReferenceRows[0][2],
                                int.Parse((string)lineReferenceRows[0][3]), 0, 0, ERROR_COLUMN_NULL_CHECK, dt.TableName, TRAN_PROD));
                        }
                    }

                    if (developmentStatus)
                    {
                        if (dr[TRAN_STAT] == null || dr[TRAN_STAT].ToString().Trim().Length == 0)
                        {
                            _generalErrors.Add(new Information(Information.Type.Error, (string)lineReferenceRows[0][2],
                                int.Parse((string)lineReferenceRows[0][3]), 0, 0, ERROR_COLUMN_NULL_CHECK, dt.TableName, TRAN_STAT));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges one file's DataSet into the stored data, then compares cells of rows present in
        /// both. A non-empty original value fills a DBNull or empty current cell. When both hold
        /// differing non-empty values, message 33 is recorded for each place the incoming file read
        /// that row.
        /// </summary>
        private void mergeData(DataSet mainData, DataSet dataStore)
        {
            // Check if keys are present in loaded file but not in current data store
            MergeKeyFields(mainData, dataStore);
            // Both sides are accepted first so that, after Merge, only rows matched by primary key
            // and holding differing values show up as modified.
            dataStore.AcceptChanges();
            mainData.AcceptChanges();
            mainData.Merge(dataStore, true);

            DataTable lineReferenceTable = dataStore.Tables["LINE_REFERENCE"];
            // Sorted by group and hash so FindRows can locate the incoming file's line references
            // for a conflicting row.
            DataView lineReferenceView = new DataView(lineReferenceTable, null, "GROUP, HASHKEY", DataViewRowState.CurrentRows);
            for (int i = 0; i < mainData.Tables.Count; i++)
            {
                // The two views list the same modified rows in the same order, one showing
                // original values and one showing current values, so index j refers to the same
                // row in both.
                DataView originalView = new DataView(mainData.Tables[i], "", "", DataViewRowState.ModifiedOriginal);
                DataView otherView = new DataView(mainData.Tables[i], "", "", DataViewRowState.ModifiedCurrent);
                for (int j = 0; j < originalView.Count; j++)
                {
                    for (int k = 0; k < originalView.Table.Columns.Count; k++)
                    {
                        if (!(originalView[j][k].Equals(otherView[j][k])) && originalView[j][k] != DBNull.Value && (string)originalView[j][k] != "")
                        {
                            if (otherView[j][k] == DBNull.Value)
                            {
                                otherView[j][k] = (string)originalView[j][k];
                            }
                            else
                            {
                                if ((string)otherView[j][k] == "")
                                {
                                    otherView[j][k] = (string)originalView[j][k];
                                }
                                else
                                {
                                    DataRowView[] dataRows = lineReferenceView.FindRows(new object[] { mainData.Tables[i].TableName, getKey(mainData.Tables[i].PrimaryKey, originalView[j].Row) });
                                    for (int l = 0; l < dataRows.Length; l++)
                                    {
                                        // Differing values are accepted for FILE.Source and TRAN.TRAN_DATE
                                        if (!(mainData.Tables[i].TableName.Equals(FILE_TBLE) && originalView.Table.Columns[k].ColumnName.Equals("Source")))
                                            if (!(mainData.Tables[i].TableName.Equals(TABLE_TRAN) && originalView.Table.Columns[k].ColumnName.Equals("TRAN_DATE")))
                                                _fileErrors.Add(new Information(Information.Type.Error, (string)dataRows[l][2], int.Parse((string)dataRows[l][3]), 0, 0, 33, (string)dataRows[l][0], originalView.Table.Columns[k].ColumnName));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Accepting again clears the modified state, so the next file's merge compares only
            // its own differences.
            mainData.AcceptChanges();
            if (mergedFile != null)
                mergedFile();
        }

        /// <summary>
        /// Merge matches rows by primary key, so where a table's key lengths differ between the
        /// stored and incoming sets, the shorter key gains the other's extra key columns first.
        /// Example: stored LOCA keyed on [LOCA_ID] and incoming LOCA keyed on [LOCA_ID, LOCA_X]
        /// give the stored table a LOCA_X column and the longer key.
        /// </summary>
        private void MergeKeyFields(DataSet mainData, DataSet dataStore)
        {
            foreach (DataTable dt in mainData.Tables)
            {
                if (dataStore.Tables.Contains(dt.TableName))
                {
                    DataColumn[] keyMainData = dt.PrimaryKey;
                    DataColumn[] keyDataStore = dataStore.Tables[dt.TableName].PrimaryKey;
                    if (keyMainData.Length != keyDataStore.Length)
                    {
                        if (keyMainData.Length > keyDataStore.Length)
                            MergePrimKeys(dataStore.Tables[dt.TableName], dt);
                        else
                            MergePrimKeys(dt, dataStore.Tables[dt.TableName]);
                    }
                }
            }
        }

        /// <summary>
        /// Each key column of merger that orig's key lacks is added to orig as a column if missing
        /// and then appended to orig's primary key.
        /// </summary>
        private void MergePrimKeys(DataTable orig, DataTable merger)
        {
            bool match;
            DataColumn addCol;
            bool primColChk;

            foreach (DataColumn dc in merger.PrimaryKey)
            {
                match = false;
                foreach (DataColumn primCol in orig.PrimaryKey)
                {
                    if (primCol.ColumnName == dc.ColumnName)
                    {
                        match = true;
                        break;
                    }
                }
                if (!match)
                {
                    if (!orig.Columns.Contains(dc.ColumnName))
                    {
                        addCol = new DataColumn(dc.ColumnName);
                        orig.Columns.Add(addCol);
                    }
                    primColChk = false;
                    foreach (DataColumn primCol in orig.PrimaryKey)
                    {
                        if (string.Equals(primCol.ColumnName, dc.ColumnName))
                        {
                            primColChk = true;
                            break;
                        }
                    }
                    if (!primColChk)
                    {
                        ArrayList copyPKey = new ArrayList(orig.PrimaryKey);
                        copyPKey.Add(orig.Columns[dc.ColumnName]);
                        orig.PrimaryKey = (DataColumn[])copyPKey.ToArray(typeof(DataColumn));
                    }
                }
            }
        }

        /// <summary>
        /// Reset the loader
        /// </summary>
        public void ResetProjectSubmission()
        {
            // Returns the object to its freshly built state, except that AddSourcePathToFileTable,
            // the cached views and the static schema cache are kept. The new _storedData has no
            // schema until SetVersion runs again, which storeFiles does because the version
            // becomes empty.
            _generalErrors.Clear();
            _fileErrors.Clear();
            _agsFile.Clear();
            _projectName = "";
            _storedData = new DataSet();
            _loadingFiles.Clear();
            _submissionFiles.Clear();
            _agsVersion = "";
        }

        /// <summary>
        /// Reset the load
        /// </summary>
        public void ResetLoadingFiles()
        {
            // Drops queued, unstored files only; stored data, messages and the version are kept.
            _agsFile.Clear();
            _loadingFiles.Clear();
        }
        public bool isLoadErrors()
        {
            // Looks only at queued files, so it returns false once storeFiles has emptied the
            // queue.
            for (int i = 0; i < _agsFile.Count; i++)
            {
                if (((AGSFile)_agsFile[i]).IsErrors())
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Hack to make warnings into errors.  Used when exporting AsciFiles such that corruption or encoding failures create errors.
        /// </summary>
        public void UpgradeAsciWarningToFatal()
        {
            // Must run after loadFiles and before storeFiles, while files are still queued. For
            // every group message numbered 41, adds an Error-type copy to the group data's error
            // list.
            for (int i = 0; i < _agsFile.Count; i++)
            {
                foreach (AGSGroup group in _agsFile[i].AGSGroups)
                {
                    foreach (Information err in group.Errors)
                    {
                        if (err.MessageNumber == 41) // Could not read line from AGS 3.1 file. Line appears to be skipped.
                            group.Data.ReturnErrors().Add(new Information(COMInformation.Type.Error, err.LineNumber,
                                err.CharacterEnd, err.CharacterStart, err.MessageNumber));
                    }

                }
            }
        }

        /// <summary>
        /// Gathers the parse errors of the files still queued; stored files are no longer included.
        /// </summary>
        public ArrayList returnLoadErrors()
        {
            ArrayList errors = new ArrayList();
            for (int i = 0; i < _agsFile.Count; i++)
            {
                errors.AddRange(_agsFile[i].ReturnErrors());
            }
            return errors;
        }

        public bool IsErrors()
        {

            // Looks through general and file messages together and returns true at the first
            // Error-type entry.
            ArrayList errors = new ArrayList();
            errors.AddRange(_generalErrors);
            errors.AddRange(_fileErrors);


            for (int i = 0; i < errors.Count; i++)
            {
                if (((Information)errors[i]).ObjectType == COMInformation.Type.Error)
                    return true;
            }
            return false;
        }

        public bool IsWarnings()
        {
            // Same scan as IsErrors, matching Warning-type entries.
            ArrayList warnings = new ArrayList();
            warnings.AddRange(_generalErrors);
            warnings.AddRange(_fileErrors);
            for (int i = 0; i < warnings.Count; i++)
            {
                if (((Information)warnings[i]).ObjectType == COMInformation.Type.Warning)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// General messages come first, then file messages.
        /// </summary>
        public ArrayList ReturnErrorsWarnings()
        {
            ArrayList returnList = new ArrayList();
            returnList.AddRange(_generalErrors);
            returnList.AddRange(_fileErrors);
            return returnList;
        }


        public ArrayList ReturnErrors()
        {
            // Filters the combined list down to Error-type entries, keeping general messages
            // first.
            ArrayList errorList = new ArrayList();

            ArrayList allerrors = new ArrayList();
            allerrors.AddRange(_generalErrors);
            allerrors.AddRange(_fileErrors);

            for (int i = 0; i < allerrors.Count; i++)
            {
                if (((Information)allerrors[i]).ObjectType == COMInformation.Type.Error)
                    errorList.Add(allerrors[i]);
            }
            return errorList;

        }

        public ArrayList ReturnWarnings()
        {
            // Filters the combined list down to Warning-type entries, in the same order.
            ArrayList warningList = new ArrayList();

            ArrayList warnings = new ArrayList();
            warnings.AddRange(_generalErrors);
            warnings.AddRange(_fileErrors);

            for (int i = 0; i < warnings.Count; i++)
            {
                if (((Information)warnings[i]).ObjectType == COMInformation.Type.Warning)
                    warningList.Add(warnings[i]);
            }
            return warningList;

        }

        public void SetVersion(string version)
        {
            // Maps version text to a schema file: "3" gives AGSv3, "07/94" gives AGSv2, "4", "4.0"
            // or any "4.x" gives AGSv4, text starting "3.1 RTA" gives the RTA schema, and "AGS4
            // NZ" gives the NZ schema. Anything else, including "3.1", gives AGSv3.1. A null
            // version throws at Trim.
            string v = version.Trim();

            if (v == "3")
                _agsVersion = "AGSv3.xsd";
            else if (v == "07/94")
                _agsVersion = "AGSv2.xsd";
            else if (v.Equals("4") || v.Equals("4.0") || v.StartsWith("4."))
                _agsVersion = "AGSv4.xsd";
            else if (v.StartsWith("3.1 RTA"))
                _agsVersion = "AGSv3.1_RTA.xsd";
            else if (v.Equals("AGS4 NZ"))
                _agsVersion = "AGSv4_NZ.xsd";
            else
                _agsVersion = "AGSv3.1.xsd";

            // The chosen schema is read into _storedData, so a later call adds a second schema to
            // the same DataSet.
            string pathName = Assembly.GetExecutingAssembly().GetName().Name + ".ags." + _agsVersion;
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(pathName))
                _storedData.ReadXmlSchema(stream);
        }

        /// <summary>
        /// Maps the stored schema name back to a short version. Any other stored name, and the
        /// empty value before a version is set, gives "3.1".
        /// </summary>
        public string GetVersion()
        {
            if (string.Compare(_agsVersion, "AGSv3.xsd", true) == 0)
            {
                return "3";
            }
            if (string.Compare(_agsVersion, "AGSv2.xsd", true) == 0)
            {
                return "2";
            }
            if (_agsVersion.Equals("AGSv4.xsd"))
            {
                return "4";
            }
            if (_agsVersion.Equals("AGSv3.1_RTA.xsd"))
            {
                return "3.1 RTA";
            }
            return "3.1";
        }
        #endregion

        #region Properties

        /// <summary>
        /// Set only by the constructor that takes storeSourceInFileTable; it controls the Source
        /// header in loadFiles and the Source column in storeFile.
        /// </summary>
        public bool AddSourcePathToFileTable
        {
            get; private set;
        }
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        /// <summary>
        /// Returns the live merged DataSet, not a copy, so changes made through it affect later
        /// merges and checks.
        /// </summary>
        public DataSet Data
        {
            get { return _storedData; }
        }

        /// <summary>
        /// Both properties return the internal lists, so a caller that changes them changes this
        /// object's state.
        /// </summary>
        public ArrayList LoadingFiles
        {
            get { return _loadingFiles; }
        }
        public ArrayList SubmissionFiles
        {
            get { return _submissionFiles; }
        }
        #endregion
        /// <summary>
        /// Queues a file the caller has already built. Unlike loadFiles, it skips the PROJ checks,
        /// the Source column and the load events.
        /// </summary>
        public void AddFileData(AGSFile newFile)
        {
            _agsFile.Add(newFile);
        }
        #endregion
    }
}
