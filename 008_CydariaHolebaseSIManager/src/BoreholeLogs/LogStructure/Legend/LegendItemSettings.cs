/*
 * Sizes and margins for legend items, rescaled by an adjustment ratio.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend
{
    public class LegendItemSettings
    {
        public double LegendItemHeight { get; set; }
        public double LegendItemVerticalMargin { get; set; }
        public double LegendItemHorizontalMargin { get; set; }
        public double KeyDescriptionHorizontalMargin { get; set; }

        internal void Adjust(TemplateItems.AdjustmentRatio ratio)
        {
            // Vertical sizes use the height ratio and horizontal margins use the width ratio. For
            // example, a height of 10 with a ratio of 1.5 becomes 15. Repeated calls compound.
            LegendItemVerticalMargin = LegendItemVerticalMargin * ratio.FixedRatioHeight;
            LegendItemHorizontalMargin = LegendItemHorizontalMargin * ratio.FixedRatioWidth;
            LegendItemHeight = LegendItemHeight * ratio.FixedRatioHeight;
            KeyDescriptionHorizontalMargin = KeyDescriptionHorizontalMargin * ratio.FixedRatioWidth;
        }
    }
}
