using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables
{
    /// <summary>
    /// Sort settings for a table, given as an entity and a property of that entity.
    /// </summary>
    public class TableSortBy
    {
        /// <summary>
        /// Gets or sets the sort by entity.
        /// </summary>
        /// <value>The sort by entity.</value>
        public string SortByEntity { get; set; }

        /// <summary>
        /// Gets or sets the sort by property.
        /// </summary>
        /// <value>The sort by property.</value>
        public string SortByProperty { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [sort acsending].
        /// </summary>
        /// <value><c>true</c> if [sort acsending]; otherwise, <c>false</c>.</value>
        public bool SortAcsending { get; set; }

        public TableSortBy()
        {
            // Ascending is the default, so sorting goes ascending unless it is turned off.
            SortAcsending = true;
        }
    }
}
