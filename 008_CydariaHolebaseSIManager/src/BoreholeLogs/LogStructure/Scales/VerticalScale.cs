/*
 * Pairs scale options with a ScaleVisual built from them. Scale is null until ResetVerticalScale
 * runs. That method builds a new visual from the options, the text height and the width per one
 * percent, and a starting depth.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales
{
    public class VerticalScale
    {
        private ScaleOptions _options;
        private ScaleVisual _scale;

        public ScaleOptions Options
        {
            get
            {
                return _options;
            }
        }
        public ScaleVisual Scale
        {
            get
            {
                return _scale;
            }
        }

        public VerticalScale(ScaleOptions options)
        {
            _options = options;
        }

        /// <summary>
        /// Every call replaces the previous visual. The default starting depth is 0.
        /// </summary>
        public void ResetVerticalScale(OnePrecent onePrecent, double verticalStartingDepth = 0)
        {
            _scale = new ScaleVisual(_options, onePrecent.TextHeightOnePrecentInLocalUnits, onePrecent.WidthOnePrecentInLocalUnits, verticalStartingDepth);
        }
    }
}
