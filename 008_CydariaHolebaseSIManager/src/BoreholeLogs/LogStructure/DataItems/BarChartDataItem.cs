/*
 * A depth interval with one numeric bar value and its label texts, used as one entry in a bar
 * chart. The decimal inputs are stored as doubles. The class re-implements IRangeDataItem so that
 * range-based code sees its real base depth rather than the point depth of the base class.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems
{
    public class BarChartDataItem : DepthRelatedItem, IRangeDataItem
    {
        private double _baseDepth;
        private string[] _labelValues;
        private double _barValue;
        private double? _themeValue;
        private string _themeTextValue;
        private double _xOffset;

        public double BaseDepth
        {
            get { return _baseDepth; }
        }

        /// <summary>
        /// Declaring IRangeDataItem again with explicit members replaces the base mapping, so even
        /// DepthRelatedItem.BaseDepth, which casts to the interface, returns _baseDepth here.
        /// </summary>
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
            // The order is fixed at the lowest value, so in depth sorts a bar comes before
            // equal-depth items that have a higher Order.
            get { return int.MinValue; }
        }

        public string[] LabelValues
        {
            get { return _labelValues; }
        }

        public double BarValue
        {
            get { return _barValue; }
        }

        public double? ThemeValue
        {
            get => _themeValue;
            set => _themeValue = value;
        }

        public string ThemeTextValue
        {
            get => _themeTextValue;
            set => _themeTextValue = value;
        }

        public double XOffset
        {
            get => _xOffset;
            set => _xOffset = value;
        }

        /// <summary>
        /// A top of 1.25m and a base of 2.5m become 1.25 and 2.5 as doubles, and labelValues is
        /// stored as given.
        /// </summary>
        public BarChartDataItem(decimal topDepth, decimal baseDepth, decimal barValue, string[] labelValues) : base(Convert.ToDouble(topDepth))
        {
            _baseDepth = Convert.ToDouble(baseDepth);
            _barValue = Convert.ToDouble(barValue);
            _labelValues = labelValues;
        }
    }
}
