using Cydaria.HolebaseSI.Manager.Import.Formats;
using Cydaria.HolebaseSI.Manager.Import.Validation.AGS;
using Cydaria.HolebaseSI.Manager.Import.Validation.CSV;
using Cydaria.HolebaseSI.Manager.Import.Validation.gINT;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.Shared.Utilities;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Import.Validation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Import.Validation.Geodasy;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
	public static class BatchValidator
	{
		#region Fields
		/// <summary>
		/// A mechanism by which to cancel the validation
		/// </summary>
		private static CancellationTokenSource _token = null;

		/// <summary>
		/// Shared by every call; the cancellation token is replaced on each Validate, and the
		/// per-file delegate reads it from here, so each run sees the token of its own call.
		/// </summary>
		private static ParallelOptions _options = new ParallelOptions();
		private const string PROCESS_KEYWORD = "process";
		#endregion

		#region Creation methods
		/// <summary>
		/// A function to return a reference to the method used to generate a <see cref="IFormatValidator"/> object.
		/// </summary>
		/// <param name="format">The format type</param>
		/// <param name="mappingXMLDefinition">The definition mapping to aid date conversion on individual fields</param>
		/// <param name="formatOptions">Additional formatting parameters</param>
		/// <returns>A formatted <see cref="IFormatValidator"/> object</returns>
		/// <exception cref="ImportException">If <paramref name="format"/> is unknown</exception>
		public static Func<string, IFormatValidator> GetValidatorCreator(SourceFormat format, XMLMappingDefinition mappingXMLDefinition, FormatOptions formatOptions)
		{
			Func<string, IFormatValidator> validatorCreator = null;

			switch (format)
			{
				case SourceFormat.AGS31:
				case SourceFormat.AGS4:
					validatorCreator = (path) => { return new AgsValidator(path, format); };
					break;
				case SourceFormat.CSV:
				case SourceFormat.Logplot:
					// Without format options CSV-style sources default to comma delimiter and
					// double-quote quoting.
					validatorCreator = (path) => { return formatOptions != null ? new CsvValidator(path, formatOptions.CsvDelimiter, formatOptions.CsvQuote) : new CsvValidator(path, ',', '"'); };
					break;
				case SourceFormat.gINT:
					validatorCreator = (path) => { return new GintValidator(path); };
					break;
				case SourceFormat.Geodasy:
					validatorCreator = (path) => { return new GeodasyValidator(path, mappingXMLDefinition); };
					break;
				default:
					throw new ImportException(ImportException.Type.UnrecognisedFormat, format.ToString());
			}

			return validatorCreator;
		}
		#endregion

		#region Validation
		/// <summary>
		/// Validates the provided files using the specified validator asynchronously
		/// </summary>
		/// <param name="format">The type of data to expect</param>
		/// <param name="paths">The data source filepaths</param>
		/// <param name="mappingXMLDefinition">The definition mapping to aid date conversion on individual fields</param>
		/// <param name="startNotification">Method to be invoked when a task is started to note the path being validated</param>
		/// <param name="elementCallback">The action to perform when processing each file.</param>
		/// <param name="csvOptions">Any CSV formatting options</param>
		/// <param name="useParallel">Whether to use parallel validation if available</param>
		/// <exception cref="ArgumentNullException">If <paramref name="format"/> is null</exception>
		/// <exception cref="ArgumentNullException">If <paramref name="paths"/> is null</exception>
		/// <exception cref="ArgumentNullException">If <paramref name="elementCallback"/> is null</exception>
		/// <returns>A token that can be used to cancel the validation</returns>
		public static CancellationTokenSource Validate(SourceFormat format, IEnumerable<string> paths, XMLMappingDefinition mappingXMLDefinition, Action<string> startNotification, Action<string, ValidationResult> elementCallback, FormatOptions csvOptions, bool useParallel = true)
		{
			var createValidator = GetValidatorCreator(format, mappingXMLDefinition, csvOptions);

			// Perform the validations
			_token = new CancellationTokenSource();
			if (useParallel)
			{
				_options.CancellationToken = _token.Token;
				_options.MaxDegreeOfParallelism = Environment.ProcessorCount;

				// The parallel loop runs on a background task and this method returns at once;
				// results arrive only through elementCallback. The serial path runs to completion
				// before returning.
				Task.Factory.StartNew(() =>
					Parallel.ForEach(paths,
						_options,
						GetValidationDelegate(createValidator, startNotification, elementCallback, mappingXMLDefinition)));
			}
			else
			{
				_options.CancellationToken = _token.Token;
				// This should only be used for Imports, as reports does involve some overlapping data manipulation which goes haywire in parallel
				foreach (string path in paths)
				{
					GetValidationDelegate(createValidator, startNotification, elementCallback, mappingXMLDefinition).Invoke(path);
				}
			}

			return _token;
		}

		/// <summary>
		/// Returns the validation logic to be used
		/// </summary>
		/// <param name="createValidator">A method to create a validator</param>
		/// <param name="startNotification">The check to perform to detemine whether a path should be validated</param>
		/// <param name="elementCallback">A method to call upon completion</param>
		/// <param name="mappingXML">A definition mapping to aid date conversion on individual fields</param>
		/// <returns>A validation delegate to use in a <see cref="Parallel.ForEach(IEnumerable{string}, Action{string})"/> call</returns>
		/// <exception cref="ImportException">If <paramref name="createValidator"/> is null</exception>
		/// <exception cref="ImportException">If <paramref name="elementCallback"/> is null</exception>
		public static Action<string> GetValidationDelegate(Func<string, IFormatValidator> createValidator, Action<string> startNotification,
			Action<string, ValidationResult> elementCallback, XMLMappingDefinition mappingXML = null)
		{
			#region Parameter validation
			if (createValidator == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "createValidator");
			}

			if (elementCallback == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "elementCallback");
			}
			#endregion

			// Return a delegate that executes the user defined action
			return filepath =>
			{
				// Invoked with no null check, so callers must supply startNotification even though
				// only createValidator and elementCallback are checked.
				startNotification.Invoke(filepath);

				ValidationResult results = new ValidationResult();
				try
				{
					// A cancelled file is not validated, but the callback still fires with an
					// empty result.
					if (!_options.CancellationToken.IsCancellationRequested)
					{
						IFormatValidator validator = createValidator.Invoke(filepath);
						// Mapping-based checks run only when the format-level validation passed.
						if (validator.IsValid(out results))
						{
							PerformAdditionalValidation(mappingXML, results, validator);
						}
					}
				}
				catch (IOException ioEx)
				{
					Log.Error("Unable to validate {0}", ioEx, filepath);
					// An IO message containing "process" is taken to mean the file is held by
					// another program and gets a friendlier message.
					if (ioEx.Message.Contains(PROCESS_KEYWORD))
					{
						// User is using the file, so we want to safely fail here
						results.Entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "The file is open in another program."));
					}
					else
					{
						results.Entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, ioEx.Message));
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.ToString());
					Log.Error("Unable to validate {0}", ex, filepath);
					results.Entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "File does not conform to the selected format."));
				}

				// Always called, whether the file passed, failed or threw, so each path gets
				// exactly one callback.
				elementCallback.Invoke(filepath, results);
			};
		}

		/// <summary>
		/// Performs additional validation checks that require mapping knowledge
		/// </summary>
		/// <param name="mappingXML">The definition mapping to aid date conversion on individual fields</param>
		/// <param name="results">The source data to check</param>
		/// <param name="validator">The source format handling</param>
		public static void PerformAdditionalValidation(XMLMappingDefinition mappingXML, ValidationResult results, IFormatValidator validator)
		{
			IUnitValidator validationHandler = null;

			// With no mapping none of these checks run and the results are left as the format
			// validator produced them.
			if (mappingXML != null)
			{
				// Validate that there aren't any validation problems that are only checkable when combined with the mapping file structure
				UserDefinedValidator userDefined = new UserDefinedValidator(mappingXML);
				userDefined.Validate(ref results);

				// Validate that the timestamps are of an expected format.
				IUnitSource unitSource = null;
				IModelValueConverter modelConverter = null;
				// Cope with the caching layer
				if (validator is CachingFormatValidator)
				{
					// Unwraps the caching layer so the type tests below see the real validator.
					validator = ((CachingFormatValidator)validator).Validator;
				}

				if (validator is AgsValidator)
				{
					// As part of this exercise we're going to extract the units, as we're validating them anyway and we need to know them
					unitSource = new AgsUnitSource(results.Data);

					// Only non-standard conforming AGS3 validator is being used, the standard format is only used to convert the data...
					validationHandler = new AgsUnitValidator(results.Data, mappingXML);
					modelConverter = new AgsModelValueConverter(results.Data, mappingXML);
				}
				else if (validator is CsvValidator || validator is GintValidator || validator is GeodasyValidator)
				{
					unitSource = new CsvUnitSource(mappingXML);
					validationHandler = new CsvUnitValidator(results.Data, mappingXML);
					modelConverter = new CsvModelValueConverter();
				}
				else
				{
					throw new ImportException(ImportException.Type.UnsupportedImportMode, "Unsupported validator.");
				}

				TimestampValidator timestampValidator = new TimestampValidator(mappingXML, unitSource, modelConverter);
				timestampValidator.Validate(results.Data, results.Entries);

				CalculatedFieldLocator calculatedLocator = new Cydaria.HolebaseSI.Manager.Import.Validation.CalculatedFieldLocator(mappingXML);
				// Validate that we've been able to resolve - if we can't log an error since we cannot save a record without a PK value
				calculatedLocator.Validate(results.Data, results.Entries);

				// Check units...
				validationHandler.PerformUnitValidation(results.Entries);

				OfficeValidator officeValidator = new OfficeValidator(mappingXML);
				officeValidator.Validate(results.Data, results.Entries);
			}
		}
		#endregion

		public static void FinishValidation()
		{
			// Clear anything in temporary storage
			TemporaryMappingStorage.Clear();
		}
	}
}
