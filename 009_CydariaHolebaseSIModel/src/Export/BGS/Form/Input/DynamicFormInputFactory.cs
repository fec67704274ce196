/*
 * Turns an input type string into a new input object of the matching class.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Export.BGS.Form.Input
{
    public static class DynamicFormInputFactory
    {
        public static DynamicFormInput Create(string type)
        {
            // Matching is exact and case-sensitive; null or any unlisted string, for example
            // "checkbox", falls to the default branch and throws ArgumentException naming the type
            // parameter.
            switch (type)
            {
                case "text":
                    return new DynamicFormInputTextBox();

                case "textarea":
                    return new DynamicFormInputTextArea();

                case "number":
                    return new DynamicFormInputNumericTextBox();

                case "email":
                    return new DynamicFormInputTextBoxEmail();

                case "tel":
                    // "tel" builds the same numeric text box as "number", not the telephone text
                    // box class.
                    return new DynamicFormInputNumericTextBox();

                case "radio":
                    return new DynamicFormInputRadio();

                case "select":
                    return new DynamicFormInputComboBox();

                case "date":
                    return new DynamicFormInputDate();

                default:
                    throw new ArgumentException("Unknown datatype " + type, nameof(type));
            }
        }
    }
}
