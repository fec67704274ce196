/*
 * Holds padding on four sides and rescales it to fit an adjusted layout.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public class Padding
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        /// <summary>
        /// Horizontal sides scale by FixedRatioWidth and vertical sides by FixedRatioHeight; for
        /// example, Left 10 with a width ratio of 0.5 becomes 5. Each call multiplies again.
        /// </summary>
        internal void Adjust(AdjustmentRatio ratio)
        {
            Left = Left * ratio.FixedRatioWidth;
            Right = Right * ratio.FixedRatioWidth;

            Top = Top * ratio.FixedRatioHeight;
            Bottom = Bottom * ratio.FixedRatioHeight;
        }
    }
}
