/*
 * Free-text input whose validation only rejects a value that is null, empty or whitespace.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using System.Collections.Generic;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;

namespace Cydaria.HolebaseSI.Model.Export.BGS.Form.Input
{
    public class DynamicFormInputTextBox : DynamicFormInput
    {
        /// <summary>
        /// Validate checks its argument, not this property, so the stored Value does not affect the
        /// result.
        /// </summary>
        public string Value { get; set; }

        public override IEnumerable<ValidationError> Validate(string value)
        {
            var validationErrors = new List<ValidationError>();
            if (string.IsNullOrWhiteSpace(value))
                validationErrors.Add(new ValidationError(BGSExportResources.RequiredField, ValidationStatus.Critical, ValidationSource.HBSI));

            return validationErrors;
        }
    }
}
