using System;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    /// <summary>
    /// Template item for fixed text that does not depend on record data.
    /// </summary>
    public class TemplateTextItem : ITemplateItem
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public String Text { get; set; }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns>String</returns>
        public string GetData()
        {
            return Text;
        }

        /// <summary>
        /// Templates the clone.
        /// </summary>
        /// <returns>ITemplateItem</returns>
        public ITemplateItem TemplateClone()
        {
            // Only the text is copied; the clone is otherwise empty.
            return new TemplateTextItem() { Text = Text };
        }
    }
}
