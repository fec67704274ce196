/*
 * Contract for a template section: a replaceable list of rows and a height.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure {
    public interface ITemplateSection {
        List<TemplateRow> Rows { get; set; }
        double Height { get; set; }
    }
}
