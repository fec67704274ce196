/*
 * A titled form section that holds its field sets in order, starting with an empty list.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Export.BGS.Form
{
    public class FormSection
    {
        public string SectionTitle { get; set; }

        public List<FieldSet> SectionFieldSets { get; set; } = new List<FieldSet>();
    }
}
