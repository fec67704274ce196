/*
 * A depth marker that is shown as text and is not counted as a child when DeepestChildAt is
 * calculated. It is a point with base equal to top. Its order can be set and defaults to the
 * lowest value.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems
{
    public class NoneDepthDataItem : DepthRelatedItem, IRangeDataItem
    {
        public int Order
        {
            get => _order;
            set => _order = value;
        }

        private int _order = int.MinValue;

        /// <summary>
        /// The original decimal is kept so that the legend shows the depth exactly as entered, not
        /// as a rounded double.
        /// </summary>
        private decimal _originalTopDepth;
        private string _formatTopDepth;

        public NoneDepthDataItem(decimal depth, string format) : base(Convert.ToDouble(depth))
        {
            _originalTopDepth = depth;
            _formatTopDepth = format;
        }

        double IRangeDataItem.TopDepth => TopDepth;

        double IRangeDataItem.BaseDepth => TopDepth;

        int IRangeDataItem.Order => _order;

        /// <summary>
        /// This returns null until Legend is set, for example by SetDefaultPresentation.
        /// </summary>
        public override string ToString()
        {
            return Legend;
        }

        public void SetDefaultPresentation()
        {
            // With a depth of 12.5m and the format "0.00", the legend becomes "12.50".
            Legend = _originalTopDepth.ToString(_formatTopDepth);
        }
    }
}
