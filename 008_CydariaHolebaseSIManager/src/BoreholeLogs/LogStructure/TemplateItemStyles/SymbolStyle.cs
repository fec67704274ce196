/*
 * Symbol placement settings: alignments, paddings, an optional scale and optional desired width
 * and height.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles
{
	public class SymbolStyle
	{
		public VerticalContentAlignment VerticalAlignment { get; set; }
		public HorizontalContentAlignment HorizontalAlignment { get; set; }
		public double VerticalPadding { get; set; }
		public double HorizontalPadding { get; set; }
		public ScalingParameter Scale { get; set; }
		public double? DesiredWidth { get; set; }
		public double? DesiredHeight { get; set; }

		/// <summary>
		/// Rescales the settings in place. Vertical padding uses FixedRatioHeight but desired
		/// height uses Height, while horizontal values use Width. Null desired sizes stay null, and
		/// each further call multiplies by the ratios again.
		/// </summary>
		public void Adjust(AdjustmentRatio ratio)
		{
			VerticalPadding *= ratio.FixedRatioHeight;
			HorizontalPadding *= ratio.Width;

			if (DesiredWidth != null)
			{
				DesiredWidth = DesiredWidth * ratio.Width;
			}
			if (DesiredHeight != null)
			{
				DesiredHeight = DesiredHeight * ratio.Height;
			}
		}
	}
}
