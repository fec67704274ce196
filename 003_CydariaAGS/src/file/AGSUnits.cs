/*
 * Holds and validates the UNIT row of an AGS file, the row that lists one unit per data heading.
 * LoadData parses a single AGS 4 line with the TextTools helpers and adds the trimmed fields to
 * the inherited data list. loadData checks several raw lines by splitting on quotes, recording
 * numbered errors and warnings with their line and column positions and keeping each quoted value.
 * It can optionally compare the unit count with HeaderTotal.
 */
using System;
using System.Collections;

using Cydaria.AGS.Utils;
using Cydaria.AGS.file;

namespace Cydaria.AGS.file
{
	/// <summary>
	/// Summary description for AGSUnits.
	/// </summary>
	internal class AGSUnits: AGSContents
	{
		/// <summary>
		/// Exact comparison is used, so only a version value of exactly 4.0 is parsed.
		/// </summary>
		private const double AGS_4 = 4.0;
		private const string UNIT_LINE_PREFIX = "\"UNIT\",";
        
        // List of known/used errors
		private const short MALFORMED_LINE = 46;
		private const short ERROR_UNRECOGNISED_AGS_VERSION = 42;

		public AGSUnits():base(){}
		public AGSUnits(int lineNumber) : base(lineNumber){}
		/// <summary>
		/// The given list becomes the data store by reference, so units added later are visible to
		/// the caller's list.
		/// </summary>
		public AGSUnits(ArrayList data, int lineNumber)
		{
			_data = data;
			LineNumber = lineNumber;
		}

		public void LoadData(string line, double agsVersion)
		{
			if(line != null)
			{
				if(agsVersion == AGS_4)
				{
					if(TextTools.ValidateLine(line))
					{
						// The "UNIT", prefix is removed before splitting, so only the unit values
						// are kept.
						string[] fields = TextTools.Split(line.Replace(UNIT_LINE_PREFIX,string.Empty));
						if(TextTools.ValidateFields(fields))
						{
							// Values are added only after the whole field set passes validation; a
							// malformed line adds nothing.
							foreach(string f in TextTools.PrepareFields(fields))
							{
								_data.Add(f.Trim());
							}
						}
						else 
						{
							_errors.Add(new Information(COMInformation.Type.Error,_lineNumber,0,0,MALFORMED_LINE));
						}
						
					}
					else 
					{
						_errors.Add(new Information(COMInformation.Type.Error,_lineNumber,0,0,MALFORMED_LINE));
					}
				}
				else 
				{
					_errors.Add(new Information(COMInformation.Type.Error,_lineNumber,0,0,ERROR_UNRECOGNISED_AGS_VERSION));
				}
			}
			else
			{
				_errors.Add(new Information(COMInformation.Type.Error,_lineNumber,0,0,MALFORMED_LINE));
			}
		}

