using System;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    /// <summary>
    /// Holds up to four border pens in left, top, right and bottom order, set through AddBorder
    /// with indexes 0 to 3.
    /// </summary>
    public class CellBorders
    {
        #region Private Members

        private bool _hasBorders = false;
        private string _colourString;
        private string _pattern;
        private int _patternOffset;
        private double _thickness;

        #endregion

        #region Public Properties

        public PenBuilder LeftBorder { get { return _borders[0]; } }
        public PenBuilder TopBorder { get { return _borders[1]; } }
        public PenBuilder RightBorder { get { return _borders[2]; } }
        public PenBuilder BottomBorder { get { return _borders[3]; } }
        public bool HasBorders { get { return _hasBorders; } }
        /// <summary>
        /// This is true only when all four borders are set and all are equal.
        /// </summary>
        public bool AreAllBordersTheSame
        {
            get
            {
                return _hasBorders &&
                    _borders[0] != null && _borders[1] != null && _borders[2] != null && _borders[3] != null &&
                    _borders[0].Equals(_borders[1])
                    && _borders[0].Equals(_borders[2])
                    && _borders[0].Equals(_borders[3]);
            }
        }

        /// <summary>
        /// Used for deserialization from CellExpressions as one colour
        /// Just to pass all colour of borders towadrs the outer/inner grid and additional columns in the DataGridRow
        /// </summary>
        public string ColourString { get { return _colourString; } set { _colourString = value; } }

        /// <summary>
        /// Used for deserialization from CellExpressions as one pattern
        /// Just to pass all colour of borders towadrs the outer/inner grid and additional columns in the DataGridRow
        /// </summary>
        public string Pattern { get { return _pattern; } set { _pattern = value; } }

        /// <summary>
        /// Used for deserialization from CellExpressions as one pattern offset
        /// Just to pass all colour of borders towadrs the outer/inner grid and additional columns in the DataGridRow
        /// </summary>
        public int PatternOffset { get { return _patternOffset; } set { _patternOffset = value; } }

        public double Thickness { get { return _thickness; } set { _thickness = value; } }
        #endregion

        #region Public Methods

        /// <summary>
        /// The index must be from 0 to 3. Any call marks the cell as having borders, even when the
        /// pen is null.
        /// </summary>
        public void AddBorder(int index, PenBuilder pen)
        {
            _borders[index] = pen;
            _hasBorders = true;
        }

        /// <summary>
        /// The border pen instances are shared with the clone, not copied. Thickness is not carried
        /// over to the clone.
        /// </summary>
        public CellBorders Clone()
        {
            CellBorders result = new CellBorders() { ColourString = _colourString, Pattern = _pattern, PatternOffset = _patternOffset };
            if (this._hasBorders)
            {
                result.AddBorder(0, _borders[0]);
                result.AddBorder(1, _borders[1]);
                result.AddBorder(2, _borders[2]);
                result.AddBorder(3, _borders[3]);
            }
            return result;
        }

        #endregion

        #region Private Methods and Properties

        private PenBuilder[] _borders = new PenBuilder[4];

        #endregion
    }
}
