/*
 * Orders ranged templates for sorting, first by Top and then by Base.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogComparers
{
    public sealed class RangedTemplatesSort : IComparer<RangedTemplate>
    {
        public int Compare(RangedTemplate x, RangedTemplate y)
        {
            var result = x.Top.CompareTo(y.Top);

            if (result == 0)
            {
                // Equal tops fall back to Base: two set bases compare as decimals, two null bases
                // tie, and a null base sorts after a set one, so bases 5 and null give -1.
                result = x.Base != null && y.Base != null ? ((decimal)x.Base).CompareTo(y.Base) : x.Base == null && y.Base == null ? 0 : x.Base == null ? 1 : -1;
            }

            return result;
        }
    }
}
