/*
 * A depth interval with a top and a base. Each is kept as a decimal for exact comparison and
 * formatting, and as a double for layout. It overrides the base behaviour so that equality,
 * joining and the top-equals-base test use the real base. Join can extend an item down to cover
 * the next adjacent item. GetMidPointItem turns an interval into a single point item placed
 * halfway down it.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems
{
    public class RangeDataItem : DepthRelatedItem, IRangeDataItem
    {
        private decimal _originalTopDepth;
        private string _formatTopDepth;
        private decimal _originalBaseDepth;
        private string _formatBaseDepth;
        private double _baseDepth;

        /// <summary>
        /// Read by Join on another instance to copy that item's base.
        /// </summary>
        protected decimal OriginalBaseDepth
        {
            get { return _originalBaseDepth; }
        }

        public double BaseDepth
        {
            get { return _baseDepth; }
        }

        public int Order
        {
            get => _order;
            set => _order = value;
        }

        public RangeDataItem(decimal topDepth, string formatTopDepth, decimal baseDepth, string formatBaseDepth) : base(Convert.ToDouble(topDepth))
        {
            _baseDepth = Convert.ToDouble(baseDepth);
            _originalTopDepth = topDepth;
            _originalBaseDepth = baseDepth;
            _formatTopDepth = formatTopDepth;
            _formatBaseDepth = formatBaseDepth;
        }

        double IRangeDataItem.TopDepth
        {
            get { return TopDepth; }
        }

        double IRangeDataItem.BaseDepth
        {
            get { return BaseDepth; }
        }

        int IRangeDataItem.Order
        {
            get { return _order; }
        }

        public override string ToString()
        {
            return Legend;
        }

        public void SetDefaultPresentation()
        {
            // A top of 1.2m and a base of 3.5m with the format "0.00" give the legend "1.20-3.50".
            Legend = $"{_originalTopDepth.ToString(_formatTopDepth)}-{_originalBaseDepth.ToString(_formatBaseDepth)}";
        }

        public override bool IsTopEqualToBase()
        {
            // This compares decimals, so 1.0m and 1.00m are equal here even though they format
            // differently.
            return _originalTopDepth.Equals(_originalBaseDepth);
        }

        public override bool DistinctEqual(DepthRelatedItem item)
        {
            var rangeItem = item as RangeDataItem;
            if (rangeItem == null)
            {
                return false;
            }
            
            // Both items must be RangeDataItems and share the base depth, the top depth and the
            // legend. Depths are compared as exact doubles.
            return (_baseDepth == rangeItem._baseDepth && base.DistinctEqual(item));
        }

        private int _order = int.MinValue;

        /// <summary>
        /// Merges only when the next item starts exactly where this one ends, compared as decimals.
        /// The legend and the top are not compared or changed.
        /// </summary>
        public override bool Join(DepthRelatedItem item)
        {
            var added = false;
            var next = item as RangeDataItem;
            // For example, 0-1.5 joined with 1.5-3.0 becomes 0-3.0 and takes the boundary of the
            // second item. A gap or an overlap returns false and leaves this item unchanged.
            if (next != null && next._originalTopDepth == _originalBaseDepth)
            {
                _baseDepth = Convert.ToDouble(next.OriginalBaseDepth);
                _originalBaseDepth = next.OriginalBaseDepth;
                Boundary = next.Boundary;
                added = true;
            }
            return added;
        }

        /// <summary>
        /// Builds a point item halfway down the interval. A top of 2.0m and a base of 5.0m give
        /// 3.5m, which is formatted with the top's format.
        /// </summary>
        public SingleDepthDataItem GetMidPointItem()
        {
            return new SingleDepthDataItem(_originalTopDepth + ((_originalBaseDepth - _originalTopDepth) / 2), _formatTopDepth)
            {
                // Style and InnerItems are assigned, not copied, so the point item shares the same
                // InnerItems lists with this range.
                Order = Order,
                Legend = Legend,
                Style = Style,
                InnerItems = InnerItems
            };
        }

        private bool IsContinuation(RangeDataItem item)
        {
            return (item != null && BaseDepth == item.TopDepth &&
                Legend == item.Legend);
        }
    }
}
