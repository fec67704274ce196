using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HoleBASESI.CoreResources.UI.Import;

namespace Cydaria.HolebaseSI.Manager.Import.Validation.AGS
{
	/// <summary>
	/// Performs validation of AGS FILE table.
	/// </summary>
	public class AgsFileValidator
	{
		/// <summary>
		/// Name of the FILE table.
		/// </summary>
		private const string FILE_TABLE = "FILE";

		/// <summary>
		/// Name of the file set field in the FILE table.
		/// </summary>
		private const string FILE_FSET_FIELD = "FILE_FSET";

		/// <summary>
		/// Name of the file name field in the FILE table.
		/// </summary>
		private const string FILE_NAME_FIELD = "FILE_NAME";

		/// <summary>
		/// Number of bytes in a Kilobyte.
		/// </summary>
		private const int KILOBYTE_BYTES = 1024;

		/// <summary>
		/// Number of bytes in a Megabyte.
		/// </summary>
		private const int MEGABYTE_BYTES = 1024 * 1024;

		/// <summary>
		/// Number of bytes in a Gigabyte.
		/// </summary>
		private const int GIGABYTE_BYTES = 1024 * 1024 * 1024;

		/// <summary>
		/// Delimiter with a file name.
		/// </summary>
		private const string FILENAME_EXTENSION_DELIMITER = ".";

		/// <summary>
		/// Number of decimal places to show file sizes at in the validation entry.
		/// </summary>
		private const short FILE_SIZE_DECIMAL_PLACES = 2;
		/// <summary>
		/// Path of the document being validated.
		/// </summary>
		public string Path { get; private set; }

		/// <summary>
		/// Contents of the the document being validated.
		/// </summary>
		public DataSet Data { get; private set; }

		/// <summary>
		/// Initialises a new instance of an AGS file validator.
		/// </summary>
		/// <param name="path">Path of the document being validated.</param>
		/// <param name="dataset">Contents of the the document being validated.</param>
		public AgsFileValidator(string path, DataSet dataset)
		{
			if (string.IsNullOrWhiteSpace(path))
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "path");
			}

