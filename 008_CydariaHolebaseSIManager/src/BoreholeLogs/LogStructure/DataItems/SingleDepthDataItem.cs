/*
 * A single-depth item, such as a sample or reading at one depth, shown with its depth formatted as
 * text. It reports base equal to top, and its Order can be set. Unlike NoneDepthDataItem it is
 * counted when DeepestChildAt is calculated.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems
{
    public class SingleDepthDataItem : DepthRelatedItem, IRangeDataItem
    {
        /// <summary>
        /// Kept as a decimal so the legend shows the entered precision.
        /// </summary>
        private decimal _originalTopDepth;
        private string _formatTopDepth;

        public int Order
        {
            get => _order;
            set => _order = value;
        }

        public SingleDepthDataItem(decimal depth, string format) : base(Convert.ToDouble(depth))
        {
            _originalTopDepth = depth;
            _formatTopDepth = format;
        }

        double IRangeDataItem.TopDepth => TopDepth;

        double IRangeDataItem.BaseDepth => TopDepth;

        int IRangeDataItem.Order => _order;

        public override string ToString()
        {
            return this.Legend;
        }

        public void SetDefaultPresentation()
        {
            // With a depth of 0.75m and the format "0.0", the legend becomes "0.8", because
            // decimal formatting rounds to the format.
            Legend =_originalTopDepth.ToString(_formatTopDepth);
        }

        /// <summary>
        /// The default is the lowest value, so items with no explicit order come first among equal
        /// depths.
        /// </summary>
        private int _order = int.MinValue;
    }
}
