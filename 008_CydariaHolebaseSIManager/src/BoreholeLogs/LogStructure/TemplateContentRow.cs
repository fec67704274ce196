namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    using System.Collections.Generic;

    /// <summary>
    /// LogContentRow
    /// </summary>
    public class TemplateContentRow
    {
        /// <summary>
        /// Row height 
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// List of content columns in the row
        /// </summary>
        public List<TemplateContentColumn> ContentColumns { get; set; }

        /// <summary>
        /// Initialises a new instance of the TemplateContentRow class
        /// </summary>
        public TemplateContentRow()
        {
            this.ContentColumns = new List<TemplateContentColumn>();
        }

        /// <summary>
        /// Clone template row
        /// </summary>
        /// <returns>cloned template row</returns>
        public TemplateContentRow TemplateClone()
        {
            // Cloning recurses through TemplateContentColumn.TemplateClone, so the whole nested
            // row and column tree is copied down to shared sections.
            var columns = new List<TemplateContentColumn>(this.ContentColumns.Count);
            foreach (var col in this.ContentColumns)
            {
                columns.Add(col.TemplateClone());
            }

            // Height is a value copy; only the column list is new.
            return new TemplateContentRow()
            {
                Height = this.Height,
                ContentColumns = columns
            };
        }
    }
}
