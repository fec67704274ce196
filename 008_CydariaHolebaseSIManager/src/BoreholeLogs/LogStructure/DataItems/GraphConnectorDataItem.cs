/*
 * A point in a graph at one depth, with two x positions for the ends of a line drawn between
 * values at that depth. It reports a zero-length range, with base equal to top, and the lowest
 * Order.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems
{
    public class GraphConnectorDataItem : DepthRelatedItem, IRangeDataItem
    {
        /// <summary>
        /// The exact decimal depth is kept next to the double used for layout, so it can be
        /// formatted later with _formatY.
        /// </summary>
        private decimal _originalYPos;
        private string _formatY;

        public decimal OriginalYPos => _originalYPos;
        public GraphXPosition X1Position { get; set; }
        public GraphXPosition X2Position { get; set; }

        public GraphConnectorDataItem(decimal yPos, string yFormat) : base(Convert.ToDouble(yPos))
        {
            _originalYPos = yPos;
            _formatY = yFormat;
            // Both ends are created here, so X1Position and X2Position are never null after
            // construction unless someone replaces them.
            X1Position = new GraphXPosition();
            X2Position = new GraphXPosition();
        }

        double IRangeDataItem.TopDepth => TopDepth;

        double IRangeDataItem.BaseDepth => TopDepth;

        int IRangeDataItem.Order => int.MinValue;
    }
}
