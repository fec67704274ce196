/*
 * Holds a list of grid items, created empty so callers can add to it straight away.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid
{
    public class PagedGridData
    {
        public List<IGridItem> GridDataItems { get; set; }

        public PagedGridData()
        {
            this.GridDataItems = new List<IGridItem>();
        }
    }
}
