/*
 * An email text box input that adds nothing to DynamicFormInputTextBox.
 */
namespace Cydaria.HolebaseSI.Model.Export.BGS.Form.Input
{
    public class DynamicFormInputTextBoxEmail : DynamicFormInputTextBox
    {
    }
}
