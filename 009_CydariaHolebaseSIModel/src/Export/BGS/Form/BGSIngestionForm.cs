/*
 * Holds a form's method, action and character set, its ordered sections and a string-keyed map of
 * values; both collections start empty, not null.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Export.BGS.Form
{
    public class BGSIngestionForm
    {
        public string FormMethod { get; set; }

        public string FormAction { get; set; }

        public string FormCharacterSet { get; set; }

        public List<FormSection> FormSections { get; set; } = new List<FormSection>();

        public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();
    }
}
