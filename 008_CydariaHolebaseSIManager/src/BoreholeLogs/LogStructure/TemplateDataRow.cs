namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    using System.Collections.Generic;
    using System.Linq;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

    /// <summary>
    /// Logs row Data
    /// </summary>
    public class TemplateDataRow
    {
        /// <summary>
        /// Gets or sets width
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Gets or sets row cells
        /// </summary>
        public IEnumerable<TemplateContentCell> ContentCells { get; set; }

        /// <summary>
        /// Clones current object using shallow clone approach
        /// </summary>
        /// <returns>Cloned row</returns>
        internal TemplateDataRow TemplateClone()
        {
            // ContentCells must not be null; Count() walks the enumerable once to size the list
            // before it is walked again.
            var cells = new List<TemplateContentCell>(this.ContentCells.Count());
            foreach (var r in this.ContentCells)
            {
                // Each cell is cloned, so changing the clone's cells leaves the source row
                // untouched, while Width is copied as a value.
                cells.Add(r.TemplateClone());
            }

            return new TemplateDataRow()
            {
                Width = this.Width,
                ContentCells = cells
            };
        }

        /// <summary>
        /// Adjusts current object settings based on provided ratio
        /// </summary>
        /// <param name="ratio">Ratio to use when adjusting</param>
        internal void Adjust(AdjustmentRatio ratio)
        {
            // Only the cells are scaled; Width is left unchanged here.
            foreach (var cell in this.ContentCells)
            {
                cell.Adjust(ratio);
            }
        }
    }
}
