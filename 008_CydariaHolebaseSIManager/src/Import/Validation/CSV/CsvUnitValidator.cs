using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import.Validation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import.Validation.CSV
{
	/// <summary>
	/// Performs validation of units.
	/// </summary>
	public class CsvUnitValidator : UnitValidatorBase
	{
		/// <summary>
		/// Source containing unit mapping.
		/// </summary>
		private DataSet _dataset;

		/// <summary>
		/// Mappings defining the import.
		/// </summary>
		private Mappings _mappings;

		/// <summary>
		/// Initializes a new CsvUnitValidator class.
		/// </summary>
		/// <param name="dataset">Source containing unit mapping.</param>
		/// <param name="mappings">Import mapping file.</param>
		public CsvUnitValidator(DataSet dataset, XMLMappingDefinition mappings)
		{
			if (dataset == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "dataset");
			}

			if (mappings == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "mappings");
			}

			_dataset = dataset;

			_mappings = Mappings.Read(mappings);
		}

		/// <summary>
		/// Checks to see if a mapping source field is mapped to a property in the target database.
		/// </summary>
		/// <param name="sourceGroup">Name of the source group.</param>
		/// <param name="sourceField">Name of the source field.</param>
		/// <param name="outputField">Copy mapping field for the source field.</param>
		/// <returns>True if a copy mapping is defined, false otherwise.</returns>
		private bool TryGetCompatibleMappingTarget(string sourceGroup, string sourceField, out OutputGroupRowField outputField)
		{
			bool result = false;

			outputField = null;

			if (_mappings.Tables.ContainsKey(sourceGroup))
			{
				// Every output group and every row within it are searched for a Copy mapping.
				foreach (OutputGroup group in _mappings.Tables[sourceGroup])
				{
					if (group == null)
					{
						continue;
					}

					foreach (OutputGroupRow row in group.Rows)
					{
						if (row == null)
						{
							continue;
						}

						OutputGroupRowField field = row.Fields.FirstOrDefault((f) => f.Source == sourceField && f.Mode == OutputGroupRowField.MappingMode.Copy);

						if (field != null)
						{
							outputField = field;
							return true;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Performs validation on the provided unit mapping source.
		/// </summary>
		/// <param name="entries">Collection to add any results to.</param>
		public override void PerformUnitValidation(ISet<ValidationResultEntry> entries)
		{
			#region Validation of unit mapping file

			// All three required columns are checked before any row is read, so every missing
			// column is reported at once.
			if (_dataset != null)
			{
				if (_dataset.Tables.Contains("UnitMappings"))
				{
					DataTable mappingTable = _dataset.Tables["UnitMappings"];

					bool result = false;

					if (!mappingTable.Columns.Contains("Group"))
					{
						entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Units file must include 'Group' column"));
						result = true;
					}

					if (!mappingTable.Columns.Contains("Field"))
					{
						entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Units file must include 'Field' column"));
						result = true;
					}

					if (!mappingTable.Columns.Contains("Units"))
					{
						entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Units file must include 'Units' column"));
						result = true;
					}

					if (result)
					{
						// Rows are not processed if a required column is absent, because the
						// indexers below would throw.
						return;
					}

					foreach (DataRow r in mappingTable.Rows)
					{
						var sourceGroup = r["Group"].ToString();
						var sourceField = r["Field"].ToString();
						var sourceUnit = r["Units"].ToString();
						OutputGroupRowField outputField;

						if (!TryGetCompatibleMappingTarget(sourceGroup, sourceField, out outputField))
						{
							// Cannot find copy field to match the column in the units file.
							// Make aware to the user.
							entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, "Target field not found for " + sourceGroup + " - " + sourceField + "."));
						}
						else
						{
							// The entity name is reached through the field's parent row and then
							// its parent group.
							var property = ServiceLocator.CPM.Model.GetProperty(outputField.Parent.Parent.Group, outputField.Destination);
							ValidateUnitForProperty(entries, property, sourceGroup + " - " + sourceField, sourceUnit, false);
						}
					}
				}
			}

			#endregion
		}
	}
}
