/*
 * Describes one row of template cells and supports copying and rescaling it. TemplateClone builds
 * a new row whose cells come from each cell's own TemplateClone, and Adjust rescales the row and
 * its cells in place.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    /// <summary>
    /// A template row (row of cells).
    /// </summary>
    public class TemplateRow 
    {
        public IList<TemplateCell> Cells { get; set; }

        public double RowHeight { get; set; }

        public bool HideRowBorder { get; set; }

        internal TemplateRow TemplateClone()
        {
            IList<TemplateCell> cloneCells = new List<TemplateCell>(Cells.Count);

            foreach (var templateCell in Cells)
            {
                cloneCells.Add(templateCell.TemplateClone());
            }

            return new TemplateRow
            {
                Cells = cloneCells,
                RowHeight = RowHeight,
                HideRowBorder = HideRowBorder
            };
        }

        internal void Adjust(AdjustmentRatio ratio)
        {
            // Scales in place, so repeated calls compound: a row 20 high with a ratio height of
            // 0.5 becomes 10, then 5.
            RowHeight *= ratio.Height;

            foreach(var cell in Cells)
            {
                cell.Adjust(ratio);
            }
        }
    }
}
