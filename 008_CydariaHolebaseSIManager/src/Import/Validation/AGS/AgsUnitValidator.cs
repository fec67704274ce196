/*
 * Checks units declared in an AGS UNITS_STORE table against the model properties their fields map
 * to. Every non-blank unit is traced through the copy mappings to each destination property, which
 * is resolved through the configuration pack model and passed to the base class validation. A
 * mapping type of ImportAGS4 changes the final flag given to that validation.
 */
namespace Cydaria.HolebaseSI.Manager.Import.Validation.AGS {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using HolebaseSI.Model.ConfigurationPack.Model;
	using HolebaseSI.Model.ConfigurationPack.XMLMapping;
	using HolebaseSI.Model.Import.Validation;
	using IOC;
	using Mapping;

	/// <summary>
	/// Validates units for AGS files
	/// </summary>
	public class AgsUnitValidator : UnitValidatorBase
	{
		private readonly DataSet _dataset;
		private readonly Mappings _mappings;
		private bool _isAgs4 = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="AgsUnitValidator"/> class.
		/// </summary>
		/// <param name="dataset">The dataset.</param>
		/// <param name="mappings">The mappings.</param>
		/// <exception cref="Cydaria.HolebaseSI.Manager.Import.ImportException">
		/// </exception>
		public AgsUnitValidator(DataSet dataset, XMLMappingDefinition mappings)
		{
			if (dataset == null) throw new ImportException(ImportException.Type.ArgumentNull, "dataset");
			if (mappings == null) throw new ImportException(ImportException.Type.ArgumentNull, "mappings");
			// The unit table is required up front because PerformUnitValidation reads it without
			// checking.
			if (!dataset.Tables.Contains("UNITS_STORE")) throw new ImportException(ImportException.Type.UnsupportedImportMode, "UNITS_STORE does not exist.");

			_dataset = dataset;
            _mappings = Mappings.Read(mappings);
            // Any mapping type other than ImportAGS4 leaves this false.
            _isAgs4 = mappings.Type == XMLMappingType.ImportAGS4;
		}

		/// <summary>
		/// Gets Mapping fields for input fields
		/// </summary>
		/// <param name="sourceField"></param>
		/// <returns></returns>
		private IList<OutputGroupRowField> GetCompatibleMappingTargets(string sourceField)
		{
			var result = new List<OutputGroupRowField>();
			foreach (var tableName in _mappings.Tables.Keys)
			{
				foreach (var outputGroup in _mappings.Tables[tableName])
				{
					foreach (var row in outputGroup.Rows)
					{
						// Only Copy mode fields qualify, with an exact, case-sensitive match on
						// Source; one source field may yield several targets across tables.
						foreach (var field in row.Fields.Where(field => field.Mode == OutputGroupRowField.MappingMode.Copy && field.Source.Equals(sourceField)))
						{
							result.Add(field);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Gets pairs of unit field and unit values
		/// </summary>
		/// <param name="unitsStore">UNITS_STORE</param>
		private static IList<UnitFieldPair> GetUnits(DataTable unitsStore)
		{
			var unitFieldPairs = new List<UnitFieldPair>();

			// The as casts turn DBNull or non-string cells into null rather than throwing.
			unitsStore.AsEnumerable().ToList().ForEach(row => unitFieldPairs.Add(new UnitFieldPair(row["FIELD_NAME"] as string, row["UNIT"] as string)));

			return unitFieldPairs;
		}

		/// <summary>
		/// Performs unit conversion validation
		/// </summary>
		/// <param name="entries"></param>
		public override void PerformUnitValidation(ISet<ValidationResultEntry> entries)
		{
			PropertyDefinition propertyDefinition = null;

			foreach (var unitFieldPair in GetUnits(_dataset.Tables["UNITS_STORE"]))
			{
				// Rows with a null, empty or whitespace unit are skipped, so they produce no
				// entries.
				if (!string.IsNullOrWhiteSpace(unitFieldPair.Unit))
				{
					foreach (var mapping in GetCompatibleMappingTargets(unitFieldPair.Field))
					{
						// The property is looked up by the group two levels above the mapping
						// field and by the field's destination name.
						propertyDefinition = ServiceLocator.CPM.Model.GetProperty(mapping.Parent.Parent.Group, mapping.Destination);
                        ValidateUnitForProperty(entries, propertyDefinition, unitFieldPair.Field, unitFieldPair.Unit, !_isAgs4);
					}
				}
			}
		}
	}

    
}
