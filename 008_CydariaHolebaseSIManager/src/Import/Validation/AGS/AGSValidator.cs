/*
 * Runs an AGS file through the AGSAnalyser, records the analyser's warnings and errors as
 * validation entries, and on an error-free load also checks the dataset name against the requested
 * format. It then compares the file's project ID with the current project, then hands the dataset
 * to AgsFileValidator for further checks. The parsed DataSet is returned in ValidationResult.Data
 * for later import steps. Failures show up both as a false result and as Error entries, and any
 * exception is turned into an entry rather than thrown.
 */
namespace Cydaria.HolebaseSI.Manager.Import.Validation.AGS
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using HolebaseSI.Model.ConfigurationPack.Options;
	using HolebaseSI.Model.Import;
	using HolebaseSI.Model.Import.Validation;
	using IOC;
	using Cydaria.HolebaseSI.Manager.Common.Logging;
    using HoleBASESI.CoreResources.UI.Import;
    using Cydaria.AGS;

	/// <summary>
	///     Represents an AGS format validator.
	/// </summary>
	public class AgsValidator : IFormatValidator
	{
		#region Static members

		/// <summary>
		/// One submission name is used for every analyser call in IsValid, so create, load, store
		/// and the result queries all address the same submission.
		/// </summary>
		private const string DEFAULT_SUBMISSION_NAME = "submission";
		private const string FORMAT_ERROR_LOCATION = "{0}:{1} to {0}:{2}";

        private const string TABLE_PROJ = "PROJ"; 
		private const string FIELD_PROJ_ID = "PROJ_ID"; 

		#endregion

		/// <summary>
		/// Selects which dataset name IsValid expects; the single-argument constructor sets AGS31.
		/// </summary>
		private SourceFormat _format;

		/// <summary>
		///     Gets or sets the path to the AGS file.
		/// </summary>
		/// <value>
		///     The path to the AGS file being parsed.
		/// </value>
		public string Path { get; private set; }

		/// <summary>
		///     Initializes a new instance of the <see cref="AgsValidator"/> class.
		/// </summary>
		/// <param name="path">The path.</param>
		public AgsValidator(string path)
			: this(path, SourceFormat.AGS31)
		{
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="AgsValidator" /> class.
		/// </summary>
		/// <param name="path">The path to an AGS file.</param>
		/// <exception cref="Cydaria.HolebaseSI.Manager.Import.ImportException"></exception>
		public AgsValidator(string path, SourceFormat format)
		{
			// An empty path is rejected as well as null, and the failure is logged before the
			// exception is raised.
			if (string.IsNullOrEmpty(path))
			{
			    Log.Fatal("Could not create a AgsValidator. 'path' is null.");
				throw new ImportException(ImportException.Type.ArgumentNull, "path");
			}

		    Log.Debug("Attempting creation of AGS Validator with path {0}", path);

			Path = path;
			_format = format;
		}

		/// <summary>
		///     Determines whether the AGS file is valid.
		/// </summary>
		/// <returns>True if the AGS file is valid</returns>
		public bool IsValid()
		{
			// The out result is discarded, so callers of this overload get only the pass or fail
			// flag.
			ValidationResult resultsIgnored = null;
			return IsValid(out resultsIgnored);
		}

		/// <summary>
		///     Determines whether the AGS file is valid using the AGS analyser service.
		/// </summary>
		/// <returns>
		///     True if the AGS file is valid.
		/// </returns>
		public bool IsValid(out ValidationResult result)
		{
			// The result is created before the try block so that the catch can still append an
			// entry to it.
			result = new ValidationResult();
			try
			{
				AGSAnalyser analyser = new AGSAnalyser();
				analyser.CreateSubmission(DEFAULT_SUBMISSION_NAME, true);
				analyser.LoadFiles(new[] { Path }, DEFAULT_SUBMISSION_NAME);
				analyser.StoreFiles(DEFAULT_SUBMISSION_NAME);

				// Only the file name, not the full path, names the result.
				result.Name = System.IO.Path.GetFileName(Path);
				StoreInformationEntries(result.Entries, analyser.ReturnWarnings(DEFAULT_SUBMISSION_NAME), ValidationResultEntry.EntryType.Warning);

				// Errors are kept in a local because their count decides below whether the file
				// passes.
				Information[] errorResults = analyser.ReturnErrors(DEFAULT_SUBMISSION_NAME);
				StoreInformationEntries(result.Entries, errorResults, ValidationResultEntry.EntryType.Error);

				if (errorResults.Length == 0)
				{
					string datasetName = analyser.GetSubmissionDataset(DEFAULT_SUBMISSION_NAME).DataSetName;
					// Each known format requires one exact, case-sensitive dataset name; a format
					// not listed here skips the check and continues.
					switch (_format)
					{
					    case SourceFormat.AGS31:
					        if (!datasetName.Equals("AGSfile"))
					        {
					            result.Entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error,
					                "This is not an AGS v3.1 file."));
					            return false;
					        }
					        break;
					    case SourceFormat.AGS4:
					        if (!datasetName.Equals("AGSv4"))
					        {
					            result.Entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error,
					                "This is not an AGS v4.0 file."));
					            return false;
					        }
					        break;

						case SourceFormat.AGS4_NZ:
							if (!datasetName.Equals("AGSv4_NZ"))
							{
								result.Entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error,
									"This is not an AGS v4.0 NZ file."));
								return false;
							}
							break;
					}

				    // Data is set only after the format check passes, so a file rejected earlier
				    // leaves it unset.
				    result.Data = analyser.GetSubmissionDataset(DEFAULT_SUBMISSION_NAME);

                    //check that the submission contains the current project
                    if (result.Data.Tables.Contains(TABLE_PROJ) && ServiceLocator.Manager.Project.HasCurrentProject)
                    {
                        // Only the first PROJ row is compared, and only when the PROJ_ID column
                        // exists and the table has rows.
                        DataTable table = result.Data.Tables[TABLE_PROJ];
                        if (table.Rows.Count > 0 && table.Columns.Contains(FIELD_PROJ_ID))
                        {
                            object submissionProjectId = table.Rows[0][FIELD_PROJ_ID];
                            string projectId = (string)ServiceLocator.Manager.Project.CurrentProject["ProjectID"];
                            string optionValue = ServiceLocator.CPM.Option.GetOption(OptionKey.RequireProjectIdMatch, false);
                            // The option must equal "True" exactly; any other value, or none,
                            // makes a mismatch a warning instead of an error.
                            bool ifOptionFAilsProjectIdIsError = optionValue != null && optionValue.Equals(bool.TrueString);
                            // A DBNull or non-string project ID adds no entry; otherwise the IDs
                            // are compared ignoring case under the current culture, so "p1"
                            // matches "P1".
                            if (submissionProjectId != DBNull.Value && submissionProjectId is string && !submissionProjectId.ToString().Equals(projectId, StringComparison.CurrentCultureIgnoreCase))
                            {
	                            result.Entries.Add(new ValidationResultEntry(
		                                                                     ifOptionFAilsProjectIdIsError
			                                                                     ? ValidationResultEntry.EntryType.Error
			                                                                     : ValidationResultEntry.EntryType.Warning,
	                                                                         string.Format(
		                                                                         ImportWizard.ProjectIdMismatch,
		                                                                         submissionProjectId, projectId)));
                            }
                        }
                    }

				    // File-level checks add to the same entry set, and the method reports true
				    // here whatever those checks or the project ID mismatch recorded.
				    var fileValidator = new AgsFileValidator(Path, result.Data);
					fileValidator.PerformFileValidation(result.Entries);

					return true;
				}
				// Reached when the analyser reported errors; they are already in the entries.
				return false;
			}
			catch (Exception exception)
			{
				// Any exception from the analyser or later steps becomes one Error entry carrying
				// its message, and the file is reported invalid.
				result.Entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Could not process file: " + exception.Message));
				return false;
			}
		}

		/// <summary>
		///     Stores the warnings and errors encountered.
		/// </summary>
		public static void StoreInformationEntries(ISet<ValidationResultEntry> entries, IEnumerable<Information> informationEntries, ValidationResultEntry.EntryType type)
		{
            Log.Debug("Logging messages from AGS Analyser.");

			// Both arguments are required; null for either is logged and raised as an
			// ImportException.
			if (entries == null)
			{
				Log.Fatal("entries is null.");
				throw new ImportException(ImportException.Type.ArgumentNull, "entries");
			}

			if (informationEntries == null)
			{
				Log.Fatal("informationEntries is null.");
				throw new ImportException(ImportException.Type.ArgumentNull, "informationEntries");
			}

			foreach (var information in informationEntries)
			{
				// Null items in the analyser output are skipped rather than failing the whole
				// batch.
				if (information != null)
				{
					// Each item keeps its message, a location text built from the format above,
					// and its line number as a separate value.
					entries.Add(new ValidationResultEntry(type, information.Message, string.Format(FORMAT_ERROR_LOCATION, information.LineNumber.ToString(), information.CharacterStart.ToString(), information.CharacterEnd.ToString()), information.LineNumber));
				}
			}
		}

		private static void PerformUserDefinedFieldDetection(DataSet sourceData, ISet<ValidationResultEntry> validationResults)
		{
			if (sourceData == null) throw new ImportException(ImportException.Type.ArgumentNull, "sourceData");
			if (validationResults == null) throw new ImportException(ImportException.Type.ArgumentNull, "validationResults");

			if (sourceData.Tables.Contains("DICT"))
			{
				foreach (DataRow row in sourceData.Tables["DICT"].Rows)
				{
					object type = row["DICT_TYPE"];
					object group = row["DICT_GRP"];
					object heading = row["DICT_HDNG"];

					type = type != DBNull.Value ? type.ToString() : null;
					group = group != DBNull.Value ? group.ToString() : null;
					heading = heading != DBNull.Value ? heading.ToString() : null;

					if (type != null)
					{
						if (type.Equals("HEADING") && heading != null)
						{
							validationResults.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, string.Format("User defined field '{0}' will not be imported.", heading)));
						}
						else if (group != null)
						{
							validationResults.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, string.Format("User defined table '{0}' will not be imported.", group)));
						}
					}
				}
			}
		}
	}
}
