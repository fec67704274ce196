/*
 * A code with its description, the shape of one radio choice.
 */
namespace Cydaria.HolebaseSI.Model.Export.BGS.Form.Input
{
    public class DynamicFormInputRadioItem
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
