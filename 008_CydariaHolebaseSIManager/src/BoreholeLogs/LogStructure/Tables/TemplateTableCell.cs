using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables
{
    /// <summary>
    /// One column of a table, with its width, text style and the data item that gives its values.
    /// </summary>
    public class TemplateTableCell
    {
        private TemplateListReferenceItem _tableTypeDataItem;

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the text presentation.
        /// </summary>
        /// <value>The text presentation.</value>
        public TextPresentation TextPresentation { get; set; }

        /// <summary>
        /// Gets or sets the table type data item.
        /// </summary>
        /// <value>The table type data item.</value>
        public TemplateListReferenceItem TableTypeDataItem
        {
            // The sections read this item to build the list of data items passed to the data
            // reader, in column order.
            get { return _tableTypeDataItem; }
            set { _tableTypeDataItem = value; }
        }
    }
}
