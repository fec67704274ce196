/*
 * Holds the horizontal margin of one legend record and scales it by the width ratio.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend
{
    public class LegendRecordSettings
    {
        public double KeyDescriptionHorizontalMargin { get; set; }

        internal void Adjust(TemplateItems.AdjustmentRatio ratio)
        {
            // A margin of 8 with a width ratio of 0.75 becomes 6. Each call scales again.
            KeyDescriptionHorizontalMargin = KeyDescriptionHorizontalMargin * ratio.FixedRatioWidth;
        }
    }
}
