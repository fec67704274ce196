/*
 * One x coordinate of a graph connector end. It takes a decimal through a write-only setter,
 * exposes it as a double for drawing, and carries an x format string.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems
{
    public class GraphXPosition
    {
        private double _XPos;
        public double XPos => _XPos;
        private decimal _originalXPos;
        /// <summary>
        /// Setting 3.75m makes XPos 3.75. XPos is 0 until this is set.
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
    }
}
