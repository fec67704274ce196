using Cydaria.HolebaseSI.Model.Common.Validation;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Export.BGS.Form.Input
{
    /// <summary>
    /// The model of one input of the BGS export form; each kind checks a value in its own way.
    /// </summary>
    public abstract class DynamicFormInput
    {
        public abstract IEnumerable<ValidationError> Validate(string value);
    }
}
