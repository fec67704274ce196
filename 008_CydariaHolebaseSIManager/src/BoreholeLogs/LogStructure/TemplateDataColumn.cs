namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    using System.Collections.Generic;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

    /// <summary>
    /// Logs press column Data
    /// </summary>
    public class TemplateDataColumn
    {
        /// <summary>
        /// Width
        /// </summary>
        public int Width { get; set; }


        /// <summary>
        /// Column header items
        /// </summary>
        public IEnumerable<ITemplateItem> Header { get; set; }

        /// <summary>
        /// List of template items, which will be processed to create graphic items
        /// </summary>
        public IList<ITemplateListItem> TemplateItems { get; set; }
    }
}
