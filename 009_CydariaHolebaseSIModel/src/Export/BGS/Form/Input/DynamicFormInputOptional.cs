/*
 * Input whose value is valid only when it equals the code of one of the items in Values.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;

namespace Cydaria.HolebaseSI.Model.Export.BGS.Form.Input
{
    public class DynamicFormInputOptional : DynamicFormInput
    {
        public ObservableCollection<DynamicFormInputListItem> Values { get; set; }

        public override IEnumerable<ValidationError> Validate(string value)
        {
            var validationErrors = new List<ValidationError>();

            // Equality is exact and case-sensitive, and a null value matches only an item whose
            // Code is null; Values starts null and must be set before Validate runs.
            if (!Values.Any(dynamicFormInputListItem => dynamicFormInputListItem.Code == value))
                validationErrors.Add(new ValidationError(BGSExportResources.OptionField, ValidationStatus.Critical, ValidationSource.HBSI));

            // The list holds at most one error, and an empty list means the value passed.
            return validationErrors;
        }
    }
}
