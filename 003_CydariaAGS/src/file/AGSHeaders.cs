using System;
using System.Collections.Generic;
using System.Collections;
using Cydaria.AGS.Utils;
using System.Text.RegularExpressions;

namespace Cydaria.AGS.file
{
    /// <summary>
    /// This collects validated heading codes in _data and problems found in _errors. No exception
    /// is thrown for bad input.
    /// </summary>
    class AGSHeaders : AGSContents
    {
        private const Double AGS_4 = 4.0; //Constant defining what AGS 4 is
        private const String HEADING_LINE_PREFIX = "\"HEADING\","; //String defining the line prefix for a heading
                     
        //Error constants
        private const short ERROR_EMPTY_HEADING = 58; //Error constant.
        private const short MALFORMED_LINE = 46; //Error constant.
        private const short ERROR_UNRECOGNISED_AGS_VERSION = 42; //Error constant.

        //regex constants
        public const string REGEX_GROUP_GROUP = "group";
        public const string REGEX_GROUP_HEADER = "header";
        /// <summary>
        /// This is a four-character group, an underscore and a one-to-four-character code, e.g.
        /// "SAMP_TOP" (4 + 1 + 3 = 8). An anchored match therefore spans 6 to 9 characters.
        /// </summary>
        public const string REGEX_VALID_HEADER = "^(?<group>[A-Z0-9]{4})_(?<header>[A-Z0-9]{1,4})$"; //Regex match to check the header is valid

        /// <summary>
        /// Headers constructor.
        /// </summary>
        public AGSHeaders()
        {
        }

        /// <summary>
        /// Only loadData sets this, and only when an entry's quotes cannot be split into codes.
        /// </summary>
        private bool structError = false;

        /// <summary>
        /// Headers constructor passing in the line number.
        /// </summary>
        /// <param name="lineNumber"></param>
        public AGSHeaders(int lineNumber)
            : base(lineNumber)
        {
        }

        /// <summary>
        /// Headers constructor passing in the data arraylist from another instance and the line number.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="lineNumber"></param>
        public AGSHeaders(ArrayList data, int lineNumber)
        {
            // This stores the caller's list itself, so later additions here also appear in the
            // caller's list.
            this._data = data;

            this.HeaderTotal = data.Count;
            this.LineNumber = lineNumber;
        }

        /// <summary>
        /// Takes an expected new line in the format
        /// "HEADINGS","HEADER CODE 1","HEADER CODE 2",...
        /// </summary>
        /// <param name="line">The line to load</param>
        /// <param name="agsVersion">The agsVersion the file is expected to be in.</param>
        public void LoadData(string line, double agsVersion)
        {
            if (line != null)
            {
                // This is an exact comparison with 4.0. Any other version adds one error and loads
                // nothing from the line.
                if (agsVersion == AGS_4)
                {
                    if (TextTools.ValidateLine(line))
                    {
                        // Replace strips every occurrence of the prefix, not only a leading one.
                        string[] parts = TextTools.Split(line.Replace(HEADING_LINE_PREFIX, string.Empty));

                        if (TextTools.ValidateFields(parts))
                        {
                            Regex headerRegex = new Regex(REGEX_VALID_HEADER);
                            bool swap = false;

                            foreach (string part in TextTools.PrepareFields(parts))
                            {
                                swap = headerRegex.IsMatch(part);
                                // A part that fails the regex raises error 72 with the part's
                                // text. A part that matches but whose trimmed length is outside 6
                                // to 9 raises ERROR_EMPTY_HEADING.
                                if (part.Trim().Length >= 6 && part.Trim().Length <= 9 && swap != false)
                                {
                                    this._data.Add(part);
                                }
                                else if (!swap || part.Length > 9)
                                {
                                    Information err = new Information(COMInformation.Type.Error, this._lineNumber, 0, 0, 72);
                                    err.ExtraMessage = part;

                                    _errors.Add(err);
                                }
                                else
                                {
                                    _errors.Add(new Information(COMInformation.Type.Error, this._lineNumber, 0, 0, ERROR_EMPTY_HEADING));
                                }
                                
                            }
                        }
                        else
                        {
                            this._errors.Add(new Information(COMInformation.Type.Error, this._lineNumber, 0, 0, MALFORMED_LINE));
                        }
                    }
                    else
                    {
                        this._errors.Add(new Information(COMInformation.Type.Error, this._lineNumber, 0, 0, MALFORMED_LINE));
                    }
                }
                else
                {
                    this._errors.Add(new Information(COMInformation.Type.Error, this._lineNumber, 0, 0, ERROR_UNRECOGNISED_AGS_VERSION));
                }
            }
            else
            {
                this._errors.Add(new Information(COMInformation.Type.Error, this._lineNumber, 0, 0, MALFORMED_LINE));
            }
        }

