/*
 * Holds the DATA rows of one AGS group, turning raw text lines into rows of field lists stored in
 * _data and reporting problems into _errors by numeric message code. LoadData handles AGS 4 lines
 * through TextTools and rejects other versions. loadData checks quoting and comma layout line by
 * line and, when fieldCheck allows, keeps only rows whose field count equals HeaderTotal.
 * AcceptLineData appends a ready-made row. The lists, LineNumber and HeaderTotal come from
 * AGSContents.
 */
using System;
using System.Collections;
using Cydaria.AGS.Conversion;
using Cydaria.AGS.Conversion.Lookup;
using Cydaria.AGS.Utils;

namespace Cydaria.AGS.file
{
    /// <summary>
    /// AGSData encapsulates all of th DATA data within one AGSGroup.
    /// </summary>
    internal class AGSData : AGSContents
    {
        private const double AGS_4 = 4d;
        private const string DATA_LINE_PREFIX = "\"DATA\",";
        private const short MALFORMED_LINE = 46;
        private const short ERROR_UNRECOGNISED_AGS_VERSION = 42;

        public AGSData() : base() { }
        
        public AGSData(int lineNumber) : base(lineNumber) { }
        
        /// <summary>
        /// Replaces the inherited row list with the caller's list, so later rows are added to that
        /// same list.
        /// </summary>
        public AGSData(ArrayList data, int lineNumber)
		{
			_data = data;
			LineNumber = lineNumber;
		}
        
        public void LoadData(ArrayList lines, double agsVersion)
		{
            if (lines != null)
			{
                // Only AGS 4 is parsed here; any other version adds error 42 and loads nothing.
                if (agsVersion == AGS_4)
				{
                    foreach(string line in lines)
					{
                        if (TextTools.ValidateLine(line))
                        {
                            // Replace removes every occurrence of the DATA prefix text, and the
                            // rest is split into fields.
                            string[] fields = TextTools.Split(line.Replace(DATA_LINE_PREFIX, string.Empty));
                            if (TextTools.ValidateFields(fields))
							{
                                ArrayList dataFields = new ArrayList();
                                foreach (string field in TextTools.PrepareFields(fields))
                                {
                                    dataFields.Add(field);
                                }
                                this._data.Add(dataFields);
                            }
							else
                            {
                                // Failed lines are reported at this block's own line number, not
                                // at the offending line's.
                                this._errors.Add(
                                	new Information(COMInformation.Type.Error, this._lineNumber, 0, 0, MALFORMED_LINE));
                            }
                        }
						else
                        {
                            this._errors.Add(
                            	new Information(COMInformation.Type.Error, this._lineNumber, 0, 0, MALFORMED_LINE));
                        }
                    }
                }
				else
				{
					this._errors.Add(
                                	new Information(COMInformation.Type.Error, this._lineNumber, 0, 0, ERROR_UNRECOGNISED_AGS_VERSION));
					return;
				}
            }
			else
			{
				this._errors.Add(new Information(COMInformation.Type.Error, this._lineNumber, 0, 0, MALFORMED_LINE));
			}
		}
        
        public void loadData(ArrayList data, bool fieldCheck)
		{	
			int size = data.Count;
			for(int count=0; count<size; count++)
			{
				ArrayList headers = new ArrayList();
				bool rowCheck = fieldCheck;
				string line = (string) data[count];
				// A run of empty lines gives one warning 102 per line only if a non-empty line
				// follows it. Setting count to nextIndex-1 lets the loop increment land on that
				// line. Trailing empty lines produce no warnings.
				if(line.Equals(""))
				{
					ArrayList warnings = new ArrayList();
					for(int nextIndex=count; nextIndex<size; nextIndex++)
					{
						line = (string) data[nextIndex];
						if(!line.Equals(""))
						{
							_errors.AddRange(warnings);
							count=nextIndex-1;
							break;
						}
						warnings.Add(new Information(COMInformation.Type.Warning, LineNumber+nextIndex, 0, 0,102));
					}
					continue;
				}
				else
				{
					CheckData(line, count);
				}

				// Splitting on double quotes puts quoted values at odd indices and separators at
				// even ones: "A","B" gives ["", "A", ",", "B", ""].
				string[] fields = line.Split('\"');
				// No quote at all gives error 9 and an odd number of quotes gives error 10; both
				// keep the row out.
				if(fields.Length == 1)
				{
					_errors.Add(new Information(COMInformation.Type.Error, LineNumber+count, line.Length, 1, 9));
					rowCheck = false;
				}
				else if((fields.Length-1)%2 == 1)
				{
					_errors.Add(new Information(COMInformation.Type.Error, LineNumber+count, line.Length, line.Length, 10));
					rowCheck = false;
				}
				else
				{
					for(int fieldIndex=0; fieldIndex<fields.Length; fieldIndex++)
					{
						if(fieldIndex == 0) // need to check the first character in the line is a double quote
						{
							// Any text before the first quote gives error 11.
							if(!fields[0].Equals(""))
							{
								_errors.Add(new Information(COMInformation.Type.Error, LineNumber+count, fields[0].Length, 1, 11));
							}
						}
						else if(fieldIndex == fields.Length-1) // need to check the last character is a quote
						{
							if(!fields[fieldIndex].Equals(""))
							{
								_errors.Add(new Information(COMInformation.Type.Error, LineNumber+count, line.Length, line.Length, 12));
							}
						}
						else if(fieldIndex % 2 == 0) // need to check the quotes and commas
						{
							// A separator between two quoted values must be exactly a comma: with
							// no comma it is error 14, and with a comma plus other characters it
							// is error 15.
							if(!fields[fieldIndex].Equals(","))
							{
								if(fields[fieldIndex].IndexOf(',') == -1)
								{
									// Adds each preceding piece plus one for its quote to get the
									// 1-based column where the separator starts; for "A","B",
									// index 2 gives 1+1+2=4.
									int length = 1;
									for(int secondCount=0; secondCount < fieldIndex; secondCount++)
									{
										length += fields[secondCount].Length + 1;
									}
									_errors.Add(new Information(COMInformation.Type.Error, LineNumber+count, length+fields[fieldIndex].Length, length-1, 14));
								}
								else
								{
									int length = 1;
									for(int secondCount=0; secondCount < fieldIndex; secondCount++)
									{
										length += fields[secondCount].Length + 1;
									}
									_errors.Add(new Information(COMInformation.Type.Error, LineNumber+count, length+fields[fieldIndex].Length, length-1, 15));
								}
							}
						}
						else if(fieldIndex % 1 == 0) // filling headers ArrayList
						{
							// Odd indices are the quoted values, collected as the row's fields.
							headers.Add(fields[fieldIndex]);
						}
						else
						{
							throw new AGSException("Unknown error loading headers");
						}
					}
				}
				// A quote error stops only the current row from being added.
				if(rowCheck && !line.Equals(""))
				{
					// Errors 11, 12, 14 and 15 leave rowCheck set, so such a row is still stored
					// if its field count equals HeaderTotal; with fieldCheck false no row is
					// stored at all.
					if(headers.Count != HeaderTotal)
					{
						_errors.Add(new Information(COMInformation.Type.Error, LineNumber+count, line.Length, 1, 18));
					}
					else
					{
						_data.Add(headers);
					}
				}
			}
		}

		/// <summary>
		/// Appends an already split row with no validation or count check.
		/// </summary>
		public void AcceptLineData(ArrayList lineData)
		{
			this._data.Add(lineData);
		}
    }
}
