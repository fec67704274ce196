/*
 * Carries the width, height, fixed-ratio and text-height factors that each template item's Adjust
 * method receives.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class AdjustmentRatio
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double FixedRatioHeight { get; set; }
        public double TextHeight { get; set; }
        public double FixedRatioWidth { get; set; }
    }
}
