/*
 * Describes one form input: name, title, tooltip and type string, byte and date limits, an
 * optional dependency on another input's value, and the typed object in InputData that validates
 * entered values.
 */
using Cydaria.HolebaseSI.Model.Export.BGS.Form.Input;

namespace Cydaria.HolebaseSI.Model.Export.BGS.Form
{
    public class FieldSetInput
    {
        /// <summary>
        /// Inputs start visible; a FieldSet turns hidden only once every input in it is switched
        /// off.
        /// </summary>
        public bool IsVisible { get; set; } = true;

        public string InputNameOfInputDependency { get; set; }

        public bool IsInputOptional { get; set; }

        public double? InputByteLimitMaximum { get; set; }

        public double? InputByteLimitMinimum { get; set; }

        public string InputTitle { get; set; }

        public string InputNotApplicableIfValueOfInputDependencyIs { get; set; }

        public string InputType { get; set; }

        public string InputDateMaximum { get; set; }

        public string InputDateMinimum { get; set; }

        public string InputDictionaryUrl { get; set; }

        public string InputName { get; set; }

        public string InputTooltip { get; set; }

        public DynamicFormInput InputData { get; set; }
    }
}
