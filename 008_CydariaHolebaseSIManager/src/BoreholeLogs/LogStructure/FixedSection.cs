/*
 * Holds the layout of a template section made of fixed rows: its height, its rows, whether the
 * border is hidden and the border style, with no logic of its own.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public class FixedSection : ITemplateSection
    {

        public double Height { get; set; }
        public List<TemplateRow> Rows { get; set; }
        public bool HideBorder { get; set; }
        public CellBorders Borders { get; set; }
    }
}