		/// <summary>
		/// Lines must be strings whose quoted pieces alternate with commas. A line ending in a
		/// comma continues onto the next line, and only the final line may end without one.
		/// </summary>
		public void loadData(ArrayList data, bool fieldCheck, bool unitCountMismatchAsWarning)
		{

			int total = data.Count;
			for(int i = 0; i < total; i++)
			{
				// Get unit
				string line = 	(string) data[i];
				// A run of empty lines earns warning 102 per line only if a non-empty line follows
				// it. Empty lines running to the end add nothing, because aggWarns is dropped when
				// the inner loop finishes without a break.
				if (line.Equals(""))
				{
					ArrayList aggWarns = new ArrayList();
					for(int j = i; j < total; j++) 
					{
						line = (string) data[j];
						if (!line.Equals("")) 
						{
						// Add the aggregated warnings 
						// .. there was not as many edmpty lines as we thought
							_errors.AddRange(aggWarns);
						// still need to process the next available line in the next loop...
							i = j - 1;
							break;
						}
						else 
						{
							aggWarns.Add(new Information(COMInformation.Type.Warning, LineNumber + j, 0, 0, 102));
						}
					}
				}
				else
				{
					CheckData(line,i);

					// Splitting on quotes leaves the quoted values at odd indexes. For example,
					// "m","kPa" gives ["", "m", ",", "kPa", ""], which is five pieces from four
					// quotes.
					string[] temp = line.Split('\"');
					if (temp.Length == 1)
					{
						_errors.Add(new Information(COMInformation.Type.Error, LineNumber + i, line.Length, 1, 9));
						continue;
					}
					// An odd number of quote marks (an even piece count) means a value is left
					// unclosed.
					if ((temp.Length-1) % 2 == 1)
					{
						_errors.Add(new Information(COMInformation.Type.Error, LineNumber + i, line.Length, line.Length, 10));  // Mismatch of quotation mark
						continue;
					}				
					for(int j=0; j < temp.Length; j++)
					{
						if(j == 0)
						{
							if(!temp[0].Equals(""))
							{
								_errors.Add(new Information(COMInformation.Type.Error,LineNumber + i,  temp[0].Length, 1, 11));  // text before first quotation mark
							}
						}
						else if(j == temp.Length-1)
						{

							// A trailing comma is an error only on the last line, because there is
							// no next line to continue onto.
							if ( temp[j].Equals(","))
							{
								if ( (i+1) == total ) 
								{
									// no more data to process
									_errors.Add( new Information(COMInformation.Type.Error, LineNumber + i, line.Length, line.Length, 12) ); 
								}
							}
							else if ( temp[j].Equals(""))
							{
								// A line that ends on a closing quote must be the last one; if
								// more lines follow, error 12 is raised.
								if((i+1) != total)
								{
									// There are lines after this one that should be processed
									// so this is an error
									_errors.Add( new Information(COMInformation.Type.Error, LineNumber + i, line.Length, line.Length, 12) ); 
								}
							}
							else if(temp[j].IndexOf(',') >= 0)
							{
								// Any other text after the final quote raises error 12, with the
								// column set where that stray text begins.
								_errors.Add( new Information(COMInformation.Type.Error, LineNumber + i, line.Length, line.Length - temp[j].Length, 12) ); 
							} 
							else if ( (i+1) == total )
							{
								// no more data to process
								_errors.Add( new Information(COMInformation.Type.Error, LineNumber + i, line.Length, line.Length - temp[j].Length, 12) ); 
							}
							else 
							{
								_errors.Add( new Information(COMInformation.Type.Error, LineNumber + i, line.Length, line.Length - temp[j].Length, 12) ); 
							}
						}
						else if(j % 2 == 0)
						{
							// Between quoted values only a lone comma is allowed. Text with no
							// comma raises error 14, and text that contains a comma plus something
							// else raises error 15.
							if(!temp[j].Equals(","))
							{
								if (temp[j].IndexOf(',') == -1)
								{
									// The column is one plus, for each earlier piece, its length
									// plus one for its quote. For pieces ["", "m", "x"] at j = 2
									// this is 1 + 1 + 2 = 4.
									int posOfQuotePlusComma = 1;
									for (int jj=0; jj<j; jj++)
									{
										posOfQuotePlusComma += temp[jj].Length + 1; 
									}
									// missing the pair of quotation marks
									_errors.Add( new Information(COMInformation.Type.Error, LineNumber + i, posOfQuotePlusComma + temp[j].Length, posOfQuotePlusComma - 1, 14) ); 
								}
								else 
								{
									int endingCommaPosition = 1;
									for (int jj=0; jj<j; jj++)
									{
										endingCommaPosition += temp[jj].Length + 1; 
									}									
									_errors.Add(new Information(COMInformation.Type.Error, LineNumber + i, endingCommaPosition + temp[j].Length, endingCommaPosition - 1, 15) ); 
								}								
							}
						}
						else if(j % 1 == 0)
						{
							// Pieces reaching this branch are odd-indexed, so they lie between a
							// pair of quotes and are stored as unit values exactly as they appear,
							// without trimming.
							_data.Add(temp[j]);
						}
						else 
						{
							throw new AGSException("Unknown error loading headers");
						}
					}//Loop through each data item
				}
			}//Loop through lines
			// The optional count check compares all stored units with HeaderTotal and raises code
			// 17 as a warning or an error, depending on the flag.
			if(fieldCheck)
			{
				if(_data.Count != this.HeaderTotal)
				{
					_errors.Add(new Information((unitCountMismatchAsWarning) ?
												COMInformation.Type.Warning:
												COMInformation.Type.Error,LineNumber,0,0,17));
				}
			}
		}
	}
}
