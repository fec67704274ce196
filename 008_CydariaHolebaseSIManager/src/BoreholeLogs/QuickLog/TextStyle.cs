/*
 * Captures the typeface, foreground brush and font size for cell text from a TextPresentation,
 * with the size scaled by a ratio.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class TextStyle
    {
        #region Properties

        private Typeface _typeface;

        public Typeface Typeface
        {
            get { return _typeface; }
        }

        private Brush _foregroundColour;

        public Brush ForegroundColour
        {
            get { return _foregroundColour; }
        }

        private double _fontSize;

        public double FontSize
        {
            get { return _fontSize; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only the font size is scaled: a CellFontSize of 10 with a ratio of 0.8 gives 8, while
        /// the typeface and brush are taken unchanged.
        /// </summary>
        public TextStyle(TextPresentation presentation, double ratio)
        {
            _typeface = presentation.CellTypeface;
            _foregroundColour = presentation.ForegroundColour;
            _fontSize = presentation.CellFontSize * ratio;
        }

        #endregion Constructors
    }
}
