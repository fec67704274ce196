/*
 * Loads an AGS file from a path or a stream, splits it into AGSGroup objects and gathers
 * file-level errors and warnings. LoadFile reads the source through two readers in step, one
 * default and one ASCII, to spot non-ASCII lines and to pick the version from the first non-empty
 * line. AGS 3.1 text is cut into groups as it is read by HeaderLine and StoreGroup, which share
 * groupData, _groupStart, _currentLine and _firstGroup. Once AGS 4 is seen, that state is reset
 * and the private LoadFile overload re-reads the path. ReturnErrors and IsErrors combine file and
 * group errors.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Cydaria.AGS.file
{
    internal class AGSFile
    {
        public const double AGS_4 = 4d;
        public const double AGS_3_1 = 3.1d;

        private const short ERROR_UNRECOGNISED_VERSION        = 42;
        private const short ERROR_FILE_UNREADABLE             = 43;
        private const short ERROR_GROUP_MISSING               = 2;
        private const short ERROR_GROUP_UNRECOGNISED          = 44;
        private const short ERROR_NO_PROJECT_GROUP            = 62;
        private const short ERROR_NO_TRANSFER_GROUP           = 63;
        private const short ERROR_NO_UNIT_GROUP               = 64;
        private const short ERROR_NO_TYPE_GROUP               = 65;
        private const short WARNING_GROUP_LENGTH              = 107;

        private const string REGEX_GROUP_NAME   = "name";
        private const byte   MAXIMUM_GROUP_NAME_LENGTH = 4;

        /// <summary>
        /// Matches a whole line of the form "GROUP","name" and captures the text inside the second
        /// pair of quotes as name.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex REGEX_GROUP_HEADER = new Regex(@"^""GROUP"",""(?<name>.*)""$", RegexOptions.Compiled | RegexOptions.Singleline);

        private string      _filePath;
        private object      _fileObject;
        private ArrayList   _errors = new ArrayList();
        private ArrayList   _agsGroups = new ArrayList();

        /// <summary>
        /// Group names that AGS 3.1 files must contain, compared ignoring case; the AGS 4 path
        /// checks its own fixed list.
        /// </summary>
        private string[]    _requiredGroups = new string[] { "PROJ" };

        /// <summary>
        /// The 1-based line where the group now being gathered began; StoreGroup and HeaderLine
        /// move it.
        /// </summary>
        private int         _groupStart   = 1;
        private int         _currentLine  = 1;
        private bool        _firstGroup   = true;

        public string FilePath
        {
            set { _filePath = value;  }
            get { return _filePath;   }
        }
        public ArrayList AGSGroups
        {
            set { _agsGroups = value; }
            get { return _agsGroups;  }
        }
        public string[] RequiredGroups
        {
            set { _requiredGroups = value; }
            get { return _requiredGroups;  }
        }
		/// <summary>
		/// Set only by the AGS 4 loader when it meets a GROUP line; the 3.1 path never sets it.
		/// </summary>
		public double AGSVersion { get; set; }

		/// <summary>
		/// Default constructor.
		/// </summary>
    	public AGSFile() : base() {}

    	/// <summary>
        /// Creates a new AGSFile from the filePath.
        /// </summary>
        /// <param name="fileObject">The file path object.</param>
        /// <param name="fileName">The filename - for storage in the object.</param>
        public AGSFile(object fileObject, string fileName)
        {
            _fileObject = fileObject;
            _filePath   = fileName;
        }

        /// <summary>
        /// Creates a new AGSFile from the passed values.
        /// </summary>
        /// <param name="filePath">The path of the AGS file being represented.</param>
        /// <param name="groups">An ArrayList of AGSGroups to be stored on the AGSFile.</param>
        public AGSFile(string filePath, ArrayList groups)
        {
            _filePath = filePath;
            _agsGroups.AddRange(groups);
        }

		/// <summary>
		/// Needs the constructor that takes a file object; a null object fails inside the try and
		/// is reported like any other open failure.
		/// </summary>
		public void LoadFile() {
			StreamReader streamReader = null;
			StreamReader textReader = null;
			try {
				if (_fileObject.GetType() == typeof(string)) {
					streamReader = new StreamReader((string)_fileObject);
					textReader = new StreamReader((string)_fileObject, Encoding.ASCII);
				} else {
					// A stream is copied whole into memory and then closed, so each reader below
					// gets its own copy.
					MemoryStream buffer = new MemoryStream();
					((Stream)_fileObject).CopyTo(buffer);
					((Stream)_fileObject).Close();
					streamReader = new StreamReader(new MemoryStream(buffer.ToArray()));
					textReader = new StreamReader(new MemoryStream(buffer.ToArray()), Encoding.ASCII);
				}
			} catch (Exception e) {
				if (streamReader != null) streamReader.Close();
				if (textReader != null) textReader.Close();
				string message = "Error opening file: " + _filePath;
				AGSAnalyser.StoreError(message, e);
				AGSException exception = new AGSException(message);
				throw exception;
			}

			string streamLine;
			string encodedReadLine;
			ArrayList groupData = new ArrayList();
			ArrayList currentErrors = new ArrayList();
			// Stays 3.1 unless the first non-empty line starts with "GROUP".
			double? version = AGS_3_1;
			bool versionChecked = false;

			// Reading stops as soon as either reader runs out.
			while ((streamLine = streamReader.ReadLine()) != null && (encodedReadLine = textReader.ReadLine()) != null) {

				if (!versionChecked && streamLine.Length != 0) {
					if (streamLine.StartsWith("\"**")) {
						version = AGS_3_1;
						versionChecked = true;
					} else if (streamLine.StartsWith("\"GROUP\"")) {
						version = AGS_4;
						versionChecked = true;
					}
				}
				// The two decodings of a line differ when it holds bytes ASCII cannot represent;
				// the line number is kept for warning 41.
				if (String.Compare(streamLine, encodedReadLine) != 0) {
					currentErrors.Add(_currentLine);
				}
				if (version == AGS_3_1) {
					// A line with "**" and at most three quote-split pieces, such as a lone quoted
					// **PROJ, is a group title, so the lines gathered so far are stored as the
					// previous group. A line with more pieces and some other asterisk is treated
					// as a heading line.
					if (streamLine.IndexOf("**") != -1) {
						if (streamLine.Split('"').Length > 3 && 
							(streamLine.LastIndexOf('*') - 1 != streamLine.IndexOf("**")
						    	|| streamLine.IndexOf('*') != streamLine.IndexOf("**"))) {
							HeaderLine(groupData, currentErrors); 
						} else if ((streamLine.Split('\"').Length < 4)) {
							StoreGroup(groupData, currentErrors);
						}
					} else if (streamLine.IndexOf("*") != -1) {
						HeaderLine(groupData, currentErrors);
					}
				} else if (version == AGS_4){
					// Stops at the AGS 4 GROUP line; the whole file is then loaded again by the
					// AGS 4 loader.
					break;
				}
				// The current line is added after any split, so it opens the new group.
				groupData.Add(streamLine);
				_currentLine++;
			}
			streamReader.Close();
			textReader.Close();
            
			if (version != AGS_4) {
				if (groupData.Count > 0) {
					// Clearing _firstGroup first makes sure the last gathered lines are stored
					// even if no title was ever met.
					_firstGroup = false;
					StoreGroup(groupData, currentErrors);
				}
				// No groups at all gives one error 2; otherwise each required name found in no
				// group gives an error 2 carrying that name.
				if (_agsGroups.Count < 1) {
					_errors.Add(new Information(COMInformation.Type.Error, 1, 0, 0,
					                                 ERROR_GROUP_MISSING));
				} else {
					Boolean flag;
					for (int y = 0; y < _requiredGroups.Length; y++) {
						flag = true;
						for (int x = 0; x < _agsGroups.Count; x++) {
							if (((AGSGroup)_agsGroups[x]).GroupName.ToLower() ==
							    _requiredGroups[y].ToLower()) {
								flag = false;
							}
						}
						if (flag) {
							_errors.Add(
								new Information(COMInformation.Type.Error,
								                0,
								                0,
								                0,
								                ERROR_GROUP_MISSING,
								                _requiredGroups[y]
								));
						}
					}
				}
			} else {
				// Drops the partial 3.1 results and re-reads _filePath from disk. For a stream
				// source this works only when the name passed with the stream is an existing file;
				// otherwise error 43 is added.
				_errors.Clear();
				_agsGroups.Clear();
				_groupStart = 1;
				_currentLine = 1; 
				LoadFile(version.Value, _filePath);
			}
		}

		private void LoadFile(double version, string path) {
			if (version == AGS_4) {
				if (File.Exists(path)) {
					StreamReader stream = null;
					try {
						stream = new StreamReader(
							File.OpenRead(path),
							new UTF8Encoding(false) // Don't emit BOM marker
							);
						string line = null;
						ArrayList groupLines = new ArrayList();
						int currentLineNum = 1;
						Match match = null;
                        string groupName = null;
                        AGSGroup g =  null;
                        int groupStartIndex = 0;
                        // Each GROUP header line turns the lines gathered so far into an AGSGroup
                        // that starts at groupStartIndex. Non-blank lines before the first header
                        // become a group that starts at index 0.
                        while ((line = stream.ReadLine()) != null) {
                            if (line.Length > 0) {
                                match = AGSFile.REGEX_GROUP_HEADER.Match(line);
                                if (match.Success) {
                                    AGSVersion = AGS_4;
                                    if (groupLines.Count > 0) {
                                        g = new AGSGroup(groupStartIndex, this.FilePath);
                                        g.LoadGroup(version, groupLines);
                                        _agsGroups.Add(g);
                                        groupLines.Clear();
                                    }
                                    if (groupLines.Count == 0) {
										// Load group name.
                                        groupStartIndex = currentLineNum;
                                        groupName = match.Groups[REGEX_GROUP_NAME].Value;
                                        // A name that is empty or longer than 4 characters gives
                                        // warning 107 at the header line, but the group is still
                                        // loaded.
                                        if (groupName.Length <= 0 || groupName.Length > MAXIMUM_GROUP_NAME_LENGTH) {
                                            _errors.Add(new Information(COMInformation.Type.Warning, currentLineNum,
                                                                        0, 0, WARNING_GROUP_LENGTH));
                                        }
                                    }
                                }
                            }
                            // Blank and whitespace-only lines are not kept but still count in
                            // currentLineNum, so group start lines match the file.
                            if (line.Trim().Length > 0)
                                groupLines.Add(line);
                            ++currentLineNum;
                        }
                        if (groupLines.Count > 0) {
                            g = new AGSGroup(groupStartIndex, this.FilePath);
                            g.LoadGroup(version, groupLines);
                            _agsGroups.Add(g);
                            groupLines.Clear();
                        }
						AGSGroup ag = null;
						string name = null;
						bool projectGroupFound = false;
						bool translationGroupFound = false;
						bool unitGroupFound = false;
						bool typeGroupFound = false;
						
						for (int index = 0; index < _agsGroups.Count; index++) {
							ag = _agsGroups[index] as AGSGroup;
							if (ag != null) {
								if (!projectGroupFound || !translationGroupFound || !unitGroupFound || !typeGroupFound) {
									name = ag.GroupName;
									if (name.Equals("PROJ"))
										projectGroupFound = true;
									else if (name.Equals("TRAN"))
										translationGroupFound = true;
									else if (name.Equals("UNIT"))
										unitGroupFound = true;
									else if (name.Equals("TYPE"))
										typeGroupFound = true;
								}
							}
						}
						
						if (!projectGroupFound)
							_errors.Add(new Information(COMInformation.Type.Error, 1, 0, 0, ERROR_NO_PROJECT_GROUP));
						if (!translationGroupFound)
							_errors.Add(new Information(COMInformation.Type.Error, 1, 0, 0, ERROR_NO_TRANSFER_GROUP));
						if (!unitGroupFound)
							_errors.Add(new Information(COMInformation.Type.Error, 1, 0, 0, ERROR_NO_UNIT_GROUP));
						if (!typeGroupFound)
							_errors.Add(new Information(COMInformation.Type.Error, 1, 0, 0, ERROR_NO_TYPE_GROUP));
					} catch (System.IO.IOException exception) {
						System.Console.WriteLine("LoadFile(): " + exception.ToString());
						_errors.Add(new Information(COMInformation.Type.Error, 0, 0, 0, ERROR_FILE_UNREADABLE));
					} finally {
						if (stream != null)
							stream.Close();
					}
				} else {
					_errors.Add(new Information(COMInformation.Type.Error, 0, 0, 0, ERROR_FILE_UNREADABLE));
					return;
				}
			} else {
				_errors.Add(new Information(COMInformation.Type.Error, 0, 0, 0, ERROR_UNRECOGNISED_VERSION));
			}
		}
        
        /// <summary>
        /// Handles a heading line in AGS 3.1 text that was not preceded by a group title. It does
        /// nothing when fewer than two lines are gathered or when the previous line already holds
        /// an asterisk.
        /// </summary>
        private void HeaderLine(ArrayList groupData, ArrayList currentErrors)
        {
            if (groupData.Count < 2)
				return;

            if (((string)groupData[groupData.Count - 1]).IndexOf('*') != -1)
				return;
            
            bool gotData = false;
			// Walks back from the newest line and stops at any earlier line with an asterisk. At
			// the first blank seen after non-blank lines, the lines after that blank are split
			// off, the rest is stored as a group, and the split-off lines restart groupData. For
			// gathered lines **A, *H, 1, blank, B, the first four are stored and B starts the next
			// group one line above the current heading.
			for (int i = 0; i < groupData.Count; ++i)
			{
				if ("".Equals((string)groupData[groupData.Count - i - 1]))
				{
					if (gotData)
					{    // move up to group start
						ArrayList headerLines = new ArrayList();
						headerLines.AddRange(groupData.GetRange(groupData.Count - i, i));
						groupData.RemoveRange(groupData.Count - i, i);

						StoreGroup(groupData, currentErrors);
						groupData.AddRange(headerLines);
						_groupStart = _currentLine - headerLines.Count;
						return;
					}
				}
				else
				{
					if (((string)groupData[groupData.Count - i - 1]).IndexOf('*') != -1)
						return;
					gotData = true;
				}
			}
        }
        
        /// <summary>
        /// Builds an AGSGroup from groupData at _groupStart and attaches one warning 41 per pending
        /// non-ASCII line. It then clears groupData and points _groupStart at the current line,
        /// which is added to groupData next.
        /// </summary>
        private void StoreGroup(ArrayList groupData, ArrayList currentErrors)
        {
            if (_firstGroup)
            {
                _firstGroup = false;
                return;
            }
            AGSGroup ags = new AGSGroup(_groupStart, this.FilePath);
            ags.LoadGroup(groupData);
			
			for (int i = 0; i < currentErrors.Count; ++i)
				ags.Errors.Add(new Information(COMInformation.Type.Warning, (int)currentErrors[i], 0, 0, 41));
			currentErrors.Clear();
			
            _agsGroups.Add(ags);

            groupData.Clear();
            _groupStart = _currentLine;
        }
        
        /// <summary>
        /// Returns an ArrayList of any error values found during the loading or validaing
		/// of the AGS file.
		/// </summary>
        /// <returns>Error Values</returns>
        public ArrayList ReturnErrors()
        {
            // File-level entries come first, then each group's in order, and every returned item
            // gets this file's path.
            ArrayList errors = new ArrayList();
            errors.AddRange(_errors);
            for (int i = 0; i < _agsGroups.Count; i++)
                errors.AddRange(((AGSGroup)_agsGroups[i]).ReturnErrors());
            // Add the file path of the AGS file to all errors.
            for (int j = 0 ; j < errors.Count ; ++j)
                ((Information)errors[j]).FilePath = _filePath;
            return errors;
        }
        
        /// <summary>
        /// Returns true if the AGS File contains errors.
        /// </summary>
        /// <returns>true/false</returns>
        public bool IsErrors()
        {
            // Determine if errors are present.
            if (this._errors.Count > 0) return true;
            // Determine if errors are present in any group.
            for (int i = 0; i < _agsGroups.Count; ++i)
			{
                // At file level any entry, warnings such as 107 included, already counts above;
                // each group decides through its own IsErrors.
                if (((AGSGroup)_agsGroups[i]).IsErrors())
                    return true;
			}
            return false;
        }
        
        public void AddFileError(int messageNo, string extraMessage)
        {
            // Adds an error tagged Proj with the caller's message number and extra text, with
            // empty or zero position fields.
            _errors.Add(new Information(COMInformation.Type.Error, "", 0, 0, 0, messageNo, "Proj", extraMessage));
        }
        
        /// <summary>
        /// Overrides the .ToString() method to return the contents of the AGS file.
        /// </summary>
        /// <returns>AGS file contents</returns>
        public override string ToString()
        {
            // Writes headers, units and each data row as bare comma-joined values with a trailing
            // comma and a newline, plus two newlines after each group; headers A and B give
            // "A,B,\n".
            System.Text.StringBuilder contents = new StringBuilder();
            
            foreach (AGSGroup group in this.AGSGroups)
            {
                AGSHeaders headers = group.Headers;
                foreach (string header in (ArrayList)headers.ReturnData())
                {
                    contents.Append(header + ",");
                }
                contents.Append("\n");
                AGSUnits units = group.Units;
                foreach (string unit in (ArrayList)units.ReturnData())
                {
                    contents.Append(unit + ",");
                }
                contents.Append("\n");
                AGSData data = group.Data;
                foreach (ArrayList line in data.ReturnData())
                {
                    foreach (String lineString in line)
                    {
                        contents.Append(lineString + ",");
                    }
                    contents.Append("\n");
                }
                contents.Append("\n\n");
            }
            return contents.ToString();
        }
    }
}
