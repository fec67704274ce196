/*
 * Telephone text box class; the factory's "tel" type builds a numeric text box instead.
 */
namespace Cydaria.HolebaseSI.Model.Export.BGS.Form.Input
{
    public class DynamicFormInputTextBoxTelephone : DynamicFormInputTextBox
    {
    }
}
