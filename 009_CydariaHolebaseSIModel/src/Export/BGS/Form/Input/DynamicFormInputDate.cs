/*
 * Date input that validates like a text box, requiring a non-blank value, and can turn the words
 * yesterday, today and tomorrow into short date strings for the local current day.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Model.Export.BGS.Form.Input
{
    public class DynamicFormInputDate : DynamicFormInputTextBox
    {
        public override IEnumerable<ValidationError> Validate(string value)
        {
            // Only the base non-blank check applies; ToList materialises it, and no date-specific
            // rule is added.
            return base.Validate(value).ToList();
        }

        /// <summary>
        /// Null or any other text, a typed date included, comes back unchanged, and matching is
        /// case-sensitive, so "Today" is not translated.
        /// </summary>
        public string Convert(string date)
        {
            var returnObject = date;
            // Translate the relative dates yesterday, today and
            // tomorrow to the appropriate day
            switch (date)
            {
                case "yesterday":
                    var yesterday = DateTime.Today;
                    yesterday = yesterday.AddDays(-1);
                    // ToShortDateString uses the current culture, so the same day can come out in
                    // different formats on different machines.
                    returnObject = yesterday.ToShortDateString();
                    break;

                case "today":
                    var today = DateTime.Today;
                    returnObject = today.ToShortDateString();
                    break;

                case "tomorrow":
                    var tomorrow = DateTime.Today;
                    tomorrow = tomorrow.AddDays(1);
                    returnObject = tomorrow.ToShortDateString();
                    break;
            }
            return returnObject;
        }
    }
}
