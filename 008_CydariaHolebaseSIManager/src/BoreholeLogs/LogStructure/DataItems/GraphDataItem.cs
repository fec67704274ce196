/*
 * One plotted graph point: the depth is the y value and XPos is the x value. It reports a
 * zero-length range with the lowest Order. The x value arrives as a decimal and is stored as a
 * double for drawing.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems
{
    public class GraphDataItem : DepthRelatedItem, IRangeDataItem
    {
        private decimal _originalYPos;
        private string _formatY;
        private double _XPos;
        public decimal OriginalYPos => _originalYPos;
        public double XPos => _XPos;
        private decimal _originalXPos;
        /// <summary>
        /// A write-only setter, which keeps XPos in step with the decimal. XPos stays 0 until this
        /// setter is called.
        /// </summary>
        public decimal OriginalXPos
        {
            set
            {
                _originalXPos = value;
                _XPos = Convert.ToDouble(_originalXPos);
            }
        }

        private string _formatX;

        public string FormatX
        {
            get => _formatX;
            set => _formatX = value;
        }

        public GraphDataItem(decimal yPos, string yFormat) : base(Convert.ToDouble(yPos))
        {
            _originalYPos = yPos;
            _formatY = yFormat;
        }

        double IRangeDataItem.TopDepth => TopDepth;

        double IRangeDataItem.BaseDepth => TopDepth;

        /// <summary>
        /// The order is fixed at the lowest value, so points with the same depth keep their
        /// relative order only if the sort is stable.
        /// </summary>
        int IRangeDataItem.Order => int.MinValue;
    }
}
