/*
 * Pairs a legend display label with the choice of drawing swatches as hatch-pattern blocks or
 * background colours.
 */
namespace Cydaria.HoleBASESI_CAD.Manager.Legend
{
    public class LegendHatchType
    {
        public string DisplayText { get; set; }

        public SelectedHatch selectedHatch { get; set; }

        public enum SelectedHatch
        {
            TwoDimensionHatch,
            ThreeDimensionColour,
        }
    }
}
