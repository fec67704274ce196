/*
 * A depth interval that carries one text value per cell of a grouped row. DataItems has one slot
 * per cell. Order defaults to the highest value, so grouped items come after equal-depth items
 * that keep the default lowest order. Equality is checked for one cell at a time.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems
{
    public class GroupedDepthDataItem : DepthRelatedItem, IRangeDataItem
    {
        private double _baseDepth;
        public double BaseDepth => _baseDepth;

        public int Order
        {
            get => _order;
            set => _order = value;
        }

        /// <summary>
        /// The default of int.MaxValue puts unordered groups last among items with the same top and
        /// base.
        /// </summary>
        private int _order = int.MaxValue;

        private string[] _dataItems;

        public string[] DataItems
        {
            get => _dataItems;
            set => _dataItems = value;
        }

        public GroupedDepthDataItem(decimal topDepth, decimal baseDepth, int cellCount) : base(Convert.ToDouble(topDepth))
        {
            // The slots start as null strings and are filled by the caller.
            _dataItems = new string[cellCount];
            _baseDepth = Convert.ToDouble(baseDepth);
        }

        double IRangeDataItem.TopDepth => TopDepth;

        double IRangeDataItem.BaseDepth => BaseDepth;

        int IRangeDataItem.Order => _order;

        /// <summary>
        /// This is an overload, not an override, so calls through
        /// DepthRelatedItem.DistinctEqual(item) still use the base top-and-legend check.
        /// </summary>
        public bool DistinctEqual(DepthRelatedItem item, int index)
        {
            var groupedDepthItem = item as GroupedDepthDataItem;
            if (groupedDepthItem == null)
            {
                return false;
            }
            
            // Both items must have more than index elements in DataItems, or the array access
            // throws. A null value only matches another null value.
            return (_baseDepth == groupedDepthItem._baseDepth && TopDepth == groupedDepthItem.TopDepth &&
                    string.Equals(_dataItems[index], groupedDepthItem._dataItems[index]));
        }
    }
}
