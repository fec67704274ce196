using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HoleBASESI.CoreResources.UI.Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
	/// <summary>
	/// Performs validation of source data based on user defined mappings and
	/// detects potential issues with sources being used in import.
	/// </summary>
	public class UserDefinedValidator
	{
		/// <summary>
		/// Array of characters that will be used to split parameters in
		/// user definition expressions.
		/// </summary>
		private static readonly char[] PARAMETER_DELIMITERS = new char[] { ',', '(', ')' };

		/// <summary>
		/// An array of tables that should not be processed by the validator.
		/// </summary>
		private static readonly string[] SKIPPABLE_TABLES = { "PROJ", "UNIT_STORE", "LINE_REFERENCE", "ABBR_PICKLIST", "CODE_PICKLIST", "GROUP_ORDER", "NO_UNITS", "EXTRA_UNITS", "UNITS_STORE", "TYPES_STORE", "TRAN", "ABBR", "UNIT", "TYPE", "UnitMappings" };

		/// <summary>
		/// Regular expression to find and store string parameters from Evaluate EXPRESSION.
		/// </summary>
		private const string REGEX_STRING_PARAMETER = @"'(?<string>.*?)'";

		/// <summary>
		/// Name of the group to use when extracting a string from a REGEX_STRING_PARAMETER statement.
		/// </summary>
		private const string REGEX_GROUP_STRING = "string";

		/// <summary>
		/// Regular expression to find and store all parameters from an EXPRESSION.
		/// </summary>
		private const string REGEX_NON_QUOTED_PARAMETERS = @".*?\((?<parameters>.*?)\)";

		/// <summary>
		/// Name of the group to use when extracting a string from a REGEX_NON_QUOTED_PARAMETERS statement.
		/// </summary>
		private const string REGEX_GROUP_PARAMETERS = "parameters";

		/// <summary>
		/// Const string for "'".
		/// </summary>
		private const string SINGLE_QUOTE = "'";

		/// <summary>
		/// A collection of mappings to validate the source against.
		/// </summary>
		private Mappings _mappings;

		/// <summary>
		/// Initialises a new instance of the UserDefinedValidator using the provided mapping XML.
		/// </summary>
		/// <param name="mappingXml">Xml file containing the proposed mappings.</param>
		public UserDefinedValidator(XMLMappingDefinition mappingXml)
		{
			if (mappingXml == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "mappingPath");
			}

			_mappings = Mappings.Read(mappingXml);
		}

		/// <summary>
		/// Performs validation on the specified source, by comparing it to the defined mappings.
		/// Any columns in the source that are not referenced in the mappings will be added to the results collection.
		/// </summary>
		/// <param name="validationResult">Source to validate.</param>
		public void Validate(ref ValidationResult validationResult)
		{
			if (validationResult == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "validationResult");
			}

            DataSet source = validationResult.Data;
            if (source == null)
            {
                Log.Error("Cannot perform user defined field validation. Source is null.");
                return;
            }

            ISet<ValidationResultEntry> results = validationResult.Entries;
            var missingColumns = new List<MissingColumn>();

			if (results == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "results");
			}

			// Determine actual values in use on a per table basis.
			Dictionary<string, HashSet<string>> used = DetermineUsedColumns(source);

			// Reused collections for processing.
			var mapped = new HashSet<string>();

			// Regex objects to find column names in expressions.
			Regex stringStatementFinder = new Regex(REGEX_STRING_PARAMETER, RegexOptions.ExplicitCapture);
			Regex parametersFinder = new Regex(REGEX_NON_QUOTED_PARAMETERS, RegexOptions.ExplicitCapture);
			Match parametersMatch = null;

			// Tables are checked in DataSet order; each one is skipped when listed in
			// SKIPPABLE_TABLES, when it has no rows, or when no column holds data, so none of
			// these raise warnings.
			foreach (DataTable table in source.Tables)
			{
				if (SKIPPABLE_TABLES.Contains(table.TableName))
				{
					continue;
				}

				if (table.Rows.Count == 0)
				{
					continue;
				}

				// DetermineUsedColumns adds an entry for every table in the same DataSet, so this
				// lookup finds a key for each table reached here.
				if (used[table.TableName].Count == 0)
				{
					continue;
				}

				// A table with data but no mapping gives one table-level warning and no per-column
				// warnings.
				if (!_mappings.Tables.ContainsKey(table.TableName))
				{
					results.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, string.Format(ImportWizard.UnrecognisedTable, table.TableName)));
					continue;
				}

				// The set is reused across tables, so it must be cleared before each table to stop
				// one table's mapped names from hiding another table's unmapped columns.
				mapped.Clear();
				foreach (OutputGroup group in _mappings.Tables[table.TableName])
				{
					foreach (OutputGroupRow row in group.Rows)
					{
						foreach (OutputGroupRowField field in row.Fields)
						{
                            if (field.Source != null && field.Mode == OutputGroupRowField.MappingMode.Copy)
                            {
                                mapped.Add(field.Source);
                            }
                            else if (!string.IsNullOrWhiteSpace(field.Expression) && field.Mode == OutputGroupRowField.MappingMode.Evaluate)
							{
								// Every single-quoted literal in an Evaluate expression counts as
								// a mapped column name. For example, "Concat('HOLE_ID','LOCA_ID')"
								// adds HOLE_ID and LOCA_ID.
								foreach (Match match in stringStatementFinder.Matches(field.Expression))
								{
									if (!match.Success || match.Groups.Count <= 1)
									{
										continue;
									}

									mapped.Add(match.Groups[REGEX_GROUP_STRING].Value);
								}

								// Only the first parenthesised group is read, and the lazy match
								// stops at the first ')'. For example, "F(A,G(B),C)" yields
								// "A,G(B" and so adds A, G and B, but not C.
								parametersMatch = parametersFinder.Match(field.Expression);

								if (!parametersMatch.Success)
								{
									continue;
								}

								string[] parameters = parametersMatch.Groups[REGEX_GROUP_PARAMETERS].Value.Split(PARAMETER_DELIMITERS, StringSplitOptions.RemoveEmptyEntries);

								foreach (string parameter in parameters)
								{
									// Quotes are removed and whitespace is trimmed, so "'A', B"
									// adds "A" and "B", which matches column names written with or
									// without quotes.
									mapped.Add(parameter.Replace(SINGLE_QUOTE, string.Empty).Trim());
								}
							}
                            else if (field.Mode == OutputGroupRowField.MappingMode.Ignore)
                            {
                                mapped.Add(field.Source);
                            }
                        }
					}
				}

				// Only columns that hold data are compared, so an empty column with no mapping
				// gives no warning.
				foreach (string column in used[table.TableName])
				{
					if (mapped.Contains(column))
					{
						continue;
					}

					missingColumns.Add(new MissingColumn(table.TableName, column));
					results.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, string.Format(ImportWizard.UnrecognisedColumn, table.TableName, column)));

                    Console.WriteLine(column);
                }
			}

			// MissingColumns is left untouched when nothing is missing, so any value it already
			// held is kept.
			if (missingColumns.Count > 0)
			{
				validationResult.MissingColumns = missingColumns.AsEnumerable();
			}
		}

		/// <summary>
		/// Determines the columns that are being used in the data set by checking for values in
		/// the first and last row of the table.
		/// </summary>
		/// <remarks>
		/// When using a CSV with a non standard delimter additional delimters are added to the end
		/// of the line.  If only checking the first values for a blank, files will be said to be
		/// invalid.
		/// </remarks>
		/// <param name="source">Source to check.</param>
		/// <returns>Dictionary containing table names and the columns that contain data.</returns>
		private Dictionary<string, HashSet<string>> DetermineUsedColumns(DataSet source)
		{
			if (source == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "source");
			}

			Dictionary<string, HashSet<string>> results = new Dictionary<string, HashSet<string>>();
			HashSet<string> columns = null;
			int tempColumnIndex = 0;
			DataView tempView = null;

			foreach (DataTable table in source.Tables)
			{
				results[table.TableName] = columns = new HashSet<string>();
				tempView = null;

				if (table.Rows.Count <= 0)
					continue;

				foreach (DataColumn column in table.Columns)
				{
					tempColumnIndex = column.Ordinal;
					// The first and last rows are checked first because this is cheap; the remarks
					// above describe how trailing delimiters can leave the first values blank.
					if (IsValueBlank(table.Rows[0][tempColumnIndex]) && IsValueBlank(table.Rows[table.Rows.Count - 1][tempColumnIndex]))
					{
						// Check the index field to see if the whole columns appears to be empty.
						if (tempView == null)
						{
							tempView = new DataView(table);
						}

						// Sorting descending by the column moves non-blank values to one end of
						// the view, so checking both ends shows whether any row holds a value. The
						// column name is bracketed in the sort expression.
						tempView.Sort = "[" + column.ColumnName + "] DESC";

						if (IsValueBlank(tempView[0][tempColumnIndex]) && IsValueBlank(tempView[tempView.Count - 1][tempColumnIndex]))
						{
							continue;
						}
					}

					columns.Add(column.ColumnName);
				}
			}

			return results;
		}

		/// <summary>
		/// Checks a value to see if it is blank in the context of a data table answering.
		/// </summary>
		/// <param name="value">Value to check.</param>
		/// <returns>True if the value is blank, false otherwise.</returns>
		private bool IsValueBlank(object value)
		{
			// Only null, DBNull and an exact empty string count as blank; whitespace-only text
			// counts as a value.
			return value == null || DBNull.Value.Equals(value) || string.Empty.Equals(value);
		}
	}
}
