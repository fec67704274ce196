/*
 * Base class for unit validators. Subclasses implement PerformUnitValidation, and the shared
 * ValidateUnitForProperty checks a source unit string against the unit configured on the target
 * property. That method adds at most one warning or error per call, stopping at the first problem
 * in a fixed order: missing unit, target without a unit, unknown target unit, and then either a
 * format comparison for date and time properties or a check of unit group and conversion for other
 * types. Model and unit data come from ServiceLocator.CPM.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Import.Validation;

namespace Cydaria.HolebaseSI.Manager.Import.Validation
{
    public abstract class UnitValidatorBase : IUnitValidator
    {
        public abstract void PerformUnitValidation(ISet<ValidationResultEntry> entries);

        /// <summary>
        /// sourceFieldDescriptor is used only in messages. checkDateTimeUnits affects DateTime
        /// properties only, because TimeSpan formats are always compared. A null property adds
        /// nothing.
        /// </summary>
        public void ValidateUnitForProperty(ISet<ValidationResultEntry> entries, PropertyDefinition property, string sourceFieldDescriptor, string sourceUnitString, bool checkDateTimeUnits)
        {
            if (property == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(sourceUnitString))
            {
                entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, "Unit not provided for " + sourceFieldDescriptor + "."));
                return;
            }

            // Built as "Entity - Property" for later messages; it comes after the empty-unit
            // check, so that path never needs the entity lookup.
            string propertyDescription = ServiceLocator.CPM.Model.GetEntity(property.uui_entityDefinition).Description + " - " + property.Description;

            if (property.uui_unitDefinition == null)
            {
                entries.Add(new ValidationResultEntry (ValidationResultEntry.EntryType.Warning, "Target field for " + sourceFieldDescriptor + " (" + propertyDescription + ") is not associated with a Unit."));
                return;
            }

            var targetUnit = ServiceLocator.CPM.Unit.GetUnitDefinition((System.Guid)property.uui_unitDefinition);

            if (targetUnit == null)
            {
                entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Unit for field " + propertyDescription + " is not defined in the project's configuration"));
                return;
            }

            // Date and time units are formats and are compared after normalising. Example: with
            // checkDateTimeUnits false, a DateTime property whose formats differ adds nothing,
            // while a TimeSpan property with the same mismatch adds an error.
            if (property.Type == DataType.DateTime || property.Type == DataType.TimeSpan)
            {
                // Check the abbreviated name matches
                var sourceFormat = ValueConversion.NormaliseFormat(sourceUnitString);
                var targetFormat = ValueConversion.NormaliseFormat(targetUnit.Value);
                if (sourceFormat != targetFormat && (property.Type == DataType.TimeSpan || checkDateTimeUnits))
                {
                    entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Unit for " + sourceFieldDescriptor + " (" + sourceUnitString + ") does not match the project's configuration (" + propertyDescription + " - " + targetUnit.Value + ")"));
                }
                return;
            }

            var sourceUnit = ServiceLocator.CPM.Unit.GetUnitFromValue(sourceUnitString, null);

            if (sourceUnit == null)
            {
                entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Unit for " + sourceFieldDescriptor + " (" + sourceUnitString + ") is not defined in the project's configuration"));
                return;
            }

            // Identical unit ids end the checks with no entry. Different ids are accepted only
            // when both units share the same non-null group.
            if (sourceUnit.Id != targetUnit.Id)
            {
                // Check that the units are of the same group
                if (sourceUnit.uui_UnitGroup == null || targetUnit.uui_UnitGroup == null || sourceUnit.uui_UnitGroup != targetUnit.uui_UnitGroup)
                {
                    entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Unit for " + sourceFieldDescriptor + " (" + sourceUnitString + ") belongs to a different unit group to the unit in the project's configuration (" + propertyDescription + " - " + targetUnit.Value + ")"));
                    return;
                }

                // Check the data type supports unit conversion
                if (property.Type != DataType.Decimal)
                {
                    if (sourceUnit.ConversionToBaseFactor != null
                        && sourceUnit.ConversionToBaseFactor != 0
                        && (sourceUnit.ConversionToBaseFactor == targetUnit.ConversionToBaseFactor)
                        && sourceUnit.ConversionToBaseOffset != null
                        && (sourceUnit.ConversionToBaseOffset == targetUnit.ConversionToBaseOffset))
                    {
                        return;
                    }
                    entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Warning, "Data type for " + propertyDescription + " does not support unit conversion. The data will not be converted."));
                    return;
                }

                // Decimal properties can be converted, so both units must have a non-null factor
                // and offset and a non-zero factor; the source unit is checked first.
                if (sourceUnit.ConversionToBaseFactor == null || sourceUnit.ConversionToBaseOffset == null || sourceUnit.ConversionToBaseFactor == 0)
                {
                    entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Source Unit for " + sourceFieldDescriptor + " (" + sourceUnitString + ") has invalid conversion parameters"));
                    return;
                }

                if (targetUnit.ConversionToBaseFactor == null || targetUnit.ConversionToBaseOffset == null || targetUnit.ConversionToBaseFactor == 0)
                {
                    entries.Add(new ValidationResultEntry(ValidationResultEntry.EntryType.Error, "Target Unit for " + propertyDescription + " has invalid conversion parameters"));
                    return;
                }
            }
        }
    }
}
