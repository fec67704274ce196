using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.Validation.AGS;
using Cydaria.HolebaseSI.Manager.Import.Validation.CSV;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HoleBASESI.CoreResources.UI.Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
	/// <summary>
	/// Defines methods for checking that source data files contain timestamp data that is able to be parsed
	/// </summary>
	public class TimestampValidator
	{
		#region Fields

		/// <summary>
		/// A mapping definition that is able to provide an indication on the type of conversion to be applied to
		/// the destination property being populated
		/// </summary>
		private Mappings _mapping;

		/// <summary>
		/// The date formats used to aid parsing of the date
		/// </summary>
		private Dictionary<string, string> _formatTable;

		/// <summary>
		/// The source of units of a given DataSet
		/// </summary>
		private IUnitSource _unitSource;

		/// <summary>
		/// Able to convert string-based values to the equivalent model value
		/// </summary>
		private IModelValueConverter _valueConverter;

		public static readonly char[] KNOWN_EXPRESSION_DELIMITERS = new char[] { '(', ')', '\'', ',' };
		#endregion

		/// <summary>
		/// Initialises an instance of the class
		/// </summary>
		/// <param name="mappingDefinition">The mapping definition</param>
		/// <param name="unitSource">The source of unit information</param>
		/// <param name="modelValueConverter">Facilitates string to model type conversions</param>
		/// <exception cref="ImportException">
		/// If <paramref name="mappingDefinition"/> is null
		/// If <paramref name="unitSource"/> is null
		/// If <paramref name="modelValueConverter"/> is null
		/// </exception>
		public TimestampValidator(XMLMappingDefinition mappingDefinition, IUnitSource unitSource,
			IModelValueConverter modelValueConverter)
		{
			if (mappingDefinition == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "mappingDocument");
			}

			if (unitSource == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "unitSource");
			}

			if (modelValueConverter == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "modelValueConverter");
			}

			_mapping = Mappings.Read(mappingDefinition);
			_unitSource = unitSource;
			_valueConverter = modelValueConverter;

			_formatTable = DateTimeParameters.GetFormatTable(true, true, false);
		}

		/// <summary>
		/// Checks the specified data is parsable
		/// </summary>
		/// <param name="source">The data containing timestamps</param>
		/// <param name="results">The results of any validation</param>
		/// <exception cref="ImportException">If <paramref name="source"/> is null</exception>
		/// <exception cref="ImportException">If <paramref name="results"/> is null</exception>
		public void Validate(DataSet source, ISet<ValidationResultEntry> results)
		{
			// Validate parameters
			#region Parameter validation
			if (source == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "source");
			}

			if (results == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "results");
			}
			#endregion

			EntityDefinition definition = null;
			PropertyDefinition mappingDefinition = null;

			foreach (string inputTable in _mapping.Tables.Keys)
			{
				if (source.Tables.Contains(inputTable) && source.Tables[inputTable].Rows.Count > 0)
				{
					foreach (var mappingGroup in _mapping.Tables[inputTable])
					{
						definition = ServiceLocator.CPM.Model.GetEntity(mappingGroup.Group);
						if (definition != null)
						{
							foreach (var mappingGroupRow in mappingGroup.Rows)
							{
								foreach (OutputGroupRowField field in mappingGroupRow.Fields)
								{
									// Not interested in ignore groups...
									if (field.Mode != OutputGroupRowField.MappingMode.Ignore)
									{
										mappingDefinition = ServiceLocator.CPM.Model.GetProperty(definition, field.Destination);

										if (mappingDefinition != null)
										{
											// Copy mode
											if (field.Mode == OutputGroupRowField.MappingMode.Copy && !string.IsNullOrWhiteSpace(field.Source))
											{
												CheckRegularCopyTimestamps(results, source, inputTable, field, mappingDefinition);
											}

											if (field.Mode == OutputGroupRowField.MappingMode.Evaluate &&
												(mappingDefinition.DisplayType == DisplayType.Date || mappingDefinition.DisplayType == DisplayType.DateTime) &&
												!string.IsNullOrWhiteSpace(field.Expression) &&
												field.Expression.StartsWith("concatenatedatetime",
													StringComparison.OrdinalIgnoreCase))
											{
												CheckExpressionElements(results, source, inputTable, field);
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

		#region Copy mode checking
		/// <summary>
		/// Checks whether the conversions to perform are able to be performed for the specified data
		/// </summary>
		/// <param name="results">The validation results log</param>
		/// <param name="source">The source data</param>
		/// <param name="inputTable">The table containing the data being checked</param>
		/// <param name="field">The field being populated in the database</param>
		/// <param name="propertyDefinition">The definition of the field being populated in the database</param>
		private void CheckRegularCopyTimestamps(ISet<ValidationResultEntry> results, DataSet source, string inputTable,
			OutputGroupRowField field, PropertyDefinition propertyDefinition)
		{
			List<string> formatsToTry = new List<string>();

			// Limit this to timestamps and timespan values
			if (!(propertyDefinition.DisplayType == DisplayType.DateTime || propertyDefinition.DisplayType == DisplayType.Time
				|| propertyDefinition.DisplayType == DisplayType.Date || propertyDefinition.DisplayType == DisplayType.Duration))
			{
				return;
			}

			// Resolve the units being used for the source
			string[] units = _unitSource.GetUnit(inputTable, field.Source);

			// Optional configuration for default datetime formatting used for unit-less sources
			string optionDefaultDatePattern = null;
			if (propertyDefinition.Type == DataType.DateTime)
			{
				// Only DateTime and Timespan property types get a default pattern; Date and Time
				// properties keep null here and rely solely on the source units.
				optionDefaultDatePattern = ServiceLocator.CPM.Option.GetOption(OptionKey.ImportMappingDefaultDatePattern);
			}
			// Optional configuration for default timespan formatting used for unit-less sources
			else if (propertyDefinition.Type == DataType.TimeSpan)
			{
					optionDefaultDatePattern = ServiceLocator.CPM.Option.GetOption(OptionKey.ImportMappingDefaultTimespanFormat);
			}

			// A single null unit with no configured default means there is nothing to parse
			// against, so the field is skipped rather than reported.
			if (units.Length == 1 && units[0] == null)
			{
				if (optionDefaultDatePattern == null)
				{
					return;
				}
			}

			if (optionDefaultDatePattern != null)
			{
				// The configured default only replaces a missing or blank first unit; a source
				// that supplies its own unit keeps it even when a default exists.
				if (units.Length == 0 || string.IsNullOrWhiteSpace(units[0]))
				{
					units = new string[] { optionDefaultDatePattern };
				}
			}

			// Look in the format table for the format for this unit
			foreach (string unit in units)
			{
				string format;
				// Format table keys are looked up in lower case, so a unit of "DD/MM/YYYY" and
				// "dd/mm/yyyy" resolve to the same format. Units not in the table are dropped
				// silently here.
				if (!string.IsNullOrWhiteSpace(unit) && _formatTable.TryGetValue(unit.ToLower(), out format))
				{
					formatsToTry.Add(format);
				}
			}

			// If this is a timestamp unit and we haven't found anything, then use the default
			if (formatsToTry.Count == 0 && propertyDefinition.Type == DataType.TimeSpan)
			{
				// Timespan properties fall back to the display format of their own unit definition
				// when no source unit matched; timestamp properties get no such fallback.
				if (propertyDefinition.uui_unitDefinition.HasValue)
				{
					UnitDefinition unitDefinition = ServiceLocator.CPM.Unit.GetUnitDefinition(propertyDefinition.uui_unitDefinition.Value);
					if (unitDefinition != null)
					{
						formatsToTry.Add(unitDefinition.DisplayFormat);
					}
				}
			}

			// Unable to recognise unit type
			if (formatsToTry.Count == 0 && !(_valueConverter is CsvModelValueConverter))
			{
				if (source.Tables[inputTable].Columns.Contains(field.Source) && IsFieldUsed(source, inputTable, field.Source))
				{
					LogUnrecognisedUnit(results, inputTable, field.Source);
				}

				return;
			}

			object value = null;

			// No point in processing if the data column doesn't exist
			if (source.Tables[inputTable].Columns.Contains(field.Source))
			{
				// Columns already typed as DateTime were parsed when the data was read, so they
				// need no string parsing here.
				var type = source.Tables[inputTable].Columns[field.Source].DataType;

				// Will have already been confirmed
				if (type.Equals(typeof(DateTime)) || type.Equals(typeof(Nullable<DateTime>)))
				{
					return;
				}

				foreach (object item in source.Tables[inputTable].Rows)
				{
					value = ((DataRow)item)[field.Source];
					// DBNull and blank or whitespace-only values are skipped, so empty cells never
					// produce an error.
					if (value != DBNull.Value && value.ToString().Trim().Length > 0)
					{
						if (propertyDefinition.Type == DataType.TimeSpan)
						{
							// Timespans go through the model value converter rather than the
							// format list, so formatsToTry is not used for them.
							PerformTimespan(results, value.ToString(), propertyDefinition, inputTable, field.Source);
						}
						else
						{
							PerformTimestamp(results, value.ToString(), formatsToTry, inputTable, field.Source);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true as soon as one row holds a non-null, non-empty value; whitespace-only
		/// values count as used. The column must exist in the table.
		/// </summary>
		private static bool IsFieldUsed(DataSet source, string inputTable, string field)
		{
			foreach (DataRow row in source.Tables[inputTable].Rows)
			{
				if (row[field] != DBNull.Value && !string.IsNullOrEmpty(row[field].ToString()))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Checks all units of all source columns for the datetime type expression columns.
		/// <para>This is likely to be quite slow, but there have been scenarios where different columns are used to form the full timestamp
		/// value, so we need to check them all.</para>
		/// </summary>
		/// <param name="results">The results of the validation</param>
		/// <param name="source">The data containing the columns referenced in the expression</param>
		/// <param name="inputTable">The name of the table containing the source fields</param>
		/// <param name="field">The field being checked</param>
		private void CheckExpressionElements(ISet<ValidationResultEntry> results, DataSet source, string inputTable, OutputGroupRowField field)
		{
			#region Parameter validation
			if (results == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "results");
			}

			if (source == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "source");
			}

			if (inputTable == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "inputTable");
			}

			if (field == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "field");
			}
			#endregion

			object value = null;
			// Caches the resolved format per column so a column named twice in the expression is
			// looked up once.
			Dictionary<string, string> patternRef = new Dictionary<string, string>();
			int columnIndex = 0;

			string optionDefaultTimestampFormat = ServiceLocator.CPM.Option.GetOption(OptionKey.ImportMappingDefaultDatePattern);
			string optionDefaultTimespanFormat = ServiceLocator.CPM.Option.GetOption(OptionKey.ImportMappingDefaultTimespanFormat);
			string unit = null;

			// Splitting on the delimiters turns an expression such as
			// concatenatedatetime(DATE,TIME) into tokens; only tokens that are column names in the
			// table are checked, so the function name itself is ignored.
			string[] columns = field.Expression.Split(KNOWN_EXPRESSION_DELIMITERS, StringSplitOptions.RemoveEmptyEntries);
			foreach (string column in columns)
			{
				if (source.Tables[inputTable].Columns.Contains(column))
				{
					// Get the unit for this column
					if (!patternRef.ContainsKey(column))
					{
						foreach (var item in _unitSource.GetUnit(inputTable, column))
						{
							if (string.IsNullOrWhiteSpace(item))
							{
								// The user may have entered a default pattern manually
								if (columnIndex == 0)
								{
									unit = optionDefaultTimestampFormat;
								}
								else if (columnIndex == 1)
								{
									unit = optionDefaultTimespanFormat;
								}
							}
							else
							{
								unit = item;
							}

							// When several units are returned for a column, the last recognised
							// one wins because each match overwrites the cached entry.
							if (!string.IsNullOrWhiteSpace(unit) && _formatTable.ContainsKey(unit.ToLower()))
							{
								patternRef[column] = _formatTable[unit.ToLower()];
							}
							else if (IsFieldUsed(source, inputTable, column))
							{
								// Field was used, but the unit couldn't be recognised
								LogUnrecognisedUnit(results, inputTable, column);
							}
						}
					}

					// Counts only columns that exist in the table, so the first and second
					// positions refer to matched columns, not raw expression tokens.
					columnIndex++;

					foreach (object item in source.Tables[inputTable].Rows)
					{
						value = ((DataRow)item)[column];

						// Validation should not cater for the possibility of there being multiple date formats in a single column, as this is incredibly unlikely and requires
						// a lot of additional parsing just to check for one odd occurrence. If this is the case then the parsing at the copy stage should specify the correct format to use, and deviations
						// will mean the value is parsed incorrectly. We can't count on having this happen here though, as decoupled from the Expression element, we don't have access
						// to the correct parsing patterns.
						if (patternRef.ContainsKey(column) && value != DBNull.Value && value.ToString().Trim().Length > 0)
						{
							// Value and format are normalised the same way before parsing so that
							// both sides use matching conventions.
							value = ValueConversion.NormaliseValue(value.ToString());

							// The error names the expression's source field when it has one,
							// otherwise an empty string, because the check is per expression
							// element.
							PerformTimestamp(results, value.ToString(), ValueConversion.NormaliseFormat(patternRef[column]), inputTable, field.Source ?? string.Empty);
						}
					}
				}
			}
		}

		private static void LogUnrecognisedUnit(ISet<ValidationResultEntry> results, string inputTable, string token)
		{
			results.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, string.Format(ImportWizard.UnrecognisedDateTimeUnit, inputTable, token)));
		}
		#endregion

		/// <summary>
		/// Checks that the specified data is parseable as a timespan
		/// </summary>
		/// <param name="results">The check results</param>
		/// <param name="value">The value to parse</param>
		/// <param name="property">The field the value will be imported into</param>
		/// <param name="inputTable">The table the value was imported from</param>
		/// <param name="sourceField">The source field the value was imported from</param>
		private void PerformTimespan(ISet<ValidationResultEntry> results, string value, PropertyDefinition property, string inputTable, string sourceField)
		{
			#region Parameter validation
			if (results == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "results");
			}

			if (value == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "value");
			}

			if (property == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "property");
			}

			if (inputTable == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "inputTable");
			}

			if (sourceField == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "sourceField");
			}
			#endregion

			object output = null;

			// Check that the value is valid for the specified field
			if (!_valueConverter.TryConvertToModelType(property, value, out output, false))
			{
				// Output the validation issue for information
				UnitDefinition unitDefinition = ServiceLocator.CPM.Unit.GetUnitDefinition(property);
				// The unit name in the message is empty when the property has no unit definition.
				results.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, string.Format(
					ImportWizard.TimespanError, inputTable, sourceField, value, unitDefinition != null ?
					unitDefinition.Value : string.Empty)));
			}
		}

		/// <summary>
		/// Checks that the specified data is parsable as a timestamp
		/// </summary>
		/// <param name="results">The check results</param>
		/// <param name="value">The value to parse</param>
		/// <param name="format">A date format to try to use to parse the value</param>
		/// <param name="inputTable">The table the value was imported from</param>
		/// <param name="sourceField">The source field the value was imported from</param>
		private static void PerformTimestamp(ISet<ValidationResultEntry> results, string value, string format, string inputTable, string sourceField)
		{
			PerformTimestamp(results, value, new List<string> { format }, inputTable, sourceField);
		}
		/// <summary>
		/// Checks that the specified data is parsable as a timestamp
		/// </summary>
		/// <param name="results">The check results</param>
		/// <param name="value">The value to parse</param>
		/// <param name="formats">The data formats to try to use to parse the value</param>
		/// <param name="inputTable">The table the value was imported from</param>
		/// <param name="sourceField">The source field the value was imported from</param>
		private static void PerformTimestamp(ISet<ValidationResultEntry> results, string value, List<string> formats, string inputTable, string sourceField)
		{
			// Throws on any null argument before parsing; an empty format list is allowed and then
			// always fails to parse.
			CommonTryChecks(results, value, formats, inputTable, sourceField);

			DateTime output = DateTime.Now;
			// Parsing is exact and culture-invariant, so any value that does not match one of the
			// formats character for character is reported, for example "2020-1-5" against
			// "yyyy-MM-dd".
			if (!DateTime.TryParseExact(value, formats.ToArray(), CultureInfo.InvariantCulture, DateTimeStyles.None, out output))
			{
				string allFormats = string.Empty;

				foreach (string format in formats)
				{
					allFormats += format + ",";
				}

				// Formats are listed comma-separated in the message, e.g. "dd/MM/yyyy,yyyy-MM-dd".
				allFormats = allFormats.TrimEnd(',');

				// Output the validation issue for information
				results.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, string.Format(
					ImportWizard.TimestampError, inputTable, sourceField, value, allFormats)));
			}
		}

		/// <summary>
		/// Performs common checks on all parse timestamp attempts
		/// </summary>
		/// <param name="results">The check results</param>
		/// <param name="value">The value to parse</param>
		/// <param name="format">The data format to use to parse the value</param>
		/// <param name="inputTable">The table the value was imported from</param>
		/// <param name="sourceField">The source field the value was imported from</param>
		private static void CommonTryChecks(ISet<ValidationResultEntry> results, string value,
			List<string> format, string inputTable, string sourceField)
		{
			if (results == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "results");
			}

			if (value == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "value");
			}

			if (format == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "format");
			}

			if (inputTable == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "inputTable");
			}

			if (sourceField == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "sourceField");
			}
		}
	}
}
