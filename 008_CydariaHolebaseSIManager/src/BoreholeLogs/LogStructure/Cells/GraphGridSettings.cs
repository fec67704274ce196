/*
 * Stores the pens and spacing for a graph cell's grid: pens for main and inner vertical and
 * horizontal lines, how many inner lines to draw, and the interval between main lines.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public class GraphGridSettings
    {
        #region Members

        /// <summary>
        /// Both intervals default to 1, and the setters store any value as given, with no check for
        /// zero or negative values.
        /// </summary>
        private double _verticalLinesInterval = 1;
        private double _horizontalLinesInterval = 1;

        #endregion

        #region Public Properties

        public PenBuilder VerticalPen { get; set; }

        public PenBuilder InnerVerticalPen { get; set; }

        public PenBuilder HorizontalPen { get; set; }

        public PenBuilder InnerHorizontalPen { get; set; }

        public int InnerVerticalLinesCount { get; set; }

        public int InnerHorizontalLinesCount { get; set; }

        public double VerticalLinesInterval 
        {
            get { return _verticalLinesInterval; }
            set
            {
                _verticalLinesInterval = value;
            }
        }

        public double HorizontalLinesInterval { 
            get { return _horizontalLinesInterval; } 
            set 
            {
                _horizontalLinesInterval = value;
            }
        }

        #endregion
    }
}
