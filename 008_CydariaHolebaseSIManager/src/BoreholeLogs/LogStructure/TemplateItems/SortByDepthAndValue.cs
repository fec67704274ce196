/*
 * Orders range data items by top depth, then by base depth, then by legend using ordinal
 * comparison.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public sealed class SortByDepthAndValue : IComparer<IRangeDataItem>
    {
        public int Compare(IRangeDataItem x, IRangeDataItem y)
        {
            int result = x.TopDepth.CompareTo(y.TopDepth);
            if (result == 0)
            {
                // Ties on top depth fall back to base depth; for example, tops 1.0 and 1.0 with
                // bases 2.0 and 3.0 put the 2.0 item first.
                result = x.BaseDepth.CompareTo(y.BaseDepth);
                if (result == 0)
                    result = string.CompareOrdinal(x.Legend, y.Legend);
            }
            return result;
        }
    }
}
