/*
 * The common base for items placed at a depth in a borehole log. It holds the top depth, legend
 * text, style, an optional boundary, and nested item lists. As a plain item it is a point, with
 * base equal to top and the lowest Order. Subclasses that span a range re-implement IRangeDataItem
 * or override IsTopEqualToBase, DistinctEqual and Join. CalculateDeepestChildsValue must be run
 * after InnerItems is filled so that DeepestChildAt is available to the installation sort.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems
{
    public abstract class DepthRelatedItem : IRangeDataItem
    {
        /// <summary>
        /// Filled only by CalculateDeepestChildsValue, and null when there are no depth-bearing
        /// children.
        /// </summary>
        public double? DeepestChildAt { get; set; }
        private double _topDepth;
        public double TopDepth => _topDepth;
        public string Legend { get; set; }
        public object LegendSource { get; set; }
        public ImageBrush ImageBrush { get; set; }
        public string Boundary { get; set; }

        public DepthRelatedItem(double topDepth)
        {
            _topDepth = topDepth;
        }

        double IRangeDataItem.TopDepth
        {
            get { return _topDepth; }
        }

        double IRangeDataItem.BaseDepth
        {
            // Returns the top depth on purpose: a base item is a single point.
            get { return _topDepth; }
        }

        /// <summary>
        /// This goes through the interface, so a subclass that re-implements IRangeDataItem
        /// supplies the real base depth here.
        /// </summary>
        public double BaseDepth => ((IRangeDataItem)this).BaseDepth;

        int IRangeDataItem.Order
        {
            get { return int.MinValue; }
        }

        public List<List<DepthRelatedItem>> InnerItems { get; set; }

        public virtual bool IsTopEqualToBase()
        {
            return true;
        }

        public virtual bool DistinctEqual(DepthRelatedItem item)
        {
            // Compares the exact double top depth and the legend. Depths that differ only by
            // rounding count as different.
            return (_topDepth == item._topDepth && Legend == item.Legend);
        }

        internal void CalculateDeepestChildsValue()
        {
            double? result = null;
            if (InnerItems != null)
            {
                foreach (var items in InnerItems)
                {
                    // Only the last item of each inner list is read, so the result is the deepest
                    // child only if each list ends with its deepest item.
                    var last = items.LastOrDefault() as IRangeDataItem;
                    // Items without a depth, and empty lists, do not count. For example, lists
                    // ending at bases 5.0 and 7.5 give 7.5, and if every list is skipped the
                    // result is null.
                    if (last == null || last is NoneDepthDataItem)
                    {
                        continue;
                    }
                    if (result == null)
                    {
                        result = last.BaseDepth;
                    }
                    else if (last.BaseDepth > result.Value)
                    {
                        result = last.BaseDepth;
                    }
                }
            }
            DeepestChildAt = result;
        }

        public DepthRelatedItemStyle Style { get; set; }

        public virtual bool Join(DepthRelatedItem item)
        {
            return false;
        }
    }
}
