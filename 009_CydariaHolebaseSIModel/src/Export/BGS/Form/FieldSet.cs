/*
 * Groups form inputs under a title and notice, and counts as visible while at least one of its
 * inputs is visible.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Model.Export.BGS.Form
{
    public class FieldSet
    {
        /// <summary>
        /// Any returns false on an empty list, so a set with no inputs is hidden.
        /// </summary>
        public bool IsVisible => FieldSetInputs.Any(fieldSetInput => fieldSetInput.IsVisible);

        public string FieldSetTitle { get; set; }

        public string FieldSetNotice { get; set; }

        public List<FieldSetInput> FieldSetInputs { get; set; } = new List<FieldSetInput>();
    }
}