			if (dataset == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "dataset");
			}

			Path = path;
			Data = dataset;
		}

		/// <summary>
		/// Validates the AGS file table to ensure that all data is correct.
		/// </summary>
		/// <param name="entries">Results collection to populate with any validation issues.</param>
		public void PerformFileValidation(ISet<ValidationResultEntry> entries)
		{
			// The indexer returns null if the dataset has no FILE table, in which case no file
			// sets are defined.
			DataTable fileTable = this.Data.Tables[FILE_TABLE];

			var fsetsDefined = new HashSet<string>(fileTable != null ? GetValues(fileTable.Rows, FILE_FSET_FIELD) : new List<string>());
			var fsetsUsed = new HashSet<string>();

			foreach (DataTable tbl in this.Data.Tables)
			{
				if (tbl.TableName.Equals(FILE_TABLE))
				{
					continue;
				}

				if (!tbl.Columns.Contains(FILE_FSET_FIELD))
				{
					continue;
				}

				// ToTable(true, ...) gives the distinct FILE_FSET values of the table's default
				// view.
				foreach (string fset in GetValues(tbl.DefaultView.ToTable(true, FILE_FSET_FIELD).Rows, FILE_FSET_FIELD))
				{
					fsetsUsed.Add(fset);
				}
			}

			foreach (string fset in fsetsUsed)
			{
				// Each file set that is used but not defined is reported once, because fsetsUsed
				// is a set.
				if (!fsetsDefined.Contains(fset))
				{
					entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, string.Format(ImportWizard.FileCannotBeFoundInFILE, fset)));
				}
			}

			// Validate the file
			if (fileTable != null)
			{
				this.CheckFiles(entries, fileTable);
			}
		}

		/// <summary>
		/// Checks that the file listed can be found and that it is allowed to be imported.
		/// </summary>
		/// <param name="entries">Results collection to populate with any validation issues.</param>
		/// <param name="fileTable">FILE table to validate against.</param>
		private void CheckFiles(ISet<ValidationResultEntry> entries, DataTable fileTable)
		{
			// Documents are looked up at <source directory>\FILE\<FILE_FSET>\<FILE_NAME>.
			string baseDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.Path), FILE_TABLE);
			string name = null;
			string fset = null;
			string path = null;
			string fileExtension = null;

			foreach (DataRow row in fileTable.Rows)
			{
				// Rows with a blank set or name are skipped without a warning.
				if (TryGetValue(row[FILE_FSET_FIELD], out fset) && TryGetValue(row[FILE_NAME_FIELD], out name))
				{
					path = System.IO.Path.Combine(baseDir, fset, name);

					if (File.Exists(path))
					{
						// Check file type and size.
						FileInfo fi = new FileInfo(path);
						fileExtension = fi.Extension;

						// Check to see if the file extension needs to have the delimiter '.' replaced.
						if (!string.IsNullOrWhiteSpace(fileExtension))
						{
							// Removing every '.' turns ".pdf" into "pdf", the form passed to the
							// extension lookup.
							fileExtension = fileExtension.Replace(FILENAME_EXTENSION_DELIMITER, string.Empty);
						}

						var extension = ServiceLocator.Manager.Document.GetExtensionByExtension(fileExtension);

						// Check to see if the file extension is supported
						if (extension != null)
						{
							// Check to see if the file is larger than the supported file size
							if (fi.Length > extension.FileSize)
							{
								entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, string.Format(ImportWizard.FileSizeLargerThanSupported, fset, name, GetFileSizeString(fi.Length), GetFileSizeString(extension.FileSize))));
							}
						}
						else
						{
							// File extension does not exist in the database
							entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, string.Format(ImportWizard.FileExtensionUnrecognised, fset, name)));
						}
					}
					else
					{
						// File cannot be found on disk.
						entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, string.Format(ImportWizard.FileCannotBeFoundOnDisk, fset, name)));
					}
				}
			}
		}

		/// <summary>
		/// Returns the values from a collection of rows for a particular column.
		/// </summary>
		/// <param name="rows">Rows to check.</param>
		/// <param name="field">Field to return.</param>
		/// <returns>Collection of values from the rows for the specified field.  A value will be added only ifit is not empty.</returns>
		private static IList<string> GetValues(DataRowCollection rows, string field)
		{
			List<string> results = new List<string>();
			string value = null;

			foreach (DataRow row in rows)
			{
				if (TryGetValue(row[field], out value))
				{
					results.Add(value);
				}
			}

			return results;
		}

		/// <summary>
		/// Checks to see if a value is set. If the value can be converted into a string, it will do so and return.
		/// </summary>
		/// <param name="value">Value to check / convert.</param>
		/// <param name="stringValue">String equivalent of the value if not empty.</param>
		/// <returns>True if the value can be converted to a string, false otherwise.</returns>
		private static bool TryGetValue(object value, out string stringValue)
		{
			stringValue = null;

			if (value != DBNull.Value)
			{
				stringValue = value.ToString();

				// Whitespace-only text counts as unset. A null reference passes the DBNull test
				// and throws on ToString.
				return !string.IsNullOrWhiteSpace(stringValue);
			}

			return false;
		}

		/// <summary>
		/// Returns a file size string with a frame of reference size for user interface based on given file length.
		/// </summary>
		/// <param name="length">File length with which to frame the return string (for formatting of units).</param>
		/// <returns>File size string formatted for the given length.</returns>
		private static string GetFileSizeString(long length)
		{
			// Each unit is used below 1024 of the next one. For example, 1536 bytes falls under
			// kilobytes, and 5,242,880 falls under megabytes.
			if (length < KILOBYTE_BYTES)
			{
				return string.Format(ImportWizard.FileSizeBytes, length);
			}

			if (length < MEGABYTE_BYTES)
			{
				return GetFormattedFileSizeString(ImportWizard.FileSizeKilobytes, KILOBYTE_BYTES, length);
			}

			if (length < GIGABYTE_BYTES)
			{
				return GetFormattedFileSizeString(ImportWizard.FileSizeMegabytes, MEGABYTE_BYTES, length);
			}

			return GetFormattedFileSizeString(ImportWizard.FileSizeGigabytes, GIGABYTE_BYTES, length);
		}

		/// <summary>
		/// Returns a formatted file size string for user interface.
		/// </summary>
		/// <param name="format">User interface format to apply.</param>
		/// <param name="units">Number of units into which this file size must be broken.</param>
		/// <param name="length">File length (already normalised to bytes).</param>
		/// <returns>Formatted file length string in the specified user interface format.</returns>
		private static string GetFormattedFileSizeString(string format, int units, long length)
		{
			// Math.Round with no digits rounds to a whole number, so 1536/1024 = 1.5 becomes 2.
			// FILE_SIZE_DECIMAL_PLACES is passed as format argument {1}.
			return string.Format(format, Math.Round((double)length / (double)units), FILE_SIZE_DECIMAL_PLACES);
		}
	}
}
