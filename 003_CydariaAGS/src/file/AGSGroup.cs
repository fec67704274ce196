/*
 * Parses one group of an AGS file, passed in as a list of text lines, into heading, unit, type and
 * data objects, and records each problem it finds as an Information entry. LoadGroup chooses a
 * path by version. Below 4.00 it runs the star-marked parser built from AcceptGroupName and
 * DeriveGroupName, which removes lines from the front of the caller's list. At exactly 4.00 it
 * sorts quoted descriptor lines into buckets, cross-checks field counts, and validates each data
 * field against its TYPE. Structural problems go into _errors and the sub-objects, while per-field
 * type failures go into _delayedErrors, which ReturnErrors and IsErrors do not read.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Cydaria.AGS.Utils;
using Cydaria.AGS.ags;

namespace Cydaria.AGS.file
{
	/// <summary>
	/// An individual group.
	/// </summary>
	internal class AGSGroup
	{
        /// <summary>
        /// Group names for which the legacy units load is told, through its third argument, that
        /// the group is non-standard. They are compared with ordinal string equality against
        /// _groupName.
        /// </summary>
        private static readonly string[] NON_STANDARD_GROUPS = new string[] { "?PREM", "?STND" };

		/// <summary>
		/// Matches exactly four characters, each an uppercase letter or a digit. "LOCA" and "SAMP"
		/// match; "loca", "SAM" and "GEOL1" do not.
		/// </summary>
		public const string GROUP_NAME_REGEX = "^[A-Z0-9][A-Z0-9][A-Z0-9][A-Z0-9]$";
        /// <summary>
        /// Each prefix includes the quotes and a trailing comma. A line therefore matches only when
        /// its first field is exactly that quoted word and another field follows it, so
        /// "\"GROUPX\"," and a bare "\"GROUP\"" both fail.
        /// </summary>
        public const string LINE_TYPE_GROUP = "\"GROUP\",";
        public const string LINE_TYPE_HEADING = "\"HEADING\",";
        public const string LINE_TYPE_TYPE = "\"TYPE\",";
        public const string LINE_TYPE_UNIT = "\"UNIT\",";
        public const string LINE_TYPE_DATA = "\"DATA\",";

        #region Errors Codes

        /// <summary>
        /// LoadGroup compares against this with ==, so only a version of exactly 4.00 takes the
        /// newer parser. A version such as 4.01 is neither below nor equal, so it gets
        /// ERROR_UNRECOGNISED_VERSION.
        /// </summary>
        private const double AGS_4 = 4.00;

        private const short ERROR_UNRECOGNISED_VERSION = 42;
        private const short UNEXPECTED_FAULT = 45;

        private const short ERROR_LINE_BAD_FORMAT = 46;
        private const short ERROR_UNKNOWN_LINE_DESCRIPTOR = 47;
        private const short ERROR_DUPLICATE_GROUP_NAME = 48;
        private const short ERROR_HEADING_DUPLICATE = 49;
        private const short ERROR_TYPE_DUPLICATE = 50;
        private const short ERROR_UNIT_DUPLICATE = 51;
        /// <summary>
        /// Not an error code: it is the number of fields a valid GROUP line splits into, the
        /// descriptor and the name.
        /// </summary>
        private const short GROUP_FIELD_COUNT = 2;
        private const short ERROR_INVALID_GROUP_NAME = 4;
        private const short ERROR_NO_HEADINGS = 52;
        private const short ERROR_UNITS_LINE_COUNT = 53;
        private const short ERROR_NO_DATA = 54;
        private const short ERROR_INCORRECT_UNIT_COUNT = 17;
        private const short ERROR_TYPE_COUNT_MISMATCH = 75;
        private const short ERROR_DATA_FIELD_MISMATCH = 18;
        private const short ERROR_UNEXPECTED_LINE = 59;
        private const short ERROR_DATATYPE_MISMATCH = 60;

        #endregion

        /// <summary>
        /// Base line number; error positions are this value plus an index into the line list. It
        /// stays 0 after the parameterless constructor, which never calls the LineNumber setter.
        /// </summary>
        private int _lineNumber;

		private string _groupName = "";

        /// <summary>
        /// _errors holds structural problems and is read by ReturnErrors and IsErrors.
        /// _delayedErrors holds only per-field type failures from the 4.00 load and is exposed only
        /// through DelayedErrors.
        /// </summary>
        private ArrayList _errors = new ArrayList();
        private ArrayList _delayedErrors = new ArrayList();

        private AGSHeaders _agsHeaders = new AGSHeaders();
		private AGSUnits _agsUnits = new AGSUnits();
		private AGSData _agsData = new AGSData();
        private AGSType _agsType = new AGSType();

        /// <summary>
        /// abbrPicklist collects headings typed PA, and unitsPicklist collects headings typed PU.
        /// Both are filled once per well-formed data row, so they contain repeats that PAHeadings
        /// and PUHeadings remove.
        /// </summary>
        private List<string> abbrPicklist = new List<string>();

        private List<string> unitsPicklist = new List<string>();

        /// <summary>
        /// Marks a line position that has not been seen. _dataStartLine is tested with &lt; 0 to
        /// catch the first DATA line, and the count-mismatch errors fall back from an unset units
        /// or types line to _groupLine.
        /// </summary>
        const int UNSET_VALUE = -1;

        private int _groupLine = UNSET_VALUE;
        private int _headersLine = UNSET_VALUE;
        private int _typesLine = UNSET_VALUE;
        private int _unitsLine = UNSET_VALUE;
        private int _dataStartLine = UNSET_VALUE;

        #region Constructors
        /// <summary>
        /// Initialises a new instance of the AGSGroup class.
        /// </summary>
		public AGSGroup()
		{
		}

        /// <summary>
        /// Initialises a new instance of the AGSGroup class.
        /// </summary>
        /// <param name="lineNumber"></param>
		public AGSGroup(int lineNumber)
		{
			// Goes through the LineNumber setter, so a value below 1 throws AGSException before
			// the data object gets its line number.
			LineNumber	= lineNumber;
			_agsData.LineNumber			= lineNumber;
        }

        private string _filePath = string.Empty;

        /// <summary>
        /// Initialises a new instance of the AGSGroup class.
        /// </summary>
        /// <param name="lineNumber"></param>
        /// <param name="filePath"></param>
        public AGSGroup(int lineNumber, string filePath)
            : this(lineNumber)
        {
            // Used only when building delayed type errors, which carry the path alongside the row
            // number.
            this._filePath = filePath;
        }

        /// <summary>
        /// Initialises a new instance of the AGSGroup class.
        /// </summary>
        /// <param name="groupLineNo"></param>
        /// <param name="headers"></param>
        /// <param name="headerLineNo"></param>
        /// <param name="units"></param>
        /// <param name="unitsLineNo"></param>
        /// <param name="data"></param>
        /// <param name="dataLineNo"></param>
        public AGSGroup(int groupLineNo, ArrayList headers, int headerLineNo,
            ArrayList units, int unitsLineNo, ArrayList data, int dataLineNo)
        {
            // Leaves _agsType as the empty default, so Types returns an object with no loaded
            // types. Only the next constructor also sets the group name.
            LineNumber = groupLineNo;
            this._agsHeaders = new AGSHeaders(headers, headerLineNo);
            this._agsUnits = new AGSUnits(units, unitsLineNo);
            this._agsData = new AGSData(data, dataLineNo);
        }

        /// <summary>
        /// Initialises a new instance of the AGSGroup class.
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="groupLineNo"></param>
        /// <param name="headers"></param>
        /// <param name="headerLineNo"></param>
        /// <param name="units"></param>
        /// <param name="unitsLineNo"></param>
        /// <param name="data"></param>
        /// <param name="dataLineNo"></param>
        public AGSGroup(string groupName, int groupLineNo, ArrayList headers, int headerLineNo,
            ArrayList units, int unitsLineNo, ArrayList data, int dataLineNo)
        {
            this._groupName = groupName;
            LineNumber = groupLineNo;
            this._agsHeaders = new AGSHeaders(headers, headerLineNo);
            this._agsUnits = new AGSUnits(units, unitsLineNo);
            this._agsData = new AGSData(data, dataLineNo);
        }

        #endregion

        #region Load/Parse data
        /// <summary>
        /// Loads all the groups from a group structure
        /// </summary>
        public void LoadGroup(double agsVersion, ArrayList groupData)
        {
            if (agsVersion < AGS_4)
                LoadGroup(groupData);
            else if (agsVersion == AGS_4){
                if (groupData != null)
                {
                    string strLine = null;
                    string[] strFields = null;
                    // One bucket per descriptor. AddToList keeps at most one line in the GROUP,
                    // HEADING, TYPE and UNIT buckets, while every DATA line is kept.
                    ArrayList alGROUPLines = new ArrayList();
                    ArrayList alHeadersLines = new ArrayList();
                    ArrayList alTypesLines = new ArrayList();
                    ArrayList alUnitsLines = new ArrayList();
                    ArrayList alDataLines = new ArrayList();
                    ArrayList alUnrecognisedLines = new ArrayList();

                    // The expected next descriptor advances GROUP, HEADING, UNIT, TYPE, DATA.
                    // After that it stays on DATA, so any later non-DATA line, such as a second
                    // HEADING, is reported as unexpected.
                    string checkLine = LINE_TYPE_GROUP;

                    int i;

                    for (i = 0; i < groupData.Count; i++)
                    {
                        strLine = groupData[i] as string;
                        // Null entries and empty strings are skipped with no error. i still
                        // advances over them, so the line numbers of later lines keep counting
                        // them.
                        if ((strLine != null) && (strLine.Length > 0))
                        {
                            // A line that fails ValidateLine is reported and not classified, so it
                            // neither fills a bucket nor advances checkLine.
                            if (!TextTools.ValidateLine(strLine))
                            {
                                _errors.Add(new Information(COMInformation.Type.Error,
                                   _lineNumber + i, 0, 0, ERROR_LINE_BAD_FORMAT));
                                continue;
                            }
                            
                            // An out-of-order line is only reported and then still classified
                            // below. For example, a UNIT line met where HEADING was expected is
                            // stored as the units line and moves checkLine on to TYPE.
                            if (!strLine.StartsWith(checkLine))
                            {
                                // This error and the GROUP line position are numbered _lineNumber
                                // + i + 1, whereas the other entries made in this loop use
                                // _lineNumber + i.
                                var lineNumber = _lineNumber + i + 1;

                                var lineInfo = new Information(COMInformation.Type.Error,
                                    lineNumber,
                                    0, 0, ERROR_UNEXPECTED_LINE);
                                //Unable to find a line, ex: HEADING when expecting a group name
                                lineInfo.ExtraMessage = checkLine;

                                _errors.Add(lineInfo);
                            }

                            if (strLine.StartsWith(LINE_TYPE_GROUP))
                            {
                                // AddToList both stores the first GROUP line and sets _groupLine;
                                // a second GROUP line adds ERROR_DUPLICATE_GROUP_NAME instead.
                                AddToList(alGROUPLines, ERROR_DUPLICATE_GROUP_NAME, _lineNumber + i + 1, strLine, out _groupLine);
                                checkLine = LINE_TYPE_HEADING;
                            }
                            //add the line to the appropriate list if correct else error
                            else if (strLine.StartsWith(LINE_TYPE_HEADING))
                            {
                                AddToList(alHeadersLines, ERROR_HEADING_DUPLICATE, _lineNumber + i, strLine, out _headersLine);
                                checkLine = LINE_TYPE_UNIT;
                            }
                            else if (strLine.StartsWith(LINE_TYPE_TYPE))
                            {
                                AddToList(alTypesLines, ERROR_TYPE_DUPLICATE, _lineNumber + i, strLine, out _typesLine);
                                checkLine = LINE_TYPE_DATA;
                            }
                            else if (strLine.StartsWith(LINE_TYPE_UNIT))
                            {
                                AddToList(alUnitsLines, ERROR_UNIT_DUPLICATE, _lineNumber + i, strLine, out _unitsLine);
                                checkLine = LINE_TYPE_TYPE;
                            }
                            else if (strLine.StartsWith(LINE_TYPE_DATA))
                            {
                                // Only the first DATA line sets _dataStartLine. Later rows are
                                // numbered in the validation loop by adding their position among
                                // the DATA rows to it.
                                if (_dataStartLine < 0)
                                {
                                    _dataStartLine = _lineNumber + i;
                                }

                                alDataLines.Add(strLine);
                            }
                            else{
                                // A line with an unknown descriptor has also failed the checkLine
                                // test above, so it yields two errors: unexpected line and unknown
                                // descriptor.
                                alUnrecognisedLines.Add(strLine);
                                _errors.Add( new Information(COMInformation.Type.Error,
                                    _lineNumber + i, 0, 0, ERROR_UNKNOWN_LINE_DESCRIPTOR));
                            }
                        }
                    }
        
                    //group name
                    _groupName = "Unknown Group Name"; 
                    //should only be one GROUP line
                    if (alGROUPLines.Count > 0)
                    {
                        //split and prepare the fields
                        strFields = TextTools.Split(alGROUPLines[0].ToString());
                        //Expecting 2 fields,
                        //Validate 0 = GROUP
                        if (TextTools.ValidateFields(strFields) && (strFields.Length == GROUP_FIELD_COUNT))
                        {
                            // The name is read from the second prepared field.
                            strFields = TextTools.PrepareFields(strFields);

                            //Assign and validate the group name
                            string groupName = strFields[1];
                            Regex  rx = new Regex(GROUP_NAME_REGEX, RegexOptions.Singleline );
                            // A name that fails the pattern leaves "Unknown Group Name" in place,
                            // and ReturnErrors then stamps that name on every error.
                            if (rx.IsMatch(groupName))
                            {
                                _groupName = groupName;
                            }
                            else
                            {
                                _errors.Add( new Information(COMInformation.Type.Error,
                                    _lineNumber, 0, 0, ERROR_INVALID_GROUP_NAME));  
                            }
                        }
                        else
                        {
                            //Invalid GROUP line
                            _errors.Add( new Information(COMInformation.Type.Error,
                                _lineNumber, 0, 0, ERROR_INVALID_GROUP_NAME));
                        }
                    }
                    else
                    {
                        //No GROUP line found
                        _errors.Add( new Information(COMInformation.Type.Error,
                                     _lineNumber, 0, 0, ERROR_INVALID_GROUP_NAME) );
                    }

                     //should only be one HEADING line
                    if (alHeadersLines.Count == 1)
                    {
                        // AddToList never stores a second line, so Count is 0 or 1 here. The else
                        // branch therefore means no HEADING line was found at all; duplicates were
                        // already reported by AddToList.
                        _agsHeaders.LineNumber = _headersLine;
                        _agsHeaders.LoadData( alHeadersLines[0].ToString(), agsVersion );
                    }
                    else
                    {
                        _errors.Add( new Information(COMInformation.Type.Error,
                            _lineNumber, 0, 0, ERROR_NO_HEADINGS));
                    }

                    // The TYPE line is optional here and has no error of its own. A missing one
                    // leaves the type list empty, which fails the count check below whenever any
                    // heading exists.
                    if (alTypesLines.Count > 0)
                    {
                        _agsType.LineNumber = _typesLine;
                        _agsType.LoadData( alTypesLines[0].ToString(), agsVersion );
                    }

                    //should only be one UNITS line
                    if (alUnitsLines.Count == 1)
                    {
                        // As with headings, Count is 0 or 1, so ERROR_UNITS_LINE_COUNT here means
                        // no UNIT line was found.
                        _agsUnits.LineNumber = _unitsLine;
                        _agsUnits.LoadData( alUnitsLines[0].ToString(), agsVersion );
                    }
                    else
                    {
                        _errors.Add( new Information(COMInformation.Type.Error,
                            _lineNumber, 0, 0, ERROR_UNITS_LINE_COUNT));
                    }

                    if (alDataLines.Count > 0)
                    {
                        // The first DATA line's number becomes the base for the data object's own
                        // row errors.
                        _agsData.LineNumber = _dataStartLine;
                        _agsData.LoadData( alDataLines, agsVersion );
                    }
                    else
                    {
                        _errors.Add( new Information(COMInformation.Type.Error,
                            _lineNumber, 0, 0, ERROR_NO_DATA));
                    }

                    //compare number of fields in each of the structures, if they are the
                    //same then the data structure is consistent
                    int headersCount = _agsHeaders.ReturnData().Count ;
                    // The heading count is the reference that units and types must match. With 5
                    // headings and 4 units, this records ERROR_INCORRECT_UNIT_COUNT at the units
                    // line, or at the GROUP line when no units line was seen. If neither line was
                    // seen, that position is -1.
                    if (_agsUnits.ReturnData().Count != headersCount )
                    {
                        _errors.Add( new Information(COMInformation.Type.Error, 
                            _unitsLine > 0? _unitsLine : _groupLine, 0, 0, ERROR_INCORRECT_UNIT_COUNT));
                    }

                    // typeParseSucceeded gates all the per-field checks below. With a type count
                    // mismatch, rows are checked only for their width.
                    bool typeParseSucceeded = (_agsType.ReturnData().Count == headersCount);
                    if (!typeParseSucceeded)
                    {
                        _errors.Add( new Information(COMInformation.Type.Error, 
                            _typesLine > 0? _typesLine : _groupLine, 0, 0, ERROR_TYPE_COUNT_MISMATCH));
                    }

                    //validate that each row has the correct number of columns
                    int rowLineNumber = _dataStartLine;

                    ArrayList types = _agsType.ReturnData();
                    ArrayList headers = _agsHeaders.ReturnData();

                    var column = 0;
                    var info = default(Information);

                    // Each element returned by the data object is one row, as an ArrayList of
                    // strings. rowLineNumber advances once per row, whether or not the row had
                    // errors.
                    foreach (ArrayList dataLine in _agsData.ReturnData())
                    {
                        // A row of the wrong width is not type-checked at all, because its
                        // positions cannot be paired with the types.
                        if (dataLine.Count != headersCount)
                        {
                            _errors.Add(new Information(COMInformation.Type.Error,
                                rowLineNumber, 0, 0, ERROR_DATA_FIELD_MISMATCH));
                        }
                        else //if each row has the correct number of columns and the type fields were valid for this ags version
                        if (typeParseSucceeded)
                        {
                            column = 0;
                            // This scan runs again for every well-formed row, so a group with 10
                            // rows adds each PA or PU heading 10 times. A group with no valid rows
                            // adds none.
                            foreach (string currentType in types)
                            {
                                if( currentType.Equals("PA"))
                                    abbrPicklist.Add((string)(headers[column])); 
                                else if( currentType.Equals("PU"))
                                    unitsPicklist.Add((string)(headers[column])); 
                                column++;
                            }

                            info = null;
                            column = 0;

                            // Fields are paired with types by position, and empty fields are not
                            // validated. Because row width equals the type count here, the column
                            // bound never skips a field.
                            foreach (string field in dataLine)
                            {
                                if (field.Length > 0 && column < types.Count)
                                {
                                    var result = Validation.IsValid((types[column].ToString()), field);
                                    if (result != ags.Validation.ValidationResult.Valid)
                                    {
                                        // Only WarningLengthTruncate becomes a warning; every
                                        // other non-Valid result is an error. Each entry records
                                        // the file path, the row number, the group name as it
                                        // stands now, and the offending field text.
                                        var type = (result == ags.Validation.ValidationResult.WarningLengthTruncate? COMInformation.Type.Warning : COMInformation.Type.Error);
                                        info = new Information(type, _filePath, rowLineNumber, 0, 0, ERROR_DATATYPE_MISMATCH, _groupName);
                                        info.ExtraMessage = field;
                                        _delayedErrors.Add(info);
                                    }
                                }
                                column++;
                            }
                        }
                        rowLineNumber++;
                    }
                }
                else
                    _errors.Add(new Information(COMInformation.Type.Error, 0, 0, 0,
                        UNEXPECTED_FAULT));
            }
            else
                _errors.Add( new Information(COMInformation.Type.Error, 0, 0, 0,
                    ERROR_UNRECOGNISED_VERSION));
        }

        /// <summary>
        /// Keeps only the first line seen for a descriptor. lineNumberFirst receives the current
        /// line number in both branches, so after a duplicate it holds the duplicate's number while
        /// the list holds the first line's text. Every duplicate also adds errorCode at its own
        /// line.
        /// </summary>
        private void AddToList(ArrayList list, int errorCode, int lineNumber, string line, out int lineNumberFirst)
        {
            if (list.Count == 0)
            {
                list.Add(line);
                lineNumberFirst = lineNumber;
                return;
            }
            else
            {
                lineNumberFirst = lineNumber;
            }
            _errors.Add(new Information(COMInformation.Type.Error, lineNumber, 0, 0, errorCode));
        }
        
		/// <summary>
		/// Loads all the groups from a group structure
		/// </summary>
		public void LoadGroup(ArrayList data)
		{
			// Legacy parser for versions below 4.00. It removes consumed lines from the caller's
			// list, first the name line and the lines before it through AcceptGroupName, then
			// headings, then units, and hands the remaining lines to the data object. A null list
			// throws rather than recording an error.
			if(data == null){
				throw new AGSException("Error loading group data, Null data passed");
			}
            string strLine;
            int currentLine = 0;
			bool bError = true;

			// Each pass either returns early or ends with data empty, because every line was
			// consumed or the local list was replaced with an empty one. The body therefore runs
			// once.
			while(data.Count != 0)
			{
				currentLine = AcceptGroupName(data, currentLine);
				bool bErrors;
				ArrayList alHeaders = new ArrayList();
				// New group of data not passed from the scan method so initialise a new
				// headings object
				_agsHeaders.LineNumber = _lineNumber + currentLine;
				// At least one heading must be present so error unless it can be shown to
				// be present

				bError = true;
				//Get headers from data if there and load them into an AGSHeadings 
				while(data.Count != 0)
				{
					// Lines are taken from the front as headings until a '*' line whose next line
					// contains no "\"*", which is the last line of a heading run. Lines without
					// '*' met before that point are taken as headings too. If the list runs out,
					// every remaining line ends up here.
					strLine = (string)data[0];
					if(strLine.IndexOf("*") != -1)
					{
						bError = false;
						if(data.Count > 1)
						{
							if(((string)data[1]).IndexOf("\"*") == -1)
							{
								alHeaders.Add(strLine);
								data.RemoveAt(0);
								currentLine++;
								break;
							}
						}
					}
					alHeaders.Add(strLine);
					data.RemoveAt(0);
					currentLine ++;
				}
				if(bError)
				{
					// If no line contained '*', error 3 is recorded one line past the base and the
					// load stops, leaving units and data unloaded.
					_errors.Add( new Information(COMInformation.Type.Error, _lineNumber + 1, 0, 0, 3));
					return;
				}
				_agsHeaders.loadData( alHeaders );
				// The result of StructError is negated and passed to both the units load and the
				// data load as their second argument.
				bErrors = _agsHeaders.StructError();

				ArrayList alUnits = new ArrayList();
				// Get units from data, if present, and load them into an AGSUnits
				while(data.Count != 0)
				{
					// Blank lines after the headings are held back. A following units block keeps
					// them; otherwise they are put back into data.
					strLine = (string)data[0];
					if(strLine.Equals(""))
					{
						alUnits.Add(strLine);
						data.RemoveAt(0);
						currentLine ++;
					}
					else
					{
						// The units block starts at a line containing "<units>" in any letter
						// case. Further lines are taken while the last taken line ends with a
						// comma, so a line ending "m," pulls in the next line and one ending "m"
						// stops. Any blank lines collected earlier are passed along with the
						// block.
						if(strLine.ToLower().IndexOf("<units>") != -1)
						{
							// Start of Units data passed in so load them.
							_agsUnits.LineNumber = _lineNumber + currentLine;
							alUnits.Add(strLine);
							data.RemoveAt(0);
							currentLine ++;
							
							while(data.Count != 0)
							{
								// If there are multiple lines of units check for the comma, which
								// indicates the end of the line
								if(! ((string) alUnits[alUnits.Count - 1]).EndsWith(","))
									break;
								alUnits.Add((string)(data[0]));
								data.RemoveAt(0);
								currentLine++;
							}

							// Units receive the heading total before loading. The third argument
							// is true only when the group name is one of NON_STANDARD_GROUPS.
							_agsUnits.HeaderTotal = _agsHeaders.HeaderTotal;
							_agsUnits.loadData(alUnits, !bErrors,
                                Array.Exists<string>(NON_STANDARD_GROUPS, _groupName.Equals));
							break;
						}
						else
						{
							// Start of units data not found, so ensure any blank lines preceeding
							// any data group in this sample are passed back through the data
							// structure for the scan method to handle
							
							if(alUnits.Count > 0)
							{
								// Restore tio copy of $data with blank lines removed
								for( int j = 0; j < alUnits.Count; j ++)
									data.Insert(0,"");
							}

							break;
						}
					}
				}
				if(data.Count != 0)
				{
					// The data object gets the base line plus the lines consumed so far, and the
					// same heading total as the units.
					_agsData.LineNumber	= _lineNumber + currentLine;
					_agsData.HeaderTotal = _agsHeaders.HeaderTotal;
					_agsData.loadData( data, !bErrors);
					// Only the local reference is replaced, and the outer loop ends because the
					// local list is now empty. The caller's list still holds the lines handed to
					// the data object.
					data = new ArrayList();
				}
			}
		}
		
		/// <summary>
		/// Finds the group-name line, removes it and the lines before it from data, and returns how
		/// many lines it accounted for; LoadGroup adds that count to the base line number. The
		/// first line containing '*' ends the search. It becomes the name line if its only stars
		/// are one adjacent "**" pair or it has at most two quote characters; otherwise it is
		/// treated as a heading line, and the name comes from the nearest non-blank line above it.
		/// </summary>
		private int AcceptGroupName(ArrayList data, int currentLine)
		{
			string strLine;

			//Check for '*' in the data structure
			bool bError = true;
            int i;
            for (i = 0; i < data.Count; i++)
			{
				strLine = (string)data[i];
				// For example, "\"**PROJ\"" splits into three parts, skips the heading test and
				// becomes the group name. "\"*HOLE_ID\",\"*DEPTH\"" splits into five parts and
				// contains no "**", so it is treated as a heading line.
				if(strLine.IndexOf("*") != -1)
				{
					bError = false;
					string[] parts = strLine.Split('"');
					// 3 delimiters is expected
					if(parts.Length > 3)
					{
						// False only when the first '*' begins a "**" and the last '*' is the
						// second star of that same pair, meaning the line's only stars are one
						// "**".
						if( strLine.LastIndexOf('*') - 1 != strLine.IndexOf("**") || 
							strLine.IndexOf('*') != strLine.IndexOf("**"))
						{
							// Searches backwards from the line above the heading for the nearest
							// non-blank line; currentLine equals i here because LoadGroup starts
							// it at 0. That line is removed, and currentLine drops by the number
							// of blanks skipped, which stay in data. For example, with a name
							// line, a blank and then a heading, j reaches 1 and currentLine goes
							// from 2 to 1.
							for( int j = 0; j < currentLine; j ++)
							{
								if((string)data[currentLine - 1 - j] != "")
								{
									DeriveGroupName((string)data[currentLine - 1 - j], currentLine - 1 - j);
									data.RemoveAt(currentLine - 1 - j);
									currentLine -= j;
									break;
								}
							}

							// If no name was derived, the group is given "Unknown Group" and error
							// 5. The heading line itself is not removed and is left for the
							// heading loop.
							if(_groupName.Equals(""))
							{
								_groupName = "Unknown Group";
                                _errors.Add(new Information(COMInformation.Type.Error,
                                    _lineNumber + currentLine, 0, 0, 5 ));
							}
							break;
						}
					}
					// The name line is removed at index i, and currentLine becomes i + 1.
					DeriveGroupName(strLine, currentLine);
					data.RemoveAt(i);
					currentLine ++;	
					break;
				}
				currentLine ++;	
			}
			// With no '*' line anywhere, currentLine equals data.Count and no line is removed.
			if(bError)
			{
				_groupName = "Unknown Group";
                _errors.Add(new Information(COMInformation.Type.Error, _lineNumber, 0, 0,
                    5));
			}
			else
			{
				// Removes the currentLine - 1 lines that preceded the name line: blank ones give
				// warning 102 and others give error 107. For example, two blanks followed by
				// "\"**PROJ\"" give currentLine 3, and the two blanks are removed with warnings at
				// base+0 and base+1.
				for(int lineIndex = 0; lineIndex < currentLine - 1; lineIndex ++)
				{
					strLine = (string)data[0];
					if(strLine.Equals(""))
					{
						// Error Continue  "All lines before any heading are blank"
						_errors.Add(new Information(COMInformation.Type.Warning, _lineNumber + lineIndex, 0, 0, 102));
					}
					else
					{
                        _errors.Add(new Information(COMInformation.Type.Error, _lineNumber + lineIndex, 0, 0,
                            107));
					}
					data.RemoveAt(0);
				}
			}
			return currentLine;
		}
		
		// Derives the group name from line given
		private void DeriveGroupName(string line, int currentLine)
		{
			// Check if it has valid first line and not a valid line
			string[] parts = line.Split('"');
			// Sets _groupName from the first quote-split part containing '*', with stars trimmed
			// and error 8 if it lacks "**". Without stars, it uses the first non-empty part and
			// records error 8. The name is set before the checks that follow: no quotes gives
			// error 9, and one quote gives error 10. Otherwise, text before and after the name
			// gives errors 11 and 12. For example, "\"**PROJ\"" splits into "", "**PROJ", "",
			// giving the name PROJ and no errors, while "\"**PROJ\",x" leaves ",x" and gives error
			// 12 at column line.Length - 1.
			int headingIndex = 0;
			if(line.IndexOf("*") != -1){
                int j;
				for(j = 0; j < parts.Length; j ++)
				{
					if(parts[j].IndexOf("*") != -1)
					{
						if(parts[j].IndexOf("**") == -1)
						{
							// "First line eaxh group should be at least '**_GROUP_NAME_*'. "
							_errors.Add(new Information(COMInformation.Type.Error, 
                                _lineNumber + currentLine, 
								line.Length, 1, 8));
						}
						_groupName = parts[j].Trim().Trim('*');
						headingIndex = j;
						break;
					}
				}
			}else{
                int k;
				for(k = 0; k < parts.Length; k ++)
				{
					if(parts[k] != "")
					{
						// "Invalid format"
						_errors.Add(new Information(COMInformation.Type.Error, 
                            _lineNumber + currentLine, 
							line.Length, 1, 8));
						_groupName = parts[k].Trim();
						headingIndex = k;
						break;
					}
				}
			}
			//Malformed line
			if(parts.Length == 1){
				_errors.Add(new Information(COMInformation.Type.Error, 
                                 _lineNumber + currentLine, line.Length, 
					1, 9));
				return;
			}
			//Expecting a pair of quotes
			if(parts.Length == 2){
				if(parts[0] == ""){
					_errors.Add(new Information(COMInformation.Type.Error, 
                        _lineNumber + currentLine, line.Length, 
						line.Length, 10));
					return;
				}
				_errors.Add(new Information(COMInformation.Type.Error, 
                    _lineNumber + currentLine, 1, 
					1, 10));
				return;
			}
			string frontPart =""; 
			string endPart =""; 
			int frontIndex;
			// Inside the loop the test holds for every frontIndex above 0, so the parts are
			// rejoined with a quote between each pair. This restores the exact text before the
			// quote that opens the name; the loop below does the same for the text after the
			// closing quote.
			for(frontIndex = 0; frontIndex < headingIndex; frontIndex ++)
			{
				if(0 < frontIndex && frontIndex < headingIndex){
					frontPart += "\"";
				}
				frontPart += parts[frontIndex];
			}
			int endIndex;
			for(endIndex = headingIndex + 1; endIndex < parts.Length; endIndex ++)
			{
				if( parts.Length >  endIndex && endIndex > headingIndex + 1){
					endPart += "\"";
				}
				endPart += parts[endIndex];

			}
			
			if(frontPart !=""){
				_errors.Add(new Information(COMInformation.Type.Error, 
                    _lineNumber + currentLine, frontPart.Length, 
					1, 11));
			}
			if(endPart != ""){
				_errors.Add(new Information(COMInformation.Type.Error, 
                    _lineNumber + currentLine, line.Length, 
					line.Length - endPart.Length + 1, 12));
			}
			return;
		}

		/// <summary>
		/// Returns all errors for all groups, headings, units, and data
		/// </summary>
		/// <returns></returns>
		public ArrayList ReturnErrors()
		{
			// Builds a new list, but the Information objects are shared, so setting GroupName also
			// changes the entries held in _errors and in the sub-objects. Type errors and delayed
			// errors are not included.
			ArrayList alErrors = new ArrayList();
			
            alErrors.AddRange(_errors);
            if (_agsHeaders != null)
            {
                alErrors.AddRange(_agsHeaders.ReturnErrors());
            }
            if (_agsUnits != null)
            {
                alErrors.AddRange(_agsUnits.ReturnErrors());
            }
            if (_agsData != null)
            {
                alErrors.AddRange(_agsData.ReturnErrors());
            }

			for(int i = 0; i < alErrors.Count; i ++)
				((Information)alErrors[i]).GroupName = _groupName;

			return alErrors;
		}

		/// <summary>
		/// Returns if there are any Errors all groups, headings, units, and data
		/// </summary>
		/// <returns></returns>
		public bool IsErrors()
		{
			// Checks the same four sources as ReturnErrors and stops at the first one with errors.
			// Delayed field errors do not count, so a group whose only problems are type
			// mismatches returns false.
			if(_errors.Count > 0)
				return true;

            if (_agsHeaders.IsErrors())
                return true;

            if (_agsUnits.IsErrors())
                return true;

            if (_agsData.IsErrors())
                return true;
            
			return false;
		}

		#endregion

		#region Public Interface
        /// <summary>
        /// Gets/Sets Line Number
        /// </summary>
        public int LineNumber
        {
            get
            {
                return _lineNumber;
            }
            set
            {
                // Rejects zero and negative values, which is why the 4.00 and legacy paths can
                // rely on a positive base after the numbered constructors.
                if (value < 1)
                {
                    throw new AGSException("Error setting line number");
                }
                _lineNumber = value;
            }
        }

		/// <summary>
		/// Gets/Sets the group name
		/// </summary>
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                // The setter does not check the value against GROUP_NAME_REGEX.
                _groupName = value;
            }
        }

		/// <summary>
		/// Gets/Sets the headers object
		/// </summary>
		public AGSHeaders Headers
		{
			get
			{
				return _agsHeaders;
			}  
		}

		/// <summary>
		/// Gets/Sets the units object
		/// </summary>
		public AGSUnits Units
		{
			get
			{
				return _agsUnits;
			}  
		}

        /// <summary>
        /// Gets/Sets the types object
        /// </summary>
        public AGSType Types
        {
            get
            {
                return _agsType;
            }
        }

		/// <summary>
		/// Gets/Sets the data object
		/// </summary>
        public AGSData Data
        {
            get
            {
                return _agsData;
            }
        }

        /// <summary>
        /// Gets the internal error messages for this group
        /// </summary>
        public ArrayList Errors
        {
            get
            {
                return _errors;
            }
        }

        /// <summary>
        /// Per-field type failures from the 4.00 load, each already carrying the file path and
        /// group name given when it was created.
        /// </summary>
        public ArrayList DelayedErrors
        {
            get { return _delayedErrors; }
        }

        /// <summary>
        /// Returns the PA headings
        /// </summary>
        public string[] PAHeadings
        {
            get
            {
                // Each read builds a new array from the accumulated list.
                return GetUniqueStrings(abbrPicklist);
            }
        }

        /// <summary>
        /// Returns the PU headings
        /// </summary>
        public string[] PUHeadings
        {
            get
            {
                return GetUniqueStrings(unitsPicklist);
            }
        }

        /// <summary>
        /// Drops repeats and keeps the first occurrence, comparing keys case-sensitively. For
        /// example, "SAMP_TYPE", "SAMP_TYPE", "SPEC_REF" gives two entries.
        /// </summary>
        private static string[] GetUniqueStrings(List<string> strings)
        {
            //Need to preserve the order of PA and PU headings, so
            //order is preserved by adding to a dictionary and copying its values to the array
            var dict = new Dictionary<string, string>();
            foreach (string picklist in strings)
            {
                if (!dict.ContainsKey(picklist))
                {
                    dict.Add(picklist, picklist);
                }
            }

            var result = new string[dict.Values.Count];
            dict.Values.CopyTo(result, 0);
            
            return result;
        }
    }
    #endregion	
}
