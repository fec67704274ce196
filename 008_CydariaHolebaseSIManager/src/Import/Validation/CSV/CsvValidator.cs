using System;
using System.Data;
using System.IO;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HoleBASESI.CoreResources.UI.Import;
using LumenWorks.Framework.IO.Csv;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import.Validation.CSV
{
	/// <summary>
	/// Implements a CSV file format validator.
	/// </summary>
	public class CsvValidator : IFormatValidator
	{
		/// <summary>
		/// Path of the file that will be validated.
		/// </summary>
		private string _path;

		/// <summary>
		/// Gets the path of the file that will be validated.
		/// </summary>
		public string Path
		{
			get
			{
				return _path;
			}
		}

		/// <summary>
		/// Defines the delimiter to use for parsing CSV files.
		/// Defaulted to a comma.
		/// </summary>
		private char _delimiter = ',';

		/// <summary>
		/// Defines the quotation character to use when parsing CSV files.
		/// Defaulted to a double quote '"'.
		/// </summary>
		private char _quoteCharacter = '"';

		/// <summary>
		/// Initialises a new instance of a CSV file validator.
		/// </summary>
		/// <param name="path">Path of the file to validate.</param>
		public CsvValidator(string path, char delimiter = ',', char quoteCharacter = '"')
		{
			if (string.IsNullOrWhiteSpace(path))
			{
				throw new ImportException(ImportException.Type.InvalidPath, "path = " + path);
			}

			_path = path;
			_delimiter = delimiter;
			_quoteCharacter = quoteCharacter;
		}

		/// <summary>
		/// Validates the file.
		/// </summary>
		/// <returns>True of the file passes validation, false otherwise.</returns>
		public bool IsValid()
		{
			// This value is overwritten by the out call; only the boolean is returned.
			ValidationResult validationResult = new ValidationResult();

			return IsValid(out validationResult);
		}

		/// <summary>
		/// Checks the CSV file to see if it is valid and can be used for import.
		/// </summary>
		/// <param name="result">Results of validation.</param>
		/// <returns>True if the file exists, can be read and parsed, false otherwise.</returns>
		public bool IsValid(out ValidationResult result)
		{
            result = new ValidationResult();

            if (File.Exists(_path))
			{
				var tempDataSet = new DataSet();

				DataTable tempDataTable = new DataTable(System.IO.Path.GetFileNameWithoutExtension(_path));

				var tempResult = new ValidationResult();
                tempResult.Name = System.IO.Path.GetFileName(_path);
                
				using (FileStream fileStream = new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// The reader assumes a header row, uses the quote character as its own escape,
					// treats '#' lines as comments and keeps whitespace. StreamReader detects the
					// encoding from a byte order mark.
					using (CachedCsvReader csv = new CachedCsvReader(new StreamReader(fileStream, true), true, _delimiter, _quoteCharacter, _quoteCharacter, '#', ValueTrimmingOptions.None))
					{
                        csv.DefaultParseErrorAction = ParseErrorAction.RaiseEvent;
                        // A malformed line is recorded as an error and skipped, so loading
                        // continues and every bad line is reported.
                        csv.ParseError += (sender, e) =>
                        {
                            e.Action = ParseErrorAction.AdvanceToNextLine;
                            tempResult.Entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, e.Error.Message));
                        };
                        // Load must finish while the stream is still open; the cached reader holds
                        // its records only until it is disposed.
                        tempDataTable.Load(csv);
					}
				}

                result = tempResult;

                tempDataSet.Tables.Add(tempDataTable);

                result.Data = tempDataSet;

			}
			else
			{
                result.Entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Cannot locate specified file: " + _path));
			}

			// The file passes only when no entries were added, which includes the parse errors
			// collected above.
			return result.Entries.Count == 0;
		}
	}
}