        /// <summary>
        /// Takes an arrraylist loaded with headers and checks them for errors
        /// </summary>
        /// <param name="data"></param>
        public void loadData(ArrayList data)
        {
            // Each list entry is one physical line. Error line numbers are LineNumber plus the
            // entry's index.
            int length = data.Count;

            // iterate around the headers
            for (int loop = 0; loop < length; loop++)
            {
                string value = (string)data[loop];

                if (value.Equals(""))
                {
                    // if any undelimited exist then put them into an error arraylist (temp)
                    ArrayList tempError = new ArrayList();

                    // Blank entries only become warnings when a non-blank entry follows them. A
                    // trailing run of blank entries adds nothing.
                    for (int inner = loop; inner < length; inner++)
                    {
                        value = (string)data[inner];

                        // if non empty, add all errors to global error list
                        if (!value.Equals(""))
                        {
                            // empty fields are only errors for headers, so just add the warnings
                            this._errors.AddRange(tempError);

                            // Set to one before the non-blank entry, because the outer loop's
                            // increment then lands on it so it is processed normally.
                            loop = inner - 1;
                            break;
                        }

                        // build up list of all the empty lines as warnings
                        tempError.Add(new Information(COMInformation.Type.Warning, this.LineNumber + inner, 0, 0, 102));
                    }
                }
                else
                {
                    CheckData(value, loop);

                    // Splitting on the quote turns "\"*A\",\"*B\"" into "", "*A", ",", "*B", "" (5
                    // pieces, 4 quotes). Odd indexes hold codes and even indexes hold separators.
                    String[] headerCodes = value.Split(new char[] { '"' });
                    if (headerCodes.Length == 1) // missing quotes
                    {
                        // error heading malformed
                        this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, value.Length, 1, 9));
                        this.structError = true;
                    }
                    else if (((headerCodes.Length - 1) % 2) == 1) // must have even no of field boundaries
                    {
                        //error uneven number of speech marks
                        this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, value.Length, value.Length, 10));
                        this.structError = true;
                    }
                    else
                    {
                        for (int i = 0; i < headerCodes.Length; ++i)
                        {
                            if (i == 0)
                            {
                                if (!headerCodes[0].Equals(""))
                                {
                                    // error there are chars before starting quote
                                    this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, headerCodes[0].Length, 1, 11));
                                }
                            }
                            else if (i == headerCodes.Length - 1)
                            {
                                if (headerCodes[i].Equals(","))
                                {
                                    // A trailing comma means the heading continues on the next
                                    // entry, so it is only an error on the last entry.
                                    if (loop + 1 == length)
                                    {
                                        // error extraneous comma at end of heading
                                        this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, value.Length, value.Length, 12));
                                    }
                                }
                                else if (headerCodes[i].Equals(""))
                                {
                                    // Ending on a closing quote with no comma is only allowed on
                                    // the last entry.
                                    if (loop + 1 != length)
                                    {
                                        // error empty line at end of heading that isn't the end
                                        this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, value.Length, value.Length, 13));
                                    }
                                }
                                else if (headerCodes[i].IndexOf(',') >= 0)
                                {
                                    this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, value.Length, value.Length - headerCodes[i].Length, 12));
                                }
                                else if (loop + 1 == length)
                                {
                                    // last char not a " but is last line
                                    this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, value.Length, value.Length - headerCodes[i].Length, 12));
                                }
                                else
                                {
                                    // error looking for end quote, something else found instead.
                                    this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, value.Length, value.Length - headerCodes[i].Length, 12));
                                }
                            }
                            else if (i % 2 == 0) // i is even therefore it should all be commas
                            {
                                if (!headerCodes[i].Equals(","))
                                {
                                    if (headerCodes[i].IndexOf(',') == -1)
                                    {
                                        // The quotes removed by Split are added back as +1 per
                                        // piece. For example, pieces "" and "*A" give cpos = 1 + 1
                                        // + 3 = 5.
                                        int cpos = 1; // character position of the string found (must go after the opening speech mark)

                                        for (int inner = 0; inner < i; inner++)
                                        {
                                            cpos += headerCodes[inner].Length + 1;
                                        }

                                        // this is simply a missing comma but with correct end speech mark
                                        this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, cpos + headerCodes[i].Length, cpos - 1, 14));
                                    }
                                    else
                                    {
                                        int pos = 1;

                                        for (int inner = 0; inner < i; inner++)
                                        {
                                            pos += headerCodes[inner].Length + 1;
                                        }

                                        //missing speech mark or extraneous comma after start speech mark
                                        this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, pos + headerCodes[i].Length - 1, pos - 1, 15));
                                    }
                                }
                            }
                            else if (i % 1 == 0) // therefore ALWAYS
                            {
                                // The "*" must be the very first character, because the test runs
                                // before trimming. A code without it is still kept after the error
                                // is raised.
                                if (!headerCodes[i].StartsWith("*"))
                                {
                                    int cpos = 1;

                                    for (int inner = 0; inner < i; inner++)
                                    {
                                        cpos += headerCodes[inner].Length + 1;
                                    }
                                    // error missing * prefix to this heading
                                    this._errors.Add(new Information(COMInformation.Type.Error, LineNumber + loop, cpos, cpos, 16));
                                    this._data.Add(headerCodes[i].Trim());
                                }
                                else
                                {
                                    this._data.Add(headerCodes[i].Trim().Remove(0, 1));
                                }
                            }
                            else
                            {
                                throw new AGSException("Unknown error loading headers");
                            }
                        }
                    }
                }


                // This check runs after every entry. Once structError is set, nothing sets it
                // back, so each later entry also empties _data and HeaderTotal stays 0.
                if (this.structError)
                {
                    this._data = new System.Collections.ArrayList();
                    this.HeaderTotal = 0;
                }
                else
                {
                    HeaderTotal = this._data.Count;
                    // More than 60 headings only adds a warning; the headings are still kept.
                    if (HeaderTotal > 60) // exactly 60 is allowed
                    {
                        // maximum number of headings has been reached
                        this._errors.Add(new Information(COMInformation.Type.Warning, LineNumber, 1, 1, 105));
                    }
                }

            }
        }

        /// <summary>
        /// Used to check if the structure of the headerpart of the AGS4 file is okay.
        /// </summary>
        /// <returns></returns>
        public bool StructError()
        {
            return structError;
        }

    }
}
