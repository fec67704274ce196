/*
 * Bundles a symbol drawing with the X and Y offsets at which it is placed; SizedPointSymbols
 * computes these offsets.
 */
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles
{
	public class SizedPointSymbol
	{
		public DrawingGroup Drawing { get; set; }

		public double XOffset { get; set; }

		public double YOffset { get; set; }

		public SizedPointSymbol(DrawingGroup drawing, double xOffset, double yOffset)
		{
			Drawing = drawing;
			XOffset = xOffset;
			YOffset = yOffset;
		}
	}
}
