namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    using System.Collections.Generic;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;

    /// <summary>
    /// Logs content column used for Template
    /// </summary>
    public class TemplateContentColumn
    {
        /// <summary>
        /// Column width template wise. The actual width should be adjusted against total width specified on template header, half width for HALF column width setting and maybe some other calculations too
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Numbers of rows for column cells, This will be calculated based on the format reference.
        /// </summary>
        public List<TemplateContentRow> ContentRows { get; set; }

        /// <summary>
        /// Column Content
        /// </summary>
        public DynamicSection Content 
        {
            get
            {
                return this._content;
            }
            set 
            {
                this._content = value;
                // Replacing the content discards the existing rows, so ContentRows is null until
                // the caller rebuilds them; readers must handle null here.
                this.ContentRows = null;
            }
        }

        /// <summary>
        /// Format Reference of Content, Width won't be populated for table columns. The widths will be saved against tables themselves at the point  of creating table based on the count of columns. All the settings will be saved within columns settings 
        /// </summary>
        public LogStructure.Tables.TableSection Table
        {
            get
            {
                return this._table;
            }
            set
            {
                this._table = value;
                // Setting the table also clears ContentRows to null, so rows built for the
                // previous table are never kept.
                this.ContentRows = null;
            }
        }
        DynamicSection _content;
        TableSection _table;

        /// <summary>
        /// Initialises a new instance of the TemplateContentColumn class
        /// </summary>
        public TemplateContentColumn()
        {
            this.ContentRows = new List<TemplateContentRow>();
        }

        /// <summary>
        /// Initializes new content Column instance using cloned child elements
        /// </summary>
        /// <returns>Cloned column object</returns>
        public TemplateContentColumn TemplateClone()
        {
            var column = new TemplateContentColumn();
            // Table and Content are shared with the source, not copied; both setters null
            // ContentRows, which is then set again below only when the source has rows.
            column.Table = this.Table;
            column.Content = this.Content;

            // A source whose rows were cleared by Content or Table produces a clone with null
            // ContentRows, matching the source.
            if (this.ContentRows != null)
            {
                var cont = new List<TemplateContentRow>(this.ContentRows.Count);
                foreach (var row in this.ContentRows)
                {
                    // Rows are cloned deeply, and each row clones its own columns, so nested cells
                    // get new row and column objects while sections stay shared.
                    cont.Add(row.TemplateClone());
                }
                column.ContentRows = cont;
            }
            return column;
        }
    }
}
