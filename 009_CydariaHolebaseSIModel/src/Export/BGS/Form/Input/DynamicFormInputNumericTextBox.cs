/*
 * Text box input that adds a number-format check to the base validation and returns both sets of
 * errors in one list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Model.Common.Validation;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;

namespace Cydaria.HolebaseSI.Model.Export.BGS.Form.Input
{
    public class DynamicFormInputNumericTextBox : DynamicFormInputTextBox
    {
        public override IEnumerable<ValidationError> Validate(string value)
        {
            List<ValidationError> errors = base.Validate(value).ToList();

            // Allows an optional minus sign, digits, then an optional point and more digits: -12,
            // 3. and 4.50 pass, while .5, +1 and 1e3 fail.
            const string REGEX = @"^-?\d+\.?\d*$";
            // A null value skips this check, leaving only the base errors.
            if (value != null && !Regex.Match(value, REGEX).Success)
            {
                errors.Add(new ValidationError(ValidationMessages.BGSExportResources.NumberField, ValidationStatus.Critical, ValidationSource.HBSI));
            }

            return errors;
        }
    }
}
